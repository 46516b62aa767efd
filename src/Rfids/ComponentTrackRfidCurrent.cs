/*
 * Entity without a typed Id that maps a code of at most 36 characters to a ComponentId, which may
 * be null, and a bind time. GetKeys returns only Code, so Code serves as the entity key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.ComponentTrack.Rfids;

public class ComponentTrackRfidCurrent : Entity
{
    [MaxLength(36)]
    public string Code { get; set; }
    
    public Guid? ComponentId { get; set; }
    
    public DateTime BindTime { get; set; }

    /// <summary>
    /// Code is the sole key value returned here.
    /// </summary>
    public override object[] GetKeys()
    {
        return new object[] { Code };
    }

    protected ComponentTrackRfidCurrent()
    {
    }

    public ComponentTrackRfidCurrent(
        string code,
        Guid? componentId,
        DateTime bindTime)
    {
        Code = code;
        ComponentId = componentId;
        BindTime = bindTime;
    }
}

/*
 * Tenant-scoped, fully audited area group with name, code, index, remark, polygon data and color,
 * each string capped by a ComponentTrackDbProperties length. It has the same shape as
 * ComponentTrackArea but no group id of its own. The public constructor assigns every property and
 * hands the id to the base entity; the protected one sets nothing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public class ComponentTrackAreaGroup : FullAuditedEntity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Name)]
    public string Name { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string Code { get; set; }
    
    public int Index { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string Remark { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string PolygonData { get; set; }

    /// <summary>
    /// Color shares the 64-character MaxLenght_Code cap with Code.
    /// </summary>
    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string Color { get; set; }
    
    protected ComponentTrackAreaGroup()
    {
    }

    public ComponentTrackAreaGroup(
        Guid id, Guid? tenantId,
        string name,
        string code,
        int index,
        string remark,
        string polygonData,
        string color) : base(id)
    {
        TenantId = tenantId;
        Name = name;
        Code = code;
        Index = index;
        Remark = remark;
        PolygonData = polygonData;
        Color = color;
    }
}

/*
 * Tenant-scoped, fully audited area that belongs to a group through GroupId and carries a name,
 * code, index, remark, polygon data and color. Each string column is capped by a length constant
 * from ComponentTrackDbProperties. The public constructor sets every property and passes the id to
 * the base entity; the protected parameterless one leaves all properties at their defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public class ComponentTrackArea : FullAuditedEntity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    /// <summary>
    /// Group this area belongs to; IComponentTrackAreaRepository.GetAsync also takes a group id
    /// with a point.
    /// </summary>
    public Guid GroupId { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Name)]
    public string Name { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string Code { get; set; }

    public int Index { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string Remark { get; set; }

    /// <summary>
    /// Capped at MaxLength_Text, so the stored polygon text must fit in 1024 characters.
    /// </summary>
    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string PolygonData { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string Color { get; set; }

    protected ComponentTrackArea()
    {
    }

    public ComponentTrackArea(
        Guid id, Guid? tenantId,
        Guid groupId,
        string name,
        string code,
        int index,
        string remark,
        string polygonData,
        string color) : base(id)
    {
        TenantId = tenantId;
        GroupId = groupId;
        Name = name;
        Code = code;
        Index = index;
        Remark = remark;
        PolygonData = polygonData;
        Color = color;
    }
}

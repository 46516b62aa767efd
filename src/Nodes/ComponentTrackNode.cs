/*
 * Tenant-scoped, fully audited node linked to a component by ComponentId, with a code and remark.
 * Code is capped at 64 characters and is the lookup key of IComponentTrackNodeRepository.GetAsync.
 * The public constructor sets every property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.ComponentTrack.Nodes;

public class ComponentTrackNode : FullAuditedEntity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ComponentId { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string Code { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string Remark { get; set; }
    
    protected ComponentTrackNode()
    {
    }

    public ComponentTrackNode(
        Guid id, Guid? tenantId,
        Guid componentId,
        string code,
        string remark) : base(id)
    {
        TenantId = tenantId;
        ComponentId = componentId;
        Code = code;
        Remark = remark;
    }
}

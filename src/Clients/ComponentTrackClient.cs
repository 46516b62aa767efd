/*
 * Tenant-scoped, fully audited client record tied to a group, with a name, device number, index
 * and remark. DeviceNo is capped at MaxLenght_Code (64) and is the key
 * IComponentTrackClientRepository.GetAsync uses for lookups. The public constructor sets every
 * property; the protected one sets none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.ComponentTrack.Clients;

public class ComponentTrackClient : FullAuditedEntity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid GroupId { get; set; }
    
    [MaxLength(ComponentTrackDbProperties.MaxLength_Name)]
    public string Name { get; set; }

    /// <summary>
    /// At most 64 characters, the same cap as other code-like columns.
    /// </summary>
    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string DeviceNo { get; set; }

    public int Index { get; set; }
    
    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string Remark { get; set; }

    protected ComponentTrackClient()
    {
    }

    public ComponentTrackClient(
        Guid id, Guid? tenantId,
        Guid groupId,
        string name,
        string deviceNo,
        int index,
        string remark) : base(id)
    {
        TenantId = tenantId;
        GroupId = groupId;
        Name = name;
        DeviceNo = deviceNo;
        Index = index;
        Remark = remark;
    }
}

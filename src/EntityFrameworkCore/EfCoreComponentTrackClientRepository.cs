/*
 * Looks up a reader by device number through the base repository's single-match query, so the
 * context's filters apply. Only the current tenant's readers are seen, and none matching throws
 * EntityNotFoundException.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Clients;

namespace Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

public class EfCoreComponentTrackClientRepository
    : EfCoreRepository<ComponentTrackDbContext, ComponentTrackClient, Guid>, IComponentTrackClientRepository
{
    public EfCoreComponentTrackClientRepository(ComponentTrackDbContext dbContext) : base(dbContext)
    {
    }

    public Task<ComponentTrackClient> GetAsync(string deviceNo)
    {
        return GetAsync(x => x.DeviceNo == deviceNo);
    }
}

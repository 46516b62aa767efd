/*
 * Looks up a node by code through the base repository's single-match query. A soft-deleted node is
 * hidden by the context's filter, so a removed code gives EntityNotFoundException.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Nodes;

namespace Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

public class EfCoreComponentTrackNodeRepository
    : EfCoreRepository<ComponentTrackDbContext, ComponentTrackNode, Guid>, IComponentTrackNodeRepository
{
    public EfCoreComponentTrackNodeRepository(ComponentTrackDbContext dbContext) : base(dbContext)
    {
    }

    public Task<ComponentTrackNode> GetAsync(string code)
    {
        return GetAsync(x => x.Code == code);
    }
}

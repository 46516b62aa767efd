/*
 * Node repository that adds a single-node lookup by its code string.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.ComponentTrack.Nodes;

public interface IComponentTrackNodeRepository : IRepository<ComponentTrackNode, Guid>
{
    Task<ComponentTrackNode> GetAsync(string code);
}

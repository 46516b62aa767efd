/*
 * Client repository that adds a single-client lookup by device number string.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.ComponentTrack.Clients;

public interface IComponentTrackClientRepository : IRepository<ComponentTrackClient, Guid>
{
    Task<ComponentTrackClient> GetAsync(string deviceNo);
}

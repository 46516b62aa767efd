/*
 * Area repository that adds a lookup by group id and a longitude/latitude point.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public interface IComponentTrackAreaRepository : IRepository<ComponentTrackArea, Guid>
{
    Task<ComponentTrackArea> GetAsync(Guid groupId, double lng, double lat);
}

/*
 * Finds which area of a group contains a geographic point. It loads all of the group's areas
 * ordered by Index, then returns the first whose stored outline holds the point by a ray-casting
 * even-odd test. A group with no areas, or no outline holding the point, gives
 * EntityNotFoundException.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Areas;

namespace Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

public class EfCoreComponentTrackAreaRepository
    : EfCoreRepository<ComponentTrackDbContext, ComponentTrackArea, Guid>, IComponentTrackAreaRepository
{
    public EfCoreComponentTrackAreaRepository(ComponentTrackDbContext dbContext) : base(dbContext)
    {
    }

    public async Task<ComponentTrackArea> GetAsync(Guid groupId, double lng, double lat)
    {
        // Group filtering and ordering run in the database, while the outline test runs in memory
        // because it parses each area's JSON.
        var areas = await (await GetDbSetAsync())
            .Where(x => x.GroupId == groupId)
            .OrderBy(x => x.Index)
            .ToListAsync();

        // Where outlines overlap, the area with the lowest Index wins.
        return areas.FirstOrDefault(x => Contains(x.PolygonData, lng, lat))
            ?? throw new EntityNotFoundException(typeof(ComponentTrackArea));
    }

    /// <summary>
    /// PolygonData is a JSON array of [lng, lat] vertices, closed implicitly; a point is inside by the
    /// even-odd rule, so concave outlines work.
    /// </summary>
    private static bool Contains(string polygonData, double lng, double lat)
    {
        // An area with no outline never matches.
        if (string.IsNullOrEmpty(polygonData))
        {
            return false;
        }

        var points = JsonSerializer.Deserialize<double[][]>(polygonData);
        var inside = false;
        // j trails i and starts at the last vertex, so the pair (last, first) closes the outline
        // without a repeated vertex.
        for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
        {
            // The first test keeps edges with one end above lat and the other not, which also
            // skips horizontal edges so the division never meets zero. The second keeps crossings
            // east of the point. For the square [[0,0],[10,0],[10,10],[0,10]] and point (5,5),
            // only the edge at longitude 10 qualifies, giving one flip and so inside.
            if (points[i][1] > lat != points[j][1] > lat &&
                lng < (points[j][0] - points[i][0]) * (lat - points[i][1]) / (points[j][1] - points[i][1]) + points[i][0])
            {
                inside = !inside;
            }
        }

        return inside;
    }
}

/*
 * Exercises the module end to end on a fresh in-memory application per test, since each test
 * instance creates, initializes and disposes its own host. The tests check module load order, area
 * lookup over convex and concave outlines, tenant-scoped reader lookup, soft deletion of nodes,
 * and the prefixed table names with a tag rebound through a second context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.ComponentTrack.Areas;
using Zalvotia.Ics.ComponentTrack.Clients;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Enums;
using Zalvotia.Ics.ComponentTrack.Nodes;
using Zalvotia.Ics.ComponentTrack.Records;
using Zalvotia.Ics.ComponentTrack.Rfids;
using Zalvotia.Ics.ComponentTrack.Settings;

namespace Zalvotia.Ics.ComponentTrack;

public class ComponentTrackTests : IDisposable
{
    private readonly IAbpApplicationWithInternalServiceProvider _application =
        AbpApplicationFactory.Create<ComponentTrackTestModule>();

    private readonly ComponentTrackDbContext _db;

    public ComponentTrackTests()
    {
        _application.Initialize();
        _db = _application.ServiceProvider.GetRequiredService<ComponentTrackDbContext>();
    }

    public void Dispose() => _application.Dispose();

    private T Get<T>() => _application.ServiceProvider.GetRequiredService<T>();

    [Fact]
    public void Host_loads_the_module_and_its_settings_provider()
    {
        var order = _application.Modules.Select(module => module.Type).ToList();
        // InRange from 0 to the domain module's index minus one requires the module to be loaded
        // and to come earlier; a missing module gives -1 and fails.
        Assert.InRange(order.IndexOf(typeof(ComponentTrackDomainSharedModule)), 0, order.IndexOf(typeof(ComponentTrackDomainModule)) - 1);
        Assert.InRange(order.IndexOf(typeof(AbpDddDomainModule)), 0, order.IndexOf(typeof(ComponentTrackDomainModule)) - 1);
        // The provider resolves because it is registered as a transient dependency when its
        // module's assembly loads.
        Assert.NotNull(Get<ComponentTrackSettingDefinitionProvider>());
    }

    [Fact]
    public async Task Locate_gives_the_area_of_the_group_whose_outline_holds_the_point()
    {
        Guid groupId = Guid.NewGuid(), otherGroupId = Guid.NewGuid();
        // The U outline covers longitude 10 to 20 and latitude 0 to 10, minus a notch from 13 to
        // 17 and latitude 3 upward. So (18,8) lies in its right arm, while (15,8) in the notch and
        // (25,5) outside both areas fail, even though the other group's area B covers them.
        var square = new ComponentTrackArea(Guid.NewGuid(), null, groupId, "A", "A", 1, null, "[[0,0],[10,0],[10,10],[0,10]]", null);
        var concave = new ComponentTrackArea(Guid.NewGuid(), null, groupId, "U", "U", 2, null,
            "[[10,0],[20,0],[20,10],[17,10],[17,3],[13,3],[13,10],[10,10]]", null);
        _db.AddRange(square, concave,
            new ComponentTrackArea(Guid.NewGuid(), null, otherGroupId, "B", "B", 0, null, "[[0,0],[30,0],[30,30],[0,30]]", null));
        _db.SaveChanges();
        var areas = Get<IComponentTrackAreaRepository>();

        Assert.Equal(square.Id, (await areas.GetAsync(groupId, 5, 5)).Id);
        Assert.Equal(concave.Id, (await areas.GetAsync(groupId, 18, 8)).Id);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => areas.GetAsync(groupId, 15, 8));
        await Assert.ThrowsAsync<EntityNotFoundException>(() => areas.GetAsync(groupId, 25, 5));
    }

    [Fact]
    public async Task Reader_is_found_by_device_number_within_the_current_tenant()
    {
        var tenantId = Guid.NewGuid();
        // R1 has no tenant and R2 belongs to tenantId. With no current tenant the filter compares
        // TenantId with null, so D2 is hidden and its lookup throws.
        _db.AddRange(new ComponentTrackClient(Guid.NewGuid(), null, Guid.Empty, "R1", "D1", 1, null),
            new ComponentTrackClient(Guid.NewGuid(), tenantId, Guid.Empty, "R2", "D2", 2, null));
        _db.SaveChanges();
        var clients = Get<IComponentTrackClientRepository>();

        Assert.Equal("R1", (await clients.GetAsync("D1")).Name);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => clients.GetAsync("D3"));
        await Assert.ThrowsAsync<EntityNotFoundException>(() => clients.GetAsync("D2"));
        // Inside this block only tenantId's rows are visible; disposing restores the previous
        // tenant.
        using (Get<ICurrentTenant>().Change(tenantId))
        {
            Assert.Equal("R2", (await clients.GetAsync("D2")).Name);
        }
    }

    [Fact]
    public async Task Deleted_node_stays_in_its_table_and_is_no_longer_found()
    {
        var node = new ComponentTrackNode(Guid.NewGuid(), null, Guid.NewGuid(), "N1", null);
        _db.Add(node);
        _db.SaveChanges();
        var nodes = Get<IComponentTrackNodeRepository>();
        Assert.Equal(node.ComponentId, (await nodes.GetAsync("N1")).ComponentId);

        // Remove plus SaveChanges becomes an update setting IsDeleted, so the lookup then throws
        // while the row remains.
        _db.Remove(node);
        _db.SaveChanges();

        await Assert.ThrowsAsync<EntityNotFoundException>(() => nodes.GetAsync("N1"));
        // IgnoreQueryFilters lifts the soft-delete filter, and AsNoTracking makes the flag come
        // from the database rather than the tracked instance.
        Assert.True(_db.Nodes.IgnoreQueryFilters().AsNoTracking().Single(x => x.Code == "N1").IsDeleted);
    }

    [Fact]
    public void Records_and_tag_bindings_are_stored_in_the_prefixed_tables()
    {
        var componentId = Guid.NewGuid();
        var time = DateTime.UtcNow;
        _db.AddRange(new ComponentTrackRecord(Guid.NewGuid(), null, componentId, Guid.Empty, Guid.Empty, Guid.Empty, "D1",
            time, 1, 0, 0, 120.1, 30.2, "N1", ComponentTrackRecordDirection.Out, 0, 0, 0, "N1", Guid.Empty, Guid.Empty),
            new ComponentTrackRfidCurrent("T1", Guid.NewGuid(), time));
        _db.SaveChanges();
        // A new scope gives a separate context, so updating a fresh T1 instance does not clash
        // with the one _db already tracks. Update marks it modified, and SaveChanges rebinds T1 to
        // componentId.
        using (var scope = _application.ServiceProvider.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<ComponentTrackDbContext>();
            db.Update(new ComponentTrackRfidCurrent("T1", componentId, time));
            db.SaveChanges();

            // Raw SQL against literal table names checks the prefixed names set in
            // OnModelCreating, and Single checks that only one row was stored.
            var record = db.Records.FromSqlRaw("SELECT * FROM IcsComponentTrackRecords").Single();
            Assert.Equal((componentId, ComponentTrackRecordDirection.Out, 30.2), (record.ComponentId, record.Direction, record.Lat));
            var binding = db.RfidCurrents.FromSqlRaw("SELECT * FROM IcsComponentTrackRfidCurrents").Single();
            Assert.Equal(componentId, binding.ComponentId);
        }
    }
}

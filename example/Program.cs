/*
 * Builds an ABP application around the component track domain module with a SQLite context, then
 * recreates the database and seeds it. The seed is one area group split into two areas, two
 * readers, one live node and one soft-deleted node. From the arguments (device number, longitude,
 * latitude, node code) it finds the reader, then the area of that reader's group holding the
 * point, then the node. It writes a track record and a tag binding from them and prints both. A
 * lookup that finds nothing prints the exception and ends with exit code 1.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;
using Zalvotia.Ics.ComponentTrack;
using Zalvotia.Ics.ComponentTrack.Areas;
using Zalvotia.Ics.ComponentTrack.Clients;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Enums;
using Zalvotia.Ics.ComponentTrack.Nodes;
using Zalvotia.Ics.ComponentTrack.Records;
using Zalvotia.Ics.ComponentTrack.Rfids;

// dotnet run -- DEVICE_NO LNG LAT NODE_CODE
using var application = AbpApplicationFactory.Create<ExampleModule>();
application.Initialize();
var services = application.ServiceProvider;
var db = services.GetRequiredService<ComponentTrackDbContext>();
// Dropping and recreating the database on each run leaves only this run's rows, which the Single
// calls further down rely on.
db.Database.EnsureDeleted();
db.Database.EnsureCreated();

// The group outline spans longitude 120 to 120.2 and latitude 30 to 30.1, and West and East split
// it at 120.1, so the point 120.05 30.05 falls in West and 120.15 30.05 in East.
var group = new ComponentTrackAreaGroup(Guid.NewGuid(), null, "Yard", "Y", 1, null, "[[120,30],[120.2,30],[120.2,30.1],[120,30.1]]", null);
var deletedNode = new ComponentTrackNode(Guid.NewGuid(), null, Guid.NewGuid(), "N-002", null);
db.AddRange(group, deletedNode,
    new ComponentTrackArea(Guid.NewGuid(), null, group.Id, "West", "W", 1, null, "[[120,30],[120.1,30],[120.1,30.1],[120,30.1]]", null),
    new ComponentTrackArea(Guid.NewGuid(), null, group.Id, "East", "E", 2, null, "[[120.1,30],[120.2,30],[120.2,30.1],[120.1,30.1]]", null),
    new ComponentTrackClient(Guid.NewGuid(), null, group.Id, "Gate", "R-001", 1, null),
    new ComponentTrackClient(Guid.NewGuid(), null, group.Id, "Dock", "R-002", 2, null),
    new ComponentTrackNode(Guid.NewGuid(), null, Guid.NewGuid(), "N-001", null));
db.SaveChanges();
// Removing N-002 after it is saved goes through the context's soft delete, which keeps the row but
// marks it deleted, so giving N-002 as the node code ends in EntityNotFoundException.
db.Remove(deletedNode);
db.SaveChanges();

try
{
    double lng = double.Parse(args[1], CultureInfo.InvariantCulture), lat = double.Parse(args[2], CultureInfo.InvariantCulture);
    // Each lookup throws EntityNotFoundException when nothing matches: an unknown device number, a
    // point outside every area of the reader's group, or an unknown or deleted node code. The
    // catch below then returns before anything is written.
    var client = await services.GetRequiredService<IComponentTrackClientRepository>().GetAsync(args[0]);
    var area = await services.GetRequiredService<IComponentTrackAreaRepository>().GetAsync(client.GroupId, lng, lat);
    var node = await services.GetRequiredService<IComponentTrackNodeRepository>().GetAsync(args[3]);
    db.AddRange(
        new ComponentTrackRecord(Guid.NewGuid(), null, node.ComponentId, client.GroupId, area.Id, client.Id, client.DeviceNo, DateTime.UtcNow,
            0, 0, 0, lng, lat, node.Code, ComponentTrackRecordDirection.None, 0, 0, 0, null, Guid.Empty, Guid.Empty),
        new ComponentTrackRfidCurrent(node.Code, node.ComponentId, DateTime.UtcNow));
    db.SaveChanges();
}
catch (EntityNotFoundException exception)
{
    Console.WriteLine(exception.Message);
    return 1;
}

// Single holds because the database was recreated at start and exactly one record and one binding
// were saved above.
var record = db.Records.AsNoTracking().Single();
var binding = db.RfidCurrents.AsNoTracking().Single();
Console.WriteLine($"Record: component {record.ComponentId}, node {record.Nodes}, reader {record.DeviceNo}, " +
    $"area {db.Areas.Find(record.AreaId).Name}, at {record.Lng} {record.Lat}, {record.RecordTime:u}");
Console.WriteLine($"Binding: tag {binding.Code} -> component {binding.ComponentId}, {binding.BindTime:u}");
return 0;

[DependsOn(typeof(ComponentTrackDomainModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The SQLite connection string is read from configuration under the module's connection
        // string name.
        var connectionString = context.Services.GetConfiguration().GetConnectionString(ComponentTrackDbProperties.ConnectionStringName);
        context.Services.AddDbContext<ComponentTrackDbContext>(options => options.UseSqlite(connectionString));
    }
}

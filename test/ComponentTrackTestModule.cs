/*
 * Test host that gives ComponentTrackDbContext an in-memory SQLite database and creates its schema
 * once the application starts.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

namespace Zalvotia.Ics.ComponentTrack;

[DependsOn(typeof(ComponentTrackDomainModule))]
public class ComponentTrackTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // An in-memory SQLite database lives only while a connection to it is open. This single
        // connection is opened here and handed to every context, so all scopes of one application
        // see the same data.
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        context.Services.AddDbContext<ComponentTrackDbContext>(options => options.UseSqlite(connection));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // The schema is created at initialization, after the services are built, so each test
        // starts on empty tables.
        context.ServiceProvider.GetRequiredService<ComponentTrackDbContext>().Database.EnsureCreated();
    }
}

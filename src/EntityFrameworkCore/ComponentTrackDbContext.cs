/*
 * Exposes the module's six entity sets to EF Core on top of the ABP context base, which adds the
 * soft-delete and tenant query filters. Model building runs the base first, then gives every
 * entity type a prefixed, pluralised table name in the module's schema, and keys tag bindings by
 * their code.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Areas;
using Zalvotia.Ics.ComponentTrack.Clients;
using Zalvotia.Ics.ComponentTrack.Nodes;
using Zalvotia.Ics.ComponentTrack.Records;
using Zalvotia.Ics.ComponentTrack.Rfids;

namespace Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

public class ComponentTrackDbContext : AbpDbContext<ComponentTrackDbContext>
{
    public DbSet<ComponentTrackAreaGroup> AreaGroups { get; set; }

    public DbSet<ComponentTrackArea> Areas { get; set; }

    public DbSet<ComponentTrackClient> Clients { get; set; }

    public DbSet<ComponentTrackNode> Nodes { get; set; }

    public DbSet<ComponentTrackRecord> Records { get; set; }

    public DbSet<ComponentTrackRfidCurrent> RfidCurrents { get; set; }

    public ComponentTrackDbContext(DbContextOptions<ComponentTrackDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        foreach (var entityType in builder.Model.GetEntityTypes())
        {
            // The class name plus "s" follows the prefix, so ComponentTrackRecord is stored in a
            // table ending ComponentTrackRecords, and the tests query IcsComponentTrackRecords by
            // that name.
            entityType.SetTableName(ComponentTrackDbProperties.DbTablePrefix + entityType.ClrType.Name + "s");
            entityType.SetSchema(ComponentTrackDbProperties.DbSchema);
        }

        // Keying on Code allows at most one binding row per tag code, so saving a binding for a
        // code already present as an update replaces its component.
        builder.Entity<ComponentTrackRfidCurrent>().HasKey(x => x.Code);
    }
}

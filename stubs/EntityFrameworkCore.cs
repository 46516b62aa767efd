// Stand-in for ABP's Volo.Abp.EntityFrameworkCore package, which is not served here: a DbContext
// base with ABP's soft-delete and tenant filters, and the repository base the module's repositories
// derive from. Microsoft.EntityFrameworkCore does the ORM work.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore
{
    public abstract class AbpDbContext<TDbContext> : DbContext
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options) : base(options)
        {
            SavingChanges += (sender, args) => SoftDeleteDeletedEntities();
        }

        /// <summary>
        /// Read by the tenant filter each time a query runs.
        /// </summary>
        protected Guid? CurrentTenantId => this.GetService<ICurrentTenant>().Id;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            var configureFilters = typeof(AbpDbContext<TDbContext>)
                .GetMethod(nameof(ConfigureFilters), BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().ToList())
            {
                configureFilters.MakeGenericMethod(entityType.ClrType).Invoke(this, new object[] { modelBuilder });
            }
        }

        private void ConfigureFilters<TEntity>(ModelBuilder modelBuilder)
            where TEntity : class
        {
            if (typeof(ISoftDelete).IsAssignableFrom(typeof(TEntity)))
            {
                modelBuilder.Entity<TEntity>()
                    .HasQueryFilter(nameof(ISoftDelete), e => !EF.Property<bool>(e, nameof(ISoftDelete.IsDeleted)));
            }

            if (typeof(IMultiTenant).IsAssignableFrom(typeof(TEntity)))
            {
                modelBuilder.Entity<TEntity>()
                    .HasQueryFilter(nameof(IMultiTenant), e => EF.Property<Guid?>(e, nameof(IMultiTenant.TenantId)) == CurrentTenantId);
            }
        }

        private void SoftDeleteDeletedEntities()
        {
            foreach (var entry in ChangeTracker.Entries<ISoftDelete>().Where(e => e.State == EntityState.Deleted))
            {
                entry.State = EntityState.Modified;
                // This stub sets only IsDeleted, whereas ABP also fills the deletion time and
                // deleter on entities that carry those fields.
                entry.Property(nameof(ISoftDelete.IsDeleted)).CurrentValue = true;
            }
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : class
    {
        private readonly TDbContext _dbContext;

        /// <summary>
        /// This stub takes the context directly and keeps it for the repository's lifetime, whereas
        /// ABP's repository obtains its context through IDbContextProvider for the current unit of
        /// work.
        /// </summary>
        protected EfCoreRepository(TDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        protected Task<DbSet<TEntity>> GetDbSetAsync()
        {
            return Task.FromResult(_dbContext.Set<TEntity>());
        }

        /// <summary>
        /// The single match; none throws EntityNotFoundException, several fail as SingleOrDefault does.
        /// </summary>
        public async Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await (await GetDbSetAsync()).SingleOrDefaultAsync(predicate)
                ?? throw new EntityNotFoundException(typeof(TEntity));
        }
    }
}

// Stand-in for ABP's Volo.Abp.Ddd.Domain package, which is not served here: the module, entity and
// repository base types that the module's domain layer builds on, with only the members it calls.
using System;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity
    {
        public abstract object[] GetKeys();
    }

    public abstract class Entity<TKey> : Entity
    {
        public virtual TKey Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }

        public override object[] GetKeys()
        {
            return new object[] { Id };
        }
    }

    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType)
            : base($"There is no {entityType.Name} that matches the query.")
        {
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// Soft-deletable only: nothing uses the other audit fields.
    /// </summary>
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>, ISoftDelete
    {
        public virtual bool IsDeleted { get; set; }

        protected FullAuditedEntity()
        {
        }

        protected FullAuditedEntity(TKey id) : base(id)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
    }
}

// Stand-in for the RIA Services server (System.Web.DomainServices): the domain service base, the
// change set it works through, and the LINQ to SQL domain service.
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.Web.DomainServices
{
    [DataContract(Namespace = "DomainServices")]
    public enum ChangeOperation
    {
        [EnumMember] Insert,
        [EnumMember] Update,
        [EnumMember] Delete
    }

    // The wire record of one change; the client's copy has the same data contract.
    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public ChangeOperation Operation { get; set; }
        [DataMember] public object Entity { get; set; }
        [DataMember] public object OriginalEntity { get; set; }
    }

    public sealed class ChangeSet
    {
        public ChangeSet(IEnumerable<ChangeSetEntry> entries)
        {
            this.Entries = entries.ToList();
        }

        public IList<ChangeSetEntry> Entries { get; }

        // The original the client sent along with this record.
        public T GetOriginal<T>(T current) where T : class
        {
            return (T)this.Entries.FirstOrDefault(e => ReferenceEquals(e.Entity, current))?.OriginalEntity;
        }
    }

    public abstract class DomainService
    {
        // Record types whose [MetadataType] class Validator reads; Mono reads it only through this provider.
        private static readonly HashSet<Type> validatedTypes = new HashSet<Type>();

        public ChangeSet ChangeSet { get; private set; }

        // Checks each inserted or updated record against its data annotations, then calls
        // Insert{Type}, Update{Type} or Delete{Type} for each entry, then stores the lot.
        public void Submit(ChangeSet changeSet)
        {
            this.ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.Entries)
            {
                Type type = entry.Entity.GetType();
                if (entry.Operation != ChangeOperation.Delete)
                {
                    lock (validatedTypes)
                    {
                        if (validatedTypes.Add(type))
                        {
                            TypeDescriptor.AddProviderTransparent(new AssociatedMetadataTypeTypeDescriptionProvider(type), type);
                        }
                    }
                    Validator.ValidateObject(entry.Entity, new ValidationContext(entry.Entity, null, null), true);
                }
                string name = entry.Operation.ToString() + type.Name;
                MethodInfo method = this.GetType().GetMethod(name)
                    ?? throw new InvalidOperationException(this.GetType().FullName + " has no method " + name + ".");
                method.Invoke(this, new[] { entry.Entity });
            }
            this.PersistChangeSet();
        }

        protected virtual void PersistChangeSet()
        {
        }
    }
}

namespace System.Web.DomainServices.Providers
{
    public abstract class LinqToSqlDomainService<TContext> : DomainService where TContext : System.Data.Linq.DataContext, new()
    {
        private TContext dataContext;

        protected TContext DataContext
        {
            get { return this.dataContext ?? (this.dataContext = new TContext()); }
        }

        protected override void PersistChangeSet()
        {
            this.DataContext.SubmitChanges();
        }
    }
}

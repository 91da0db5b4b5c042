// Stand-in for the RIA Services server (System.Web.DomainServices): the domain service base, the
// change set it works through, and the LINQ to SQL domain service.
using System.Collections.Generic;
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
        public ChangeSet ChangeSet { get; private set; }

        // Calls Insert{Type}, Update{Type} or Delete{Type} for each entry, then stores the lot.
        public void Submit(ChangeSet changeSet)
        {
            this.ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.Entries)
            {
                string name = entry.Operation.ToString() + entry.Entity.GetType().Name;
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

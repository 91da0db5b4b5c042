// Stand-in for the RIA Services client records (System.Windows.Ria): Entity with validation,
// change tracking and edit rollback, the entity sets that hold records, and their container.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.Windows.Ria
{
    public enum EntityState
    {
        Detached,
        Unmodified,
        New,
        Modified,
        Deleted
    }

    [Flags]
    public enum EntitySetOperations
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Remove = 4,
        All = Add | Edit | Remove
    }

    [DataContract]
    public abstract class Entity : INotifyPropertyChanged, IEditableObject
    {
        private bool deserializing;   // the serializer runs no constructor, so this starts false
        private Entity snapshot;      // values at BeginEdit

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Setting the state raises no PropertyChanged in this stub, whereas RIA Services' Entity
        /// announces EntityState changes, so bindings on EntityState here never refresh.
        /// </summary>
        public EntityState EntityState { get; internal set; }

        // The values before the first edit since the record was loaded or submitted.
        internal Entity Original { get; set; }

        public virtual object GetIdentity()
        {
            return null;
        }

        protected void ValidateProperty(string propertyName, object value)
        {
            if (!this.deserializing)
            {
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
            }
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (this.EntityState == EntityState.Unmodified)
            {
                this.Original = (Entity)this.MemberwiseClone();
                this.EntityState = EntityState.Modified;
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Copies the record's own fields (not this base's) from another copy, announcing each member.
        internal void ApplyValues(Entity from)
        {
            for (Type t = this.GetType(); t != typeof(Entity); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(this, f.GetValue(from));
                }
            }
            foreach (PropertyInfo p in this.GetType().GetProperties())
            {
                if (p.IsDefined(typeof(DataMemberAttribute), true))
                {
                    this.RaiseDataMemberChanged(p.Name);
                }
            }
        }

        void IEditableObject.BeginEdit()
        {
            if (this.snapshot == null)
            {
                this.snapshot = (Entity)this.MemberwiseClone();
            }
        }

        void IEditableObject.CancelEdit()
        {
            Entity s = this.snapshot;
            if (s != null)
            {
                this.snapshot = null;
                this.EntityState = s.EntityState;
                this.Original = s.Original;
                this.ApplyValues(s);
            }
        }

        void IEditableObject.EndEdit()
        {
            this.snapshot = null;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            this.deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this.deserializing = false;
        }
    }

    public class EntitySet : IEnumerable, INotifyCollectionChanged
    {
        protected readonly List<Entity> items = new List<Entity>();
        private readonly List<Entity> deleted = new List<Entity>();

        internal EntitySet(Type entityType)
        {
            this.EntityType = entityType;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        internal Type EntityType { get; }

        internal IEnumerable<Entity> Changes
        {
            get { return this.items.Where(e => e.EntityState != EntityState.Unmodified).Concat(this.deleted); }
        }

        protected void AddEntity(Entity entity)
        {
            // A record that is already held, or that belongs to another set, is added again here
            // and marked New, whereas RIA Services throws an InvalidOperationException for an
            // entity that is already attached.
            entity.EntityState = EntityState.New;
            this.items.Add(entity);
            this.Raise(NotifyCollectionChangedAction.Add, entity, this.items.Count - 1);
        }

        protected void RemoveEntity(Entity entity)
        {
            int index = this.items.IndexOf(entity);
            // A record that this set does not hold is quietly ignored here, whereas RIA Services
            // throws an InvalidOperationException when asked to remove an entity that the set does
            // not contain.
            if (index >= 0)
            {
                this.items.RemoveAt(index);
                if (entity.EntityState == EntityState.New)
                {
                    entity.EntityState = EntityState.Detached;
                }
                else
                {
                    entity.EntityState = EntityState.Deleted;
                    this.deleted.Add(entity);
                }
                this.Raise(NotifyCollectionChangedAction.Remove, entity, index);
            }
        }

        // Drops every record without recording deletes.
        public void Clear()
        {
            this.items.ForEach(e => e.EntityState = EntityState.Detached);
            this.items.Clear();
            this.Raise(NotifyCollectionChangedAction.Reset, null, -1);
        }

        // Adds loaded records not held yet; a record already held keeps its current values.
        internal void Load(IEnumerable<Entity> loaded)
        {
            foreach (Entity entity in loaded)
            {
                if (!this.items.Concat(this.deleted).Any(e => Equals(e.GetIdentity(), entity.GetIdentity())))
                {
                    entity.EntityState = EntityState.Unmodified;
                    this.items.Add(entity);
                }
            }
            this.Raise(NotifyCollectionChangedAction.Reset, null, -1);
        }

        internal void AcceptChanges(Entity entity)
        {
            entity.EntityState = this.deleted.Remove(entity) ? EntityState.Detached : EntityState.Unmodified;
            entity.Original = null;
        }

        private void Raise(NotifyCollectionChangedAction action, Entity entity, int index)
        {
            this.CollectionChanged?.Invoke(this, action == NotifyCollectionChangedAction.Reset
                ? new NotifyCollectionChangedEventArgs(action)
                : new NotifyCollectionChangedEventArgs(action, entity, index));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public sealed class EntitySet<T> : EntitySet, IEnumerable<T> where T : Entity
    {
        internal EntitySet() : base(typeof(T))
        {
        }

        public void Add(T entity)
        {
            this.AddEntity(entity);
        }

        public void Remove(T entity)
        {
            this.RemoveEntity(entity);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.items.Cast<T>().GetEnumerator();
        }
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, EntitySet> sets = new Dictionary<Type, EntitySet>();

        internal IEnumerable<EntitySet> EntitySets
        {
            get { return this.sets.Values; }
        }

        // Every set here allows all operations, so the flags are not enforced.
        protected void CreateEntitySet<T>(EntitySetOperations operations) where T : Entity
        {
            this.sets[typeof(T)] = new EntitySet<T>();
        }

        public EntitySet<T> GetEntitySet<T>() where T : Entity
        {
            return (EntitySet<T>)this.sets[typeof(T)];
        }
    }
}

// Stand-in for the RIA Services client's domain context and web client (System.Windows.Ria).
// Unlike the original, Load and SubmitChanges are synchronous: the HTTP round trip, the merge and
// the callback all complete before they return, which keeps the client's results deterministic.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Ria.Services;

namespace System.Windows.Ria
{
    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;
        private EntityContainer entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
        }

        public EntityContainer EntityContainer
        {
            get { return this.entityContainer ?? (this.entityContainer = this.CreateEntityContainer()); }
        }

        protected abstract EntityContainer CreateEntityContainer();

        // True while a submit is under way; it is cleared before the submit's callback runs.
        public bool IsSubmitting { get; private set; }

        public bool HasChanges
        {
            get { return this.EntityContainer.EntitySets.Any(s => s.Changes.Any()); }
        }

        protected EntityQuery<T> CreateQuery<T>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where T : Entity
        {
            // The hasSideEffects and isComposable arguments are ignored in this stub and the query
            // cannot be refined further, whereas RIA Services lets a composable EntityQuery be
            // narrowed with LINQ operators such as Where and OrderBy before it is loaded.
            return new EntityQuery<T>(queryName, parameters);
        }

        // Checks the values against the validation attributes on the named method's parameters.
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (ParameterInfo p in this.GetType().GetMethod(methodName).GetParameters())
            {
                object value = null;
                parameters?.TryGetValue(p.Name, out value);
                var attributes = p.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>();
                Validator.ValidateValue(value, new ValidationContext(this, null, null) { MemberName = p.Name }, attributes);
            }
        }

        public void Load<T>(EntityQuery<T> query) where T : Entity
        {
            // Nothing is returned here, whereas RIA Services' Load hands back a LoadOperation that
            // the caller watches for completion and errors.
            this.EntityContainer.GetEntitySet<T>().Load(this.domainClient.Query(query));
        }

        public SubmitOperation SubmitChanges()
        {
            return this.SubmitChanges(null, null);
        }

        // Sends the new, edited and removed records, then copies the stored values back into them.
        // On failure the callback still runs (with the error set) and the error is then thrown.
        public SubmitOperation SubmitChanges(Action<SubmitOperation> callback, object userState)
        {
            List<EntitySet> sets = this.EntityContainer.EntitySets.ToList();
            var changes = sets.SelectMany(s => s.Changes.Select(e => new { Set = s, Entity = e })).ToList();
            var operation = new SubmitOperation(userState);
            this.IsSubmitting = true;
            try
            {
                if (changes.Count > 0)
                {
                    var entries = changes.Select((c, i) => new ChangeSetEntry
                    {
                        Id = i,
                        Operation = c.Entity.EntityState == EntityState.New ? ChangeOperation.Insert
                            : c.Entity.EntityState == EntityState.Deleted ? ChangeOperation.Delete : ChangeOperation.Update,
                        Entity = c.Entity,
                        OriginalEntity = c.Entity.Original
                    });
                    IEnumerable<ChangeSetEntry> stored = this.domainClient.Submit(entries.ToList(), sets.Select(s => s.EntityType));
                    changes.ForEach(c => c.Set.AcceptChanges(c.Entity));
                    foreach (ChangeSetEntry entry in stored)
                    {
                        changes[entry.Id].Entity.ApplyValues((Entity)entry.Entity);
                    }
                }
            }
            catch (Exception e)
            {
                operation.Error = e;
            }
            this.IsSubmitting = false;
            callback?.Invoke(operation);
            if (operation.HasError)
            {
                throw new InvalidOperationException("Submit failed: " + operation.Error.Message, operation.Error);
            }
            return operation;
        }
    }

    public sealed class EntityQuery<T> where T : Entity
    {
        internal EntityQuery(string queryName, IDictionary<string, object> parameters)
        {
            this.QueryName = queryName;
            this.Parameters = parameters;
        }

        public string QueryName { get; }

        public IDictionary<string, object> Parameters { get; }
    }

    public sealed class SubmitOperation
    {
        internal SubmitOperation(object userState)
        {
            this.UserState = userState;
        }

        public object UserState { get; }

        public Exception Error { get; internal set; }

        public bool HasError
        {
            get { return this.Error != null; }
        }
    }

    public abstract class DomainClient
    {
        public abstract IEnumerable<T> Query<T>(EntityQuery<T> query) where T : Entity;

        // entityTypes: the record types the change set may hold.
        public abstract IEnumerable<ChangeSetEntry> Submit(IEnumerable<ChangeSetEntry> changeSet, IEnumerable<Type> entityTypes);
    }
}

namespace System.Windows.Ria.Services
{
    // Talks to the endpoint: GET {service}/{query}?{name}={value}, POST {service}/SubmitChanges,
    // both answered in DataContractSerializer XML; a failure answers 500 with the message as text.
    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private readonly Uri serviceUri;

        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri;
        }

        // A relative address is taken from the web server named by the RecruitWebServer app setting.
        public Uri ServiceUri
        {
            get
            {
                // A relative address here is resolved against an app setting, whereas RIA Services
                // resolves it against the address that the Silverlight application was loaded
                // from.
                if (this.serviceUri.IsAbsoluteUri)
                {
                    return this.serviceUri;
                }
                string server = ConfigurationManager.AppSettings["RecruitWebServer"]
                    ?? throw new InvalidOperationException("The app setting RecruitWebServer (the web server's address) is missing.");
                return new Uri(new Uri(server), this.serviceUri);
            }
        }

        public override IEnumerable<T> Query<T>(EntityQuery<T> query)
        {
            string url = this.ServiceUri.AbsoluteUri + "/" + query.QueryName;
            if (query.Parameters != null && query.Parameters.Count > 0)
            {
                url += "?" + string.Join("&", query.Parameters.Select(p =>
                    p.Key + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
            }
            return (List<T>)Send(url, null, new DataContractSerializer(typeof(List<T>)));
        }

        public override IEnumerable<ChangeSetEntry> Submit(IEnumerable<ChangeSetEntry> changeSet, IEnumerable<Type> entityTypes)
        {
            var serializer = new DataContractSerializer(typeof(List<ChangeSetEntry>), entityTypes);
            return (List<ChangeSetEntry>)Send(this.ServiceUri.AbsoluteUri + "/SubmitChanges", changeSet.ToList(), serializer);
        }

        private static object Send(string url, object body, XmlObjectSerializer serializer)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            if (body != null)
            {
                var buffer = new MemoryStream();
                serializer.WriteObject(buffer, body);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                request.ContentLength = buffer.Length;
                using (Stream s = request.GetRequestStream())
                {
                    buffer.WriteTo(s);
                }
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                using (Stream s = response.GetResponseStream())
                {
                    return serializer.ReadObject(s);
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    throw new InvalidOperationException(reader.ReadToEnd(), e);
                }
            }
        }
    }

    [DataContract(Namespace = "DomainServices")]
    public enum ChangeOperation
    {
        [EnumMember] Insert,
        [EnumMember] Update,
        [EnumMember] Delete
    }

    // The wire record of one change; the server's copy has the same data contract.
    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public ChangeOperation Operation { get; set; }
        [DataMember] public object Entity { get; set; }
        [DataMember] public object OriginalEntity { get; set; }
    }

    // Named by the service contract's signatures only.
    public sealed class QueryResult<T>
    {
    }

    public sealed class DomainServiceFault
    {
    }
}

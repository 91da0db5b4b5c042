// Stand-in for the RIA Services endpoint (System.Web.Ria). For {Namespace-Type}.svc it serves
// GET .svc/{Query}?{parameter}={value} with the records as a DataContractSerializer List<T>, and
// POST .svc/SubmitChanges with a List<ChangeSetEntry> (answered with the records as stored).
// Failures answer 500 with the message as plain text.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.Compilation;
using System.Web.DomainServices;

namespace System.Web.Ria
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    public sealed class DomainServiceHttpHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest request = context.Request;
            try
            {
                Type type = FindService(Path.GetFileNameWithoutExtension(request.FilePath).Replace('-', '.'));
                // The service is created without the context initialization that RIA Services
                // performs, so authorization attributes such as RequiresAuthentication and
                // RequiresRole are never checked by this stub.
                var service = (DomainService)Activator.CreateInstance(type);
                string name = request.PathInfo.TrimStart('/');
                object result;
                DataContractSerializer serializer;
                if (name == "SubmitChanges")
                {
                    var entityTypes = type.GetMethods()
                        .Where(m => new[] { "Insert", "Update", "Delete" }.Any(m.Name.StartsWith) && m.GetParameters().Length == 1)
                        .Select(m => m.GetParameters()[0].ParameterType).Distinct();
                    serializer = new DataContractSerializer(typeof(List<ChangeSetEntry>), entityTypes);
                    var entries = (List<ChangeSetEntry>)serializer.ReadObject(request.InputStream);
                    service.Submit(new ChangeSet(entries));
                    result = entries;
                }
                else
                {
                    MethodInfo method = type.GetMethod(name);
                    if (method == null || !method.ReturnType.IsGenericType || !typeof(IEnumerable).IsAssignableFrom(method.ReturnType))
                    {
                        throw new InvalidOperationException(type.FullName + " has no query " + name + ".");
                    }
                    object[] args = method.GetParameters().Select(p => Convert.ChangeType(request.QueryString[p.Name],
                        Nullable.GetUnderlyingType(p.ParameterType) ?? p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                    Type listType = typeof(List<>).MakeGenericType(method.ReturnType.GetGenericArguments()[0]);
                    result = Activator.CreateInstance(listType, method.Invoke(service, args));
                    serializer = new DataContractSerializer(listType);
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                serializer.WriteObject(context.Response.OutputStream, result);
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                context.Response.Clear();
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.Write(e.Message);
            }
        }

        // Recruit.Web.RecruitingService from Recruit-Web-RecruitingService.svc; it must be marked [EnableClientAccess].
        private static Type FindService(string typeName)
        {
            Type type = BuildManager.GetReferencedAssemblies().Cast<Assembly>().Concat(AppDomain.CurrentDomain.GetAssemblies())
                .Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(DomainService).IsAssignableFrom(type) || !type.IsDefined(typeof(EnableClientAccessAttribute), true))
            {
                throw new InvalidOperationException("No domain service " + typeName + " open to clients.");
            }
            return type;
        }
    }
}

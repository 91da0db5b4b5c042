/*
 * Defines the LINQ to SQL context for the RecruitingDB database, exposing the ActionHistory,
 * Applicant, JobPosting and Interview tables as typed properties. Unless a caller passes its own,
 * each constructor uses the shared attribute-based mapping source, so table and column mappings
 * come from attributes on the entity classes.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Configuration;

namespace Recruit.Web
{
[Database(Name="RecruitingDB")]
public class RecruitingDBMLDataContext : System.Data.Linq.DataContext
{
    /// <summary>
    /// Static and shared by every instance built with a constructor that takes no mapping source,
    /// so all of those contexts use one mapping source object.
    /// </summary>
    private static MappingSource mappingSource = new AttributeMappingSource();

    /// <summary>
    /// Reads the connection string named RecruitingDBConnectionString from configuration; if that
    /// entry is missing, the indexer returns null and this constructor throws.
    /// </summary>
    public RecruitingDBMLDataContext() :
        base(ConfigurationManager.ConnectionStrings["RecruitingDBConnectionString"].ConnectionString, mappingSource)
    {
    }

    public RecruitingDBMLDataContext(string connection) :
        base(connection, mappingSource)
    {
    }

    public RecruitingDBMLDataContext(System.Data.IDbConnection connection) :
        base(connection, mappingSource)
    {
    }

    /// <summary>
    /// The mappingSource parameter here shadows the static field, so the caller's mapping source is
    /// the one used.
    /// </summary>
    public RecruitingDBMLDataContext(string connection, MappingSource mappingSource) :
        base(connection, mappingSource)
    {
    }

    public RecruitingDBMLDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) :
        base(connection, mappingSource)
    {
    }

    /// <summary>
    /// Each read calls GetTable for the entity type; queries built on the returned table run
    /// against this context and its change tracking.
    /// </summary>
    public Table<ActionHistory> ActionHistories
    {
        get
        {
            return this.GetTable<ActionHistory>();
        }
    }

    public Table<Applicant> Applicants
    {
        get
        {
            return this.GetTable<Applicant>();
        }
    }

    public Table<JobPosting> JobPostings
    {
        get
        {
            return this.GetTable<JobPosting>();
        }
    }

    public Table<Interview> Interviews
    {
        get
        {
            return this.GetTable<Interview>();
        }
    }
}
}

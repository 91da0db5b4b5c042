/*
 * Prism event aggregator message whose payload is the JobPosting to edit.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Recruit.Web;

namespace Infrastructure.Events
{
    public class EditJobEvent : CompositePresentationEvent<JobPosting>
    {
    }
}

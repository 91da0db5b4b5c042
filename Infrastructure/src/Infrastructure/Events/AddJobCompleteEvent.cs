/*
 * Prism event aggregator message whose payload is a JobPosting, published after adding.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Recruit.Web;

namespace Infrastructure.Events
{
    public class AddJobCompleteEvent : CompositePresentationEvent<JobPosting>
    {
    }
}

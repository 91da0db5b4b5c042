/*
 * Prism event aggregator message carrying a bool payload for adding a job.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class AddJobEvent : CompositePresentationEvent<bool>
    {
    }
}

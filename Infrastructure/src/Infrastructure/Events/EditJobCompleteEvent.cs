/*
 * Prism event aggregator message carrying a bool payload after editing a job.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class EditJobCompleteEvent : CompositePresentationEvent<bool>
    {
    }
}

/*
 * Prism event-aggregator event whose payload is a single bool value.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class AddApplicantEvent : CompositePresentationEvent<bool>
    {

    }
}

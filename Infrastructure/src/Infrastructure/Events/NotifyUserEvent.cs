/*
 * Prism event-aggregator event that delivers a string payload to its subscribers.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class NotifyUserEvent : CompositePresentationEvent<string>
    {

    }
}

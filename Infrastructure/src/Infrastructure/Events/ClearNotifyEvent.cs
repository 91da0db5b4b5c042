/*
 * Prism event aggregator message whose payload is a single string.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class ClearNotifyEvent : CompositePresentationEvent<string>
    {
    }
}

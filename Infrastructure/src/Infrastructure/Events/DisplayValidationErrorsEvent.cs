/*
 * Prism event aggregator message carrying a list of validation error strings.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Presentation.Events;

namespace Infrastructure.Events
{
    public class DisplayValidationErrorsEvent : CompositePresentationEvent<List<string>>
    {
    }
}

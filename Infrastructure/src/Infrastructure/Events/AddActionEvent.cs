/*
 * Prism event-aggregator event that carries an ActionHistory record as its payload.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Recruit.Web;
namespace Infrastructure.Events
{
    public class AddActionEvent : CompositePresentationEvent<ActionHistory>
    {

    }
}

/*
 * A Prism event that carries an Applicant: publishers send the record to edit, and subscribers
 * receive it through the event aggregator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Recruit.Web;
using Telerik.Windows;



namespace Infrastructure.Events
    {
    public class EditApplicantEvent : CompositePresentationEvent<Applicant>
        {
        public EditApplicantEvent()
            {

            }
        }
    }

/*
 * A Prism event that carries the Applicant just added, so subscribers can react once adding has
 * finished. It adds no members of its own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Recruit.Web;
using Telerik.Windows;



namespace Infrastructure.Events
    {
    public class AddApplicantCompleteEvent : CompositePresentationEvent<Applicant>
        {    
        public AddApplicantCompleteEvent()
            {

            }
        }
    }

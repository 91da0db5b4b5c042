/*
 * Every check here runs in memory. The region manager is built bare, with plain objects as its
 * views. The record rules fire inside property setters, which throw ValidationException and keep
 * the previous value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Infrastructure.CustomClasses;
using MenuModule.ViewModels;
using Microsoft.Practices.Composite.Regions;
using Recruit.Web;
using Xunit;

namespace Recruit.Tests
{
    // The parts that need no server: menu navigation, the appointment copy, the records' rules.
    public class LibraryTests
    {
        [Fact]
        public void GoModuleActivatesTheNamedViewOfMainRegion()
        {
            var regionManager = new RegionManager();
            IRegion main = regionManager.Regions["MainRegion"];
            // Two plain objects stand in for the views, so Assert.Same shows which one the menu
            // activated.
            object list = new object(), form = new object();
            main.Add(list, "JobPostingsView");
            main.Add(form, "AddEditJobView");
            main.Activate(form);
            var menu = new MenuViewModel(regionManager);

            menu.GoModule.Execute("JobPostingsView");
            Assert.Same(list, main.ActiveView);

            // A name with no view in the region leaves the active view unchanged instead of
            // throwing.
            menu.GoModule.Execute("ApplicantsView");
            Assert.Same(list, main.ActiveView);
        }

        [Fact]
        public void InterviewAppointmentCopyKeepsItsExtraFields()
        {
            var original = new InterviewAppointment { ApplicantID = 4, PostingID = 7, InterviewID = 9, Body = "Panel" };
            original.Subject = "Interview";
            original.Start = new DateTime(2026, 12, 1, 9, 0, 0);

            var copy = Assert.IsType<InterviewAppointment>(original.Copy());

            Assert.NotSame(original, copy);
            Assert.Equal(new object[] { 4, 7, 9, "Panel", "Interview", original.Start },
                new object[] { copy.ApplicantID, copy.PostingID, copy.InterviewID, copy.Body, copy.Subject, copy.Start });
        }

        [Fact]
        public void JobTitleNeedsThreeLetters()
        {
            var posting = new JobPosting();

            // A two-letter title is refused before it is stored, so the property stays null; three
            // letters pass.
            var error = Assert.Throws<ValidationException>(() => posting.JobTitle = "QA");
            Assert.Equal("Posting title must be more than 3 but less than 100 characters.", error.Message);
            Assert.Null(posting.JobTitle);

            posting.JobTitle = "Dev";
            Assert.Equal("Dev", posting.JobTitle);
        }

        [Fact]
        public void ApplicantMustApplyToAPosting()
        {
            var applicant = new Applicant { PostingID = 3 };

            // The refused zero leaves the earlier 3 in place.
            var error = Assert.Throws<ValidationException>(() => applicant.PostingID = 0);
            Assert.Equal("Applicant must be applying to a position.", error.Message);
            Assert.Equal(3, applicant.PostingID);
        }
    }
}

/*
 * Shows short-lived notification messages and validation alerts, and saves action history entries,
 * all in response to event aggregator events. The constructor subscribes four handlers and then
 * builds the timer. A shown message is cleared when the timer ticks ten seconds later, or at once
 * by a clear event. Action history entries go into a context owned by this view model, and its
 * submit callback keeps starting saves while unsaved entries remain.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Infrastructure.Events;
using Infrastructure.Helpers;
using Recruit.Web;
using System.Windows.Ria;
using System.Windows.Threading;
using System;
using Telerik.Windows.Controls;

namespace NotificationModule.ViewModels
{
    public class NotificationViewModel : ViewModelBase
    {
        public IEventAggregator eventAggregator;
        public IRegionManager regionManager;
        public RecruitingContext context;
        /// <summary>
        /// Tokens from each subscription; SetSubscriptions uses them to remove an earlier
        /// subscription before subscribing again.
        /// </summary>
        public SubscriptionToken notificationToken;
        public SubscriptionToken clearNotifyToken;
        public SubscriptionToken addActionHistoryToken;
        public SubscriptionToken validationErrorToken;

        private string _notificationMessage;
        public DispatcherTimer MyTimer;

        private List<string> _myErrors;

        public string notificationMessage
        {
            get { return _notificationMessage; }
            set
            {
                // Change notification is raised only when the value differs, so setting an empty
                // message twice notifies once.
                if (_notificationMessage != value)
                {
                    _notificationMessage = value;
                    NotifyChanged("notificationMessage");
                }
            }
        }

        public List<string> MyErrors
        {
            get { return _myErrors; }
            set
            {
                if (_myErrors != value)
                {
                    _myErrors = value;
                    NotifyChanged("MyErrors");
                }
            }
        }

        public NotificationViewModel(IEventAggregator eventAgg, IRegionManager regionmanager)
        {
            eventAggregator = eventAgg;
            regionManager = regionmanager;
            context = new RecruitingContext();
            SetSubscriptions();
            SetupTimer();
        }

        public void SetupTimer()
        {
            // The timer is created stopped and runs only after DisplayEventMessage starts it; its
            // Tick is raised on the dispatcher thread, so the bound message can be changed there.
            MyTimer = new DispatcherTimer();
            MyTimer.Interval = TimeSpan.FromSeconds(10);
            MyTimer.Tick += MyTimer_Tick;
        }

        private void MyTimer_Tick(object sender, EventArgs e)
        {
            notificationMessage = "";
            // Stopping makes the timer tick once per start: a message shown at second 0 is cleared
            // at second 10, and the timer stays idle until the next message.
            MyTimer.Stop();
        }

        private void SetSubscriptions()
        {
            NotifyUserEvent notifyUserEvent = eventAggregator.GetEvent<NotifyUserEvent>();
            // When a token is already held, the old subscription is removed first so the same
            // handler is not registered twice.
            if (notificationToken != null) notifyUserEvent.Unsubscribe(notificationToken);
            notificationToken = notifyUserEvent.Subscribe(DisplayEventMessage);

            ClearNotifyEvent clearNotifyEvent = eventAggregator.GetEvent<ClearNotifyEvent>();
            if (clearNotifyToken != null) clearNotifyEvent.Unsubscribe(clearNotifyToken);
            clearNotifyToken = clearNotifyEvent.Subscribe(ClearNotificationEventHandler);

            AddActionEvent addActionEvent = eventAggregator.GetEvent<AddActionEvent>();
            if (addActionHistoryToken != null) addActionEvent.Unsubscribe(addActionHistoryToken);
            addActionHistoryToken = addActionEvent.Subscribe(AddActionHistoryEventHandler);

            DisplayValidationErrorsEvent displayValidationErrorsEvent = eventAggregator.GetEvent<DisplayValidationErrorsEvent>();
            if (validationErrorToken != null) displayValidationErrorsEvent.Unsubscribe(validationErrorToken);
            validationErrorToken = displayValidationErrorsEvent.Subscribe(ShowValidationErrors);
        }

        /// <summary>
        /// The timer is stopped before it starts, so each new message gets its full ten seconds
        /// even while the previous message's timer is still running.
        /// </summary>
        public void DisplayEventMessage(string message)
        {
            notificationMessage = message;
            MyTimer.Stop();
            MyTimer.Start();
        }

        public void ClearNotificationEventHandler(string message)
        {
            // The message is cleared without stopping the timer; if the timer later ticks, it sets
            // the empty string again, which the setter ignores.
            notificationMessage = "";
        }

        /// <summary>
        /// Each event saves its entry, unless a save is already under way: entries that arrive
        /// meanwhile wait in the context and are sent once that save completes.
        /// </summary>
        public void AddActionHistoryEventHandler(ActionHistory actionHistory)
            {
                context.ActionHistories.Add(actionHistory);
                if (!context.IsSubmitting)
                {
                    context.SubmitChanges(SubmitPendingActions, null);
                }
            }

        /// <summary>
        /// Runs when a submit completes. Entries added while that save was running leave the
        /// context with changes, so another save starts; after an error, no new save is started
        /// from here.
        /// </summary>
        private void SubmitPendingActions(SubmitOperation operation)
        {
            if (!operation.HasError && context.HasChanges)
            {
                context.SubmitChanges(SubmitPendingActions, null);
            }
        }

        public void ShowValidationErrors(List<string> errorList)
        {
            // The list goes into the backing field, so no change notification for MyErrors is
            // raised.
            _myErrors = errorList;
            string myalertMessage = "Errors received: \n";
            // For the list A, B the alert shows the header line, then A and B each on its own
            // line; an empty list shows only the header.
            foreach (var item in errorList)
            {
                myalertMessage = myalertMessage + item + "\n";
            }
            RadWindow.Alert(myalertMessage);
        }
    }
}

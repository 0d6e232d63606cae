/*
 * Loads the stored short messages, sorts them newest first, and exposes one filtered view of them
 * chosen by a tab: unread incoming, read incoming, all, or outgoing. Every filtered list and every
 * count is derived from the one full list. A refresh message or a finished archive reloads that
 * list from the database and reapplies the current tab. Archiving a read message marks it
 * close-pending with an undo action and schedules the database write through PendingTimedActions
 * under an id built from the message ID. Disposal ends the refresh subscription and calls
 * CommitAll on the pending actions.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.ShortMessages;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.MvxMessages;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    public class MessageListViewModel : DortaRiaBaseViewModel, IMessageListViewModel
    {
        /// <summary>
        /// Token from the refresh subscription made in the constructor; Dispose hands it back to
        /// unsubscribe.
        /// </summary>
        private readonly MvxSubscriptionToken _subscriptionToken;
        private List<ShortMessage> _allMessagesList;
        private List<ShortMessage> _messageList;
        /// <summary>
        /// Starts at All and survives reloads, because LoadMessages reapplies whichever tab is
        /// stored here.
        /// </summary>
        private enum TabSelected { Read, Unread, All, Sent };

        /// <summary>
        /// Pending action ids are this prefix plus the message ID, e.g. ID 42 gives "shortmsg42";
        /// ArchiveMessage, LoadMessages and the undo action must all build the same id.
        /// </summary>
        private const string PendingTimedActionIdPrefix = "shortmsg";

        public List<ShortMessage> AllMessagesList
        {
            get { return _allMessagesList; }
            set
            {
                _allMessagesList = value;
                RaisePropertyChanged("AllMessagesList");
            }
        }

        private TabSelected _currentlySelectedTab = TabSelected.All;
        public bool IsReadTabSelected
        {
            get { return _currentlySelectedTab == TabSelected.Read; }
        }

        public bool IsUnreadTabSelected
        {
            get { return _currentlySelectedTab == TabSelected.Unread; }
        }

        public bool IsAllTabSelected
        {
            get { return _currentlySelectedTab == TabSelected.All; }
        }
        public bool IsSentTabSelected
        {
            get { return _currentlySelectedTab == TabSelected.Sent; }
        }

        public List<ShortMessage> MessageList
        {
            get { return _messageList; }
            set
            {
                _messageList = value;
                RaisePropertyChanged("MessageList");
            }
        }

        /// <summary>
        /// Each getter returns a new command instance wrapping the matching private selector.
        /// </summary>
        public MvxCommand SelectUnreadMessagesCommand { get { return new MvxCommand(SelectUnreadMessages); } }
        public MvxCommand SelectReadMessagesCommand { get { return new MvxCommand(SelectReadMessages); } }
        public MvxCommand SelectAllMessagesCommand { get { return new MvxCommand(SelectAllMessages); } }
        public MvxCommand SelectSentMessagesCommand { get { return new MvxCommand(SelectSentMessages); } }
        public MvxCommand<ShortMessage> ArchiveMessageCommand { get { return new MvxCommand<ShortMessage>(ArchiveMessage); } }

        /// <summary>
        /// Counts are computed on every read, not stored; bound views only see new values after
        /// UpdateMessageCounts raises their change notifications. Unread and read counts include
        /// incoming messages only.
        /// </summary>
        public int NumUnreadMessages { get { return AllMessagesList.Count(m => !m.Read && m.Direction == ShortMessageDirection.Incoming); } }
        public int NumReadMessages { get { return AllMessagesList.Count(m => m.Read && m.Direction == ShortMessageDirection.Incoming); } }
        public int NumAllMessages { get { return AllMessagesList.Count; } }

        public int NumSentMessages { get { return AllMessagesList.Count(m => m.Direction == ShortMessageDirection.Outgoing); } }

        public MessageListViewModel()
        {
            //needed for testing/mocking

            if (!UI.IsWorkContextInitialized())
                return;

            _subscriptionToken = UI.SubscribeToMsg<RefreshShortMessages>(_ => LoadMessages());

            //Initialice MessageList with all messages
            LoadMessages();
            SelectAllMessages();
        }

        public void LoadMessages()
        {
            AllMessagesList = new ShortMessageDB()
                .GetShortMessages()
                .OrderByDescending(s => s.SendDate)
                .ToList();

            // Only read messages are checked, since ArchiveMessage ignores unread ones. A matching
            // pending id means the grace period is still running, so the reloaded message gets its
            // close-pending flag and undo action again.
            foreach (var message in AllMessagesList.Where(it => it.Read))
            {
                //Check if the message has a pending grace period for archiving on this device
                if (PendingTimedActions.Ids.Find(id => id.Equals(PendingTimedActionIdPrefix + message.ID.ToString())) != null)
                {
                    SetMessageAsClosedPending(message);
                }
            }

            //Keep the currently selected tab from before the refresh
            switch (_currentlySelectedTab)
            {
                case TabSelected.Read:
                    SelectReadMessages();
                    break;
                case TabSelected.Unread:
                    SelectUnreadMessages();
                    break;
                case TabSelected.All:
                    SelectAllMessages();
                    break;
                case TabSelected.Sent:
                    SelectSentMessages();
                    break;
            }

            UpdateMessageCounts();
        }

        public void ArchiveMessage(ShortMessage message)
        {
            // Unread messages cannot be archived; the call does nothing for them.
            if (!message.Read) return;

            // Marked before scheduling so the view can show the pending state at once.
            SetMessageAsClosedPending(message);

            // The archive is scheduled under the message's id with a 10-second maximum delay; the
            // callback marks the message archived in the database and reloads so it drops out of
            // the lists.
            PendingTimedActions.Do(PendingTimedActionIdPrefix + message.ID.ToString(), () =>
            {
                new ShortMessageDB().SetShortMessageArchived(message.ID);

                //Reload for UI change
                LoadMessages();
                UpdateMessageCounts();
            }, maximumDelaySec: 10);
        }

        /// <summary>
        /// Adds an undo action to the message and also updates the UI
        /// </summary>
        private void SetMessageAsClosedPending(ShortMessage msg)
        {
            msg.ClosePending = true;
            // The undo works on the message passed to it, clearing its flag and undoing the
            // pending action by that message's own id.
            msg.UndoCloseAction = (it) =>
            {
                it.ClosePending = false;

                //Change in UI
                PendingTimedActions.Undo(PendingTimedActionIdPrefix + it.ID.ToString());
            };
        }

        public override void Dispose()
        {
            // The refresh subscription is removed first, then pending actions are committed before
            // base disposal.
            UI.UnsubscribeFromMsg<RefreshShortMessages>(_subscriptionToken);

            PendingTimedActions.CommitAll();

            base.Dispose();
        }

        private void SelectUnreadMessages()
        {
            _currentlySelectedTab = TabSelected.Unread;
            // Outgoing messages are excluded here whatever their Read value.
            MessageList = AllMessagesList.Where(message => !message.Read && message.Direction == ShortMessageDirection.Incoming).ToList();
            UpdateUITabs();
        }

        private void SelectReadMessages()
        {
            _currentlySelectedTab = TabSelected.Read;
            MessageList = AllMessagesList.Where(message => message.Read && message.Direction == ShortMessageDirection.Incoming).ToList();
            UpdateUITabs();
        }

        private void SelectAllMessages()
        {
            _currentlySelectedTab = TabSelected.All;
            // The All tab shares the AllMessagesList instance itself, while every other tab gets a
            // new filtered list.
            MessageList = AllMessagesList;
            UpdateUITabs();
        }
        private void SelectSentMessages()
        {
            _currentlySelectedTab = TabSelected.Sent;
            MessageList = AllMessagesList.Where(message => message.Direction == ShortMessageDirection.Outgoing).ToList();
            UpdateUITabs();
        }

        public void UpdateMessageCounts()
        {
            RaisePropertyChanged(nameof(NumUnreadMessages));
            RaisePropertyChanged(nameof(NumReadMessages));
            RaisePropertyChanged(nameof(NumAllMessages));
            RaisePropertyChanged(nameof(NumSentMessages));
        }

        public void UpdateUITabs()
        {
            // All four flags are raised because a tab change flips two of them and the view cannot
            // tell which.
            RaisePropertyChanged(nameof(IsReadTabSelected));
            RaisePropertyChanged(nameof(IsUnreadTabSelected));
            RaisePropertyChanged(nameof(IsAllTabSelected));
            RaisePropertyChanged(nameof(IsSentTabSelected));
        }
    }
}

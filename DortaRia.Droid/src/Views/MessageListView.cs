/*
 * Shows the message list with a title and an up button. It attaches a gesture listener to the list
 * so that a right swipe archives a message and a tap opens it for reading. The plus icon in the
 * options menu opens the send-message view, and Back or Home disposes the view model. Each resume
 * reloads the messages and their counts.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Gestures;
using MvvmCross.Platforms.Android.Binding.Views;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "MessagelistView", Icon = "@drawable/AbMessagesIconsPadding")]
    public class MessageListView : DortaRiaActivity<IMessageListViewModel>
    {
        protected override void OnCreateWhenInitialized(Android.OS.Bundle bundle, Core.IWorkContext wc)
        {
            base.OnCreateWhenInitialized(bundle, wc);
            SetContentView(Resource.Layout.MessageListLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_messages);

            var listener = new ListSwipeGestureListener(FindViewById<MvxListView>(Resource.Id.messageList));

            listener.OnSwipe += (int i, SwipeDirection direction) =>
            {
                // Only right swipes on a non-negative row index archive the message at that index.
                if (direction == SwipeDirection.Right && i > -1)
                {
                    ViewModel.ArchiveMessage(ViewModel.MessageList[i]);
                }
            };

            listener.OnTap += (i) =>
            {
                // The tap index is checked against both ends of the current list before the read
                // command runs.
                if (i > -1 && i < ViewModel.MessageList.Count)
                {
                    ViewModel.MessageList[i].ReadMessageCommand.Execute();
                }
            };
        }

        /// <summary>
        /// Back is consumed after disposing the view model. Any other key returns false without
        /// calling the base.
        /// </summary>
        public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if(keyCode == Keycode.Back)
            {
                ViewModel.Dispose();
                return true;
            }
            return false;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.listplusicon_top, menu);

            var newMessageIcon = menu.FindItem(Resource.Id.action_plus);
            // A click on the plus icon's action view opens the send-message view model. The
            // listener's first argument is passed as null.
            newMessageIcon.ActionView.SetOnClickListener(new TopMenuIconClickListener(null, (IMenu m) =>
            {
                UI.ShowViewModel<IMessageSendViewModel>();
            }));

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            // The base handler runs first. Home then disposes the view model, and true is returned
            // for every item.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Dispose();
            }

            return true;
        }

        protected override void OnResumeWhenInitialized()
        {
            base.OnResumeWhenInitialized();

            // Messages and counts are reloaded each time the activity resumes after
            // initialization, not only on first show.
            ViewModel.LoadMessages();
            ViewModel.UpdateMessageCounts();
        }
    }
}

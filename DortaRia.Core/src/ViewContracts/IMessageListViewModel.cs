using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the message list.
    /// </summary>
    public interface IMessageListViewModel : IViewModel
    {
        #region MessageLists

        /// <summary>
        /// Gets the list of all messages.
        /// </summary>
        List<ShortMessage> AllMessagesList { get; }

        /// <summary>
        /// Gets the list of messages to be displayed.
        /// </summary>
        List<ShortMessage> MessageList { get; }

        #endregion

        #region MessageCounts

        /// <summary>
        /// Gets the number of unread messages.
        /// </summary>
        int NumUnreadMessages { get; }

        /// <summary>
        /// Gets the number of read messages.
        /// </summary>
        int NumReadMessages { get; }

        /// <summary>
        /// Gets the total number of messages.
        /// </summary>
        int NumAllMessages { get; }

        /// <summary>
        /// Gets the number of sent messages.
        /// </summary>
        int NumSentMessages { get; }

        #endregion

        #region Tabs

        /// <summary>
        /// Gets a value indicating whether the read messages tab is selected.
        /// </summary>
        bool IsReadTabSelected { get; }

        /// <summary>
        /// Gets a value indicating whether the unread messages tab is selected.
        /// </summary>
        bool IsUnreadTabSelected { get; }

        /// <summary>
        /// Gets a value indicating whether the all messages tab is selected.
        /// </summary>
        bool IsAllTabSelected { get; }

        /// <summary>
        /// Gets a value indicating whether the sent messages tab is selected.
        /// </summary>
        bool IsSentTabSelected { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to select the unread messages tab.
        /// </summary>
        MvxCommand SelectUnreadMessagesCommand { get; }

        /// <summary>
        /// Gets the command to select the read messages tab.
        /// </summary>
        MvxCommand SelectReadMessagesCommand { get; }

        /// <summary>
        /// Gets the command to select the all messages tab.
        /// </summary>
        MvxCommand SelectAllMessagesCommand { get; }

        /// <summary>
        /// Gets the command to select the sent messages tab.
        /// </summary>
        MvxCommand SelectSentMessagesCommand { get; }

        /// <summary>
        /// Gets the command to archive a message.
        /// </summary>
        MvxCommand<ShortMessage> ArchiveMessageCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the messages.
        /// </summary>
        void LoadMessages();

        /// <summary>
        /// Updates the message counts.
        /// </summary>
        void UpdateMessageCounts();

        /// <summary>
        /// Archives a message.
        /// </summary>
        /// <param name="message">The message to be archived.</param>
        void ArchiveMessage(ShortMessage message);

        #endregion
    }
}

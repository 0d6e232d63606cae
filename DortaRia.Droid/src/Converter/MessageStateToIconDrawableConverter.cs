/*
 * Maps a message status to an icon drawable for binding, using three drawable resource ids passed
 * to the constructor rather than fixed resources. Convert gets the id for the status from
 * GetResourceId and then loads the drawable from the application context, so one class can serve
 * screens with different icon sets.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.IoC;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Converter
{
    /// <summary>
    /// Skipped by MvvmCross convention-based registration because the constructor needs resource
    /// ids, so an instance is built with its ids and registered explicitly.
    /// </summary>
    [MvxUnconventional]
    public class MessageStateToIconDrawableConverter : MvxValueConverter<MessageStatus, Drawable>
    {
        private readonly int _unreadIconResourceId;
        private readonly int _readIconResourceId;
        private readonly int _sentIconResourceId;

        public MessageStateToIconDrawableConverter(
            int unreadIconResourceId, int readIconResourceId, int sentIconResourceId)
        {
            _unreadIconResourceId = unreadIconResourceId;
            _readIconResourceId = readIconResourceId;
            _sentIconResourceId = sentIconResourceId;
        }

        protected override Drawable Convert(
            MessageStatus value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var resourceId = GetResourceId(value);
            // An id of zero or less, for example a zero passed to the constructor for one status,
            // yields no drawable instead of a resource lookup.
            if (resourceId <= 0)
            {
                return null;
            }

            return ContextCompat.GetDrawable(Application.Context, resourceId);
        }

        private int GetResourceId(MessageStatus state)
        {
            switch (state)
            {
                case MessageStatus.Unread:
                    return _unreadIconResourceId;

                case MessageStatus.Read:
                    return _readIconResourceId;

                case MessageStatus.Sent:
                    return _sentIconResourceId;

                // Any status other than Unread, Read and Sent throws ArgumentOutOfRangeException
                // out of Convert.
                default:
                    throw new ArgumentOutOfRangeException("state");
            }
        }
    }
}

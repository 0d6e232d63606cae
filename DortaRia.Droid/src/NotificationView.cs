/*
 * Posts and removes one notification for the app under a fixed id. Tapping it sends a broadcast
 * with the ActionTriggerNotificationCallback action. Before each post, the channel is created on
 * API 26 and later. Any failure while posting is only logged.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using AndroidX.Core.App;

using DortaRia.Common.MobileLogging;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Droid
{
    public class NotificationView : INotificationView
    {
        /// <summary>
        /// Show and Hide both use this id, so a new post replaces the shown notification, and Hide
        /// removes it.
        /// </summary>
        public const int NotificationId = 88;
        public const int NotificationViewId = 25;
        public const string ActionTriggerNotificationCallback = "com.jaldero.dortaria.trigger_notification_action";
        internal const string NOTIFICATION_CHANNEL_ID = "dortaria_channel_id";

        private Context Context => Application.Context;
        /// <summary>
        /// Can be null, which is why every call through it uses the null-conditional operator.
        /// </summary>
        private NotificationManager NotificationManager => Application.Context.GetSystemService(Context.NotificationService) as NotificationManager;

        public void ShowNotification(string caption, string body)
        {
            try
            {
                int iconId = Context.ApplicationInfo.Icon;

                Intent notificationIntent = new Intent(ActionTriggerNotificationCallback);

                // On API 23 and later the intent is also marked immutable. OneShot means it can be
                // sent only once.
                var pendingFlags = ((int)Build.VERSION.SdkInt >= 23) ? PendingIntentFlags.OneShot | PendingIntentFlags.Immutable
                                                                     : PendingIntentFlags.OneShot;

                PendingIntent contentIntent = PendingIntent.GetBroadcast(Context, 0, notificationIntent, pendingFlags);

                float pixelDensity = Context.Resources.DisplayMetrics.Density;

                Bitmap bmp = BitmapFactory.DecodeResource(Context.Resources, iconId);
                // Scaled to 64 dp; for example, at density 2.0 this gives 128 × 128 pixels.
                Bitmap iconImage = Bitmap.CreateScaledBitmap(bmp, (int)(64 * pixelDensity), (int)(64 * pixelDensity), true);

                // On API 26 and later, a notification needs its channel to exist before Notify is
                // called.
                CreateNotificationChannel();

                var notification = new NotificationCompat.Builder(Context, NOTIFICATION_CHANNEL_ID)
                                .SetContentTitle(caption)
                                .SetContentText(body)
                                .SetSmallIcon(_Microsoft.Android.Resource.Designer.Resource.Drawable.icon_dortaria_statusbar)    
                                .SetLargeIcon(iconImage)
                                .SetContentIntent(contentIntent)
                                .SetDefaults((int)NotificationDefaults.Sound)
                                .SetStyle(new NotificationCompat.BigTextStyle().BigText(body))
                                .SetPriority(NotificationCompat.PriorityHigh)
                                .Build();

                // With OnlyAlertOnce, reposting under the same id while the notification is still
                // shown does not play the sound again.
                notification.Flags = NotificationFlags.OnlyAlertOnce;

                NotificationManager?.Notify(NotificationId, notification);

                // Frees both bitmaps' native memory after the notification has been handed to the
                // manager.
                iconImage.Dispose();
                bmp.Dispose();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no sign that posting
                // failed.
                Log.Error(ex);
            }
        }

        public void HideNotification()
        {
            NotificationManager?.Cancel(NotificationId);
        }

        public void CreateNotificationChannel()
        {
            // Notification channels exist only from API 26; older versions use the builder's
            // priority instead.
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                // High importance matches the high priority set on the builder for older API
                // levels.
                var channel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "DortaRia", NotificationImportance.High);


                NotificationManager?.CreateNotificationChannel(channel);
            }
        }
    }
}

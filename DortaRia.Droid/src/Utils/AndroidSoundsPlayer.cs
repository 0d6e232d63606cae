using Android.App;
using Android.Media;
using DortaRia.Core.ViewContracts.Utils;
using Xamarin.Essentials;
using Resource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Plays sounds only while a top activity exists; otherwise calls do nothing.
    /// </summary>
    public class AndroidSoundsPlayer : ISoundsPlayer
    {
        /// <summary>
        /// Vibration length in milliseconds, as taken by Xamarin.Essentials Vibration.Vibrate.
        /// </summary>
        const double AlertVibration = 300;

        public void PlayAlertSound()
        {
            if (AndroidUI.TryGetTopActivity(out Activity activity))
            {
                var player = MediaPlayer.Create(activity.ApplicationContext, Resource.Raw.alert);
                player.Start();
                // The player is released only when playback completes.
                player.Completion += (a, b) =>
                {
                    player.Release();
                };
            }
        }

        public void PlayNotificationSound()
        {
            var notification = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            if (AndroidUI.TryGetTopActivity(out Activity activity))
            {
                var ringtone = RingtoneManager.GetRingtone(activity.ApplicationContext, notification);
                ringtone.Play();
            }
        }

        public void PlayAlertSoundWithVibration()
        {
            Vibration.Vibrate(AlertVibration);
            PlayAlertSound();
        }
    }
}

namespace DortaRia.Core.ViewContracts.Utils
{
    /// <summary>
    /// Erlaubt das Abspielen von Audio-,,Signal'' Sounds, falls die entsprechenden Audio-Dateien auf dem jeweiligen Gerät vorhanden sind.
    /// Eine vorübergehende bzw. unwiederruflich fehlende Audio-Datei sorgt für inaudibeles Abspielen (= kein Effekt).
    /// </summary>
    public interface ISoundsPlayer
    {
        /// <summary>
        /// Spielt einen "Alarm"-Ton der Reihe nach ab.
        /// </summary>
        void PlayAlertSound();

        /// <summary>
        /// Spielt einen unauffälligen "Notification"-Ton einmal ab.
        /// </summary>
        void PlayNotificationSound();

        /// <summary>
        /// Spielt einen "Alarm"-Ton der Reihe nach ab.
        /// Alarm wird von Vibrationsalarm begleitet.
        /// </summary>
        void PlayAlertSoundWithVibration();
    }
}

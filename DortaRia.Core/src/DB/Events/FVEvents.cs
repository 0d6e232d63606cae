/*
 * Central point that raises the data layer's events and reports mileage. Each raising method
 * passes its arguments on unchanged to the matching event and does nothing when no handler is
 * attached. Pause start and pause cancel share one event, with the calling method's name as the
 * first argument. Both mileage getters ask the PPCC manager given to the constructor.
 */
using System;
using DortaRia.Core.DB.Update;
using DortaRia.Core.External.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;

namespace DortaRia.Core.DB.Events
{
    /// <summary>Events of the data layer that others (the PPCC side, trackers) listen to.</summary>
    public interface IFVEvents
    {
        /// <summary>
        /// The handler receives, in order, the session id, the driver id and the mileage, exactly
        /// as DriverLogin passed them.
        /// </summary>
        event Action<int, int, decimal> DriverLoggedIn;

        void DriverLogin(int sessId, int fahrerId, decimal kmStand);
    }

    /// <summary>
    /// Raises the data layer's events and answers the current mileage from the PPCC manager.
    /// </summary>
    public class FVEvents : IFVEvents, IFVEventsVersion, IFVEventsShortMessage, IGpsInfo
    {
        /// <summary>
        /// Used only by the two mileage getters.
        /// </summary>
        private readonly PPCCManager _ppccManager;

        public FVEvents(PPCCManager ppccManager)
        {
            _ppccManager = ppccManager;
        }

        public event Action<int, int, decimal> DriverLoggedIn;
        public event Action<int, DataTyp, VersionsInfo, decimal> VersionInstalledEvent;
        public event Action<int, int, decimal, int> ShortMessageResultEvent;

        /// <summary>
        /// Shared by PauseStart and PauseCancel. The first argument is "PauseStart" or
        /// "PauseCancel", so a handler can tell which one was raised.
        /// </summary>
        public event Action<string, int, int, decimal> Pause;

        /// <summary>
        /// With no subscribers, `?.Invoke` does nothing, so raising an event never throws for lack
        /// of listeners.
        /// </summary>
        public void DriverLogin(int sessId, int fahrerId, decimal kmStand) => DriverLoggedIn?.Invoke(sessId, fahrerId, kmStand);

        public void PauseStart(int gpsInfoId, int tourId, decimal kmStand) => Pause?.Invoke(nameof(PauseStart), gpsInfoId, tourId, kmStand);

        public void PauseCancel(int gpsInfoId, int tourId, decimal kmStand) => Pause?.Invoke(nameof(PauseCancel), gpsInfoId, tourId, kmStand);

        public event Action<int, int, int?, int, DateTime?, DateTime?, decimal> PauseEnded;

        public void PauseEnde(int gpsInfoId, int timeId, int? timeDefId, int tourId, DateTime? from, DateTime? to, decimal kmStand) =>
            PauseEnded?.Invoke(gpsInfoId, timeId, timeDefId, tourId, from, to, kmStand);

        public void VersionInstalled(int gpsInfoID, DataTyp dataTyp, VersionsInfo versionInfo, decimal calcKmStand) =>
            VersionInstalledEvent?.Invoke(gpsInfoID, dataTyp, versionInfo, calcKmStand);

        public void ShortMessageResult(int shortMsgId, int resultID, decimal calcKmStand, int fahrerId) =>
            ShortMessageResultEvent?.Invoke(shortMsgId, resultID, calcKmStand, fahrerId);

        /// <summary>
        /// Both this getter and GetActiveKmStand return _ppccManager.GetKMStand(), so the
        /// calculated and active mileage are always the same value here.
        /// </summary>
        public decimal GetCalcKmStand() => _ppccManager.GetKMStand();

        public decimal GetActiveKmStand() => _ppccManager.GetKMStand();
    }
}

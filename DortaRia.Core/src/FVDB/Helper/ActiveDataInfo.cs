/*
 * Holds the device's current working state (tour, build-up positions, order, inventory, driver,
 * cash amounts, working date and two culture strings) in memory and writes each change through
 * ActiveDataDB as a device setting keyed by an ActiveDataID. Every property setter stores the
 * field first and then calls SetValueInDbIfNotInit. Loading saved values should therefore be
 * wrapped in BeginInit/EndInit, so they are not written straight back. The two cash setters also
 * trace the new value, and setting the customer culture also updates the address formatting
 * culture.
 */
using System;
using System.Runtime.CompilerServices;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB.ActiveData;
using DortaRia.Common.MobileLogging;
using FV.Mobile.Core.UI.MVVM;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>
    /// Contains all the data, that are visible to the company and that are saved to the database with each change.
    /// The data are mapped to/from a list of Keys in the database.
    /// </summary>
    public class ActiveDataInfo
    {
        private int _tourID;
        private int _aufbauID;
        private int _aufbauPartPos;
        private int _bestellID;
        private int _inventurID;
        private decimal _Kassastand;
        private decimal _KassaBewegung;
        private DateTime _workingDate;
        private int _tourAufbauPosVerkauf;
        private int _tourAufbauPosBeladung;
        private int _FahrerID;
        private string driverCultureInfo;
        private string customerCultureInfo;

        /// <summary>
        /// While true, setters update only memory. BeginInit sets it and EndInit clears it, with no
        /// nesting count, so a single EndInit ends initialization.
        /// </summary>
        private bool _init;

        /// <summary>
        /// When false, every read of WorkingDate resets the stored date to today, so a date set
        /// earlier cannot stay in effect.
        /// </summary>
        private bool _workingDateChangeAllowed;

        public ActiveDataInfo(bool workingDateChangeAllowed)
        {
            _workingDateChangeAllowed = workingDateChangeAllowed;
        }

        /// <summary>
        /// If values are set between BeginInit and EndInit, than setting of value will not
        /// update the DB. This sequence is used to make initialization, without sequence
        /// </summary>
        public void BeginInit()
        {
            _init = true;
        }

        public void EndInit()
        {
            _init = false;
        }

        private void SetValueInDbIfNotInit(ActiveDataID typ, object newValue)
        {
            if (!_init)
            {
                // A fresh ActiveDataDB is created for each write, so nothing is held between
                // calls.
                var ad = new ActiveDataDB();
                ad.SetDeviceSetting(typ, newValue);
            }
        }


        public DateTime WorkingDate
        {
            get
            {
                DateTime now = DateTime.Now;
                if (!_workingDateChangeAllowed)
                {
                    // This assignment goes through the setter, so outside initialization each read
                    // also writes today's date to the database.
                    WorkingDate = now;
                }
                // The date part comes from the stored value and the time part from the clock, with
                // milliseconds zeroed. A stored day D read at 14:30:05 yields day D at 14:30:05.
                return new DateTime(_workingDate.Year, _workingDate.Month, _workingDate.Day, now.Hour, now.Minute, now.Second, 0);
            }
            set
            {
                _workingDate = value;
                SetValueInDbIfNotInit(ActiveDataID.workingdate, value);
            }
        }

        public decimal KassaGes
        {
            get
            {
                // Derived, not stored: a starting balance of 100.00 plus movements of 25.50 gives
                // 125.50.
                return _Kassastand + _KassaBewegung;
            }
        }

        public decimal KassaBewegung
        {
            get
            {
                return _KassaBewegung;
            }
            set
            {
                _KassaBewegung = value;
                SetValueInDbIfNotInit(ActiveDataID.kassabew, value);
                // Logged even during initialization, and the trace records the init flag alongside
                // the value.
                LogValue(value);
            }
        }

        public int FahrerID
        {
            get { return _FahrerID; }
            set
            {
                _FahrerID = value;
                SetValueInDbIfNotInit(ActiveDataID.fahrerID, value);
            }
        }

        public decimal KassaStand
        {
            get
            {
                return _Kassastand;
            }
            set
            {
                _Kassastand = value;
                SetValueInDbIfNotInit(ActiveDataID.kassastand, value);
                LogValue(value);
            }
        }

        public int TourID
        {
            get { return _tourID; }
            set
            {
                _tourID = value;
                SetValueInDbIfNotInit(ActiveDataID.tourID, value);
            }
        }

        public int TourAufbauID
        {
            get { return _aufbauID; }
            set
            {
                _aufbauID = value;
                SetValueInDbIfNotInit(ActiveDataID.aufbauID, value);
            }
        }

        public int TourAufbauPartPos
        {
            get { return _aufbauPartPos; }
            set
            {
                _aufbauPartPos = value;
                SetValueInDbIfNotInit(ActiveDataID.aufbauPartPos, value);
            }
        }

        public int TourAufbauPosVerkauf
        {
            get { return _tourAufbauPosVerkauf; }
            set
            {
                _tourAufbauPosVerkauf = value;
                SetValueInDbIfNotInit(ActiveDataID.tourAufbauPosVerk, value);
            }
        }

        public int TourAufbauPosBeladung
        {
            get { return _tourAufbauPosBeladung; }
            set
            {
                _tourAufbauPosBeladung = value;
                SetValueInDbIfNotInit(ActiveDataID.tourAufbauPosBel, value);
            }
        }

        public int BestellID
        {
            get { return _bestellID; }
            set
            {
                _bestellID = value;
                SetValueInDbIfNotInit(ActiveDataID.bestellID, value);
            }
        }

        public int InventurID
        {
            get { return _inventurID; }
            set
            {
                _inventurID = value;
                SetValueInDbIfNotInit(ActiveDataID.inventurID, value);
            }
        }

        public string DriverCultureInfo
        {
            get
            {
                return driverCultureInfo;
            }
            set
            {
                driverCultureInfo = value;
                SetValueInDbIfNotInit(ActiveDataID.driverCultureInfo, value);
            }
        }

        public string CustomerCultureInfo
        {
            get
            {
                return customerCultureInfo;
            }
            set
            {
                customerCultureInfo = value;
                SetValueInDbIfNotInit(ActiveDataID.customerCultureInfo, value);
                // Runs even between BeginInit and EndInit, so loading the culture also sets the
                // address format. A null or empty value falls back to the print culture from the
                // work context's svz settings.
                AddressConverter.AddressFormatCultureInfo = !string.IsNullOrEmpty(value) ? value : UI.Resolve<IWorkContext>().DB.svz.PrintCultureInfoStr;
            }
        }

        private void LogValue(object value, [CallerMemberName] string valueName = "")
        {
            // CallerMemberName supplies the calling property's name, so the trace entry is keyed
            // by KassaStand or KassaBewegung.
            Log.Trace(valueName, new System.Collections.Generic.Dictionary<string, string>
            {
                { "value",value.ToString() },
                { "initializing",_init.ToString()}
            });
        }
    }
}

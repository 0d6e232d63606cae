/*
 * Collects the values a driver confirms at session start, seeded from the active data and the last
 * stored GPS mileage. The play button is enabled only while cash, mileage and every loaded check
 * item pass, and each input change raises IsPlayButtonEnabled so the button follows. StartSession
 * writes the values to the active data, the database and the work context, then moves to the next
 * screen and disposes.
 */
using System;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Session start: start date and time, cash on hand and mileage, and the login safety check.
    /// The mileage must not be below the last known one. The play button starts the session with
    /// these values and goes on to the next screen.
    /// </summary>
    public class SafetyCheckLoginViewModel : DortaRiaBaseViewModel, ISafetyCheckLoginViewModel
    {
        /// <summary>
        /// Upper bounds for the numeric inputs; cash is valid up to 9999999.99 and mileage up to
        /// 9999999.
        /// </summary>
        private const decimal MaxCash = 9999999.99m;
        private const decimal MaxMileage = 9999999m;

        private readonly IWorkContext _workContext;
        private DateTime _startDateTime;
        private decimal _cash;
        private decimal _mileage;

        public SafetyCheckLoginViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            // Only the driver name is kept; the number output is discarded.
            _workContext.DB.Driver.getFahrerData(activeData.FahrerID, out _, out string driverName);
            Drivername = driverName;
            _startDateTime = activeData.WorkingDate;
            _cash = activeData.KassaStand;

            var svz = _workContext.DB.svz;
            // The last stored reading is both the lower bound and the prefilled value, so a lower
            // mileage is never valid.
            MileageMin = _workContext.DB.gpsDB.GetKMStand();
            _mileage = MileageMin;
            // Editable when entry is enforced or the mileage setting asks at session start; in
            // every other mode IsMileageValid is true without any input.
            MileageEditable = svz.EnforceMileageEntry
                              || svz.KMStandTyp is AskForMileage.SessionStartEnd or AskForMileage.TourAndSessionStartEnd
                                  or AskForMileage.Always or AskForMileage.AlwaysExceptTourOrLoadingStartAfterLogin;
            // An enforced entry starts empty, so the driver must type the reading.
            _mileageEntered = !svz.EnforceMileageEntry;

            // The check list is chosen for the login group and for this device's company.
            var company = FvRegistry.Resolve<FirmenListe>().GetFirma(FvRegistry.Resolve<KfzDeviceInfo>().FirmenID);
            var checkList = _workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.Login, 0, company);
            // With an empty list no controller is created, and SafetyCheckAnswered treats the
            // check as done.
            if (checkList.Count > 0)
            {
                SafetyCheckController = new SafetyCheckController();
                SafetyCheckController.LoadSettings(checkList);
                foreach (var item in SafetyCheckController.SafetyCheckList)
                {
                    // Items start as checked when preselection is configured, otherwise as
                    // unanswered (null), which keeps the button disabled until each item is
                    // tapped.
                    item.Checked = svz.LoginSafetycheckAllItemsPreselected ? true : null;
                    // Any change on an item re-evaluates the play button.
                    item.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(IsPlayButtonEnabled));
                }
            }
        }

        /// <summary>
        /// Set only by the constructor and ChangeMileage.
        /// </summary>
        private bool _mileageEntered;

        public string HeaderText => TextMsgNg.ActionBar_checklist;

        public string Drivername { get; }

        public DateTime StartDateTime
        {
            get => _startDateTime;
            set => SetProperty(ref _startDateTime, value);
        }

        /// <summary>
        /// Only a working date that may differ from today can be edited.
        /// </summary>
        public bool StartDateEditable => _workContext?.DB.svz.GetBool(SvzValues.usingWorkingDate) == true;

        public bool StartTimeEditable => true;

        public decimal CashMax => MaxCash;

        public decimal CashMin => 0m;

        /// <summary>
        /// Hidden only by the KassastandNotVisible option; without a work context the null
        /// comparison yields true.
        /// </summary>
        public bool IsCashVisible => _workContext?.DB.svz.CashBalanceOptions != CashBalanceProperties.KassastandNotVisible;

        public decimal Cash
        {
            get => _cash;
            set
            {
                // SetProperty raises Cash, and the button state is raised separately because it
                // depends on the range check.
                SetProperty(ref _cash, value);
                RaisePropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        /// <summary>
        /// Inclusive at both ends: 0 and 9999999.99 are valid, -0.01 is not.
        /// </summary>
        public bool IsCashValid => Cash >= CashMin && Cash <= CashMax;

        /// <summary>
        /// Example: with a last reading of 120500, entering 120499 fails and 120500 passes. Under
        /// enforced entry, the prefilled value fails until ChangeMileage has run.
        /// </summary>
        public bool IsMileageValid => !MileageEditable || (_mileageEntered && Mileage >= MileageMin && Mileage <= MileageMax);

        public decimal MileageMax => MaxMileage;

        public decimal MileageMin { get; }

        public decimal Mileage => _mileage;

        public bool MileageEditable { get; }

        /// <summary>
        /// The only way the mileage changes. It marks the value as entered, so retyping the
        /// prefilled number satisfies enforced entry, and the range is left to IsMileageValid.
        /// </summary>
        public void ChangeMileage(decimal newMileage)
        {
            _mileage = newMileage;
            _mileageEntered = true;
            RaisePropertyChanged(nameof(Mileage));
            RaisePropertyChanged(nameof(IsMileageValid));
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        }

        public ISafetyCheckController SafetyCheckController { get; set; }

        public bool IsAdditionalFieldVisible =>
            _workContext.DB.svz.SafetyCheckAdditionalTextUsed.HasFlagOrAll(SafetyGroupFlagsHelper.ConvertToSafetyGroupFlag(SafetyGroup.Login));

        /// <summary>
        /// Tapping an item toggles it between checked (ok) and not checked (failed).
        /// </summary>
        public IMvxCommand<SafetyCheckValue> OnItemClickedCommand => new MvxCommand<SafetyCheckValue>(item =>
        {
            // Both null and false become true and only true becomes false, so the first tap always
            // marks an item as ok.
            item.Checked = item.Checked != true;
            RaisePropertyChanged(nameof(IsPlayButtonEnabled));
        });

        /// <summary>
        /// Every item needs an answer, true or false, so a failed item still lets the session
        /// start.
        /// </summary>
        private bool SafetyCheckAnswered =>
            SafetyCheckController == null || SafetyCheckController.SafetyCheckList.All(s => s.Checked.HasValue);

        public bool IsPlayButtonEnabled => IsCashValid && IsMileageValid && SafetyCheckAnswered;

        /// <summary>
        /// The command is rebuilt on each read and runs StartSession under a wait dialog.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand => new MvxCommandWithWaitDialog(() => StartSession(), ViewIsNotClosing);

        /// <summary>
        /// Stores the session start; false while a value is missing or out of bounds.
        /// </summary>
        public bool StartSession()
        {
            // StartSession is public, so the same rule guards direct calls.
            if (!IsPlayButtonEnabled)
            {
                return false;
            }

            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            // Cash is written to the shared active data before saving, so later readers see the
            // confirmed balance.
            activeData.KassaStand = Cash;
            // The info text and item list are null when no check list was loaded.
            _workContext.DB.SaveLoginData(SessionStatus.SessIsStarted, Cash, StartDateTime, SafetyCheckController?.InfoText,
                Mileage, SafetyCheckController?.SafetyCheckList, null);
            // The work context receives the same start values that were just saved.
            _workContext.TagesStartState = SessionStatus.SessIsStarted;
            _workContext.LoginDateTime = StartDateTime;
            _workContext.LoginMileage = Mileage;

            // Moves on only after every value is stored, then disposes.
            UI.ShowNextViewModel(this);
            Dispose();
            return true;
        }
    }
}

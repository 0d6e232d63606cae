/*
 * Runs the logout screen. The constructor fills the driver, device, login time and login mileage
 * from the work context, and receives the logout mileage and whether it may be edited through
 * callbacks. Logout may ask for mileage first, then disables the button and runs a chain of
 * optional stock reconciliation, then an optional safety check, then ConfirmLogout. ConfirmLogout
 * asks for confirmation and then calls eLogDriverSignOut or ProceedLogout. Each cancel path shown
 * sets LogoutEnabled back to true.
 */
using System;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    public class LogoutViewModel : DortaRiaBaseViewModel, ILogoutViewModel
    {
        private string? _driverName;
        private string? _driverNumber;
        private string? _deviceId;
        private decimal _loginMileage;
        private bool _logoutMileageEditable;
        private decimal _logoutMileage;
        private DateTime _loginDateTime;
        private DateTime _logoutDateTime;
        /// <summary>
        /// Assigned through the out parameter. When the context is not initialized, the constructor
        /// returns early and the other values keep their defaults.
        /// </summary>
        private readonly IWorkContext _workContext;
        public string? DriverName
        {
            get { return _driverName; }
            set { _driverName = value; RaisePropertyChanged(() => DriverName); }
        }
        public string? DriverNumber
        {
            get { return _driverNumber; }
            set { _driverNumber = value; RaisePropertyChanged(() => DriverNumber); }
        }
        public string? DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; RaisePropertyChanged(() => DeviceId); }
        }
        public decimal LoginMileage
        {
            get { return _loginMileage; }
            set { _loginMileage = value; RaisePropertyChanged(() => LoginMileage); }
        }
        public bool LogoutMileageEditable
        {
            get { return _logoutMileageEditable; }
            set { _logoutMileageEditable = value; RaisePropertyChanged(() => LogoutMileageEditable); }
        }
        public decimal LogoutMileage
        {
            get { return _logoutMileage; }
            // Also raises IsLogoutMileageValid, because that value is derived from this one.
            private set
            {
                _logoutMileage = value;
                RaisePropertyChanged(() => LogoutMileage);
                RaisePropertyChanged(() => IsLogoutMileageValid);
            }
        }
        /// <summary>
        /// Always false while mileage entry is enforced. A false value makes Logout ask for mileage
        /// unless KMStandTyp is NotSet or TourStartEnd.
        /// </summary>
        public bool IsLogoutMileageValid => !_workContext.DB.svz.EnforceMileageEntry && LogoutMileage > 0.0m;
        public DateTime LoginDateTime
        {
            get { return _loginDateTime; }
            set { _loginDateTime = value; RaisePropertyChanged(() => LoginDateTime); }
        }
        public DateTime LogoutDateTime
        {
            get { return _logoutDateTime; }
            set { _logoutDateTime = value; RaisePropertyChanged(() => LogoutDateTime); }
        }
        /// <summary>
        /// Logout time can be edited only when time management is in use.
        /// </summary>
        public bool LogoutTimeEditable => _workContext.DB.svz.UsingTimeManagement;
        public IMvxCommand LogoutCommand
            => new MvxCommandWithWaitDialog(Logout);
        /// <summary>
        /// Called instead of ProceedLogout when an eLog service type is configured, so it must be
        /// assigned before a confirmed logout.
        /// </summary>
        public Action eLogDriverSignOut { get; set; } = null!;

        public bool LogoutEnabled
        {
            get { return _logoutEnabled; }
            set
            {
                _logoutEnabled = value;
                RaisePropertyChanged(nameof(LogoutEnabled));
            }
        }
        bool _logoutEnabled = true;

        public LogoutViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }
            LoadSidebarData();
            LoginDateTime = _workContext.LoginDateTime;
            LoginMileage = _workContext.LoginMileage;
            LogoutMileageEditable = true;
            LogoutDateTime = LogoutHelper.GetLogoutDateTime(_workContext);
            // The first callback supplies the mileage and the second whether it may be edited.
            // Either can override the defaults set just above.
            FvMileage.GetMileageForLoginOrLogout(a =>
            {
                LogoutMileage = a;
            }, a =>
            {
                LogoutMileageEditable = a;
            }, _workContext);
        }

        private void LoadSidebarData()
        {
            var fahrer = FvRegistry.Resolve<FVDB.Helper.ActiveDataInfo>();
            _workContext.DB.Vehicle.GetActiveKfzData(out var vehicleNumber, out _);
            DeviceId = vehicleNumber;
            _workContext.DB.Driver.getFahrerData(fahrer.FahrerID, out var driverNumber, out var driverName);
            DriverNumber = driverNumber;
            DriverName = driverName;
        }

        private void Logout()
        {
            // Example: with mileage enforced and KMStandTyp neither NotSet nor TourStartEnd, the
            // dialog is shown. Cancelling it returns before the button is disabled.
            if (!IsLogoutMileageValid && _workContext.DB.svz.KMStandTyp != AskForMileage.NotSet && _workContext.DB.svz.KMStandTyp != AskForMileage.TourStartEnd)
            {
                if (FvMileage.ShowMileageDialog(_workContext, out decimal newMileage))
                    LogoutMileage = newMileage; //cancel if not shown 
                else
                {
                    return;
                }
            }
            // Disabled before any dialog opens, and only cancelAction or a "No" in ConfirmLogout
            // turns it back on.
            LogoutEnabled = false;
            Action cancelAction = () =>
            {
                LogoutEnabled = true;
            };
            //Sicherheitsprüfung vorhanden?
            Action chainedAction = () =>
            {
                // The safety check is used unless the setting is NotUsed.
                // WhenTourWasClosedInSession further limits it to sessions in which a tour was
                // closed, and an Abmeldung safety check must also exist.
                bool showLogoutSafetyCheck = _workContext.DB.svz.ShowLogoutSafetyCheck != Core.FVDB.DBEnum.ShowLogoutSafetyCheck.NotUsed;
                if (_workContext.DB.svz.ShowLogoutSafetyCheck == ShowLogoutSafetyCheck.WhenTourWasClosedInSession)
                {
                    if (!_workContext.DB.gpsDB.WasTourClosedInCurrentSession())
                    {
                        showLogoutSafetyCheck = false;
                    }
                }
                if (showLogoutSafetyCheck && _workContext.DB.SafetyCheck.SafetyCheckExists(Common.DB.Enums.SafetyGroup.Abmeldung))
                {
                    // The safety-check view reads the logout mileage from ViewParameters.
                    _workContext.ViewParameters[ViewParameter.LoginLogoutOdometer] = LogoutMileage;
                    UI.ShowLogoutSafetyCheck(ConfirmLogout, cancelAction);
                }
                else
                {
                    ConfirmLogout();
                }
            };
            // Stock reconciliation runs first only when its mode includes Logout and inventory
            // management is not disabled. When it finishes, the safety-check chain continues.
            if (_workContext.DB.svz.ShowStockReconciliation.HasFlag(StockReconciliationMode.Logout)
                && !_workContext.DB.svz.DepotVersionOptions.HasFlag(DepotVersionOptions.InventoryManagementDisabled))
            {
                UI.ShowStockReconciliation(DoWhenStockReconciliationPossibilitiesIsFinshed, cancelAction, StockReconciliationMode.Logout, null);
            }
            else
            {
                chainedAction();
            }

            void DoWhenStockReconciliationPossibilitiesIsFinshed()
            {
                chainedAction();
            }
        }

        /// <summary>
        /// Asks for confirmation inside a wait dialog. "No" turns the button back on, while "Yes"
        /// goes to the eLog action or ProceedLogout.
        /// </summary>
        private void ConfirmLogout()
        {
            UI.RunWhileShowingWaitDialog(() =>
            {
                if (FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.transfer) == DialogResult.Yes)
                {
                    if (_workContext.DB.svz.eLogServiceType != EldyxLogServiceType.None)
                    {
                        eLogDriverSignOut();
                    }
                    else
                    {
                        ProceedLogout();
                    }
                }
                else
                {
                    LogoutEnabled = true;
                }
            });
        }

        public void ProceedLogout()
        {
            // Hands the login and logout mileage and the logout time to LogoutHelper together with
            // this view model.
            LogoutHelper.ProceedLogout(_workContext, LoginMileage, LogoutMileage, LogoutDateTime, this);
        }

        /// <summary>
        /// Ignored when the mileage is not editable. The new value is kept only when the
        /// confirmation dialog returns Yes.
        /// </summary>
        public void ChangeLogoutMileage(decimal newMileage)
        {
            if (!LogoutMileageEditable)
            {
                return;
            }
            if (FvMileage.ShowConfirmNewMileageLowerThanLastMileageDialog(_workContext, newMileage) == DialogResult.Yes)
            {
                LogoutMileage = newMileage;
            };
        }
    }
}

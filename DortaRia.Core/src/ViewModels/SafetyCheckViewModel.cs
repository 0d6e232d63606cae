/*
 * Shows one checklist of safety items chosen by the SafetyGroup view parameter, records the
 * driver's answers and then continues the workflow that opened the view. The constructor reads the
 * callbacks and options from the work context, then loads the matching items into a
 * SafetyCheckController; when none apply, the controller stays null. When the play button is
 * pressed, Done dispatches on the same group: it validates the answers, stores them in the sale,
 * loading or safety result data, and then closes. The constructor and Done must switch over the
 * same groups, because Done relies on fields (_company, _extId, _articleSafetyCheckArticle) that
 * only the matching load method sets.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Forms;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Print;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.Tour;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// View model of the safety check view.
    /// The safety check view can be shown in different use cases (customer, article, tour start, OSR start, tour close, logout and vehicle inspection).
    /// <br />For the customer before an article is sold. When the checks have been checked:
    /// <br />&gt; The <see cref="Done"/> method is called.
    /// <br />&gt; Depending on whether a check failed or not 2 scenarios may be applicable:
    /// <br />'Check not failed': The next view ("ProductView") is shown. The result of this view will be represented in the <see cref="SafetyCheckData"/> property of
    ///                           <see cref="ITempVerkauf"/> <see cref="IWorkContext"/> providers object and will be available at the end of the sale.
    /// <br />'Check failed in mandatory point(s)': Also if the customer is a waypoint or if <see cref="ITempVerkauf"/>.<see cref="ITempVerkauf.CustSafetyCheckResult"/> == SafetyCheckResult.ErrorForceJumpOver
    ///                  <see cref="CommonTourLogic.ConfirmJumpOver"/> is called which shows a dialog in which the driver confirms that the sale is being jumped over. 
    ///                  After that: "ClearLastLoadedTourPositions" and "SaveSafetyCheckOrderAndOrderItem" are called.
    ///                  If no mandatory point failed and the customer is a waypoint, the <see cref="Bestellung.HaengerstellPlatz"/> method is called,
    ///                  otherwise the <see cref="Bestellung.tmJumpOverBestellung"/> method is called.
    /// </summary>
    public class SafetyCheckViewModel : DortaRiaBaseViewModel, ISafetyCheckViewModel, IViewModelWithSafetyCheckList, IPlayButtonLayout
    {
        #region Members

        /// <summary>
        /// Resolved once in the constructor and used for all view parameters, database access and
        /// sale state in this view model.
        /// </summary>
        private readonly IWorkContext _workContext;

        /// <summary>
        /// Set only for the article groups; DoneArticleSafetyCheck reads its IsLoading flag again,
        /// so it must be the same article that the load step used.
        /// </summary>
        private Article _articleSafetyCheckArticle;
        /// <summary>
        /// Company whose configured items are loaded and under which the results are saved; it is
        /// filled by LoadCompany or left null when no company is found.
        /// </summary>
        private Firma? _company;
        /// <summary>
        /// Continuation run by Close and DoneTourPositionSafetyCheck; when it is null, closing only
        /// disposes the view model.
        /// </summary>
        private Action _doneAction;
        private Action? _cancelAction;
        /// <summary>
        /// Called with _extId only after a vehicle inspection whose failed mandatory items were
        /// confirmed in the warning dialog.
        /// </summary>
        private Action<int>? _terminateAction;

        /// <summary>
        /// Vehicle id from the view parameters; it selects the vehicle information and is passed to
        /// the inspection result and to _terminateAction.
        /// </summary>
        private int _extId;
        private ShowVehicleInspectionType _vehicleInspectionType;

        /// <summary>
        /// Passed unchanged to the warning dialog for failed mandatory vehicle inspection items.
        /// </summary>
        private readonly TerminateSafetyCheckOptions _terminateSafetyCheckOption;

        #endregion

        #region Properties

        /// <summary>
        /// Property holding the logic to the selected safety check. 
        /// </summary>
        public ISafetyCheckController? SafetyCheckController
        {
            // Only the load methods assign this, and they leave it null when no items are
            // configured. The Done paths and IsPlayButtonEnabled treat null as having nothing to
            // check.
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the field for additional information in SafetyCheck is visible or not.
        /// </summary>
        public bool IsAdditionalFieldVisible
        {
            get
            {
                // The configured flag set is tested against the flag derived from the current
                // group, so the field only shows for groups that are enabled, or when the setting
                // covers all groups.
                return _workContext.DB.svz.SafetyCheckAdditionalTextUsed.HasFlagOrAll(SafetyGroupFlagsHelper.ConvertToSafetyGroupFlag(SafetyCheckGroup));
            }
        }

        /// <summary>
        /// Gets a command to execute if the user clicks on an safety check item.
        /// </summary>
        public IMvxCommand<SafetyCheckValue> OnItemClickedCommand
        {
            get
            {
                // A new command is built on every read, so bindings that read the property twice
                // get different instances.
                return new MvxCommand<SafetyCheckValue>(OnItemClicked);
            }
        }

        /// <summary>
        /// Gets a command to execute when the user clicks the play button.
        /// </summary>
        public IMvxCommand PlayButtonClickedCommand
        {
            get
            {
                // Runs Done inside a wait-dialog command, with ViewIsNotClosing passed as the
                // second argument.
                return new MvxCommandWithWaitDialog(Done, ViewIsNotClosing);
            }
        }

        /// <summary>
        /// Property holding the currently selected safety check. 
        /// </summary>
        public SafetyCheckValue? CurrentlySelectedSafetyCheck
        {
            // Remembered by OnItemClicked so that, in single-reason mode, the previous selection
            // can be unchecked when another item is clicked.
            get;
            set;
        }

        /// <summary>
        /// The mode of the safetycheck group.
        /// </summary>
        public SafetyGroup SafetyCheckGroup { get; }

        /// <summary>
        /// Cancel button enabled/disabled. 
        /// </summary>
        public bool CancelEnabled { get; }

        /// <summary>
        /// text to be show in due safety 
        /// </summary>
        public string? InfoText { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of the safety check view model to known which safety check is should be used
        /// </summary>
        public SafetyCheckViewModel()
        {
            // The work context must be resolved first, because every view parameter and load
            // method below reads through it.
            _workContext = UI.Resolve<IWorkContext>();

            SafetyCheckGroup = _workContext.TakeViewParameterOrDefault(ViewParameter.SafetyCheckGroup, SafetyGroup.NotSet);

            // The actions are read before the switch because a load method can call Done from
            // inside the constructor (for example, vehicle inspection with no vehicle
            // information), and Close then needs _doneAction.
            _doneAction = _workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionDone);
            _cancelAction = _workContext.TakeViewParameterOrDefault<Action>(ViewParameterNotSerialized.ActionCancel);
            _terminateAction = _workContext.TakeViewParameterOrDefault<Action<int>?>(ViewParameterNotSerialized.TerminateSafetyCheckAction);
            _terminateSafetyCheckOption = _workContext.TakeViewParameterOrDefault<TerminateSafetyCheckOptions>(ViewParameterNotSerialized.TerminateSafetyCheckOption);

            // Cancel stays enabled for the customer, tour close and logout groups and is turned
            // off for the article, tour start, OSR start and vehicle inspection groups.
            CancelEnabled = true;

            // A group that matches no case, such as NotSet, loads nothing, so the controller stays
            // null and the play button is enabled.
            switch (SafetyCheckGroup)
            {
                case SafetyGroup.Customer:
                case SafetyGroup.Customer2:
                    LoadSettingsCustomerSafetyCheck();
                    break;

                case SafetyGroup.EmptyArticle:
                case SafetyGroup.LoadedArticle:
                case SafetyGroup.ReturnArticle:
                    LoadSettingsArticleSafetyCheck();
                    CancelEnabled = false;
                    break;

                case SafetyGroup.TourClose:
                    LoadSettingsTourCloseSafetyCheck();
                    break;
                case SafetyGroup.TourStart:
                    LoadSettingsForSafetyCheck(SafetyGroup.TourStart);
                    CancelEnabled = false;
                    break;
                case SafetyGroup.OsrStart:
                    LoadSettingsForSafetyCheck(SafetyGroup.OsrStart);
                    CancelEnabled = false;
                    break;
                case SafetyGroup.Logout:
                    LoadSettingsLogoutSafetyCheck();
                    break;
                case SafetyGroup.VehicleInspection:
                    LoadSettingsVehicleInspectionSafetyCheck();
                    CancelEnabled = false;
                    break;
            }

            // The controller exists only after the switch, so the subscription is made here; any
            // controller property change re-raises IsPlayButtonEnabled so the button follows the
            // answers.
            if (SafetyCheckController != null)
                SafetyCheckController.PropertyChanged += (sender, args) => RaisePropertyChanged(() => IsPlayButtonEnabled);
        }
        #endregion

        #region LoadSettings

        private void LoadSettingsVehicleInspectionSafetyCheck()
        {
            // The fixed id 1 is passed, so the device's company fallback in LoadCompany is not
            // used for vehicle inspection.
            LoadCompany(1);
            // Defaults to 0 and never-show when the parameters are absent; the inspection type
            // later decides whether tour and body ids are saved.
            _extId = _workContext.TakeViewParameterOrDefault(ViewParameter.SafetyCheckExtId, 0);
            _vehicleInspectionType = _workContext.TakeViewParameterOrDefault(ViewParameter.VehicleInspectionType, ShowVehicleInspectionType.Never);

            var vehicleinfo = _workContext.DB.Vehicle.GetVehicleInformation(_extId);

            // Without vehicle information, Done runs from inside the constructor; the controller
            // is still null, so it goes straight to Close, which disposes the view model and runs
            // _doneAction.
            if (vehicleinfo == null)
            {
                Done();
                return;
            }

            // The vehicle name and licence plate are shown only when compartments are enabled;
            // otherwise InfoText stays null.
            if (_workContext.DB.svz.Compartments)
                InfoText = $"<b>{Dortaria.TextMessage.TextMsgNg.Settings_Info_vehicle}:</b> {vehicleinfo.Value.vehname}<br/><b>{Dortaria.TextMessage.TextMsgNg.Settings_Info_vehicle_licplate}</b>{vehicleinfo.Value.license}";

            // The vehicle id from the vehicle information, not _extId, selects the configured
            // items.
            LoadSafetyCheckControllerWithLoginSafetycheckAllItemsPreselected(SafetyGroup.VehicleInspection, vehicleinfo.Value.vehicleId);
        }

        private void LoadSettingsLogoutSafetyCheck()
        {
            LoadCompany(1);
            LoadSafetyCheckControllerWithLoginSafetycheckAllItemsPreselected(SafetyGroup.Logout);
        }

        private void LoadSafetyCheckControllerWithLoginSafetycheckAllItemsPreselected(SafetyGroup safetyGroup, int extId = 0)
        {
            // extId defaults to 0 for logout, so the items are looked up by group and company
            // only.
            var safetyChecklist = _workContext.DB.SafetyCheck.getSafetyCheck(safetyGroup, extId, _company);
            // An empty list calls Done at once, which saves nothing and closes because the
            // controller is still null.
            if (safetyChecklist.Count > 0)
            {
                SafetyCheckController = new SafetyCheckController();
                SafetyCheckController.LoadSettings(safetyChecklist);
                // With the setting on, every item starts checked (true); otherwise every item
                // starts undecided (null), so the driver must answer each one before groups that
                // need all items answered enable the play button.
                var safetycheckAllPreselected = _workContext.DB.svz.LoginSafetycheckAllItemsPreselected;
                foreach (var safetyCheck in SafetyCheckController.SafetyCheckList)
                {
                    if (safetycheckAllPreselected)
                        safetyCheck.Checked = true;
                    else
                        safetyCheck.Checked = null;
                }
            }
            else
                Done();
        }

        private void LoadCompany(int companyId)
        {
            var firmenListe= FvRegistry.Resolve<FirmenListe>();
            // An id of 0 means the device's own company; for example, a tour position with
            // CompanyId 0 resolves to the KfzDeviceInfo FirmenID.
            if (companyId==0)
                companyId = FvRegistry.Resolve<KfzDeviceInfo>().FirmenID;
            _company = firmenListe.GetFirma(companyId);
        }

        /// <summary>
        /// Method to load settings for certain safety checks. 
        /// <br/>- Load the corresponding settings for the client
        /// <br/>- No settings available, so no dialog is to be shown
        /// </summary>
        /// <param name="safetyGroup"></param>
        public void LoadSettingsForSafetyCheck(SafetyGroup safetyGroup)
        {
            var safetyCheckList = new List<SafetyCheckValue>();
            // The tour position is read, not taken, so it stays available for
            // DoneTourPositionSafetyCheck to save its tour and body ids.
            var tourPosition = _workContext.GetViewParameter<TourPosition>(ViewParameter.TourPosition);
            // The tour position's company decides which items apply; an id of 0 falls back to the
            // device company.
            LoadCompany(tourPosition.CompanyId);
            safetyCheckList.AddRange(_workContext.DB.SafetyCheck.getSafetyCheck(safetyGroup,0, _company));

            if (safetyCheckList.Count > 0)
            {
                SafetyCheckController = new SafetyCheckController();
                SafetyCheckController.LoadSettings(safetyCheckList);
            }
        }

        /// <summary>
        /// Method to load settings for tour close safety check. 
        /// The safety check will only be shown if for a tour close is safety check defined.<br/>
        /// <br/>- Load the corresponding settings for the client
        /// <br/>- No settings available, no dialog is shown
        /// </summary>
        public void LoadSettingsTourCloseSafetyCheck()
        {
            var list = new List<SafetyCheckValue>();
            var tourId = _workContext.TM.TourID;

            // The company is looked up from the current tour even when the tour id is 0; in that
            // case no items are loaded below.
            LoadCompany(_workContext.DB.Tour.GetTourFirma(tourId));

            // Items are loaded only while a tour is active; with tour id 0 the list stays empty
            // and the controller stays null.
            if (tourId != 0)
            {
                list.AddRange(_workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.TourClose, 0, _company));
            }

            if (list.Count > 0)
            {
                SafetyCheckController = new SafetyCheckController();
                SafetyCheckController.LoadSettings(list);
            }
        }

        /// <summary>
        /// Method to load settings for customer safety check or customer safety check 2.<br/>
        /// The safety check will only be shown if for an address is safety check defined.
        /// <br/>- Load the corresponding settings for the client
        /// <br/>- No settings available, so no dialog is to be shown
        /// </summary>
        public void LoadSettingsCustomerSafetyCheck()
        {
            var list = new List<SafetyCheckValue>();

            // A null or empty stored list means the items must be loaded from the database. A
            // non-empty list means the view was reopened during the same sale, and the earlier
            // answers are restored instead.
            if (_workContext.TempVerkauf.SafetyCheck == null || (_workContext.TempVerkauf.SafetyCheck != null && _workContext.TempVerkauf.SafetyCheck.SafetyCheckList.Count == 0))
            {
                // SafetyCheck is not already loaded, so this is a new sale.
                list = _workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.Customer, _workContext.TempVerkauf.Customer.typ, _workContext.TempVerkauf.Customer.Firma);

                var firmenListe = FvRegistry.Resolve<FirmenListe>();

                // Customer2 items are appended only when there is an active tour, a current order
                // and a resolvable company for that order; they use that order's company, not the
                // customer's.
                var tourId = _workContext.TM.TourID;
                var bestID = _workContext.TM.Bestellung.tmGetBestellID();
                var firmaOrder = firmenListe.GetFirma(_workContext.TM.Bestellung.tmGetBestellFirmenID());

                if (tourId != 0 && bestID != 0 && firmaOrder != null)
                {
                    // Add customer safety check smanage gui in settings
                    list.AddRange(_workContext.DB.SafetyCheck.getSafetyCheck(SafetyGroup.Customer2,0, firmaOrder));
                }
            }
            else
            {
                // SafetyCheck is already loaded, so user is navigating back.
                // Therefore restore state.   
                SafetyCheckController = new SafetyCheckController();
                // The restored list is assigned without LoadSettings. Because the local list stays
                // empty, the block below does not replace this controller.
                SafetyCheckController.SafetyCheckList = _workContext.TempVerkauf.SafetyCheck.SafetyCheckList;
            }

            if (list.Count > 0)
            {
                bool customerDeliveryNotAuthorized;
                // The out value itself is not inspected; the parameter only needs to be present.
                // The configured failure reason id (when it is above 0) is then pre-checked, and
                // an id with no matching item changes nothing.
                if (_workContext.TryGetViewParameter(ViewParameter.DeliveryNotAuthorized, out customerDeliveryNotAuthorized))
                {
                    var selectedSafetyCheck = _workContext.DB.svz.DeliveryAuthorization.FailureReasonID;
                    if (selectedSafetyCheck > 0)
                    {
                        // This runs before LoadSettings, so the controller receives the list with
                        // the failure reason already checked.
                        var selectedSafetyCheckValue = list.FirstOrDefault(v => v.Id == selectedSafetyCheck);
                        if (selectedSafetyCheckValue != null)
                            selectedSafetyCheckValue.Checked = true;
                    }
                }

                // This replaces any controller created above; it is only reached for freshly
                // loaded lists.
                SafetyCheckController = new SafetyCheckController();
                SafetyCheckController.LoadSettings(list);
            }
        }

        /// <summary>
        /// Method to load settings for article safety check (safety check check incoming the article(s), outgoing the article(s) or the return).
        /// The loading/unloading state is used to distinguish between these states.
        /// </summary>
        public void LoadSettingsArticleSafetyCheck()
        {
            _articleSafetyCheckArticle = _workContext.TakeViewParameterOrDefault<Article>(ViewParameter.SafetyCheckArticle);

            // IsLoading picks the loading data or the sale data as the store, and the same choice
            // is made again when saving in DoneArticleSafetyCheck.
            var safetyCheck = _articleSafetyCheckArticle.TInfo.IsLoading ? _workContext.TempBeladung.GetOrCreateArtikelSafetyCheck(_articleSafetyCheckArticle, true) : _workContext.TempVerkauf.GetOrCreateArtikelSafetyCheck(_articleSafetyCheckArticle, true);

            if (safetyCheck != null && safetyCheck.SafetyCheckList.Any())
            {
                // Under the special company configuration, the controller is built with the
                // argument 10; otherwise the default constructor is used.
                if (SpecialCompanyConfig.Fenlelix)
                {
                    SafetyCheckController = new SafetyCheckController(10);
                }
                else
                {
                    SafetyCheckController = new SafetyCheckController();
                }
            }

            // The controller is only non-null when the list has items, so the safetyCheck
            // dereference here only runs in that case.
            if (SafetyCheckController != null)
                SafetyCheckController.LoadSettings(safetyCheck.SafetyCheckList);
        }

        #endregion

        #region Done/Cancel/Close Methods

        public void Done()
        {
            // Each case must match a case in the constructor's switch; NotSet and other unmatched
            // groups do nothing here.
            switch (SafetyCheckGroup)
            {
                case SafetyGroup.Customer:
                case SafetyGroup.Customer2:
                    DoneCustomerSafetyCheck();
                    break;

                case SafetyGroup.EmptyArticle:
                case SafetyGroup.LoadedArticle:
                case SafetyGroup.ReturnArticle:
                    DoneArticleSafetyCheck();
                    break;

                case SafetyGroup.TourClose:
                    DoneTourCloseSafetyCheck();
                    break;
                case SafetyGroup.TourStart:
                    DoneTourPositionSafetyCheck(SafetyGroup.TourStart);
                    break;
                case SafetyGroup.OsrStart:
                    DoneTourPositionSafetyCheck(SafetyGroup.OsrStart);
                    break;
                case SafetyGroup.Logout:
                    DoneLogoutSafetyCheck();
                    break;
                case SafetyGroup.VehicleInspection:
                    DoneVehicleInspectionSafetyCheck();
                    break;
            }
        }

        private bool CheckSafetyCheck()
        {
            var okSafetyCheck = false;
            // A missing controller or list counts as passed, so a view with nothing configured can
            // always continue.
            if (SafetyCheckController != null && SafetyCheckController.SafetyCheckList != null)
            {
                // safety check has at least to be one time true to continue
                if (!SafetyCheckController.SafetyCheckList.Any(s => s.Checked != null && s.Checked.Value))
                {
                    _workContext.StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.FCustomerCheck_SafetyCheckNotFulfilled);
                    FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.SafetyCheckErr);
                }
                else
                {
                    okSafetyCheck = true;
                }
                // The info text length rule overrides the checked items: a list with a checked
                // item still fails when the text length is invalid, and only the status text is
                // set for this case.
                if (!SafetyCheckController.InfoTextLengthOK)
                {
                    _workContext.StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.FCustomerCheck_TextLengthNotValid);
                    okSafetyCheck = false;
                }
            }
            else
            {
                // no safety check defined for this view
                okSafetyCheck = true;
            }
            return okSafetyCheck;
        }

        private void DoneVehicleInspectionSafetyCheck()
        {
            if (SafetyCheckController != null)
            {
                // Failures here are mandatory items explicitly answered false; undecided (null)
                // items do not count.
                if (SafetyCheckController.SafetyCheckList.Where(s => s.Checked == false && s.State == Core.FVDB.DBEnum.SafetyState.mussEnter).Any())
                {
                    // The dialog receives the failing items and a callback. Signing, saving,
                    // _terminateAction and Dispose run only in that callback, so _doneAction is
                    // not called on this path.
                    UI.ShowSafetyCheckWarningDialog(SafetyCheckController.SafetyCheckList.Where(s => s.Checked == false && s.State == Core.FVDB.DBEnum.SafetyState.mussEnter), _terminateSafetyCheckOption, () =>
                    {
                        if (SignAndSaveSafetyCheckResultForVehicleInspection())
                        {
                            _terminateAction?.Invoke(_extId);
                            Dispose();
                        }
                    });                   
                    return;
                }
                else
                {
                    // When the signature dialog is cancelled, the method returns before Close, so
                    // the view stays open and nothing is saved.
                    if (!SignAndSaveSafetyCheckResultForVehicleInspection())
                        return;
                }
            }
            
            Close();
        }
        private bool SignAndSaveSafetyCheckResultForVehicleInspection()
        {         
            // sign
            if (!GetSignature(_workContext.DB.svz.LoginLogoutSafetyCheckNeedsSignature, out byte[]? signature))
                return false;

            // Tour and body ids stay 0 unless the inspection happens at the end of loading, in
            // which case they come from the loading tour position.
            var TourId = 0;
            var AufbauId = 0;
            if (_vehicleInspectionType == ShowVehicleInspectionType.AtEndOfLoading)
            {
                TourId= _workContext.TM.Struktur.TourPositionLoading.TourId;
                AufbauId = _workContext.TM.Struktur.TourPositionLoading.AufbauPartExtId;
            }
            // The result is saved with the optional signature, and the saved result is passed on
            // for printing if required.
            var savedSafetyCheckResult = _workContext.DB.SafetyResult.SaveSafetyResultVehicleInspection(_company, _extId, TourId, AufbauId, SafetyCheckController.InfoText, SafetyCheckController.SafetyCheckList, signature);
            PrintProgsHelper.PrintSafetyCheckIfNeeded(savedSafetyCheckResult, SafetyCheckController);
            return true;
        }
        private void DoneLogoutSafetyCheck()
        {
            if (SafetyCheckController != null)
            {
                //sign
                if (!GetSignature(_workContext.DB.svz.LoginLogoutSafetyCheckNeedsSignature,out byte[]? signature))
                    return;

                // Saving happens only after the signature step succeeds; unlike the tour groups,
                // CheckSafetyCheck is not called first.
                var savedSafetyCheckResult = _workContext.DB.SafetyResult.SaveSafetyResultLogout(_company, SafetyCheckController.InfoText, SafetyCheckController.SafetyCheckList, signature);
                PrintProgsHelper.PrintSafetyCheckIfNeeded(savedSafetyCheckResult, SafetyCheckController);
            }
            Close();
        }

        private bool GetSignature(int minPixelsSignature, out byte[]? signature)
        {
            signature = null;
            // The setting is a minimum pixel count: 0 or less skips the dialog and returns true
            // with a null signature, and any positive value requires a signature.
            if (minPixelsSignature > 0)
            {
                var dialog = UI.Resolve<ISignatureDialog>();
                dialog.Initialize(minPixelsSignature);
                // A null result means the dialog gave no signature, so the caller must stop and
                // keep the view open.
                signature = dialog.ShowDialog().data;
                if (signature == null)
                    return false;
            }
            return true;
        }

        public void DoneTourPositionSafetyCheck(SafetyGroup safetyGroup)
        {
            // A failed check leaves the view open and saves nothing.
            if (CheckSafetyCheck())
            {
                if (SafetyCheckController != null)
                {
                    var tourPosition = _workContext.GetViewParameter<TourPosition>(ViewParameter.TourPosition);

                    if (tourPosition != null)
                    {
                        // A missing tour position skips saving, but the done action and Dispose
                        // below still run.
                        _workContext.DB.SafetyResult.SaveSafetyResultTourPosition(_company, safetyGroup, tourPosition.TourId, tourPosition.AufbauId, tourPosition.AufbauPartPos, SafetyCheckController.InfoText, SafetyCheckController.SafetyCheckList);
                    }
                }
                
                // The done action runs directly here, before Dispose, without waiting for the view
                // to close as Close does.
                if (_doneAction != null)
                {
                    _doneAction();
                }
                
                Dispose();
            }
        }

        public void DoneTourCloseSafetyCheck()
        {
            if (CheckSafetyCheck())
            {
                if (SafetyCheckController != null)
                {
                    // The result is saved under the active data tour id, which is read separately
                    // from the TM tour id used when loading.
                    _workContext.DB.SafetyResult.SaveSafetyResultTourClose(_company, _workContext.DB.activeData.TourId, SafetyCheckController.InfoText, SafetyCheckController.SafetyCheckList);
                }
                Close();
            }
        }

        /// <summary>
        /// Function which is called if someone has done certain actions on the safety check view
        /// </summary>
        public void DoneCustomerSafetyCheck()
        {
            // A failed check only shows its status message and leaves the view open.
            if (!CheckSafetyCheck()) return;

            if (SafetyCheckController == null)
            {
                ContinueSaleAfterCustomerSafetyCheck();
                return;
            }

            // The existing sale data object is reused when present, so its answers can be restored
            // if the view is reopened.
            var safetyCheckData = _workContext.TempVerkauf.SafetyCheck ?? new SafetyCheckData();
            
            safetyCheckData.SafetyCheckList = SafetyCheckController.SafetyCheckList;
            safetyCheckData.InfoText = SafetyCheckController.InfoText;

            _workContext.TempVerkauf.SafetyCheck = safetyCheckData;

            // A jump-over is needed when any mandatory item is answered true. possJumpOver keeps
            // this value before the waypoint override, so the two can be told apart below.
            var jumpOverNecessary = safetyCheckData.SafetyCheckList.Any(s => s.State == SafetyState.mussEnter && s.Checked == true);
            var possJumpOver = jumpOverNecessary;
            // A waypoint customer always goes through the jump-over path, even when no mandatory
            // item is checked.
            if (_workContext.TempVerkauf.Customer.IsWayPoint) // Kunde ist HBP
                jumpOverNecessary = true;

            // A forced jump-over result already on the sale also takes this path, whatever the
            // answers are.
            if (jumpOverNecessary || _workContext.TempVerkauf.CustSafetyCheckResult == SafetyCheckResult.ErrorForceJumpOver)
            {
                if (!CommonTourLogic.ConfirmJumpOver(_workContext))
                    return;

                TourPositionsLoader.ClearLastLoadedTourPositions(_workContext);

                _workContext.TempVerkauf.CustSafetyCheckResult = SafetyCheckResult.Error;
                _workContext.TempVerkauf.SaveSafetyCheckOrderAndOrderItem(null);

                // Example: a waypoint with no mandatory item checked calls HaengerstellPlatz. A
                // waypoint with a mandatory item checked, or any other customer on this path,
                // records time and jumps over the order.
                if (possJumpOver == false && _workContext.TempVerkauf.Customer.IsWayPoint) 
                    _workContext.TM.Bestellung.HaengerstellPlatz();         
                else
                {
                    ZeitErfassungError();
                    _workContext.TM.Bestellung.tmJumpOverBestellung();
                }

                // The flag is read with a default of false, so this runs only when the view
                // parameter is present and true.
                if (_workContext.TakeViewParameterOrDefault<bool>(ViewParameter.IsCompetentPersonNotAvailable, false))
                    _workContext.DB.DeliveryAuthorization.SetCompetentPersonNotAvailable(_workContext);

                // Close(false) runs the done action without waiting for the view to close.
                Close(false);
            }
            else
                ContinueSaleAfterCustomerSafetyCheck();
        }

        private void DoneArticleSafetyCheck()
        {
            // With nothing configured, the view closes and no article data is stored.
            if (SafetyCheckController == null)
            {
                Close();
                return;
            }

            // At least one item must be checked, except in one case: a single item whose state is
            // darfNichtVerwendetWerden may be left unchecked. A list of two items with none
            // checked is rejected.
            if (!SafetyCheckController.SafetyCheckList.Any(s => s.Checked != null && s.Checked.Value))
            {
                if ((SafetyCheckController.SafetyCheckList.Count != 1 || SafetyCheckController.SafetyCheckList[0].State != SafetyState.darfNichtVerwendetWerden))
                {
                    _workContext.StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.FCustomerCheck_SafetyCheckNotFulfilled);
                    FVMsgBox.ShowMsg(_workContext.StatusBar, MessageID.SafetyCheckErr);
                    return;
                }
            }

            if (!SafetyCheckController.InfoTextLengthOK)
            {
                _workContext.StatusBar.SetStatusText(Dortaria.TextMessage.TextMsgNg.FCustomerCheck_TextLengthNotValid);
                return;
            }

            var loading = _articleSafetyCheckArticle.TInfo.IsLoading;

            // Under the special company configuration, and only for unloading, the info text must
            // contain only digits; an empty or null text passes.
            if (SpecialCompanyConfig.Fenlelix && !loading)
            {
                var infotext = SafetyCheckController.InfoText;
                if (!string.IsNullOrEmpty(infotext))
                {
                    // char.IsNumber accepts any Unicode numeric character, and the first
                    // non-numeric one stops saving with a fixed status text.
                    foreach (char c in infotext)
                    {
                        if (!char.IsNumber(c))
                        {
                            _workContext.StatusBar.SetStatusText("Zusatz: Fl.Nr. ungültig");
                            return;
                        }
                    }
                }
            }

            // The store is chosen by the same IsLoading flag as when loading; an existing entry is
            // updated in place, otherwise a new one is built from the current list.
            var safetyCheckData = loading ? _workContext.TempBeladung.GetArticleSafetyCheck(_articleSafetyCheckArticle) : _workContext.TempVerkauf.GetArticleSafetyCheck(_articleSafetyCheckArticle);

            if (safetyCheckData == null)
            {
                safetyCheckData = new SafetyCheckData(SafetyCheckController.SafetyCheckList);
            }
            else
            {
                safetyCheckData.SafetyCheckList = SafetyCheckController.SafetyCheckList;
            }

            safetyCheckData.InfoText = SafetyCheckController.InfoText;

            // The data goes back to the same store so the sale or the loading can read it later
            // for this article.
            if (loading)
                _workContext.TempBeladung.AddArticleSafetyCheck(_articleSafetyCheckArticle, safetyCheckData);
            else
                _workContext.TempVerkauf.AddArticleSafetyCheck(_articleSafetyCheckArticle, safetyCheckData);

            Close();
        }
        private void ZeitErfassungError()
        {
            TimeEntry? timeEntry = null;
            // The time log prompt appears only under the special configuration or when follow-up
            // care is configured, and an entry is recorded only if the driver creates one.
            if (SpecialCompanyConfig.Fenlelix || _workContext.DB.timeDB.AskKundenNachbetreuung)
            {
                timeEntry = UI.ShowCreateTimeLogWork();
                if (timeEntry != null)
                    _workContext.DB.timeDB.SetKundennachbetreuung(0, _workContext.TempVerkauf.Customer, timeEntry, 0);
            }
        }
        public void Cancel()
        {
            // The cancel action runs before Dispose; when no cancel action was passed, Cancel only
            // disposes.
            _cancelAction?.Invoke();
            Dispose();
        }

        private void Close(bool waitUntilViewIsClosed = true)
        {
            // Dispose runs first, even when there is no done action. With waitUntilViewIsClosed,
            // the done action runs only after the view has closed.
            Dispose();
            if (_doneAction == null) return;
            if (waitUntilViewIsClosed)
                UI.WaitUntilViewIsClosed(this);
            _doneAction();
        }

        #endregion

        #region Private

        /// <summary>
        /// Gets called if the user clicks on certain safety check item
        /// </summary>
        /// <param name="safetyCheckValue">The selected safety check text</param>
        private void OnItemClicked(SafetyCheckValue safetyCheckValue)
        {
            // Only allow one reason if customer safety check is not customer safety check 2 and allow one reason flag is set
            if (SafetyCheckGroup == SafetyGroup.Customer && CurrentlySelectedSafetyCheck != null
                && _workContext.DB.svz.AllowOnlyOneReasonForSafetyCheck.HasFlagOrAll(SafetyGroupFlagsHelper.ConvertToSafetyGroupFlag(SafetyCheckGroup)))
            {
                // In single-reason mode, clicking the already selected item first sets it to false
                // and then the toggle below sets it back to true, so it stays checked.
                CurrentlySelectedSafetyCheck.Checked = false;
            }

            CurrentlySelectedSafetyCheck = safetyCheckValue;
           
            // The answer cycles from undecided to true, and then alternates between false and
            // true; it never returns to null.
            if (CurrentlySelectedSafetyCheck.Checked == null)
                CurrentlySelectedSafetyCheck.Checked = true;
            else CurrentlySelectedSafetyCheck.Checked = !CurrentlySelectedSafetyCheck.Checked;
        }

        /// <summary>
        /// Routine to continue the customer sale after the customer safety check. 
        /// <remarks>If the last tour position was an OSR, then the refuel list will be shown and if not the product view will be shown.</remarks>
        /// </summary>
        private void ContinueSaleAfterCustomerSafetyCheck()
        {
            var lastTourPosition = _workContext.GetViewParameterOrDefault<TourPositionOrder>(ViewParameter.TourPosition);

            // A missing parameter or one of another type gives null and is treated as not OSR.
            if (lastTourPosition?.IsOsr ?? false)
            {
                OsrUI.ShowRefuelListViewModel();
                Close(false);
            }
            else
            {
                // The close callback is passed on, so this view closes only when the order or
                // waypoint step calls it.
                _workContext.TM.GUI.OpenOrderProductViewOrCloseWaypoint(() => Close(false));
            }
        }

        #endregion

        #region IPlayButtonLayout

        /// <summary>
        /// For groups where CheckedMeansTrue holds, every item must be answered (true or false).
        /// For other groups, at least one item must be true. A null controller always enables the
        /// button.
        /// </summary>
        public bool IsPlayButtonEnabled => SafetyCheckGroup.CheckedMeansTrue() ? SafetyCheckController == null || SafetyCheckController.SafetyCheckList.All(it => it.Checked != null) : SafetyCheckController == null || SafetyCheckController.SafetyCheckList.Any(it => it.Checked != null && it.Checked.Value);

        #endregion
    }
}

/*
 * Builds two field lists for the settings screen. The first holds read-only information gathered
 * once in the constructor; the second holds the editable theme, printer and one article check per
 * configured register. Register status and article check results arrive as PPCC events and are
 * applied on the UI thread. Sun times and light come in through static setters and a static event
 * that each constructed instance subscribes to. Handlers are removed in ViewDestroy only when
 * viewFinishing is true, and AddAdminSettings appends the logging toggle at most once.
 */
using System;
using System.Linq;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Messsystem;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Device, vehicle and driver information, the colour theme, the printer and each register's
    /// article check. The admin settings
    /// (register logging) are added only after the unlock dialog approved them. Sun times and the
    /// light sensor value come from the theme helpers of the platform, which may report them before
    /// the screen opens, so they are kept statically.
    /// </summary>
    public class SettingsViewModel : DortaRiaBaseViewModel
    {
        /// <summary>
        /// Static, so values reported before any instance exists are kept; the no-sunrise and
        /// no-sunset texts show until the first SetSunriseAndSundown.
        /// </summary>
        private static string _sunrise = TextMsgNg.Settings_Info_nosunrise;
        private static string _sunset = TextMsgNg.Settings_Info_nosunset;
        private static string _timeZone = string.Empty;
        private static float _lux;
        /// <summary>
        /// Each constructed instance adds its handler here, and the static event keeps that
        /// instance referenced until ViewDestroy removes it.
        /// </summary>
        private static event Action SunOrLightChanged;

        private readonly IWorkContext _workContext;

        public SettingsViewModel()
        {
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            // Device info may be null, in which case the name and id fields get no value.
            var deviceInfo = _workContext.DB.Vehicle.LoadDeviceInfo();
            _workContext.DB.Vehicle.GetActiveKfzData(out string vehicleNumber, out string licensePlate);
            _workContext.DB.Driver.getFahrerData(FvRegistry.Resolve<ActiveDataInfo>().FahrerID, out string driverNumber, out string driverName);

            // Fixed facts become plain text fields, while the sun times and time zone fields are
            // given this view model, the property name and a getter.
            InfoFields = new EditableDataFieldList
            {
                InfoField(TextMsgNg.Settings_Info_programversion, AppInformation.AppVersion),
                InfoField(TextMsgNg.Settings_Info_device_name, deviceInfo?.DeviceBez),
                InfoField(TextMsgNg.Settings_Info_device_id, deviceInfo?.DeviceID.ToString()),
                InfoField(TextMsgNg.Settings_Info_vehicle, vehicleNumber),
                InfoField(TextMsgNg.Settings_Info_vehicle_licplate, licensePlate),
                InfoField(TextMsgNg.Settings_Info_driver_no, driverNumber),
                InfoField(TextMsgNg.Settings_Info_driver_name, driverName),
                new EditableDataFieldSettingsText(this, nameof(SunTimes), () => SunTimes) { Title = TextMsgNg.Settings_Info_suntimes },
                new EditableDataFieldSettingsText(this, nameof(TimeZone), () => TimeZone) { Title = TextMsgNg.Settings_Info_timezone },
            };

            SettingsFields = new EditableDataFieldList
            {
                new EditableDataFieldSettingsCombobox(this, nameof(CurrentTheme), () => CurrentTheme, t => CurrentTheme = (ColorTheme)t)
                {
                    Title = TextMsgNg.Settings_Settings_theme,
                    ComboboxValues = Enum.GetValues(typeof(ColorTheme)).Cast<object>().Distinct().ToArray(),
                    Editable = true
                },
                new EditableDataFieldSettingsButton
                {
                    Title = TextMsgNg.Settings_Info_printer,
                    ButtonText = TextMsgNg.SelectBluetoothPrinterDialog_Title,
                    ClickAction = SelectPrinter,
                    Editable = true
                }
            };

            // Each register checks its article table against the device's register articles.
            var ppcc = _workContext.DB.PPCCManage;
            // Registers whose device is None get no article check field.
            foreach (var register in Config.Settings.MeasurementSystemList.List.Where(m => m.Device != MeasurementSystemDevice.None))
            {
                SettingsFields.Add(new EditableDataFieldSettingsMSys
                {
                    Title = TextMsgNg.Settings_settings_msysArticles,
                    RegisterName = register.DisplayName,
                    RegisterId = register.Id,
                    Editable = true,
                    ClickAction = () => ppcc.CheckIfArticlesExist(new MessSystemDB(_workContext.DB).GetArtList(null)
                        .Select(a => new MSysArticle(a.ArtMSNr, a.ArtMSKurzBez)).ToArray(), register.Id)
                });
            }
            // Subscribed after the register fields exist, because status events update those
            // fields by register id.
            ppcc.GetEventHandle<EventMeasuringSystemStatus>().Received += OnRegisterStatus;
            ppcc.GetEventHandle<EventMeasuringSystemCheckIfArticlesExistResult>().Received += OnArticlesChecked;

            // Subscribed last; ViewDestroy with viewFinishing true removes all three handlers.
            SunOrLightChanged += OnSunOrLightChanged;
        }

        public EditableDataFieldList InfoFields { get; }

        public EditableDataFieldList SettingsFields { get; }

        /// <summary>
        /// Joins the two texts with " - "; before any report both halves are the placeholder texts.
        /// </summary>
        public string SunTimes => $"{_sunrise} - {_sunset}";

        public string TimeZone => _timeZone;

        /// <summary>
        /// Static, so light can be reported without an instance, and each set notifies every
        /// subscribed instance.
        /// </summary>
        public static float Lux
        {
            get => _lux;
            set
            {
                _lux = value;
                SunOrLightChanged?.Invoke();
            }
        }

        /// <summary>
        /// Instance view of the static light value for binding, refreshed by OnSunOrLightChanged.
        /// </summary>
        public float CurrentLux => _lux;

        /// <summary>
        /// All three values are replaced before the single notification is sent.
        /// </summary>
        public static void SetSunriseAndSundown(string sunrise, string sunset, string timeZone)
        {
            _sunrise = sunrise;
            _sunset = sunset;
            _timeZone = timeZone;
            SunOrLightChanged?.Invoke();
        }

        private void OnSunOrLightChanged()
        {
            // The static setters notify on the caller's thread, so the property changes are moved
            // to the UI thread here.
            UI.RunOnUiThread(() =>
            {
                RaisePropertyChanged(nameof(SunTimes));
                RaisePropertyChanged(nameof(TimeZone));
                RaisePropertyChanged(nameof(CurrentLux));
            });
        }

        /// <summary>
        /// Set by the view once its window has lost focus (the theme picker is open); before that a
        /// theme value coming from the first binding is ignored.
        /// </summary>
        public bool CanThemeChange { get; set; }

        public ColorTheme CurrentTheme
        {
            get => _workContext.CurrentTheme;
            set
            {
                // Ignores values while CanThemeChange is false and also repeats of the current
                // theme, so binding the initial value neither stores nor re-raises it.
                if (!CanThemeChange || value == _workContext.CurrentTheme)
                {
                    return;
                }
                // Applied to the running context and also stored in the settings.
                _workContext.CurrentTheme = value;
                _workContext.DB.svz.ColorTheme = value;
                RaisePropertyChanged(nameof(CurrentTheme));
            }
        }

        public bool AdminSettingsAdded { get; private set; }

        public void AddAdminSettings()
        {
            // A second call does nothing once the toggle is in the list.
            if (AdminSettingsAdded)
            {
                return;
            }

            var ppcc = _workContext.DB.PPCCManage;
            UI.RunOnUiThread(() =>
            {
                // No property name is passed; the getter asks the PPCC manager whether logging is
                // on.
                SettingsFields.Add(new EditableDataFieldSettingsBool(this, null, () => ppcc.IsMsLoggingEnabled(), enable =>
                {
                    // Any value other than true, including null, turns logging off.
                    if (enable is true)
                        ppcc.EnableMsLogging();
                    else
                        ppcc.DisableMsLogging();
                })
                {
                    Title = TextMsgNg.Settings_Settings_RegisterStreamLogging,
                    Editable = true
                });
                AdminSettingsAdded = true;
                // Raised because the bound list gained an item after binding.
                RaisePropertyChanged(nameof(SettingsFields));
                RaisePropertyChanged(nameof(AdminSettingsAdded));
            });
        }

        private void SelectPrinter()
        {
            var dialog = UI.Resolve<ISelectBluetoothPrinterDialog>();
            dialog.ShowDialogNonBlocking();
        }

        private void OnRegisterStatus(object sender, PpccEventArgs<EventMeasuringSystemStatus> e) => UI.RunOnUiThread(() =>
        {
            // Only fields of the register named by the event receive its status.
            foreach (var field in SettingsFields.OfType<EditableDataFieldSettingsMSys>().Where(f => f.RegisterId == e.PpccEvent.MSysId))
                field.Status = e.PpccEvent.Status;
        });

        /// <summary>The register's answer to the article check is shown in the missing articles dialog.</summary>
        private void OnArticlesChecked(object sender, PpccEventArgs<EventMeasuringSystemCheckIfArticlesExistResult> e) => UI.RunOnUiThread(() =>
        {
            // A new dialog is resolved and filled for each result.
            var dialog = UI.Resolve<IMeasuringSystemMissingArticlesDialog>();
            dialog.Init(e.PpccEvent.ArticleChecks);
            dialog.ShowDialogNonBlocking();
        });

        private EditableDataFieldSettingsText InfoField(string title, string value) =>
            new EditableDataFieldSettingsText { Title = title, Value = value };

        /// <summary>A finished screen (Home, Back, or left for a theme change) lets go of its handlers.</summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // When viewFinishing is false, all handlers stay subscribed.
            if (viewFinishing)
            {
                SunOrLightChanged -= OnSunOrLightChanged;
                // Null-conditional because the constructor may have returned before anything was
                // subscribed.
                _workContext?.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received -= OnRegisterStatus;
                _workContext?.DB.PPCCManage.GetEventHandle<EventMeasuringSystemCheckIfArticlesExistResult>().Received -= OnArticlesChecked;
            }
            base.ViewDestroy(viewFinishing);
        }
    }
}

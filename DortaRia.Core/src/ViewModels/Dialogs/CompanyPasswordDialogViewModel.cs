/*
 * Collects a company name, a company password and, when ShowPortalUri is set, a portal address,
 * then asks the portal connection for the configuration file. Login drives the whole flow. It
 * first flags each empty or invalid field through the Show…ErrorIcon properties. Only when every
 * check passes does it request the file, write it to the settings path, reload the configuration
 * and save the company name into it. Any failure ends with a reason in ErrorMessageText, and
 * IsBusy is set back to false before each return.
 */
using System;
using System.IO;
using MobileDevicePortal;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static MobileDevicePortal.ConfigurationFileResponseState;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class CompanyPasswordDialogViewModel : DortaRiaBaseViewModel, ICompanyPasswordDialogViewModel
    {
        #region Properties
        
        private string _companyName;
        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value;
                RaisePropertyChanged(() => CompanyName);
            }
        }

        private bool _showCompanyNameErrorIcon;
        public bool ShowCompanyNameErrorIcon
        {
            get { return _showCompanyNameErrorIcon; }
            set
            {
                _showCompanyNameErrorIcon = value;
                RaisePropertyChanged(() => ShowCompanyNameErrorIcon);
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        private bool _showPasswordErrorIcon;
        public bool ShowPasswordErrorIcon
        {
            get { return _showPasswordErrorIcon; }
            set
            {
                _showPasswordErrorIcon = value;
                RaisePropertyChanged(() => ShowPasswordErrorIcon);
            }
        }

        private string _portalUri;
        public string PortalUri
        {
            get { return _portalUri; }
            set
            {
                _portalUri = value;
                RaisePropertyChanged(() => PortalUri);
            }
        }

        private bool _showPortalUri;
        public bool ShowPortalUri
        {
            get { return _showPortalUri; }
            set
            {
                _showPortalUri = value;
                RaisePropertyChanged(() => ShowPortalUri);
            }
        }

        private bool _showPortalUriErrorIcon;
        public bool ShowPortalUriErrorIcon
        {
            get { return _showPortalUriErrorIcon; }
            set
            {
                _showPortalUriErrorIcon = value;
                RaisePropertyChanged(() => ShowPortalUriErrorIcon);
            }
        }

        private string _errorMessageText;
        public string ErrorMessageText
        {
            get { return _errorMessageText; }
            set
            {
                _errorMessageText = value;
                RaisePropertyChanged(() => ErrorMessageText);
            }
        }
        
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        #endregion

        #region Methods
        
        public Action CloseDialogAction { get; set; }

        /// <summary>
        /// Returns true only when the portal answered Ok and the received file was stored and the
        /// configuration saved. Every other outcome returns false, and once validation has passed
        /// it also leaves a reason in ErrorMessageText.
        /// </summary>
        public bool Login()
        {
            IsBusy = true;

            // Flags and the message from an earlier attempt are cleared first, so after this call
            // they reflect only this attempt.
            ShowCompanyNameErrorIcon = false;
            ShowPasswordErrorIcon = false;
            ShowPortalUriErrorIcon = false;
            ErrorMessageText = null;

            var error = false;

            // The checks do not stop at the first failure. Each empty field gets its own error
            // icon, so the user sees all problems at once, and no network call is made while any
            // remain.
            if (string.IsNullOrEmpty(CompanyName))
            {
                ShowCompanyNameErrorIcon = true;
                error = true;
            }
            if (string.IsNullOrEmpty(Password))
            {
                ShowPasswordErrorIcon = true;
                error = true;
            }
            // The portal address is validated only when its field is shown; otherwise the request
            // below is given an empty string instead of PortalUri.
            if (ShowPortalUri)
            {
                if(!CheckUri(PortalUri))
                {
                    ShowPortalUriErrorIcon = true;
                    error = true;
                }
            }
            
            if (error)
            {
                IsBusy = false;
                return false;
            }

            try
            {
                var portalConnection = UI.Resolve<IPortalConnection>();
                // Any exception thrown while resolving the connection or requesting the file lands
                // in the outer catch, which reports a communication error rather than one of the
                // response states.
                var response = portalConnection.RequestConfigurationFile(CompanyName, Password, "ppcc.cfg.dll", ShowPortalUri ? PortalUri : "");

                switch (response.State)
                {
                    case Ok:
                        try
                        {
                            // The file is written before the in-memory copy is cleared, so the
                            // Settings read that follows loads the new file rather than the cached
                            // settings.
                            File.WriteAllBytes(Config.SettingsFilePath, response.Data);
                            Config.ClearMemoryCopy();
                            var s = Config.Settings; // Load new config
                            var newSettings = Config.ChangeableSettings;
                            // The entered company name is put into the reloaded settings and
                            // persisted by Save. A failure in any of these steps is reported as a
                            // storage error, and Login returns false.
                            newSettings.CompanyName = CompanyName;
                            Config.Save();
                            IsBusy = false;
                            return true;
                        }
                        catch (Exception e)
                        {
                            Log.Error(e, "Info", "Error storing ppcc.config file");
                            ErrorMessageText = TextMsgNg.Setup_ErrorStoringFile + ": " + e.Message;
                        }
                        break;
                    case UnknownCompanyName:
                        ErrorMessageText = TextMsgNg.Setup_ErrorUnknownCompanyName;
                        break;
                    case WrongCompanyPassword:
                        ErrorMessageText = TextMsgNg.Setup_ErrorWrongCompanyPassword;
                        break;
                    case FileDoesntExist:
                        ErrorMessageText = TextMsgNg.Setup_ErrorFileDoesntExist;
                        break;
                    default:
                        ErrorMessageText = TextMsgNg.Setup_UnkownError;
                        break;
                }
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Info", "PortalService communication error");
                // For an EndpointNotFoundException the inner exception's message is shown; if
                // there is no inner exception, the text ends right after the colon.
                ErrorMessageText = TextMsgNg.Setup_CommunicationError + ": " + ((exc is System.ServiceModel.EndpointNotFoundException) ? exc.InnerException?.Message : exc.Message);
            }
            
            IsBusy = false;
            return false;
        }

        private const string HttpUrlStart = "http://";
        
        private static bool CheckUri(string str)
        {
            try
            {
                if (str.StartsWith(HttpUrlStart))
                {
                    var uri = new Uri(str);
                }
                else
                {
                    var uri = new Uri(HttpUrlStart + str);
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}

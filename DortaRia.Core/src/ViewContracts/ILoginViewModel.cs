using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Fahrer;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts.Data.Driver;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.ViewModels;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.Tasking;
using static DortaRia.Core.Tasking.TaskUi;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the login screen.
    /// </summary>
    public interface ILoginViewModel : IViewModel, IViewModelWithScanners
    {
        #region AutoComplete

        /// <summary>
        /// Gets or sets the autocomplete text.
        /// </summary>
        string AutoCompleteText { get; set; }

        /// <summary>
        /// Gets or sets the list of autocomplete suggestions.
        /// </summary>
        List<ComboBoxItem<FahrerInfo>> AutoCompleteSuggestions { get; set; }

        /// <summary>
        /// Gets or sets the selected driver.
        /// </summary>
        ComboBoxItem<FahrerInfo> SelectedDriver { get; set; }

        #endregion
        #region LoginData

        /// <summary>
        /// Gets or sets the driver's vehicle number.
        /// </summary>
        string Kennz { get; set; }

        /// <summary>
        /// Gets or sets the driver's password.
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Gets or sets the result of the login command.
        /// </summary>
        LoginResult LoginCommandResult { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the login command.
        /// </summary>
        IMvxCommand LoginCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Inspects the driver text and determines if it is a whole name or partially valid.
        /// </summary>
        /// <param name="isWholeName">Indicates if the driver text is a whole name.</param>
        /// <param name="isPartiallyValid">Indicates if the driver text is partially valid.</param>
        void InspectDriverText(out bool isWholeName, out bool isPartiallyValid);

        /// <summary>
        /// Sets the first driver automatically.
        /// </summary>
        void SetAutomaticallyFirstDriver();

        #endregion
        #region Other

        /// <summary>
        /// Called when the driver signs in.
        /// </summary>
        Action eLogDriverSignIn { get; set; }

        /// <summary>
        /// Gets the work context.
        /// </summary>
        IWorkContext WorkContext { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the login mode is username and password.
        /// </summary>
        bool IsLoginModeUsernameAndPasswordEnabled { get; set; }

        /// <summary>
        /// Action to broadcast post-login information.
        /// </summary>
        Action<string, string> postLoginBroadCast { get; set; }

        #endregion
    }
}

using System;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the logout functionality.
    /// </summary>
    public interface ILogoutViewModel : IViewModel
    {
        #region DriverInfo

        /// <summary>
        /// Gets or sets the name of the driver.
        /// </summary>
        string DriverName { get; set; }

        /// <summary>
        /// Gets or sets the number of the driver.
        /// </summary>
        string DriverNumber { get; set; }

        /// <summary>
        /// Gets or sets the device ID.
        /// </summary>
        string DeviceId { get; set; }

        #endregion

        #region Mileage

        /// <summary>
        /// Gets a value indicating whether the logout mileage is valid.
        /// </summary>
        bool IsLogoutMileageValid { get; }

        /// <summary>
        /// Gets or sets the login mileage.
        /// </summary>
        decimal LoginMileage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the logout mileage is editable.
        /// </summary>
        bool LogoutMileageEditable { get; set; }

        /// <summary>
        /// Gets the logout mileage.
        /// </summary>
        decimal LogoutMileage { get; }

        #endregion

        #region DateTime

        /// <summary>
        /// Gets or sets the date and time of the login.
        /// </summary>
        DateTime LoginDateTime { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the logout.
        /// </summary>
        DateTime LogoutDateTime { get; set; }

        /// <summary>
        /// Gets a value indicating whether the logout time is editable.
        /// </summary>
        bool LogoutTimeEditable { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to perform the logout.
        /// </summary>
        IMvxCommand LogoutCommand { get; }

        #endregion

        #region Other

        /// <summary>
        /// Called when the logout is performed.
        /// </summary>
        Action eLogDriverSignOut { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the logout is enabled.
        /// </summary>
        bool LogoutEnabled { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the logout process.
        /// </summary>
        void ProceedLogout();

        /// <summary>
        /// Changes the logout mileage to the specified value.
        /// </summary>
        /// <param name="newMileage">The new mileage value.</param>
        void ChangeLogoutMileage(decimal newMileage);

        #endregion
    }
}

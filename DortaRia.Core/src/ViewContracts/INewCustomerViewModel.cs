using MvvmCross.Commands;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for creating a new customer.
    /// </summary>
    public interface INewCustomerViewModel : IViewModel
    {
        #region CustomerData

        /// <summary>
        /// Gets or sets the customer number.
        /// </summary>
        string Nr { get; set; }

        /// <summary>
        /// Gets or sets the customer name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the second customer name.
        /// </summary>
        string Name2 { get; set; }

        /// <summary>
        /// Gets or sets the customer address.
        /// </summary>
        string Address { get; set; }

        /// <summary>
        /// Gets or sets the customer postal code.
        /// </summary>
        string Postal { get; set; }

        /// <summary>
        /// Gets or sets the customer city.
        /// </summary>
        string City { get; set; }

        /// <summary>
        /// Gets or sets the customer information.
        /// </summary>
        string Info { get; set; }

        #endregion

        #region Validation

        /// <summary>
        /// Gets or sets a value indicating whether to show the warning circle for the customer number field.
        /// </summary>
        bool ShowNrWarningCircle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the warning circle for the customer name field.
        /// </summary>
        bool ShowNameWarningCircle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the warning circle for the customer address field.
        /// </summary>
        bool ShowAddressWarningCircle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the warning circle for the customer postal code field.
        /// </summary>
        bool ShowPostalWarningCircle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the warning circle for the customer city field.
        /// </summary>
        bool ShowCityWarningCircle { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to save the customer.
        /// </summary>
        IMvxCommand SaveCustomerCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Goes back to the previous view.
        /// </summary>
        void GoToPreviousView();

        #endregion
    }
}

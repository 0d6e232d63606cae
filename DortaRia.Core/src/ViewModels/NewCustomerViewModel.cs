/*
 * Customer creation keeps each entered text in its field. The required fields go through SetField,
 * which clears their warning once filled, while Validate sets all warnings in one pass.
 * SaveCustomer runs only after Validate passes: it fills the company's template customer with the
 * trimmed input. It then puts the customer, tour position and order action into the view
 * parameters, calls tmStart and disposes the screen.
 */
using MvvmCross.Commands;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Creates a customer on the device (name, street and house number, postal code, city, info).
    /// Name, street, house number, postal code and city are required; a missing one shows its
    /// warning circle. Saving takes the company's template customer, marks it new with the entered
    /// data and starts an order for it.
    /// </summary>
    public class NewCustomerViewModel : DortaRiaBaseViewModel, INewCustomerViewModel
    {
        /// <summary>
        /// Nr and Address are joined into one street line on save.
        /// </summary>
        private string _nr, _name, _name2, _address, _postal, _city, _info;
        private bool _showNrWarningCircle, _showNameWarningCircle, _showAddressWarningCircle, _showPostalWarningCircle, _showCityWarningCircle;

        /// <summary>
        /// Required fields go through SetField; Name2 and Info use plain SetProperty and have no
        /// warning.
        /// </summary>
        public string Nr { get => _nr; set => SetField(ref _nr, value, nameof(Nr), () => ShowNrWarningCircle = false); }
        public string Name { get => _name; set => SetField(ref _name, value, nameof(Name), () => ShowNameWarningCircle = false); }
        public string Name2 { get => _name2; set => SetProperty(ref _name2, value); }
        public string Address { get => _address; set => SetField(ref _address, value, nameof(Address), () => ShowAddressWarningCircle = false); }
        public string Postal { get => _postal; set => SetField(ref _postal, value, nameof(Postal), () => ShowPostalWarningCircle = false); }
        public string City { get => _city; set => SetField(ref _city, value, nameof(City), () => ShowCityWarningCircle = false); }
        public string Info { get => _info; set => SetProperty(ref _info, value); }

        public bool ShowNrWarningCircle { get => _showNrWarningCircle; set => SetProperty(ref _showNrWarningCircle, value); }
        public bool ShowNameWarningCircle { get => _showNameWarningCircle; set => SetProperty(ref _showNameWarningCircle, value); }
        public bool ShowAddressWarningCircle { get => _showAddressWarningCircle; set => SetProperty(ref _showAddressWarningCircle, value); }
        public bool ShowPostalWarningCircle { get => _showPostalWarningCircle; set => SetProperty(ref _showPostalWarningCircle, value); }
        public bool ShowCityWarningCircle { get => _showCityWarningCircle; set => SetProperty(ref _showCityWarningCircle, value); }

        public IMvxCommand SaveCustomerCommand => new MvxCommandWithWaitDialog(() => SaveCustomer());

        /// <summary>
        /// Entering a value clears the field's warning.
        /// </summary>
        private void SetField(ref string field, string value, string propertyName, System.Action clearWarning)
        {
            field = value;
            RaisePropertyChanged(propertyName);
            // A blank value leaves the warning as it is; only Validate turns it on.
            if (!string.IsNullOrWhiteSpace(value))
            {
                clearWarning();
            }
        }

        /// <summary>
        /// Marks every missing required field; true when none is missing.
        /// </summary>
        public bool Validate()
        {
            ShowNrWarningCircle = string.IsNullOrWhiteSpace(Nr);
            ShowNameWarningCircle = string.IsNullOrWhiteSpace(Name);
            ShowAddressWarningCircle = string.IsNullOrWhiteSpace(Address);
            ShowPostalWarningCircle = string.IsNullOrWhiteSpace(Postal);
            ShowCityWarningCircle = string.IsNullOrWhiteSpace(City);
            // Example: with City blank and the rest filled, only ShowCityWarningCircle is set and
            // false is returned.
            return !(ShowNrWarningCircle || ShowNameWarningCircle || ShowAddressWarningCircle || ShowPostalWarningCircle || ShowCityWarningCircle);
        }

        public bool SaveCustomer()
        {
            if (!Validate())
            {
                return false;
            }

            var workContext = UI.Resolve<IWorkContext>();
            var customer = workContext.DB.Customer.GetNewCustomerTemplate();
            customer.SetCustNew();
            // The customer number stays the template's; the street line is Address then Nr, e.g.
            // "Main St" and "5" give "Main St 5". Name2 and Info stay null when never entered.
            customer.SetNewCustData(customer.Nr, Name.Trim(), Name2?.Trim(), null, $"{Address.Trim()} {Nr.Trim()}", City.Trim(), Postal.Trim(), Info?.Trim());

            workContext.ViewParameters[ViewParameter.Customer] = customer;
            // The tour position is looked up for the customer after its new data is set.
            workContext.ViewParameters[ViewParameter.TourPosition] = Tour.CommonTourLogic.CustomerPosition(workContext, customer);
            workContext.ViewParameters[ViewParameter.OrderActionTyp] = OrderActionTyp.customer;
            // The view parameters set above are in place before tmStart runs.
            workContext.TM.tmStart();
            Dispose();
            return true;
        }

        public void GoToPreviousView()
        {
            // Back leads to the location search.
            UI.ShowViewModel<ILocationSearchViewModel>();
        }
    }
}

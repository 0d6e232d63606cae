using System.Collections.ObjectModel;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.Route;
using DortaRia.Core.ViewContracts.ViewModels;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for a location search.
    /// </summary>
    public interface ILocationSearchViewModel : IMvxViewModel
    {
        #region Locations

        /// <summary>
        /// Gets the locations.
        /// </summary>
        ObservableCollection<SearchLocation> Locations { get; set; }

        #endregion

        #region SearchParameter

        /// <summary>
        /// Gets or sets the name used to search for locations.
        /// </summary>
        string SearchName { get; set; }

        /// <summary>
        /// Gets or sets the number used to search for locations.
        /// </summary>
        string SearchNr { get; set; }

        /// <summary>
        /// Gets or sets the city used to search for locations.
        /// </summary>
        string SearchCity { get; set; }

        /// <summary>
        /// Gets or sets the street used to search for locations.
        /// </summary>
        string SearchStreet { get; set; }

        /// <summary>
        /// Gets or sets the postcode used to search for locations.
        /// </summary>
        string SearchPostcode { get; set; }

        #endregion

        #region Filter

        /// <summary>
        /// Gets or sets the information about the search results.
        /// </summary>
        string SearchResultsInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to filter by coordinates.
        /// </summary>
        bool FilterByCoordinates { get; set; }

        #endregion

        #region Other
        /// <summary>
        /// Gets a value indicating whether to show the option to create a new customer.
        /// </summary>
        bool ShowAddNewCustomer { get; }

        /// <summary>
        /// Gets a value indicating whether the location search is for OSR.
        /// </summary>
        bool IsOsrLocationSearch { get; }

        #endregion

        #region Commands

        /// <summary>
        /// The toggleFilterByCoordinatesCommand of the LocationSearchViewModel
        /// </summary>        
        IMvxCommand ToggleFilterByCoordinatesCommand { get; }


        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the GPS position is known.
        /// </summary>
        bool CurrentGpsPosIsKnown { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Cancels the location search.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Disposes the location search view model.
        /// </summary>
        void Dispose();

        #endregion
    }
}

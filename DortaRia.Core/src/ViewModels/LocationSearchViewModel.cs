using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using static DortaRia.Core.DB.GPSDB;
using DortaRia.Core.FormManager;
using DortaRia.Core.Tour;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Search;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// view model for location search (for customers, load locations)
    /// </summary>
    public class LocationSearchViewModel : DortaRiaBaseViewModel, ILocationSearchViewModel
    {
        /// <summary>
        /// Radius in meters around the current GPS position; AddCoordinatesFilter turns it into a
        /// coordinate delta for a bounding box.
        /// </summary>
        private const double DefaultMetersSearchRange = 250;

        /// <summary>
        /// Order action entry provided by view
        /// </summary>
        private readonly OrderActionTyp _searchType;

        /// <summary>
        /// provided work context
        /// </summary>
        private readonly IWorkContext _context;

        /// <summary>
        /// optional restriction of search results to subcustomers of the given ID
        /// </summary>
        private readonly int? _searchFilterParentCustomerId;

        /// <summary>
        /// list of published search result locations
        /// </summary>
        public ObservableCollection<SearchLocation> Locations { get; set; } = new();

        /// <summary>
        /// whether this is an OSR location search
        /// </summary>
        public bool IsOsrLocationSearch => _context.ViewParameters.ContainsKey(ViewParameter.OsrTourPosition);

        private DortaRia.Core.DB.GPSDB.GPSInfo _currentGpsPos;

        private bool _filterByCoordinates;

        /// <summary>
        /// search string, customer/loadlocation name
        /// </summary>
        private string _searchName;

        /// <summary>
        /// search string, customer number/loadlocation number
        /// </summary>
        private string _searchNr;

        /// <summary>
        /// search string, city
        /// </summary>
        private string _searchCity;

        /// <summary>
        /// search string, street
        /// </summary>
        private string _searchStreet;

        /// <summary>
        /// search string, postcode
        /// </summary>
        private string _searchPostcode;

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchName
        {
            get
            {
                return _searchName;
            }

            set
            {
                _searchName = value;
                RaisePropertyChanged(() => SearchName);
            }
        }

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchNr
        {
            get
            {
                return _searchNr;
            }

            set
            {
                _searchNr = value;
                RaisePropertyChanged(() => SearchNr);
            }
        }

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchCity
        {
            get
            {
                return _searchCity;
            }
            set
            {
                _searchCity = value;
                RaisePropertyChanged(() => SearchCity);
            }
        }

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchStreet
        {
            get
            {
                return _searchStreet;
            }
            set
            {
                _searchStreet = value;
                RaisePropertyChanged(() => SearchStreet);
            }
        }

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchPostcode
        {
            get
            {
                return _searchPostcode;
            }
            set
            {
                _searchPostcode = value;
                RaisePropertyChanged(() => SearchPostcode);
            }
        }

        /// <summary>
        /// field describing the amount of results, e.g "too many to display"
        /// </summary>
        private string _searchResultsInformation;

        /// <summary>
        /// read/write, complies to name
        /// </summary>
        public string SearchResultsInformation
        {
            get
            {
                return _searchResultsInformation;
            }
            set
            {
                _searchResultsInformation = value;
                RaisePropertyChanged(() => SearchResultsInformation);
            }
        }

        /// <summary>
        /// read only, whether current gps pos is known
        /// </summary>
        public bool CurrentGpsPosIsKnown
        {
            get
            {
                return _currentGpsPos != null;
            }
        }

        /// <summary>
        /// read/write, whether to auto filter by current gps pos by a hardcoded radius
        /// </summary>
        public bool FilterByCoordinates
        {
            get
            {
                return _filterByCoordinates;
            }

            set
            {
                _filterByCoordinates = value;
                RaisePropertyChanged(() => FilterByCoordinates);
            }
        }

        /// <summary>
        /// whether to show the new customer command button
        /// </summary>
        public bool ShowAddNewCustomer { get { return _context.DB.svz.useNewCustomer.HasFlag(FVDB.SVZ.NewCustomerOptions.NewCustomer) && !IsOsrLocationSearch; } }


        /// <summary>
        /// command to toggle filter by coordinates (and then do a new search)
        /// </summary>
        public IMvxCommand ToggleFilterByCoordinatesCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(() =>
                {
                    FilterByCoordinates = !FilterByCoordinates;
                });
            }
        }

        /// <summary>
        /// only update results for one parameter set at a time to not diverge
        /// </summary>
        private readonly object _searchLockObj;

        /// <summary>
        /// whether a search is currently running
        /// </summary>
        private bool _searchRunning;

        /// <summary>
        /// mark whether during searching, the user has changed the parameters. Then, after the search,
        /// the search is run again
        /// </summary>
        private bool _searchFieldsHaveBeenChangedWhileSearchRunning;

        /// <summary>
        /// When set, it handles a chosen location instead of the search type switch; its result
        /// tells whether the view was closed and must be disposed.
        /// </summary>
        private readonly Func<SearchLocation, bool> _searchResultAction;
        
        /// <summary>
        /// Action to execute on cancel instead of closing the view
        /// </summary>
        private readonly Action _cancelAction;

        /// <summary>
        /// The product to use for an OSR adjustment
        /// </summary>
        private readonly Product _orderAdjustmentProduct;

        /// <summary>
        /// The caller hands on the search type, and optionally the result action, as view
        /// parameters before it shows the search; a changed search field searches again.
        /// </summary>
        public LocationSearchViewModel()
        {
            _context = UI.Resolve<IWorkContext>();
            _searchLockObj = new object();
            _searchType = _context.GetViewParameterOrDefault<OrderActionTyp>(ViewParameter.OrderActionTyp);
            _searchResultAction = _context.TakeViewParameterOrDefault<Func<SearchLocation, bool>>(ViewParameterNotSerialized.LocationSearchVmResult);
            if (_searchType == OrderActionTyp.orderAdjustment)
                _orderAdjustmentProduct = _context.GetViewParameterOrDefault<Product>(ViewParameter.OrderAdjustmentProduct);
            UpdateGpsPosition();
            PropertyChanged += OnModelPropertyChanged;
        }

        /// <summary>
        /// Update current gps position from gpsDB
        /// </summary>
        private void UpdateGpsPosition()
        {
            var pos = _context.DB.gpsDB.ActualGeoInfo;
            // A null reading keeps the last known position, so CurrentGpsPosIsKnown never turns
            // back to false once a position arrived.
            if (pos != null)
            {
                _currentGpsPos = pos;
                // The property change is raised on the UI thread because this may run from a
                // location event on another thread.
                UI.RunOnUiThread(() =>
                {
                    RaisePropertyChanged(() => CurrentGpsPosIsKnown);
                });
            }
        }

        /// <summary>
        /// update displayed search results to search input strings
        /// </summary>
        private void UpdateSearchResults()
        {
            try
            {
                switch (_searchType)
                {
                    case OrderActionTyp.customer:
                    case OrderActionTyp.orderAdjustment:
                        UpdateSearchResultsCustomer(false);
                        break;
                    case OrderActionTyp.customerWithoutWaypoints:
                    case OrderActionTyp.specificCustomers:
                        UpdateSearchResultsCustomer(true);
                        break;
                    case OrderActionTyp.loadloc:
                        UpdateSearchResultsLoadloc();
                        break;
                    default:
                        throw new NotSupportedException("Not supported searchType: " + _searchType.ToString());
                }
            }
            finally
            {
                // The search itself runs outside the lock; only the running and changed flags are
                // checked under it, so edits made meanwhile set the flag and cause exactly one
                // follow-up search with the latest fields instead of queuing one per keystroke.
                lock (_searchLockObj)
                {
                    if (_searchFieldsHaveBeenChangedWhileSearchRunning)
                    {
                        _searchFieldsHaveBeenChangedWhileSearchRunning = false;
                        // _searchRunning stays true here, so the follow-up search keeps ownership and
                        // no parallel search can start.
                        Task.Run(()=> UpdateSearchResults());
                    }
                    else
                    {
                        _searchRunning = false;
                    }
                }
            }
        }

        private void UpdateSearchResultsCustomer(bool excludeWayPoints)
        {
            var tooManyToDisplay = false;
            List<SearchLocation> locations = new List<SearchLocation>();
            if (_searchType == OrderActionTyp.specificCustomers)
            {
                // Preselected locations replace the database search, so the text fields and
                // coordinate filter have no effect for this search type.
                locations = _context.GetViewParameter<List<SearchLocation>>(ViewParameterNotSerialized.SearchFilterPreselectedLocations);
            }
            else
            {
                var searchList = new SearchList(DBTables.tKunde, DBTables.tAbladestelle);
                // A null parent id is passed like any other value; the filter restricts results to
                // subcustomers only when an id was given.
                searchList.AddSearch(tKunde.id, _searchFilterParentCustomerId, true);
                searchList.AddSearch(tKunde.Nr, SearchNr, true);
                searchList.AddSearch(new System.Enum[] { tKunde.Name1, tKunde.Name2 }, SearchName, true);
                searchList.AddSearch(tKunde.adr, SearchStreet, true);
                // Postcode is the only field added with false as third argument, unlike the other
                // text fields.
                searchList.AddSearch(new System.Enum[] { tKunde.plz, tKunde.plzStr }, SearchPostcode, false);
                searchList.AddSearch(tKunde.ort, SearchCity, true);

                // Coordinate columns come from the unloading site table, not the customer table,
                // so the position filter applies to the site coordinates.
                AddCoordinatesFilter(searchList, tAbladestelle.latitude, tAbladestelle.longitude);

                locations = _context.DB.Customer.SearchKunde(searchList, _context.DB.svz.CustomerSearchType, excludeWayPoints, out tooManyToDisplay, _orderAdjustmentProduct?.ProductId, _context.DB.CustomerProductWhiteListEntriesExist());
            }

            Utils.CustomerColors.AssignColors(locations);
            ShowLocations(locations, tooManyToDisplay);
        }

        private void UpdateSearchResultsLoadloc()
        {
            var searchList = new SearchList(DBTables.tLoadlocation);
            searchList.AddSearch(tLoadlocation.Nr, SearchNr, true);
            searchList.AddSearch(new System.Enum[] { tLoadlocation.Name1, tLoadlocation.Name2 }, SearchName, true);
            searchList.AddSearch(tLoadlocation.adr, SearchStreet, true);
            searchList.AddSearch(new System.Enum[] { tLoadlocation.plz, tLoadlocation.plzStr }, SearchPostcode, false);
            searchList.AddSearch(tLoadlocation.ort, SearchCity, true);

            AddCoordinatesFilter(searchList, tLoadlocation.latitude, tLoadlocation.longitude);

            List<SearchLocation> locations;
            bool tooManyToDisplay;

            locations = _context.DB.LoadLocation.SearchLoadLoc(searchList, out tooManyToDisplay);

            ShowLocations(locations, tooManyToDisplay);
        }

        private void AddCoordinatesFilter(SearchList searchList, System.Enum latitudeColumn, System.Enum longitudeColumn)
        {
            if (FilterByCoordinates && _currentGpsPos != null)
            {
                // The same delta is used for latitude and longitude, giving a square box in
                // degrees rather than a circle, so the east-west distance differs from 250 meters
                // away from the equator.
                var coordsRange = DefaultMetersSearchRange.MetersToCoords();
                searchList.AddSearch(latitudeColumn, (double)_currentGpsPos.Latitude - coordsRange, (double)_currentGpsPos.Latitude + coordsRange);
                searchList.AddSearch(longitudeColumn, (double)_currentGpsPos.Longitude - coordsRange, (double)_currentGpsPos.Longitude + coordsRange);
            }
        }

        private void ShowLocations(IEnumerable<SearchLocation> locations, bool tooManyToDisplay)
        {
            // Locations is bound to the view, so it is cleared and refilled on the UI thread even
            // though searches run on worker tasks.
            UI.RunOnUiThread(() =>
            {
                Locations.Clear();
                foreach (var loc in locations)
                {
                    // For an order adjustment, a position that already has allocated quantity of
                    // the same product is hidden, so it cannot be chosen twice.
                    if (_orderAdjustmentProduct != null && _context.OrdersWithAllocatedQuantity.Any( o => o.TourPosition?.DataId == loc.Id && o.TourPosition?.DataPos == loc.Pos && o.ProductId == _orderAdjustmentProduct.ProductId))
                        continue;

                    loc.SelectLocationAction = SelectLocation;
                    loc.ViewIsClosing = ViewIsNotClosing;

                    Locations.Add(loc);
                }

                if (tooManyToDisplay)
                {
                    // The count shown is the number of entries actually listed after filtering,
                    // not the total number of matches.
                    SearchResultsInformation = string.Format(Dortaria.TextMessage.TextMsgNg.LocationSearchResults_TooMany, Locations.Count.ToString());
                }
                else
                {
                    SearchResultsInformation = null;
                }
            });
        }

        private void SelectLocation(SearchLocation loc)
        {
            if (_searchResultAction != null)
            {
                // True means the handler closed the view, so disposing is left until then;
                // otherwise the view stays open for another choice.
                var viewClosed = _searchResultAction(loc);
                if (viewClosed)
                    Dispose();
                return;
            }
                switch (_searchType)
            {
                case OrderActionTyp.specificCustomers:
                case OrderActionTyp.customerWithoutWaypoints:
                case OrderActionTyp.customer:
                    // close dialog first to avoid that Load-Location is displayed first.
                    // Thereafter we'll get the search list of addready but its parent Customer (so actually we'll never see the load-location)
                    CommonTourLogic.SelectCustomer(_context, loc, () => Dispose(), true);
                    break;
                case OrderActionTyp.loadloc:
                    CommonTourLogic.SelectLoadlocation(_context, loc, () => Dispose());
                    break;
                case OrderActionTyp.orderAdjustment:
                    // Order adjustment without a result action does nothing and keeps the view
                    // open.
                    return;
                default:
                    throw new NotSupportedException("Not supported searchType: " + _searchType.ToString());
            }
        }

        /// <summary>
        /// close all and return to tour
        /// </summary>
        public void Cancel()
        {
            // Cancel is ignored while the view is already closing, so a double tap cannot run the
            // cancel logic twice.
            if (ViewIsNotClosing())
            {
                if (_cancelAction != null)
                {
                    _cancelAction();
                }
                else
                {

                    switch (_searchType)
                    {
                        case OrderActionTyp.orderAdjustment:
                            break;
                        case OrderActionTyp.specificCustomers:
                        case OrderActionTyp.customerWithoutWaypoints:
                        case OrderActionTyp.customer:
                            _context.ViewManager.CloseBestellung(closingViaBurgerMenu: true);
                            break;
                        case OrderActionTyp.loadloc:
                            _context.TM.BreakAndReturnToTour();
                            break;
                        default:
                            throw new NotSupportedException("Not supported searchType: " + _searchType.ToString());
                    }
                }
                // Dispose runs after every cancel path, including the custom action and order
                // adjustment.
                Dispose();
            }
        }

        /// <summary>
        /// on model property changed
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="args">event arguments</param>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // SearchResultsInformation is set by the search itself, so excluding it prevents each
            // search from triggering another one endlessly.
            if (args.PropertyName != nameof(SearchResultsInformation))
                lock (_searchLockObj)
                {
                    if (_searchRunning)
                    {
                        _searchFieldsHaveBeenChangedWhileSearchRunning = true;
                        return;
                    }

                    _searchRunning = true;
                    Task.Run(()=> UpdateSearchResults());
                }
        }

        /// <summary>
        /// called on location found event, update gps
        /// </summary>
        private void OnLocationFound()
        {
            UpdateGpsPosition();
        }

        /// <summary>
        /// called on result sent event, updates the search results
        /// </summary>
        private void OnResultSet()
        {
            // This runs the search on the calling thread and bypasses the running flag, so it can
            // overlap a search started by a property change.
            UpdateSearchResults();
        }
    }
}

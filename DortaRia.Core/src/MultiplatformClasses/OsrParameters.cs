/*
 * Holds the state an Osr delivery carries between views: register inventory configs,
 * end-of-delivery data captured per register, compartments touched per vehicle, prices, and
 * workflow flags. AddRegisterEndDeliveryData files each register's data under a customer and
 * unload location. These come from the register's last-used entry, or else from the current tour
 * position. GetRegisterEndDeliveryData reads the entries back for one child tour position and
 * stamps its correlation id on entries that have none. Private fields marked JsonProperty are
 * written and read by Newtonsoft.Json along with the public properties, and disposing the object
 * disposes the config manager.
 */
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using System;
using Newtonsoft.Json;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Osr;
using DortaRia.Common.Extensions;

namespace DortaRia.Core.MultiplatformClasses
{
    [Serializable]
    public class OsrParameters:IDisposable
    {
        public RegisterInventoryConfigManager RegisterInventoryConfigManager { get; set; }

        //one use, only valid for the same external order
        public List<Totalizer> EndTotalizersOfLastOsrOrder { get; set; } = null;
        //valid until the next TransferOsrOrders
        public bool RemoteInitializationNeeded { get; set; }
        public bool RegisterNeedsToBeReset { get; set; }

        /// <summary>
        /// Re-filters on every enumeration, so a config whose Active flag changes shows up or drops
        /// out immediately; it needs RegisterInventoryConfigManager to be assigned.
        /// </summary>
        public IEnumerable<RegisterInventoryConfig> EnabledRegisterInventoryConfigs => RegisterInventoryConfigManager.AllRegisterInventoryConfigs.Where(r => r.Active);

        public RegisterInventoryConfig CurrentRegisterInventoryConfig { get; set; }

        public bool UseRegisters { get; set; } = true;
        public bool RegisterDataExists { get; set; } = false;

        [JsonProperty]
        private List<(int customerId, int unloadLocationId, TourMSData tourMsData)> _registerEndDeliveryDataList;
        public bool DeliveryIsInProgress { get; set; }

        //Print form-feed to jump to next label.
        public bool PrinterFormFeedIsNeeded { get; set; }
        public bool MeterStampReceived { get; set; }
        public bool IsDoublePrintingForOsrMultipleCustomers { get; set; }
        /// <summary>
        /// NonSerialized on the field and JsonIgnore on the property keep this flag out of both
        /// serializers, so a restored instance starts with it false.
        /// </summary>
        [NonSerialized]
        private bool _isRegisterCommunicationStarted = false;
        [JsonIgnore]
        public bool IsRegisterCommunicationStarted { 
            get {
                return _isRegisterCommunicationStarted;
            }
            set
            {
                _isRegisterCommunicationStarted = value;
            } 
        }
        public bool StartCommunicationDone { get; set; }
        [JsonProperty]
        private Dictionary<int, (int vehicleId, int customerId, int unloadLocationId, int customerProductId)> _lastUsedCustomerIdAndUnloadLocationIdPerRegister;
        /// <summary>
        /// Created on first access, so an instance whose field came back null from deserialization
        /// still hands out a usable dictionary.
        /// </summary>
        public Dictionary<int, (int vehicleId, int customerId, int unloadLocationId, int customerProductId)> LastUsedCustomerIdAndUnloadLocationIdPerRegister => _lastUsedCustomerIdAndUnloadLocationIdPerRegister ?? (_lastUsedCustomerIdAndUnloadLocationIdPerRegister = new ());

        [JsonProperty]
        public Dictionary<int, ISet<int>> CompartmentsAffectedByOsrDelivery { get; private set; }
        [JsonProperty]
        public Dictionary<(int vehicleId, int customerId, int customerProductId), double> CustomerProductPrices { get; private set; } = new();


        //The set for recording which TourPositions the user has entered osr data for between EditOrder/SaveOrder.
        //If empty, this user did not make changes.
        //Otherwise, the server must identify TourPos entries since this set was initialized.
        public HashSet<TourPosition> TourPositionsSinceEditOrSave { get; set; } = new HashSet<TourPosition>();
        //Delivery data for hoses that could not be accounted in any compartment
        [JsonProperty]
        public Dictionary<int, List<FVDB.Messdaten.Messdaten>> UnaccountedDeliveryDataPerRegister { get; private set; } = new();

        /// <summary>
        /// Leaves RegisterInventoryConfigManager null, so the members that use it need it assigned
        /// afterwards.
        /// </summary>
        private OsrParameters()
        {
        }

        public OsrParameters(IWorkContext context)
        {
            RegisterInventoryConfigManager = new RegisterInventoryConfigManager(context);
        }

        public bool RegisterIsActive(int registerId)
        {
            // An unknown register id and an inactive register both give false.
            return RegisterInventoryConfigManager.GetConfigById(registerId)?.Active ?? false;
        }
        public void SetAllRegistersToManualMode()
        {
            // Only active configs are switched; inactive ones keep their ManualMode value.
            foreach (var registerInventoryConfig in EnabledRegisterInventoryConfigs)
            {
                registerInventoryConfig.ManualMode = true;
            }
        }
        public void AddRegisterEndDeliveryData(IWorkContext context, TourMSData tourMsData)
        {
            if (_registerEndDeliveryDataList == null)
            {
                _registerEndDeliveryDataList = [];
            }

            int customerId;
            int unloadLocationId;

            // The lookup goes through context.Osr rather than this instance.
            if (context.Osr.LastUsedCustomerIdAndUnloadLocationIdPerRegister.TryGetValue(tourMsData.RegisterId, out var entry))
            {
                // The tuple read here is stored per register id as (vehicleId, customerId,
                // unloadLocationId, customerProductId); customerId and unloadLocationId take the
                // elements of the same name, and GetRegisterEndDeliveryData later matches these
                // against DataId and DataPos.
                customerId = entry.customerId;
                unloadLocationId = entry.unloadLocationId;
            }
            else
            {
                Common.MobileLogging.Log.Trace($"No last used customer found for register id {tourMsData.RegisterId}, mapping register data to last used tour position.");
                // Fallback: with no recorded entry for the register, the data is attributed to the
                // tour position currently held as a view parameter.
                var tourPos = ViewContracts.ViewParameterHelpers.GetViewParameter<TourPosition>(context, ViewParameter.TourPosition);
                customerId = tourPos.DataId;
                unloadLocationId = tourPos.DataPos;
            }

            Common.MobileLogging.Log.Trace($"Mapping register end delivery data with qty={tourMsData.Amount} to customer id={customerId} pos={unloadLocationId}.");
            // Entries are only appended, so repeated calls for the same register and customer keep
            // every entry.
            _registerEndDeliveryDataList.Add((customerId, unloadLocationId, tourMsData));
            // A view-state save for RefuelListViewModel is triggered after every add.
            Utils.ViewStateSaver.SaveViewState(typeof(ViewModels.RefuelListViewModel));
        }

        public void AddUnaccountedDeliveryDataForRegister(int registerId, List<FVDB.Messdaten.Messdaten> unaccountedDeliveryData)
        {
            // An existing list is extended in place. For a new register, the caller's own list is
            // stored, so later additions also change that list.
            if (UnaccountedDeliveryDataPerRegister.TryGetValue(registerId, out var unaccountedDeliveryDataForRegister))
            {
                unaccountedDeliveryDataForRegister.AddRange(unaccountedDeliveryData);
            }
            else
            {
                UnaccountedDeliveryDataPerRegister[registerId] = unaccountedDeliveryData;
            }
        }

        public List<TourMSData> GetRegisterEndDeliveryData(TourPosition childTourPosition)
        {
            // Matches on customer and unload location, and accepts entries with no correlation id
            // or one equal to the child's. Example: for DataId 5, DataPos 2, CorrelationId A, the
            // entries (5,2,none) and (5,2,A) are returned, while (5,2,B) and (5,3,none) are not.
            // With nothing ever added, the result is null rather than an empty list.
            var result = _registerEndDeliveryDataList?.Where(y => y.customerId == childTourPosition.DataId && y.unloadLocationId == childTourPosition.DataPos &&
                                                                  (!y.tourMsData.TourPositionCorrelationId.HasValue ||
                                                                   y.tourMsData.TourPositionCorrelationId == childTourPosition.CorrelationId)).Select(a => a.tourMsData)
                .ToList();

            //Set TourPositionCorrelationId if not set.
            //Needed for mapping to DataCollect messages on the server side, e.g. to remove reserved products that have no quantity yet.
            result?.Where(i => !i.TourPositionCorrelationId.HasValue).ForAll(r => r.TourPositionCorrelationId = childTourPosition.CorrelationId);

            // The returned objects are the stored ones, so the correlation ids set just above
            // persist in the list. A later call for another child position with the same customer
            // and location no longer matches those entries.
            return result;
        }

        public void AddCompartmentsAffectedByChildOrder(Dictionary<int, ISet<int>> compartmentIdsByVehicleId)
        {
            // Null or empty input leaves the state unchanged.
            if (!compartmentIdsByVehicleId?.Any() ?? true)
            {
                return;
            }
            if (CompartmentsAffectedByOsrDelivery == null)
            {
                // The caller's dictionary is kept by reference, so later unions change the
                // caller's sets too.
                CompartmentsAffectedByOsrDelivery = compartmentIdsByVehicleId;
                return;
            }
            foreach ((int vehicleId, ISet<int> compartmentIds) in compartmentIdsByVehicleId)
            {
                if (CompartmentsAffectedByOsrDelivery.TryGetValue(vehicleId, out var compartmentIdsOfVehicle))
                {
                    // Sets for the same vehicle are merged: {1,2} with {2,3} gives {1,2,3}.
                    compartmentIdsOfVehicle.UnionWith(compartmentIds);
                }
                else
                {
                    CompartmentsAffectedByOsrDelivery[vehicleId] = compartmentIds;
                }
            }
        }

        public void Dispose()
        {
            // Only the config manager is released; the other collections are left as they are.
            RegisterInventoryConfigManager.Dispose();
        }
    }
}

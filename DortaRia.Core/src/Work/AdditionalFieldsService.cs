/*
 * Wraps AdditionalFieldsDb so that callers can load and save additional fields for tour loadings,
 * orders, order items, loading locations, trip info and time logs. Each Get method picks a
 * ZusFeldTabTyp table kind and maps its own ids onto the five positional id slots of
 * LoadAdditionalFields. Slots that a table kind does not use are filled with 0 or -1. The list is
 * passed by ref, so LoadAdditionalFields decides what ends up in the caller's variable. Save
 * methods differ only in the id and the two boolean flags they pass to SaveAdditionalFields.
 */
using System.Collections.Generic;
using DortaRia.Core.ArtSet;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.Work
{
  public class AdditionalFieldsService
  {
    /// <summary>
    /// One AdditionalFieldsDb instance is built over the given FahrverkDB and shared by every call
    /// on this service.
    /// </summary>
    private readonly AdditionalFieldsDb _additionalFieldsDb;
    
    public AdditionalFieldsService(FahrverkDB coreDb)
    {
      _additionalFieldsDb = new AdditionalFieldsDb(coreDb);
    }

    /// <summary>
    /// Starts from a null list and passes the same reference to two loads, first the loading parts
    /// and then the loading differences, so the second load receives whatever the first one left in
    /// the list.
    /// </summary>
    public List<AdditionalField> GetAdditionalFieldsTourLoadingParts(int deviceId, int tourId, int loadingId)
    {
      List<AdditionalField> fields = null;
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTourLoadingParts,
        deviceId,
        tourId,  
        0, 
        loadingId, 
        -1, 
        AdditionalFieldViewLocation.None );
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTourLoadingDifferences,
        deviceId,
        tourId,  
        0, 
        loadingId, 
        -1, 
        AdditionalFieldViewLocation.None );
      return fields;
    }

    public void GetAdditionalFieldsTourLoadingHead(ref List<AdditionalField> fields, int deviceId, int tourId, int loadingId, AdditionalFieldViewLocation viewLocation)
    {
      // Unlike the loading-part methods, the loading id goes into the third id slot here, with 0
      // in the last two slots.
      _additionalFieldsDb.LoadAdditionalFields(ref fields, ZusFeldTabTyp.zftTourLoading, deviceId, tourId, loadingId, 0, 0, viewLocation);
    }
    
    /// <summary>
    /// Default-field methods pass the company id in the first slot, where tour methods pass the
    /// device id, and the owning record id in the fourth slot.
    /// </summary>
    public void GetDefaultAdditionalFieldsTourLoading(ref List<AdditionalField> fields, int companyId, int loadingId, AdditionalFieldViewLocation viewLocation)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTourLoadingDefault,
        companyId,
        0, 
        0, 
        loadingId, 
        0, 
        viewLocation);
    }
    
    /// <summary>
    /// Only the device and tour ids are used here; -1 fills the loading and position slots.
    /// </summary>
    public void GetAdditionalFieldsDeliveryInfosByTourId(ref List<AdditionalField> fields, int deviceId, int tourId)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTripInfo,
        deviceId,
        tourId, 
        0, 
        -1, 
        -1, 
        AdditionalFieldViewLocation.None);
    }

    /// <summary>
    /// The order id takes the third slot, and -1 and 0 fill the last two.
    /// </summary>
    public void GetAdditionalFieldsOrdersByTourId(ref List<AdditionalField> fields, int deviceId, int tourId, int orderId, AdditionalFieldViewLocation viewLocation)
    {
      _additionalFieldsDb.LoadAdditionalFields(ref fields, 
                                               ZusFeldTabTyp.zftOrder, 
                                               deviceId, 
                                               tourId, 
                                               orderId, 
                                               -1, 
                                               0, 
                                               viewLocation);
    }

    /// <summary>
    /// The AdditionalFieldOrderItemLocation value is cast to int and placed in the second slot,
    /// which tour methods use for the tour id. The order id and position fill the fourth and fifth
    /// slots, and the view location is always OrderItemsView.
    /// </summary>
    public void GetDefaultAdditionalFieldsOrderItemsFields(ref List<AdditionalField> fields, int companyId, int orderId, int pos, AdditionalFieldOrderItemLocation fieldLocation)
    {
      _additionalFieldsDb.LoadAdditionalFields(ref fields,
                                               ZusFeldTabTyp.zftOrderItemsDefault,
                                               companyId,
                                               (int)fieldLocation,
                                               0,
                                               orderId,
                                               pos,
                                               AdditionalFieldViewLocation.OrderItemsView);
    }
    
    /// <summary>
    /// This method and the per-product variant below pass the same ids and differ only in the table
    /// kind and the fixed view location.
    /// </summary>
    public void GetDefaultAdditionalFieldsTourLoadingPart(ref List<AdditionalField> fields, int companyId, int loadingId, int loadingPos)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTourLoadingPartsDefault,
        companyId,
        0, 
        0, 
        loadingId, 
        loadingPos, 
        AdditionalFieldViewLocation.LoadingPartsView);
    }
    
    public void GetDefaultAdditionalFieldsTourLoadingPartPerProduct(ref List<AdditionalField> fields, int companyId, int loadingId, int loadingPos)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTourLoadingPartPerProductDefault,
        companyId,
        0, 
        0, 
        loadingId, 
        loadingPos, 
        AdditionalFieldViewLocation.LoadStatement);
    }
    
    public void GetDefaultAdditionalFieldsOrder(ref List<AdditionalField> fields, int companyId, int orderId, AdditionalFieldViewLocation viewLocation)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftOrderDefault,
        companyId,
        0, 
        0, 
        orderId, 
        0, 
        viewLocation);
    }
    
    /// <summary>
    /// The loading location type takes the first slot, which the other methods use for a device or
    /// company id.
    /// </summary>
    public void GetDefaultAdditionalFieldsLoadingLoc(ref List<AdditionalField> fields, int loadLocTyp, int loadingId, int loadingPos)
    {
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftLoadingLocDefault,
        loadLocTyp, 
        0, 
        0, 
        loadingId, 
        loadingPos, 
        AdditionalFieldViewLocation.Loadinglocations);
    }

    /// <summary>
    /// The time type and time id fill the first two slots, and every other slot is 0. Like the
    /// loading-parts method, it starts from null and returns whatever the load produced.
    /// </summary>
    public List<AdditionalField> GetDefaultAdditionalFieldsTimeLog(int timeTyp, int timeId)
    {
      List<AdditionalField> fields = null;
      _additionalFieldsDb.LoadAdditionalFields(
        ref fields,
        ZusFeldTabTyp.zftTimeLogDefault,
        timeTyp,
        timeId,
        0,
        0,
        0,
        AdditionalFieldViewLocation.TimeLoggingView);
      return fields;
    }
    
    /// <summary>
    /// This method and SaveAdditionalFieldsOrder make the same call: the tour id, flags true and
    /// false, and an optional transaction that callers can use to save together with other writes.
    /// </summary>
    public void SaveAdditionalFieldsTourLoading(List<AdditionalField> fields, int tourId, System.Data.IDbTransaction sqlTrans = null)
    {
      _additionalFieldsDb.SaveAdditionalFields(fields, tourId, true, false, sqlTrans);
    }
    
    public void SaveAdditionalFieldsOrder(List<AdditionalField> fields, int tourId, System.Data.IDbTransaction sqlTrans = null)
    {
      _additionalFieldsDb.SaveAdditionalFields(fields, tourId, true, false, sqlTrans);
    }
    
    /// <summary>
    /// Sales save with id 0, the flags swapped to false and true, and no transaction.
    /// </summary>
    public void SaveAdditionalFieldsSale(List<AdditionalField> fields)
    {
      _additionalFieldsDb.SaveAdditionalFields(fields, 0, false, true);
    }
    
    /// <summary>
    /// The list must not be null, because the foreach would throw. Every field is stamped with the
    /// session and time entry ids before the save, using the same flags as sales.
    /// </summary>
    public void SaveAdditionalFieldsTimeLog(List<AdditionalField> fields, int sessionId, int timeEntryId)
    {
      foreach (var field in fields)
      {
        field.ExtID3 = sessionId; //ExtID1 is used as the id for *default* additional fields
        field.ExtID4 = timeEntryId;
      }
      _additionalFieldsDb.SaveAdditionalFields(fields, 0, false, true);
    }
  }
}

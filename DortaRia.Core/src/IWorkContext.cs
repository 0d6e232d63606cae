/*
 * Work context contract that bundles the shared state of a working session. That state covers the
 * view manager, database, temporary sale and loading, tour manager, compartment and totalizer
 * managers, delivery data saver, OSR parameters, trailer data, theme, and login time and mileage.
 * It adds calls to reset the temporary sale, start and stop the compartment timer, clear OSR
 * parameters and close the session. OrderActionTyp, declared after it, lists order action kinds,
 * some under two names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MvvmCross.ViewModels;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DB;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.Forms;
using DortaRia.Core.FormManager;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.FVDB.Verkauf;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Messsystem;
using DortaRia.Core.Messsystem.CompartmentData;
using DortaRia.Core.Messsystem.CurrentData;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.TimeTable;
using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Messsystem;
using DortaRia.Mobile.Ppcc.Core;

namespace DortaRia.Core;

/// <summary>
/// Implementers must also supply ISerializable's GetObjectData and IDisposable's Dispose alongside
/// the members below.
/// </summary>
public interface IWorkContext : ISerializable, IDisposable
{
    IViewManager ViewManager { get; }
    FahrverkDB DB { get; }
    VerkaufTable TempVerkauf { get; set; }
    Beladung TempBeladung { get; set; }
    ITourManager TM { get; }
    GlobalCompartmentDataManager GlobalCompartmentDataManager { get; }
    CompartmentInfo CompartmentInfoAtTourPositionStart { get; set; }
    GlobalTotalizerManager GlobalTotalizerManager { get; }
    RegisterDeliveryDataSaver DeliveryDataSaver { get; }
    OsrParameters Osr { get; set; }
    Dictionary<string, GPSDB.GPSInfo> UploadImageGps { get; set; }
    List<ViewContracts.Data.OrderWithAllocatedQuantity> OrdersWithAllocatedQuantity { get; set; }
    CustomerImageDownloader CustomerImageDownloader { get; set; }
    TrailerStates TrailerState { get; set; }
    TrailerInventory TrailerInventory { get; set; }
    ImgHelper ImgHelper { get; }
    IStatusBarNotify StatusBar { get; }
    string NormalCultureInfo { get; set; }
    SessionStatus TagesStartState { get; set; }
    /// <summary>
    /// Both ids come back through out parameters, so callers declare two ints to receive them.
    /// </summary>
    void GetBestellIDAndTourID(out int bestellID, out int tourID);
    bool CloseSession();
    Dictionary<ViewParameter, object> ViewParameters { get; }
    Dictionary<ViewParameterNotSerialized, object> ViewParametersNotSerialized { get; }
    DateTime LoginDateTime { get; set; }
    decimal LoginMileage { get; set; }
    MvxViewModelRequest ChildToBeShownWhenMainViewGetsActive { get; set; }
    ColorTheme CurrentTheme { get; set; }
    bool IsTestbed { get; }
    void ResetTempVerkauf();
    void StartCompartmentTimer(bool askNow = false);
    void StopCompartmentTimer();
    bool TourOpenedInThisSession { get; set; }
    void ClearOsrParametersAndReenableRegisters();
}

/// <summary>
/// notInit is zero, so a default OrderActionTyp is notInit; customer through specificCustomers
/// follow as 1 to 8.
/// </summary>
public enum OrderActionTyp
{
    notInit,
    customer,
    loadloc,
    pause,
    inventurCust,       // Kundeneintausch-Inventur
    inventurLoadloc,    // Verkaufsort-Inventur
    customerWithoutWaypoints,
    orderAdjustment,
    specificCustomers,           // Customers are preset to allow multi customer delivery

    // The names the location search screen titles use.
    PickUp = customer,
    /// <summary>
    /// PickUp, Load and AdditionalStop share the values 1, 2 and 7 with customer, loadloc and
    /// orderAdjustment. A switch cannot list both names of a pair as separate cases, and ToString
    /// may print either name.
    /// </summary>
    Load = loadloc,
    AdditionalStop = orderAdjustment,
}

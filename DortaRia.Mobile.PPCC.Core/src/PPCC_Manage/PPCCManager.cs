using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using JaldeRo.Server.ReceiptSigning.Contract;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.Geo.Classes;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.TripOptimize.Contract;
using DortaRia.Mobile.Ppcc.Core.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using DortaRia.Mobile.Ppcc.Core.CustomerImages;
using DortaRia.Mobile.Ppcc.Core.Helper;
using DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Bluetooth;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.ManageTasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Transfer;
using DortaRia.Mobile.Ppcc.Core.Price;
using DortaRia.Mobile.Ppcc.Core.ReceiptSigning;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.TourOptimization;
using DortaRia.Mobile.Ppcc.Core.Trailer;
using Device = DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Device;
using Log = DortaRia.Common.MobileLogging.Log;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

/// <summary>
/// Main class for the communication between App and PPCC. It contains all methods
/// (like: SendObject, RequestObject,...) and properties, which should be used by the app.
/// </summary>
public class PPCCManager : IDisposable, IPPCCManagerGps, IFileUploader, IPPCCManagerVersions,
    IPPCCManagerStatusEvents
{
    private const int DefaultFirstConnectionTimeout = 1500; // PPCC should start i.e. within one second
    private const int StartFailureWait = 1000; // if PPCC should start an Exception will occur if the first connection 
                                               // to the server fails, therefore we are waiting 1 second and trying it again
    private const int StartMaxRetries = 10; // Max retries to connect if the first tries fails
    private readonly CreateNewConnection createNewConnection;
    private const int MaxTimeToWaitForEvent = 3000;

    private ClientConnectionBase? connection;
    private ConnectionStatus connectionStatus;
    private volatile bool eventHandlerRegistered;
    private PPCCVersion? ppccVersion;

    private enum ConnectionStatus
    {
        Unknown = 0x0,
        Connected = 0x1,
        Disconnected = 0x2,
        Error = 0x3
    }

    #region IPPCCManagerEvents //--------------------------------------------------------- 

    private readonly Dictionary<Type, IPpccEventHandle?> ppccReceivedEvent = new Dictionary<Type, IPpccEventHandle?>();

    /// <summary>
    /// Returns a handle for the event EventType. If the PPCC doesn't support the event, 
    /// the event if fired if the connection is restarted
    /// </summary>
    /// <typeparam name="EventType"></typeparam>
    /// <returns></returns>
    public PpccEventHandle<EventType> GetEventHandle<EventType>()
        where EventType : PPCCEvent
    {
        PpccEventHandle<EventType> result;
        lock (ppccReceivedEvent)
        {
            // A null entry comes from TryRegisterForEvent, which reserves the type without a
            // handle; it is replaced with a real handle here.
            if (ppccReceivedEvent.TryGetValue(typeof(EventType), out IPpccEventHandle? tmp) && tmp != null)
            {
                result = (PpccEventHandle<EventType>)tmp;
            }
            else
            {
                result = new PpccEventHandle<EventType>();
                ppccReceivedEvent[typeof(EventType)] = result;
            }
        }

        // Registration with the process happens only while connected; otherwise the type stays in
        // the map and ConnectionOpen registers it on the next connect.
        lock (lockPipeObject)
        {
            if (Connected)
            {
                RegisterForEvent(typeof(EventType));
            }
        }

        return result;
    }

    #endregion

    #region Connection //----------------------------------------------------------------

    public bool Connected
    {
        get
        {
            lock (lockPipeObject)
            {
                return connection is not null;
            }
        }
    }

    /// <summary>
    /// Raises the connected event only on a real transition, so repeated opens while already
    /// connected do not fire it twice.
    /// </summary>
    private void ChangeStatusConnected(PPCCVersion? version)
    {
        switch (connectionStatus)
        {
            case ConnectionStatus.Connected:
                return;
            case ConnectionStatus.Unknown:
            case ConnectionStatus.Error:
            case ConnectionStatus.Disconnected:
            default:
                connectionStatus = ConnectionStatus.Connected;
                AddNewPpccEvent(new EventPpccConnected() { Version = version });
                break;
        }
    }

    private void ChangeStatusDisconnected()
    {
        // Disconnected and Error both count as down; an explicit Stop after an error does not add
        // a second notification.
        if (connectionStatus == ConnectionStatus.Disconnected
            || connectionStatus == ConnectionStatus.Error)
        {
            return;
        }
        connectionStatus = ConnectionStatus.Disconnected;
        AddNewPpccEvent(new EventPpccDisconnected());
    }

    /// <summary>
    /// Unlike the other transitions this always fires, so each failure is reported even when the
    /// status is already Error.
    /// </summary>
    private void ChangeStatusError(Exception exception)
    {
        connectionStatus = ConnectionStatus.Error;
        AddNewPpccEvent(new EventPpccConnectionException() { Exception = exception });
    }

    private static readonly VersionToCheck VersionPpccEventSupported = new()
    {
        Major = 0,
        Minor = 4
    };

    private static readonly VersionToCheck VersionPpccClientNameSupported = new()
    {
        Major = 1,
        Minor = 6
    };

    private static readonly VersionToCheck VersionPpccUserLoggedInSupported = new()
    {
        Major = 2,
        Minor = 6
    };

    /// <summary>
    /// Compares major first and minor only on an equal major. Example: a process at 2.4 against a
    /// check for 1.6 passes on major alone; against 2.5 it fails on minor. With no known version
    /// every check is false, which silently skips the version-gated sends.
    /// </summary>
    private bool CheckPpccVersionEqualOrNewer(VersionToCheck versionToCheck)
    {
        if (ppccVersion is null) return false;
        if (ppccVersion.Major < versionToCheck.Major) return false;
        if (ppccVersion.Major > versionToCheck.Major) return true;
        return ppccVersion.Minor >= versionToCheck.Minor;
    }

    /// <summary>
    /// Opens the link and brings client state in line with the process: version first, then client
    /// name, then event registrations, then the cached last events. Any failure closes the
    /// connection again so the next Start attempt begins from a null connection instead of
    /// returning early on a half-open one.
    /// </summary>
    private void ConnectionOpen()
    {
        PPCCEvent[] lastEvents;

        lock (lockPipeObject)
        {
            if (connection is not null)
            {
                return;
            }

            try
            {
                // Register at the PPCC Process
                // ReSharper disable once ConstantConditionalAccessQualifier
                connection = createNewConnection?.Invoke();

                ppccVersion = GetPpccVersion();
                // Every later version check depends on this value; a null version would make all
                // of them return false, so the open is treated as failed.
                if (ppccVersion is null)
                {
                    throw new NotSupportedException(
                        @"Ppcc didn't return a PPCCVersion object. This behavior isn't supported.");
                }

                if (CheckPpccVersionEqualOrNewer(VersionPpccClientNameSupported))
                {
                    SendCurrentClientName();
                }

                // The supported-events list is rebuilt from scratch on every open, because
                // registrations made on an earlier connection do not carry over to a new one.
                lock (ppccSupportedEvents)
                {
                    ppccSupportedEvents.Clear();

                    if (CheckPpccVersionEqualOrNewer(VersionPpccEventSupported))
                    {
                        Type[] types;
                        // Keys are copied to an array under the handler-map lock and registered
                        // afterwards, so the map is not held while each registration round-trips
                        // to the process.
                        lock (ppccReceivedEvent)
                        {
                            var keys = ppccReceivedEvent.Keys;
                            types = new Type[keys.Count];
                            keys.CopyTo(types, 0);
                        }

                        foreach (Type type in types)
                        {
                            RegisterForEvent(type);
                        }

                        lastEvents = GetLastEventOfEveryType();
                    }
                    else
                    {
                        // older PPCC Version doesn't support events, therefore we can't get the last events
                        lastEvents = new PPCCEvent[] { };
                    }
                }

                ChangeStatusConnected(ppccVersion);
            }
            catch
            {
                // we have to close the connection, that we can try it again
                ConnectionClose();
                throw;
            }
        }

        // Replayed outside the pipe lock, so handlers that call back into the manager do not run
        // while the pipe is held. When the process is older than 0.4 the array is empty and
        // nothing is replayed.
        foreach (var lastEvent in lastEvents)
        {
            AddNewPpccEvent(lastEvent);
        }
    }

    private void ConnectionClose()
    {
        lock (ppccSupportedEvents)
        {
            ppccSupportedEvents.Clear();
        }

        lock (lockPipeObject)
        {
            if (connection is null)
            {
                return;
            }

            try
            {
                connection.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex, @"Error - PPCCManager.Stop()");
            }

            connection = null;
        }
    }

    public bool Start()
    {
        // The whole retry loop runs under the pipe lock, so other senders block until Start either
        // connects or gives up.
        lock (lockPipeObject)
        {
            if (!eventHandlerRegistered)
            {
                RegisterToPpccEvents();
            }

            if (connection is not null)
            {
                // already connected
                return true;
            }

            // Up to 10 attempts with a 1000 ms pause between them, so a process that is still
            // starting gets roughly 9 seconds. No pause follows the last attempt; only then is the
            // error status raised and logged.
            for (var i = 1; i <= StartMaxRetries; i++)
            {
                try
                {
                    ConnectionOpen();
                    return true;
                }
                catch (Exception ex)
                {
                    if (i < StartMaxRetries)
                    {
                        Thread.Sleep(StartFailureWait);
                    }
                    else
                    {
                        ChangeStatusError(ex);
                        Log.Error(ex);
                    }
                }
            }
            return false;
        }
    }

    public void Stop()
    {
        // The connection is closed before the status event is raised and only then is the event
        // handler unregistered, so the disconnected event can still be delivered through the same
        // handler.
        ConnectionClose();
        ChangeStatusDisconnected();
        PpccSendReceivePorts.UnregisterEventFromPpccHandler(ProcessPpccEvent);
        eventHandlerRegistered = false;
    }

    private void Stop(Exception ex)
    {
        // Used when receiving fails: the connection is dropped so the next Start opens a fresh
        // one, and subscribers get the exception.
        ConnectionClose();
        ChangeStatusError(ex);
    }

    #endregion

    public void ClearData()
    {
        CleanHelper.ClearData();
    }

    /// <summary>
    /// Informs the PPCC about the App's Assembly Name, so the PPCC logging is more readable
    /// </summary>
    private void SendCurrentClientName()
    {
        SendObject(new SetPpccClientName(System.Reflection.Assembly.GetExecutingAssembly().FullName));
    }

    #region dispose, destructor

    private readonly object lockPipeObject = new();

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Check if a thread is running
    /// </summary>
    /// <param name="thread">thread to check</param>
    /// <returns>true if thread is still running</returns>
    public static bool IsAlive(Thread thread)
    {
        try
        {
            // Join(0) returns true at once for a finished thread; an unstarted thread throws
            // ThreadStateException, which is also treated as not running.
            return !thread.Join(0);
        }
        catch (ThreadStateException) // there is no thread anymore
        {
            return false;
        }
    }

    /// <summary>
    /// Stop runs from both Dispose and the finalizer, so it can close the connection and unregister
    /// the handler twice; both paths return early when already done.
    /// </summary>
    private void Dispose(bool disposeManaged)
    {
        Stop();
    }

    ~PPCCManager()
    {
        Dispose(false);
    }

    #endregion

    /// <summary>
    /// constructor
    /// </summary>
    public PPCCManager()
    {
        // The connection runs in process; tests or other hosts would need a different factory
        // here.
        this.createNewConnection = () =>
        {
            return new ClientConnectionInProcess();
        };
        // The event handler is hooked up at construction, before any connection exists, so status
        // events raised by Start are already delivered.
        RegisterToPpccEvents();
    }

    private readonly List<Type> ppccSupportedEvents = new List<Type>();

    /// <summary>
    /// Returns a list of events types supported by the app and the PPCC
    /// </summary>
    /// <returns>A list of the supported event types</returns>
    public IList<Type> PpccSupportedEvents()
    {
        // Returns a copy, so callers can enumerate it while a reconnect clears and rebuilds the
        // list.
        lock (ppccSupportedEvents)
        {
            return ppccSupportedEvents.ToArray();
        }
    }

    /// <summary>
    /// Registers the app to be informed if the PPCC sends a specific event
    /// </summary>
    /// <param name="eventType">The event type type, the app is interested in</param>
    public void TryRegisterForEvent(Type eventType)
    {
        // Adds a null placeholder only for new types, so an existing handle from GetEventHandle is
        // never overwritten.
        bool alreadyRegister;
        lock (ppccReceivedEvent)
        {
            alreadyRegister = ppccReceivedEvent.ContainsKey(eventType);
            if (!alreadyRegister)
            {
                ppccReceivedEvent.Add(eventType, null);
            }
        }

        lock (lockPipeObject)
        {
            if (Connected)
            {
                RegisterForEvent(eventType);
            }
        }
    }

    /// <summary>
    /// Holds the supported-events lock across the round-trip so two threads cannot register the
    /// same type twice. A type is added only when the process confirms it; a false or failed reply
    /// leaves it out, and it is retried on the next call.
    /// </summary>
    private bool RegisterForEvent(Type eventType)
    {
        lock (ppccSupportedEvents)
        {
            if (ppccSupportedEvents.Contains(eventType))
            {
                return true;
            }
            bool result = RequestObject(new RegisterForEvent(eventType), false);
            if (result)
            {
                ppccSupportedEvents.Add(eventType);
            }
            return result;
        }
    }

    /// <summary>
    /// Returns all last events (sorted by creation time)
    /// </summary>
    /// <returns>last events</returns>
    internal PPCCEvent[] GetLastEventOfEveryType()
    {
        return RequestObject(SmallMsg.GetLastEventOfEveryType, new PPCCEvent[] { });
    }

    /// <summary>
    /// Returns the PPCC version
    /// </summary>
    /// <returns>PPCC version. null if it wasn't possible to query the PPCC version</returns>
    internal PPCCVersion? GetPpccVersion()
    {
        return RequestObject(SmallMsg.RequestProgramVersion, (PPCCVersion?)null);
    }

    /// <summary>
    /// Sends a small SmallMsg value to the PPCC
    /// </summary>
    /// <param name="data">SmallMsg value, which should be send</param>
    public void SendObject(SmallMsg data)
    {
        InternSendObject(data);
    }

    /// <summary>
    /// Sends an object implementing IPpccCmd to the PPCC
    /// </summary>
    /// <param name="data">An object of type IPpccCmd</param>
    public void SendObject(IPpccCmd data)
    {
        InternSendObject(data);
    }

    /// <summary>
    /// Sends a list of PPCC Commands. This are commands, where each message has to receive an answer.
    /// </summary>
    /// <param name="data">A list of PPCC Commands</param>
    public void SendObject(IPpccCmdList[] data)
    {
        InternSendObject(data);
    }

    private void InternSendObject(object data)
    {
        if (data is null)
        {
            Log.Error(@"PPCCManager.InternSendObject has to send 'null'.");
            return;
        }

        try
        {
            object? received;

            // Send and receive share one lock hold so that a reply is always paired with the
            // message that caused it when several threads use the pipe.
            lock (lockPipeObject)
            {
                JustSendObject(data);
                received = JustReceiveObject();
            }

            // Fire-and-forget messages expect a null reply; anything else means the reply stream
            // is out of step and is only logged.
            if (received is not null)
            {
                Log.Error(@"PPCCManager.InternSendObject received unknown object."
                    + @" Object to send was from type '" + data.GetType().FullName + @"'." +
                    @" As return null was expected, but an object of type: '"
                    + received.GetType().FullName + @"' was received.");
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, @"PPCCManager.InternSendObject: Object to send was from type '"
                + data.GetType().FullName + @"'. ");
            // no need to stop, the communication, because if the connection fails a subsequent call will trigger
            // this exception again and the communication will be closed.
        }
    }

    public RequestObjectType RequestObject<RequestObjectType>(SmallMsg request, RequestObjectType returnIfError)
    {
        return InternRequestObject(request, returnIfError);
    }

    public RequestObjectType RequestObject<RequestObjectType>(IPpccCmd request, RequestObjectType returnIfError)
    {
        return InternRequestObject(request, returnIfError);
    }

    internal RequestObjectType RequestObject<RequestObjectType>(IPpccCmdList[] request, RequestObjectType returnIfError)
    {
        return InternRequestObject(request, returnIfError);
    }

    internal TReturnObject RequestObject<TPpccCmdList, TReturnObject>(List<TPpccCmdList> request, TReturnObject returnIfError)
        where TPpccCmdList : IPpccCmdList
    {
        return InternRequestObject(request, returnIfError);
    }

    internal TReturnObject RequestObject<TReturnObject>(ITask task, TReturnObject returnIfError)
    {
        return InternRequestObject(task, returnIfError);
    }

    /// <summary>
    /// Returns the fallback on null input, on a reply of the wrong type, on a null reply and on any
    /// exception, so callers cannot tell a failure from a genuine value equal to the fallback.
    /// </summary>
    private RequestObjectType InternRequestObject<RequestObjectType>(object request, RequestObjectType returnIfError)
    {
        if (request is null)
        {
            Log.Error("PPCCManager.InternRequestObject has to send 'null'.");
            return returnIfError;
        }

        try
        {
            object? received;
            var sw = Stopwatch.StartNew();
            lock (lockPipeObject)
            {

                JustSendObject(request);
                received = JustReceiveObject();
            }

            sw.Stop();
            // Only replies slower than 30 seconds are logged; the wait itself has no limit here.
            if (sw.Elapsed > TimeSpan.FromSeconds(30))
            {
                Log.Error("PPCCManager.JustReceiveObject(" + request.GetType().FullName + ")" +
                          $" took {sw.Elapsed} to receive object");
            }

            if (received is not null)
            {
                // The reply is accepted when its runtime type fits the requested type, so a
                // subtype is returned as is; a value-type request such as int needs an exactly
                // boxed int.
                if (typeof(RequestObjectType).IsAssignableFrom(received.GetType()))
                {
                    // return
                    return (RequestObjectType)received;
                }

                Log.Error(@"PPCCManager.InternRequestObject: Request object type '"
                    + request.GetType().FullName + @"'."
                    + @" Received object ('" + received.GetType().FullName + @"') can't be"
                    + @" assigned to type '" + typeof(RequestObjectType).FullName + @"'.");
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, @"PPCCManager.InternRequestObject:"
                + @" Request object type = '" + request.GetType().FullName + @"',"
                + @" to be received object type = '" + typeof(RequestObjectType).FullName + @"'");

            // A task that failed before the process accepted it is ended here, so it is not left
            // waiting for a completion that will never arrive.
            if (request is TaskBase task)
            {
                task.EndTaskBeforeBeingQueued();
            }
            // no need to stop, the communication, because if the connection fails a subsequent call will trigger
            // this exception again and the communication will be closed.
        }
        return returnIfError;
    }

    public void JustSendObject(object obj)
    {
        PpccSendReceivePorts.SendMessageToPpcc(obj);
    }

    public object? JustReceiveObject()
    {
        // A receive failure is taken as a broken link: the manager is stopped and the exception
        // rethrown so the caller's own catch decides the return value.
        try
        {
            return PpccSendReceivePorts.ReceiveResponseFromPpcc();
        }
        catch (Exception ex)
        {
            Stop(ex);
            throw;
        }
    }

    private static bool IsEventObject(object? possibleEvent)
    {
        if (possibleEvent is null) return false;

        Type type = possibleEvent.GetType();
        if (typeof(PPCCEvent).IsAssignableFrom(type))
        {
            // An received object is an event if its type can be assigned to PPCCEvent
            return true;
        }
        return false;
    }

    #region Events Processing 

    /// <summary>
    /// new event which is send from another process
    /// </summary>
    /// <param name="ppccEvent">new event which is send from another process</param>
    private void AddNewPpccEvent(PPCCEvent ppccEvent)
    {
        // Status events go through the same route as events from the process, so subscribers
        // receive both through one handler path.
        PpccSendReceivePorts.SendMessageFromPpcc(ppccEvent);
    }

    /// <summary>
    /// Sends the events to the registered handlers
    /// </summary>
    /// <param name="ppccEvent"></param>
    private void CallPpccEvent(PPCCEvent ppccEvent)
    {
        Type type = ppccEvent.GetType();
        IPpccEventHandle? ppccEventHandling;
        lock (ppccReceivedEvent)
        {
            // Falls back to a handle registered for the base event type, which then receives every
            // event type that has no handle of its own. Events with neither are dropped.
            if (!ppccReceivedEvent.TryGetValue(type, out ppccEventHandling) || ppccEventHandling is null)
            {
                ppccReceivedEvent.TryGetValue(typeof(PPCCEvent), out ppccEventHandling);
            }
        }
        if (ppccEventHandling is null) return;

        // Types listed as not cached are passed to handlers but never kept as the last event.
        if (!EventsThatShouldNotBeCached.Values.Contains(ppccEvent.GetType()))
        {
            // Measuring-system events are cached per system id, so the last event of one system
            // does not hide that of another.
            if (ppccEvent is PPCCEventMSysBase eventMsysBase)
            {
                ppccEventHandling.SetLastEvent(eventMsysBase.MSysId, ppccEvent);
            }
            else
            {
                ppccEventHandling.LastEvent = ppccEvent;
            }
        }

        ppccEventHandling.CallReceived(this, ppccEvent);
    }

    /// <summary>
    /// Registers for events, which should be processed
    /// </summary>
    public void RegisterToPpccEvents()
    {
        PpccSendReceivePorts.RegisterEventFromPpccHandler(ProcessPpccEvent);
        eventHandlerRegistered = true;
    }

    /// <summary>
    /// Exceptions from handlers are logged here so one failing subscriber cannot break delivery of
    /// later events.
    /// </summary>
    private void ProcessPpccEvent(PPCCEvent ev)
    {
        try
        {
            CallPpccEvent(ev);
        }
        catch (Exception exception)
        {
            Log.Error(exception, "Error while calling CallPpccEvent(ev).");
        }
    }

    #endregion

    internal void PpccResetConfig()
    {
        SendObject(SmallMsg.ResetConfig);
    }

    #region Fields

    public PPCCSettings? Settings
    {
        get
        {
            return RequestObject(SmallMsg.GetPPCCSettings, (PPCCSettings?)null);
        }
    }

    /// <summary>
    /// Get PPCC program status information
    /// </summary>
    public PPCCStartUp? GetStartUpStatus()
    {
        return RequestObject(SmallMsg.GetPPCCStartUp, (PPCCStartUp?)null);
    }

    #endregion

    #region IFileUploader

    public int UploadFile(string filePath, string fileNameOnServer)
    {
        return RequestObject(new FileUpload(filePath, fileNameOnServer), 0);
    }

    #endregion

    #region Shell Command extensions //--------------------------------------------------

    /// <summary>
    /// Reboots device
    /// </summary>
    public void RequestReboot()
    {
        SendObject(SmallMsg.RequestDeviceSoftReset);
    }

    public void RequestPrepareSoftReset()
    {
        SendObject(SmallMsg.RequestDevicePrepareSoftReset);
    }

    /// <summary>
    /// Synchronizes the device time
    /// </summary>
    public void SyncTime()
    {
        SendObject(SmallMsg.SyncTime);
    }

    /// <summary>
    /// Sets the current KM stand
    /// </summary>
    /// <param name="kmStand">The current KM stand</param>
    public void SetKMStand(decimal kmStand)
    {
        SendObject(new SetKilometerMileage(kmStand));
    }

    /// <summary>
    /// Returns the current KM stand
    /// </summary>
    public decimal GetKMStand()
    {
        return RequestObject(SmallMsg.GetKilometerMileage, 0.0m);
    }

    /// <summary>
    /// Sets if a user is logged in on the app
    /// </summary>
    /// <param name="isUserLoggedIn">true, if the user is logged in, otherwise false.</param>
    public void SetUserLoggedIn(bool isUserLoggedIn)
    {
        // Processes older than 2.6 do not know this message, so the login state is not sent to
        // them.
        if (CheckPpccVersionEqualOrNewer(VersionPpccUserLoggedInSupported))
        {
            SendObject(new UserLoggedIn(isUserLoggedIn));
        }
    }

    /// <summary>
    /// Returns the required serial port bluetooth device address
    /// </summary>
    /// <param name="deviceType">the required sr device</param>
    /// <param name="addressOrigin">system setting or .xml setting</param>
    /// <returns>mac address</returns>
    public long? GetBluetoothAddress(SerialPortDevice deviceType, BluetoothAddressOrigin addressOrigin)
    {
        long result = RequestObject(
            new BluetoothAddressGet { DeviceType = deviceType, AddressOrigin = addressOrigin }, 0L);

        // Zero is the process's "no address" value and is mapped to null; the setters below map
        // null back to zero.
        return (result != BluetoothAddressGet.BluetoothAddressNull) ? result : null;
    }

    /// <summary>
    /// Sets the required sr device with the given bluetooth device address (xml setting)
    /// </summary>
    /// <param name="deviceType">the device to set</param>
    /// <param name="bluetoothAddress">mac address</param>
    public void SetBluetoothAddress(SerialPortDevice deviceType, long? bluetoothAddress)
    {
        SendObject(
            new BluetoothAddressSet
            {
                DeviceType = deviceType, Address = bluetoothAddress ?? BluetoothAddressGet.BluetoothAddressNull
            });
    }

    /// <summary>
    /// Returns the required serial port bluetooth device address
    /// </summary>
    /// <param name="deviceType">the required sr device</param>
    /// <param name="addressOrigin">system setting or .xml setting</param>
    /// <param name="mSysId">measuring system id</param>
    /// <returns>mac address</returns>
    public long? GetBluetoothAddress(SerialPortDevice deviceType, BluetoothAddressOrigin addressOrigin, int mSysId)
    {
        long result = RequestObject(new BluetoothAddressGet
        {
            DeviceType = deviceType,
            AddressOrigin = addressOrigin,
            MSysId = mSysId
        }, 0L);

        return (result != BluetoothAddressGet.BluetoothAddressNull) ? result : null;
    }

    /// <summary>
    /// Sets the required serial port bluetooth device
    /// </summary>
    /// <param name="deviceType">the device to set</param>
    /// <param name="bluetoothAddress">mac address</param>
    /// <param name="mSysId">measuring system id</param>
    public void SetBluetoothAddress(SerialPortDevice deviceType, long? bluetoothAddress, int mSysId)
    {
        SendObject(new BluetoothAddressSet
        {
            DeviceType = deviceType,
            Address = bluetoothAddress ?? BluetoothAddressGet.BluetoothAddressNull,
            MSysId = mSysId
        });
    }

    /// <summary>
    /// Returns the bonded bluetooth devices
    /// </summary>
    /// <returns>list of device objects</returns>
    public IEnumerable<BluetoothBondDevice>? GetBluetoothDevices()
    {
        var result = RequestObject(new BluetoothEmptyMsg(), new List<BluetoothBondDevice>());

        // An empty list, including the fallback after a failure, is returned as null.
        return (result.Count != 0) ? result : null;
    }

    /// <summary>
    /// Pair and connect with the device
    /// </summary>
    /// <param name="address">requested device bluetooth address</param>
    /// <param name="pin">pairing pin</param>
    /// <param name="deviceType">requested device type</param>
    /// <param name="timeoutMs">pairing timeout</param>
    /// <returns>NoValueInt or error</returns>
    public int PairWithBluetoothDevice(string address, string pin, SerialPortDevice deviceType, int timeoutMs)
    {
        // The outer pipe lock holds the pipe for the whole pairing request; the lock is
        // re-entrant, so the inner lock in RequestObject does not block.
        lock (lockPipeObject)
        {
            return RequestObject(new TaskBluetoothPairWithDevice
            {
                Address = address,
                Pin = pin,
                DeviceType = deviceType,
                Timeout = timeoutMs
            }, 0);
        }
    }

    /// <summary>
    /// Sets SVZ settings in PPCC RAM
    /// </summary>
    /// <param name="svzSettings">svzSettings wrapped in SvzSettingsList</param>
    public void SetSettings(SvzSettingsList svzSettings)
    {
        SendObject(svzSettings);
    }
    #endregion

    #region IPPCCManagerGps
    /// <summary>
    /// Call before route processing starts, GPS will be stored in ram until store is deactivated or appp crash
    /// </summary>
    public void StartStoringGps(int tourId, int posId)
    {
        RequestObject(new StoreGps { Activate = true, TourId = tourId, PosId = posId }, false);
    }

    /// <summary>
    /// Returns stored gps data from ram
    /// </summary>
    /// <returns>List of MapPoints as gps location data</returns>
    public List<MapPoint> StopStoringGps()
    {
        return RequestObject(new StoreGps { Activate = false }, new List<MapPoint>());
    }
    #endregion

    #region Measuring system logging //----------------------------------------------------

    public bool IsMsLoggingEnabled()
    {
        return RequestObject(new MsLogging { Action = MsLoggingAction.IsEnabled }, false);
    }

    public bool MsLoggingExists()
    {
        return RequestObject(new MsLogging { Action = MsLoggingAction.Exists }, false);
    }

    public void EnableMsLogging()
    {
        RequestObject(new MsLogging { Action = MsLoggingAction.Enable }, false);
    }

    public void DisableMsLogging()
    {
        RequestObject(new MsLogging { Action = MsLoggingAction.Disable }, false);
    }
    #endregion

    public bool AreTotalizerRequestsSupported()
    {
        return RequestObject(SmallMsg.AreTotalizerRequestsSupported, false);
    }

    public bool AnyRegisterNeedsOrderDataForProvidingMSysArticleId()
    {
        return RequestObject(SmallMsg.AnyRegisterNeedsOrderDataForProvidingMSysArticleId, false);
    }

    #region ConfigError

    public void RegisterConfigErrorMessage()
    {
        GetEventHandle<EventConfigError>().Received += EventConfigErrorMessage_Received;
    }

    private void EventConfigErrorMessage_Received(object? sender, PpccEventArgs<EventConfigError> e)
    {
        // Once set, the flag is never reset here; it stays true for the lifetime of this manager.
        _configError = true;
        _configErrorInModule = e.PpccEvent.Module;
    }

    /// <summary>
    /// An error in the PPCC.ini file was found
    /// </summary>
    public bool ConfigError
    {
        get { return _configError; }
    }

    /// <summary>
    /// An error in the PPCC.ini file was found
    /// </summary>
    internal Module ConfigErrorInModule
    {
        get { return _configErrorInModule; }
    }

    private volatile bool _configError;
    private volatile Module _configErrorInModule;

    #endregion

    public int GetCustomerImages(List<CustomerKey> customerKeys)
    {
        return RequestObject(new GetCustomerImagesRequest(customerKeys), 0);
    }

    public int DownloadCustomerImage(int customerImageId, string targetPath, string? imageName)
    {
        return RequestObject(new DownloadCustomerImageRequest(customerImageId, targetPath, imageName), 0);
    }

    public int GetDeviceId()
    {
        return RequestObject(SmallMsg.GetDeviceId, 0);
    }

    public void SetDeviceId(int deviceId)
    {
        SendObject(new Device(deviceId));
    }

    public int InitializeDataVersions()
    {
        return RequestObject(SmallMsg.InitializeDataVersions, 0);
    }

    public int SetInstalledDataVersions(DataVersion[] versions)
    {
        // Arrays are covariant, so the version array is sent as a command list without copying.
        IPpccCmdList[] cmdList = versions;
        return RequestObject(cmdList, 0);
    }

    public int LookForUpdates()
    {
        return RequestObject(SmallMsg.LookForUpdates, 0);
    }

    public UpdateFile[] GetAllUpdates()
    {
        return GetUpdates(UpdateChoice.NewUpdates);
    }

    public UpdateFile[] GetAllUpdateInfos()
    {
        return GetUpdates(UpdateChoice.NewUpdateInfos);
    }

    public UpdateFile[] GetUpdates(UpdateChoice updateChoice)
    {
        // A failed or null reply becomes an empty array, so callers never see null.
        UpdateFile[]? result = RequestObject(new UpdateGet(updateChoice), (UpdateFile[]?)null);
        result ??= new UpdateFile[] { };

        return result;
    }

    public int ForceUpdateRequestWith(DataVersion[] versions)
    {
        return RequestObject(new ForceUpdateRequestWith(versions), 0);
    }

    public void SendResponseToScanner(ExternalScannerResponseType response)
    {
        SendObject(new SendResponseToExternalScanner(response));
    }

    public FTPInfo GetFtpInfo()
    {
        // A failed reply gives a new, default FTPInfo instead of null.
        FTPInfo? ftpData = RequestObject(SmallMsg.GetFtpInfo, (FTPInfo?)null);
        ftpData ??= new FTPInfo();

        return ftpData;
    }

    public void SetFtpInfo(FTPInfo ftpInfo)
    {
        SendObject(ftpInfo);
    }

    public GPS? GetNewGPS()
    {
        // Asks for a fresh fix first; when none arrives, the last known position is returned
        // instead, and null only when both fail.
        GPS? data = RequestObject(reqGPS, (GPS?)null);
        if (data == null)
        {
            data = RequestObject(SmallMsg.RequestLastGPS, (GPS?)null);
        }
        return data;
    }

    public int SetGpsModule()
    {
        return RequestObject(SmallMsg.SetGpsModule, 0);
    }

    /// <summary>
    /// Shared, unchanging request sent on every GetNewGPS call.
    /// </summary>
    private static readonly RequestGPS reqGPS = new(new TimeSpan(0, 0, 1), 1000);

    #region From IPPCCManagerMeasuringSystem

    public int AddOrder(Order[] orders)
    {
        // All orders are assumed to belong to the system of the first one; an empty array throws
        // here before anything is sent.
        var msSysId = orders[0].MSysId;
        lock (lockPipeObject)
        {
            var result = RequestObject(new TaskAddOrders(orders, msSysId), 0);
            // Zero is the fallback on failure, so the trace is written only for requests that got
            // an answer.
            if (result != 0)
            {
                Log.Trace($"AddOrder to MS (ID {msSysId}): {orders.Length}", LogCategory.Ppcc);
            }
            return result;
        }
    }

    public int AddOrder(Order order)
    {
        return AddOrder(new[] { order });
    }

    private static readonly VersionToCheck VersionPpccSetMSysArticleSupported = new()
    {
        Major = 1,
        Minor = 7
    };

    public void SetFahrverkVerkaufId(int fvVerkaufId, int fvVerkaufsVersion, int ppccProductID)
    {
        SendObject(new SetVerkaufIdFor(fvVerkaufId, fvVerkaufsVersion, ppccProductID));
    }

    /// <summary>
    /// Check if there is currently a delivery data
    /// </summary>
    public void CheckForDeliveryData(CheckMSysDataType checkMSysDataType)
    {
        // Sends one check per configured measuring system, one after the other; each request waits
        // for its own reply.
        foreach (var settingsForMeasurementSystem in Config.Settings.MeasurementSystemList)
        {
            CheckForDeliveryData(settingsForMeasurementSystem.Id, checkMSysDataType);
        }
    }

    /// <summary>
    /// Check if there is currently a delivery data
    /// </summary>
    public void CheckForDeliveryData(int mSysId, CheckMSysDataType checkMSysDataType)
    {
        lock (lockPipeObject)
        {
            RequestObject(new TaskCheckMSysDataNow(checkMSysDataType, mSysId), 0);
        }
    }

    /// <summary>
    /// Establish the connection to MeasuringSystem immediately
    /// </summary>
    public void MSysConnectNow()
    {
        lock (lockPipeObject)
        {
            RequestObject(new TaskConnectToMSysNow(), 0);
        }
    }

    public void MSysConnectNow(int mSysId)
    {
        lock (lockPipeObject)
        {
            RequestObject(new TaskConnectToMSysNow(mSysId), 0);
        }
    }

    /// <summary>
    /// Frees the printer in the measurement system if waiting to be freed
    /// </summary>
    public void FreePrinter()
    {
        // Processes older than 2.5 do not know this task, so the request is skipped rather than
        // sent.
        if (CheckPpccVersionEqualOrNewer(VersionPpccFreePrinterSupported))
        {
            lock (lockPipeObject)
            {
                RequestObject(new TaskMSysFreePrinter(), 0);
            }
        }
    }

    /// <summary>
    /// Frees the printer in the measurement system if waiting to be freed
    /// </summary>
    public void FreePrinter(int mSysId)
    {
        if (CheckPpccVersionEqualOrNewer(VersionPpccFreePrinterSupported))
        {
            lock (lockPipeObject)
            {
                RequestObject(new TaskMSysFreePrinter(mSysId), 0);
            }
        }
    }

    private static readonly VersionToCheck VersionPpccFreePrinterSupported = new()
    {
        Major = 2,
        Minor = 5
    };

    public void ClearMsData(MsClearType mode)
    {
        // Requires at least 2.9; on older processes the clear is skipped without notice.
        if (CheckPpccVersionEqualOrNewer(VersionPpccClearMsSupported))
        {
            lock (lockPipeObject)
            {
                RequestObject(new TaskMSysClear(mode), 0);
            }
        }
    }

    public void ClearMsData(MsClearType mode, int mSysId)
    {
        if (CheckPpccVersionEqualOrNewer(VersionPpccClearMsSupported))
        {
            lock (lockPipeObject)
            {
                RequestObject(new TaskMSysClear(mode, mSysId), 0);
            }
        }
    }

    private static readonly VersionToCheck VersionPpccClearMsSupported = new()
    {
        Major = 2,
        Minor = 9
    };

    /// <summary>
    /// Check if articles exist and copy it to articleSupervision
    /// </summary>
    /// <param name="articleToCheck">Articles which has to be checked</param>
    /// <returns>NoValueInt as exist and NoVakueInt+1 as not existing</returns>
    public int CheckIfArticlesExist(MSysArticle[] articleToCheck)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskCheckIfArticlesExist(articleToCheck), 0);
        }
    }

    /// <summary>
    /// Check if articles exist and copy it to articleSupervision
    /// </summary>
    /// <param name="articleToCheck">Articles which has to be checked</param>
    /// <param name="mSysId">mSys Id</param>
    /// <returns>NoValueInt as exist and NoVakueInt+1 as not existing</returns>
    public int CheckIfArticlesExist(MSysArticle[] articleToCheck, int mSysId)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskCheckIfArticlesExist(articleToCheck, mSysId), 0);
        }
    }

    public int MSysDuplicatePrint()
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskMSysDuplicatePrint(), 0);
        }
    }

    public int MSysDuplicatePrint(int mSysId)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskMSysDuplicatePrint(mSysId), 0);
        }
    }

    public int GetTotalizers(GetTotalizersType getTotalizersType, List<Totalizer> totalizers)
    {
        // Returns -1 on null or empty input before anything is sent, which is distinct from the 0
        // returned on a failed request. The system id is taken from the first totalizer.
        if (totalizers == null || totalizers.Count == 0) return -1;
        var mSysId = totalizers[0].MSysID;
        lock (lockPipeObject)
        {
            return RequestObject(new TaskGetTotalizers(getTotalizersType, totalizers, mSysId), 0);
        }
    }

    public int GetCompartmentData(int mSysId)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskGetCompartmentData(mSysId), 0);
        }
    }

    public int GetCompartmentDips(int mSysId,
        List<(int vehicleNumber, int numberOfCompartmentsForThisVehicle)> numberOfCompartmentsPerVehicle,
        Dictionary<int, ISet<int>>? compartmentsForQueryingDips = null)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskGetCompartmentDips(mSysId, numberOfCompartmentsPerVehicle, compartmentsForQueryingDips), 0);
        }
    }

    public bool HasRegisterFeature(int mSysId, RegisterFeature registerFeature)
    {
        return RequestObject(new HasRegisterFeature(mSysId, registerFeature), false);
    }

    public int PrepareRemoteStartDelivery(int mSysId)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskPrepareRemoteStartDelivery(mSysId), 0);
        }
    }

    public int StartDelivery(int mSysId, TimeSpan timeout, bool isOsr)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskStartDelivery(mSysId, timeout, isOsr), 0);
        }
    }

    public int ResumeDelivery(int mSysId, TimeSpan timeout, bool isOsr)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskResumeDelivery(mSysId, timeout, isOsr), 0);
        }
    }

    public int PauseDelivery(int mSysId, TimeSpan timeout)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskPauseDelivery(mSysId, timeout), 0);
        }
    }

    public int EndDelivery(int mSysId, TimeSpan timeout)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskEndDelivery(mSysId, timeout), 0);
        }
    }

    public int SetNoFlowTimer(int mSysId, TimeSpan timeout, int noFlowTimerSeconds)
    {
        lock (lockPipeObject)
        {
            return RequestObject(new TaskSetNoFlowTimer(mSysId, timeout, noFlowTimerSeconds), 0);
        }
    }

    public void SwitchRegisterOnOrOff(int mSysId, bool switchOn)
    {
        lock (lockPipeObject)
        {
            RequestObject(new TaskSwitchRegisterOnOrOff(mSysId, switchOn), 0);
        }
    }

    public int GetPrice(PriceRequest request)
    {
        return RequestObject(new GetPriceRequest(request), 0);
    }

    #endregion

    #region From IPPCCManagerDevice
    internal int Print(string printFile)
    {
        return RequestObject(new PrintData(printFile), 0);
    }

    public int Print(byte[] bytesToPrinter)
    {
        return RequestObject(new PrintData(bytesToPrinter), 0);
    }

    public bool ConnectPrinter()
    {
        return RequestObject(new PrinterConnectRequest(), false);
    }

    public void DisconnectPrinter(int delayMs)
    {
        SendObject(new PrinterDisconnectRequest() { DelayMs = delayMs });
    }

    #region implement IPpccManagerReceiptSigning

    public void Sign(UnsignedReceipt receipt)
    {
        // The signed receipt is not returned to the caller; the request only waits for the process
        // to answer.
        RequestObject(new SignReceiptRequest(receipt, false), (SignedReceipt?)null);
    }

    public void SignOnlyAddToQueue(UnsignedReceipt receipt)
    {
        RequestObject(new SignReceiptRequest(receipt, true), (SignedReceipt?)null);
    }
    #endregion
    #endregion

    #region IFileUploader

    public int FtpFileUpload(string filePath, string fileNameOnServer)
    {
        return RequestObject(new FtpFileUpload(filePath, fileNameOnServer), 0);
    }

    public int FtpFileDownload(string fileNameOnServer, string filePathSaveTo)
    {
        return RequestObject(new FtpFileDownload(fileNameOnServer, filePathSaveTo), 0);
    }

    public int FtpFileGetSize(string fileNameOnServer)
    {
        return RequestObject(new FtpFileGetSize(fileNameOnServer), 0);
    }

    public int FtpFileDelete(string fileNameOnServer)
    {
        return RequestObject(new FtpFileDelete(fileNameOnServer), 0);
    }
    #endregion

    #region

    private static readonly VersionToCheck VersionPpccStatusEventsSupported = new()
    {
        Major = 2,
        Minor = 0
    };

    public void StatusEvent(PpcStatusEvent ppcStatusEvent, bool sendNow)
    {
        StatusEvent(ppcStatusEvent, null, sendNow);
    }

    public void StatusEvent(PpcStatusEvent ppcStatusEvent, string? extraInfo, bool sendNow)
    {
        // Status events need at least 2.0; on older processes they are dropped without notice.
        if (CheckPpccVersionEqualOrNewer(VersionPpccStatusEventsSupported))
        {
            SendObject(new StatusEvent(ppcStatusEvent, extraInfo, sendNow));
        }
    }

    internal void StatusEventSendFullFileNow()
    {
        if (CheckPpccVersionEqualOrNewer(VersionPpccStatusEventsSupported))
        {
            SendObject(new StatusEventSendFullFileNow());
        }
    }
    #endregion

    public void TaskCancel(int taskId)
    {
        SendObject(new TaskCancel() { TaskId = taskId });
    }

    public void OptimizeTour(Trip trip)
    {
        RequestObject(new OptimizeTourRequest(trip), false);
    }

    public int GetTrailerInventory(int trailerId)
    {
        return RequestObject(new GetTrailerInventoryRequest(trailerId), 0);
    }

    public int GetTrailerStates()
    {
        return RequestObject(new GetTrailerStatesRequest(), 0);
    }

    public int GetTrailerStates(List<int> trailerIds)
    {
        return RequestObject(new GetTrailerStatesRequest(trailerIds), 0);
    }
}

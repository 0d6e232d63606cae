/*
 * Tracks the printer connection in static state fed by PPCC manager events and by Connect calls,
 * and shows an error box with a sound when connecting fails. RegisterPrinterEvents must run before
 * any status or select-printer events reach this class. Status events store a status per port, and
 * select events set whether a printer is selected. After either change, SetConnectionStatus
 * recomputes one ConnectionStatus, and PrinterConnectionChanged fires only when that value
 * changes.
 */
using System.Collections.Generic;
using Dortaria.TextMessage;

using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort;

using CanConnect = DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.SerialPort.CanConnect;

using DortaRia.Common.MobileLogging;
using DortaRia.Core.Forms;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.Utils.pcControls;

public class PrinterConnection
{
    /// <summary>
    /// Being volatile, these fields make each read see the latest write from any thread.
    /// </summary>
    static volatile CanConnect _connectionStatus;
    static volatile TypSerialPort _connectionType;
    static volatile bool _printerConnected;

    /// <summary>
    /// Returns false with no message when the status allows connecting. Every other status shows
    /// its matching message and returns true.
    /// </summary>
    public static bool ShowPrinterConnectionError()
    {
        switch (ConnectionStatus)
        {
            case CanConnect.Yes:
            case CanConnect.YesHasBeenConnected:
                return false;

            case CanConnect.No_NoPower:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_NoPower);
                return true;

            case CanConnect.No_PowerSaving:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_PowerSaving);
                return true;

            case CanConnect.No_ExceptionThrown:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_ExceptionThrown);
                return true;

            case CanConnect.No_InUseByModem:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_InUseByModem);
                return true;

            case CanConnect.No_NoBluetoothConnection:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_NoBluetoothConnection);
                return true;

            case CanConnect.No_PaperOut:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_PaperOut);
                return true;

            case CanConnect.No_MSysNotConnected:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_MSysNotConnected);
                return true;

            case CanConnect.No_ConnexNotConnected:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_ConnexNotConnected);
                return true;

            case CanConnect.No_MunexNotConnected:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_MunexNotConnected);
                return true;

            // None is the status when no printer is connected and no port has reported, and it
            // shares the unsupported-device message.
            case CanConnect.None:
            case CanConnect.No_UnsupportedDeviceType:
                ShowPrinterErrorMsg(TextMsgNg.CanConnect_No_UnsupportedDeviceType);
                return true;

            default:
                // An enum value with no case is logged before a generic not-connected message is
                // shown.
                Log.ErrorSwitchIncomplete(ConnectionStatus, typeof(PrinterConnection), nameof(ShowPrinterConnectionError));
                ShowPrinterErrorMsg(TextMsgNg.PrinterConnection_IsPrinterNotConnected);
                return true;
        }
    }

    static void ShowPrinterErrorMsg(string message)
    {
        PlayExclamationSound();
        FVMsgBox.ShowMsg(message, TextMsgNg.CanConnect_No_Header, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
    }

    static void PlayExclamationSound()
    {
        UI.Resolve<ISoundsPlayer>().PlayNotificationSound();
    }

    /// <summary>
    /// Holds the latest status reported for each port and is locked on itself. The status handler
    /// writes it and SetConnectionStatus reads it.
    /// </summary>
    static readonly Dictionary<TypSerialPort, CanConnect> _printerConnectionStatus = new Dictionary<TypSerialPort, CanConnect>();
    public delegate void PrinterConnectionChange(CanConnect status);
    public static event PrinterConnectionChange PrinterConnectionChanged;
    /// <summary>
    /// A connected printer always yields Yes. Otherwise, with several ports reported, the first
    /// port in the fixed order below that has an entry wins; for example, Modem and USB entries
    /// give the USB status. If none of the stored ports is in that order, or only one port is
    /// stored, the first stored value is used.
    /// </summary>
    static void SetConnectionStatus()
    {
        if (PrinterConnected)
        {
            ConnectionStatus = CanConnect.Yes;
        }
        else
        {
            lock (_printerConnectionStatus)
            {
                var count = _printerConnectionStatus.Count;
                if (count > 1)
                {
                    foreach (var connection in new[] {TypSerialPort.USB, TypSerialPort.Munex, TypSerialPort.Connex, TypSerialPort.Internal, TypSerialPort.Measurepption, TypSerialPort.Modem, TypSerialPort.Undefined, TypSerialPort.Tcp})
                    {
                        if (_printerConnectionStatus.TryGetValue(connection, out var c))
                        {
                            ConnectionStatus = c;
                            return;
                        }
                    }
                }

                if (count > 0)
                {
                    foreach (var c in _printerConnectionStatus.Values)
                    {
                        ConnectionStatus = c;
                        return;
                    }
                }
            }

            // Reached only when no port has reported, because every non-empty case returns inside
            // the lock.
            ConnectionStatus = CanConnect.None;
        }
    }

    public static CanConnect ConnectionStatus
    {
        get => _connectionStatus;
        private set
        {
            // An equal value raises no event. Handlers run synchronously, and when called from
            // SetConnectionStatus they run while the dictionary lock is held.
            if (_connectionStatus == value)
                return;

            _connectionStatus = value;
            PrinterConnectionChanged?.Invoke(value);
        }
    }

    public static TypSerialPort ConnectionType
    {
        get => _connectionType;
        private set { _connectionType = value; }
    }
    
    public static bool PrinterConnected
    {
        get => _printerConnected;
        // Every assignment, even of an unchanged value, recomputes ConnectionStatus.
        private set
        {
            _printerConnected = value;
            SetConnectionStatus();
        }
    }

    public static void RegisterPrinterEvents(PPCCManager ppccManager)
    {
        ppccManager.GetEventHandle<EventPrinterConnectionStatus>().Received += ReceivedEventPrinterConnectionStatus;
        ppccManager.GetEventHandle<EventSelectPrinter>().Received += ReceivedEventSelectPrinter;
    }

    private static void ReceivedEventPrinterConnectionStatus(object sender, PpccEventArgs<EventPrinterConnectionStatus> e)
    {
        lock (_printerConnectionStatus)
            _printerConnectionStatus[e.PpccEvent.Connection] = e.PpccEvent.ConnectionStatus;

        SetConnectionStatus();
    }

    private static void ReceivedEventSelectPrinter(object sender, PpccEventArgs<EventSelectPrinter> e)
    {
        // Any connection other than None counts as connected. The status is recomputed before
        // ConnectionType is updated.
        PrinterConnected = e.PpccEvent.Connection != TypSerialPort.None;
        ConnectionType = e.PpccEvent.Connection;
    }

    public static bool Connect(bool warnOnFailure = true)
    {
        // The result of the PPCC manager's connect call drives PrinterConnected and, through it,
        // ConnectionStatus. A failure is logged and, if warnOnFailure is true, the current status
        // message is shown.
        PrinterConnected = UI.Resolve<IWorkContext>().DB.PPCCManage.ConnectPrinter();
        if (!PrinterConnected)
        {
            Log.Event("PrinterNotConnected");

            if (!PrinterConnected & warnOnFailure)
                ShowPrinterConnectionError();
        }

        return PrinterConnected;
    }

    public static void Disconnect()
    {
        // PrinterConnected is not cleared here; it changes only through Connect or a
        // select-printer event.
        UI.Resolve<IWorkContext>().DB.PPCCManage.DisconnectPrinter(-1);
    }
}

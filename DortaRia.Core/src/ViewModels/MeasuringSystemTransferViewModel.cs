/*
 * Runs a blocking dialog that sends orders to one or more registers and shows, for each register,
 * a status and a transfer text, plus one shared progress bar. ShowDialog subscribes to the
 * register status events and then blocks its calling thread on an AutoResetEvent until Close sets
 * it. AddOrders groups the orders by register, queues one PPCC task per group and records the task
 * ids. OrdersReceived lets through only events for those ids, and SetAddOrdersProgress turns each
 * task status into text, progress and the OK/Cancel state. Ok, Cancel and the emergency stop all
 * end in Close, which runs the Closing hook to switch off event handling under LockDispose and
 * then releases ShowDialog; Dispose removes the event handlers.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Messsystem;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work.Osr;
using DortaRia.Mobile.Ppcc.Core;
using static DortaRia.Mobile.Ppcc.Core.Configuration.Settings;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using Dortaria.TextMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewModels
{
    public class MeasuringSystemTransferViewModel : IMeasuringSystemTransferViewModel, System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// add the tasks here to be able to cancel them in tascs measurement accordingly
        /// </summary>
        private readonly List<int> _taskIds = new List<int>();


        /// <summary>
        /// Holds one entry per register passed to the constructor. Status or progress events whose
        /// register id is not in this collection are dropped or end in a logged exception.
        /// </summary>
        public ObservableCollection<MeasuringSystemInfo> Registers { get; set; }

        private string _infoTitle;
        /// <summary>
        /// Like the other bound properties here, the setter raises PropertyChanged only when the
        /// value really changes, so repeated identical updates do not refresh the view.
        /// </summary>
        public string InfoTitle
        {
            get { return _infoTitle; }
            set
            {
                if (_infoTitle != value)
                {
                    _infoTitle = value;
                    OnPropertyChanged("InfoTitle");
                }
            }
        }

        private DialogResult _dialogResult;
        /// <summary>
        /// ShowDialog returns this value. Only Ok assigns it, copying btOkDialogResult, so Cancel
        /// leaves whatever value it already had.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                if (_dialogResult != value)
                {
                    _dialogResult = value;
                    OnPropertyChanged("DialogResult");
                }
            }
        }
        #region Progress Bar

        /// <summary>
        /// ProgressMin, ProgressMax and ProgressValue are set together by SetProgressBar, which
        /// keeps the value inside the range.
        /// </summary>
        private int _progressMin;
        public int ProgressMin
        {
            get { return _progressMin; }
            set
            {
                if (_progressMin != value)
                {
                    _progressMin = value;
                    OnPropertyChanged("ProgressMin");
                }
            }
        }
        private int _progressMax;
        public int ProgressMax
        {
            get { return _progressMax; }
            set
            {
                if (_progressMax != value)
                {
                    _progressMax = value;
                    OnPropertyChanged("ProgressMax");
                }
            }
        }
        private int _progressValue;
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    OnPropertyChanged("ProgressValue");
                }
            }
        }
        #endregion

        /// <summary>
        /// Stays null until AddOrders gets a non-empty array. It then holds the zero-based indexes
        /// of orders counted as transferred, filled by AddToIndexesOfTransferredOrders.
        /// </summary>
        public HashSet<int> IndexesOfTransferredOrders { get; private set; }
        /// <summary>
        /// Ok reports this result. It starts as OK, and any error or missing-article status
        /// switches it to Abort; nothing in this class sets it back.
        /// </summary>
        public DialogResult btOkDialogResult = DialogResult.OK;
        /// <summary>
        /// False at construction and set to true by FocusOkButton once a task has finished or
        /// failed.
        /// </summary>
        public bool OkEnabled
        {
            get { return _okEnabled; }
            set
            {
                if (_okEnabled != value)
                {
                    _okEnabled = value;
                    OnPropertyChanged("OkEnabled");
                }
            }
        }
        private bool _okEnabled;
        /// <summary>
        /// Each read builds a new command that runs OkWithCheck behind a wait dialog.
        /// </summary>
        public IMvxCommand OkCommand => new MvxCommandWithWaitDialog(OkWithCheck);
        public bool CancelEnabled
        {
            get { return _cancelEnabled; }
            set
            {
                if (_cancelEnabled != value)
                {
                    _cancelEnabled = value;
                    OnPropertyChanged("CancelEnabled");
                }
            }
        }
        private bool _cancelEnabled;
        /// <summary>
        /// Each read builds a new command that runs Cancel directly, without a wait dialog.
        /// </summary>
        public IMvxCommand CancelCommand => new MvxCommand(Cancel);

        /// <summary>
        /// Shows the Emergency-Stop-Register Button.
        /// </summary>
        public virtual bool RegisterEmergencyStopButtonVisible
        {
            // Evaluated on every read and never announced through PropertyChanged, so the view
            // only sees a change when it reads the property again.
            get { return RegisterRemoteControl.IsRegisterEmergencyStopButtonNeeded(WorkContext); }
        }

        public IMvxCommand RegisterEmergencyStopCommand
        {
            get { return new MvxCommandWithWaitDialog(StopRegistersIfRequested); }
        }

        /// <summary>
        /// When true, SetAddOrdersProgress calls Ok by itself once every register has reported
        /// Finished.
        /// </summary>
        public bool AutoCloseIfFinished { get; private set; }

        /// <summary>
        /// Gates SetMSysExtraInfo. It defaults to false, so extra status events change nothing
        /// until a caller sets it.
        /// </summary>
        public bool ShowExtraInfo { get; set; }

        public IWorkContext WorkContext { get; set; }

        /// <summary>
        /// Set only when the first order's register is of Sening type, and then holds the total
        /// number of orders. Ok uses it to mark indexes 0 to count-1 as transferred.
        /// </summary>
        private int? _seningMaxOrder;

        /// <summary>
        /// Holds one finished flag per register id, used only for auto-close. A register id listed
        /// twice in the constructor makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, bool> registerSendingFinished = new Dictionary<int, bool>();

        public MeasuringSystemTransferViewModel(IWorkContext workContext, bool autoCloseIfFinished,
            List<SetMeasurementSystem> registers)
        {
            // The wait handle starts unsignalled, so ShowDialog blocks until Close signals it.
            Registers = new ObservableCollection<MeasuringSystemInfo>();
            MeasuringDone = new AutoResetEvent(false);

            WorkContext = workContext;

            AutoCloseIfFinished = autoCloseIfFinished;

            foreach (var ms in registers)
            {
                // Status and Transfer start as empty strings and are filled later by status and
                // progress events.
                Registers.Add(new MeasuringSystemInfo() { Register = ms, Status = string.Empty, Transfer = string.Empty });
                registerSendingFinished.Add(ms.Id, false);
            }

            // Clearing the flag under the same lock the handlers use to read it stops them from
            // posting further UI updates once the dialog closes.
            Closing += () =>
            {
                lock (LockDispose)
                {
                    _showPpccEvents = false;
                }
            };

            _showPpccEvents = true;
            // Swaps the buttons on the UI thread so that only OK can be used. Both the Finished
            // path and the error paths invoke it.
            FocusOkButton += () => UI.RunOnUiThread(() =>
            {
                OkEnabled = true;
                CancelEnabled = false;
            });
            // While the transfer runs, only Cancel can be used.
            CancelEnabled = true;
            OkEnabled = false;
        }

        public DialogResult ShowDialog()
        {
            // Skips logging when the instance is a MeasuringSystemReceiveTotalizersViewModel.
            if (!(this is MeasuringSystemReceiveTotalizersViewModel))
                Log.Event(GetType().Name, "ShowDialog", "called", LogCategory.Register);

            // Removing the handlers before adding them keeps a second ShowDialog call from
            // attaching each one twice, which would apply every status event twice. The add-orders
            // handler is attached in AddOrders, not here.
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received -= DataReceived;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatusExtra>().Received -= DataExtraReceived;

            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received += DataReceived;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatusExtra>().Received += DataExtraReceived;

            // Blocks until Close calls Set. Being an AutoResetEvent, one Set releases exactly one
            // waiter and resets the handle.
            MeasuringDone.WaitOne();

            if (!(this is MeasuringSystemReceiveTotalizersViewModel))
                Log.Event(GetType().Name, "ShowDialog", "ended - " + DialogResult, LogCategory.Register);

            return DialogResult;
        }

        /// <summary>
        /// Runs on the PPCC event thread. It checks the closing flag under LockDispose, then posts
        /// the update to the UI thread. Exceptions are logged and never reach the event source.
        /// </summary>
        private void DataReceived(object sender, PpccEventArgs<EventMeasuringSystemStatus> e)
        {
            try
            {
                lock (LockDispose)
                {
                    if (!_showPpccEvents)
                        return;
                }

                UI.RunOnUiThread(() => { SetMSysStatus(e.PpccEvent); });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Follows the same flag check and UI-thread post as DataReceived, but for the extra status
        /// event.
        /// </summary>
        private void DataExtraReceived(object sender, PpccEventArgs<EventMeasuringSystemStatusExtra> ev)
        {
            try
            {
                lock (LockDispose)
                {
                    if (!_showPpccEvents)
                        return;
                }

                UI.RunOnUiThread(() => { SetMSysExtraInfo(ev.PpccEvent); });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Finds the register by MSysId and ignores unknown ids. It stores the raw status and its
        /// localized text, then recomputes Transfer, which also depends on the last extra status.
        /// </summary>
        public void SetMSysStatus(EventMeasuringSystemStatus msStatus)
        {
            MeasuringSystemInfo registerInfo = Registers.FirstOrDefault(it => it.Register.Id == msStatus.MSysId);

            if (registerInfo == null)
                return;

            registerInfo.StatusMeasuringSystem = msStatus.Status;
            registerInfo.Status = MSysConnection.GetRegisterStatus(msStatus.Status);
            SetRegisterTransfer(registerInfo);
        }
        /// <summary>
        /// Drops the event when ShowExtraInfo is off, the event is null or the register is unknown.
        /// Otherwise it caches the event for SetRegisterTransfer.
        /// </summary>
        private void SetMSysExtraInfo(EventMeasuringSystemStatusExtra msStatusExtra)
        {
            if (!ShowExtraInfo || msStatusExtra == null)
                return;

            MeasuringSystemInfo registerInfo = Registers.FirstOrDefault(it => it.Register.Id == msStatusExtra.MSysId);

            if (registerInfo == null)
                return;

            registerInfo.LastStatusExtra = msStatusExtra;
            SetRegisterTransfer(registerInfo);
        }

        /// <summary>
        /// Transfer text needs both the last register status and the last extra event, so nothing
        /// changes until an extra event has arrived. It writes the same Transfer field as
        /// SetAddOrdersProgress, so whichever runs last decides what is shown.
        /// </summary>
        private void SetRegisterTransfer(MeasuringSystemInfo register)
        {

            EventMeasuringSystemStatusExtra extraInfo = register.LastStatusExtra;

            if (extraInfo == null)
                return;

            switch (register.StatusMeasuringSystem)
            {
                // Only these three register states show transaction details. Example: status
                // WaitingForOrders with TransactStat.WaitingForOrder on a Bartec register gives
                // the waiting-for-order text formatted with the Bartec name.
                case StatusMeasuringSystem.WaitingForOrders:
                case StatusMeasuringSystem.ReceivePaused:
                case StatusMeasuringSystem.PpccServiceNotExecuted:
                    // Paper out takes precedence over any transaction state.
                    if (extraInfo.PrnStatus == PrnStatus.Paperout)
                    {
                        register.Transfer = TextMsgNg.FMSysDataTransfer_PrnStatus_PaperOut;
                        return;
                    }

                    string measuringSystemName =
                        GetMeasuringSystemName(extraInfo.MSysId);

                    switch (extraInfo.TransactStat)
                    {
                        case TransactStat.StandBy:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Connected;
                            break;
                        case TransactStat.WaitingForOrder:
                            register.Transfer = string.Format(TextMsgNg.FMSysDataTransfer_TransactStat_WaitingForOrder,
                                measuringSystemName);
                            break;
                        case TransactStat.OrderReceived_WaitingForDriverAct:
                            register.Transfer = string.Format(
                                TextMsgNg.FMSysDataTransfer_TransactStat_OrderReceivedWaitingForDriverAct,
                                measuringSystemName);
                            break;
                        case TransactStat.OrderAcknowledgedByDriver:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TransactStat_OrderAcknowledgedByDriver;
                            break;
                        case TransactStat.OrderPending_MeasurementUnderway:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TransactStat_OrderPendingMeasurementUnderWay;
                            break;
                        case TransactStat.MeasurementFinished_WaitingForPrinter:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TransactStat_MeasurementFinishedWaitingForPrinter;
                            break;
                        case TransactStat.OrderPrinted_WaitingForNextOrder:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TransactStat_OrderPrintedWaitingForNextOrder;
                            break;
                        case TransactStat.OutOfTour:
                            register.Transfer = string.Format(TextMsgNg.FMSysDataTransfer_TransactStat_OutOfTour,
                                GetMeasuringSystemName(extraInfo.MSysId));
                            break;
                        case TransactStat.MessageBox2:
                            register.Transfer = string.Format(TextMsgNg.FMSysDataTransfer_TransactStat_ShowingMessage,
                                GetMeasuringSystemName(extraInfo.MSysId));
                            break;
                        // An unlisted transaction state is shown as connected.
                        default:
                            register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Connected;
                            break;
                    }

                    break;
                // Every other register state clears the text.
                default:
                    register.Transfer = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Derives the type from the register id through GetMesssystemType and returns its
        /// localized name. NotUsed and UserEdit get the generic name, and an unlisted type also
        /// gets the generic name but is logged as an incomplete switch.
        /// </summary>
        private string GetMeasuringSystemName(int mSysId)
        {
            string measuringSystemName;
            switch (mSysId.GetMesssystemType())
            {
                case MesssystemType.Bartec:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Bartec;
                    break;
                case MesssystemType.Flowcom:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Flowcom;
                    break;
                case MesssystemType.GardnerDenverDataPlus2:
                    measuringSystemName =
                        TextMsgNg.FMSysDataTransfer_MessSysName_GardnerDenverDataPlus2;
                    break;
                case MesssystemType.GardnerDenverLc98:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_GardnerDenverLc98;
                    break;
                case MesssystemType.HaarXMaster:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_HaarXMaster;
                    break;
                case MesssystemType.LiquidControlsLcr2:
                    measuringSystemName =
                        TextMsgNg.FMSysDataTransfer_MessSysName_LiquidControlsLcr2;
                    break;
                case MesssystemType.Liquip:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Liquip;
                    break;
                case MesssystemType.MidComECount:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_MidComECount;
                    break;
                case MesssystemType.Sening:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Sening;
                    break;
                case MesssystemType.SimpleRegister:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_SimpleRegister;
                    break;
                case MesssystemType.Tcs3000:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Tcs3000;
                    break;
                case MesssystemType.Tecalemit:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysName_Tecalemit;
                    break;
                case MesssystemType.NotUsed:
                case MesssystemType.UserEdit:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysNameDefault_MessSys;
                    break;
                default:
                    measuringSystemName = TextMsgNg.FMSysDataTransfer_MessSysNameDefault_MessSys;
                    Log.ErrorSwitchIncomplete(mSysId.GetMesssystemType(), this, nameof(GetMeasuringSystemName));
                    break;
            }

            return measuringSystemName;
        }

        /// <summary>
        /// Returns at once on null or empty input and leaves IndexesOfTransferredOrders as it was.
        /// Exceptions are logged and swallowed, so the caller cannot tell that a send failed.
        /// </summary>
        public void AddOrders(Order[] orders)
        {
            try
            {
                if (orders == null || orders.Length == 0)
                    return;

                // Each call starts a fresh set and discards indexes from an earlier call.
                IndexesOfTransferredOrders = new HashSet<int>();

                // Only the first order decides whether the Sening count is recorded.
                if (orders.First().MSysId.GetMesssystemType() == MesssystemType.Sening)
                    _seningMaxOrder = orders.Count();

                // The progress handler is attached before any task is queued. Nothing in AddOrders
                // detaches it; Dispose does.
                WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemAddOrders>().Received += OrdersReceived;

                // Queues one task per register, each with that register's orders in their original
                // order. Example: orders for registers 1, 2, 1 give two tasks, [o0, o2] for
                // register 1 and [o1] for register 2.
                foreach (var ordersGroupedByRegister in orders.GroupBy(o => o.MSysId, (key, o) => new { MsId = key, Orders = o }))
                {
                    lock (_taskIds)
                    {
                        _taskIds.Add(WorkContext.DB.PPCCManage.AddOrder(ordersGroupedByRegister.Orders.ToArray()));
                    }
                }

                UI.RunOnUiThread(() =>
                {
                    InfoTitle = TextMsgNg.FMSysDataTransfer_AddOrders_laInfoModus_AuftraegeAnMS;
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// For multithreadmeasuring
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrdersReceived(object sender, PpccEventArgs<EventMeasuringSystemAddOrders> e)
        {
            try
            {
                Log.Event(nameof(OrdersReceived), new Dictionary<string, string> {
                    { nameof(TaskMeasuringSystemStatus), e.PpccEvent.Status.ToString() },
                    { "TaskId", e.PpccEvent.TaskId.ToString() },
                    { nameof(_showPpccEvents), _showPpccEvents.ToString() },
                }, LogCategory.Register);

                lock (LockDispose)
                {
                    if (!_showPpccEvents)
                        return;
                }

                var ev = e.PpccEvent;

                lock (_taskIds)
                {
                    if (!_taskIds.Contains(ev.TaskId))
                        return;
                }

                UI.RunOnUiThread(() => { SetAddOrdersProgress(ev); });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. Registers.First throws for an unknown register id, and the catch
        /// below logs it. All registers share one progress bar, so it shows the latest event from
        /// any register.
        /// </summary>
        private void SetAddOrdersProgress(EventMeasuringSystemAddOrders ev)
        {
            try
            {
                string measuringSystemName = GetMeasuringSystemName(ev.MSysId);

                var register = Registers.First(it => it.Register.Id == ev.MSysId);

                // Shows the index being worked on out of OrderCount, clamped by SetProgressBar.
                SetProgressBar(0, ev.OrderCount, ev.WorkingOnOrderIndex);

                switch (ev.Status)
                {
                    case TaskMeasuringSystemStatus.InQueue:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Queue;
                        break;
                    case TaskMeasuringSystemStatus.Connecting:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForConnection;
                        break;
                    case TaskMeasuringSystemStatus.WaitingForWritePermission:
                        register.Transfer = string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForWritePermission, measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.Transfer:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Transfer;
                        break;
                    // Finishing marks the orders before the reported index as transferred, fills
                    // the bar and enables OK. With auto-close, Ok runs only when every register's
                    // flag is true. Example: with two registers, the first Finished leaves the
                    // check false and the second calls Ok.
                    case TaskMeasuringSystemStatus.Finished:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Finished;
                        AddToIndexesOfTransferredOrders(ev.WorkingOnOrderIndex);
                        SetProgressBar(0, ev.OrderCount, ev.OrderCount);
                        FocusOkButton?.Invoke();
                        if (AutoCloseIfFinished)
                        {
                            registerSendingFinished[ev.MSysId] = true;
                            if (registerSendingFinished.All(ms => ms.Value))
                            {
                                Ok();
                            }
                        }
                        break;
                    // Failures do not set the register's finished flag, so auto-close never fires.
                    // The user has to press OK, and the dialog then returns Abort.
                    case TaskMeasuringSystemStatus.FinishedWithError:
                    case TaskMeasuringSystemStatus.FinishedWithError1:
                    case TaskMeasuringSystemStatus.FinishedWithError2:
                    case TaskMeasuringSystemStatus.FinishedWithError3:
                    case TaskMeasuringSystemStatus.AbortedByUser:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Error;
                        AddToIndexesOfTransferredOrders(ev.WorkingOnOrderIndex);
                        btOkDialogResult = DialogResult.Abort;
                        FocusOkButton?.Invoke();
                        break;
                    case TaskMeasuringSystemStatus.ArticleDoesntExist:
                        register.Transfer = string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Error_ArticleDoesntExist, measuringSystemName);
                        AddToIndexesOfTransferredOrders(ev.WorkingOnOrderIndex);
                        btOkDialogResult = DialogResult.Abort;
                        FocusOkButton?.Invoke();
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_WorkingOnAnotherOrder:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_WorkingOnAnotherOrder;
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_OutOfTour:
                        register.Transfer =
                            string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_OutOfTour, measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_ShowingMessage:
                        register.Transfer = string.Format(
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_ShowingMessage,
                            measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMs_FalseStatus_UnknownStatus:
                        register.Transfer =
                            string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_FalseStatus_UnknownStatus, measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_UnknownStatus;
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMsPrinter_FalseStatus_PaperOut:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMsPrinter_FalseStatus_PaperOut;
                        break;
                    case TaskMeasuringSystemStatus.WaitingForMs_ReturnedNakOnSendOrder:
                        register.Transfer =
                            string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_WaitingForMs_ReturnedNakOnSendOrder, measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.Waiting_Disconnected:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_LogonFailed:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_LineClear:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_Init:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_GprsActivate:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_TcpIpConnect:
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_PassthroughModeActivate:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected;
                        break;
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_NoPower:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_NoPower;
                        break;
                    case TaskMeasuringSystemStatus.Waiting_Disconnected_ExceptionThrown:
                        register.Transfer =
                            TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Disconnected_ExceptionThrown;
                        break;
                    case TaskMeasuringSystemStatus.Waiting_Connection_Timeout:
                        register.Transfer =
                            string.Format(TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_Waiting_Connection_Timeout, measuringSystemName);
                        break;
                    case TaskMeasuringSystemStatus.ArtikelCheck:
                    case TaskMeasuringSystemStatus.DataAvailable:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_ArtikelCheck;
                        break;
                    // An unlisted task status is shown like an article check and logged as an
                    // incomplete switch.
                    default:
                        register.Transfer = TextMsgNg.FMSysDataTransfer_TaskMeasuringSystemStatus_ArtikelCheck;
                        Log.ErrorSwitchIncomplete(ev.Status, this, nameof(SetAddOrdersProgress));
                        break;
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Adds indexes 0 up to workingOnOrderIndex minus 1. Example: 3 adds {0, 1, 2}, while 0 or
        /// a negative value adds nothing. The HashSet ignores indexes it already holds, so repeated
        /// events add nothing new.
        /// </summary>
        private void AddToIndexesOfTransferredOrders(int workingOnOrderIndex)
        {
            for (int i = 0; i < workingOnOrderIndex; i++)
            {
                IndexesOfTransferredOrders.Add(i);
            }
        }

        /// <summary>
        /// Forces max to at least 1 so an OrderCount of zero still gives a usable range, then
        /// clamps the value into min..max. Example: (0, 0, 5) gives max 1 and value 1.
        /// </summary>
        private void SetProgressBar(int min, int max, int value)
        {
            max = Math.Max(1, max);

            if (ProgressMin != min)
                ProgressMin = min;

            if (ProgressMax != max)
                ProgressMax = max;

            value = Math.Max(value, min);
            value = Math.Min(value, max);

            ProgressValue = value;
        }

        /// <summary>
        /// For Sening, every sent order is counted as transferred regardless of the reported
        /// progress.
        /// </summary>
        public void Ok()
        {
            if (_seningMaxOrder != null)
            {
                AddToIndexesOfTransferredOrders((int)_seningMaxOrder);
            }
            // Close releases ShowDialog, which returns this value. It must therefore be assigned
            // before Close.
            DialogResult = btOkDialogResult;
            WorkContext.StatusBar.SetStatusText(string.Empty);

            Close();
        }

        /// <summary>
        /// Lets a subclass reject OK through CheckIfDataOk. Once accepted, Ok runs on the UI
        /// thread.
        /// </summary>
        private void OkWithCheck()
        {
            if (!CheckIfDataOk())
                return;
            UI.RunOnUiThread(Ok);
        }

        /// <summary>
        /// The base version accepts every state. Subclasses override it to validate their data
        /// before closing.
        /// </summary>
        protected virtual bool CheckIfDataOk()
        {
            return true;
        }

        /// <summary>
        /// Cancels the queued tasks, clears all data containers of every listed register and
        /// closes. DialogResult is not changed here.
        /// </summary>
        public void Cancel()
        {
            CancelTasks();

            foreach (var reg in Registers)
            {
                WorkContext.DB.PPCCManage
                    .ClearMsData(DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem.MsClearType.AllDataContainers, reg.Register.Id);
            }
            Close();
        }

        /// <summary>
        /// Public lock that guards _showPpccEvents between the event handlers and the Closing hook.
        /// </summary>
        public readonly object LockDispose = new object();

        /// <summary>
        /// Cancels each recorded task and then empties the list, so a second call does nothing.
        /// Later events for those ids fail the check in OrdersReceived.
        /// </summary>
        private void CancelTasks()
        {
            lock (_taskIds)
            {
                foreach (var taskId in _taskIds)
                {
                    WorkContext.DB.PPCCManage.TaskCancel(taskId);
                }
                _taskIds.Clear();
            }
        }

        /// <summary>
        /// Takes the OSR path when WorkContext.Osr is set and the register-config path otherwise.
        /// Each helper gets CancelTasks to call, and a true result closes the dialog through
        /// Cancel.
        /// </summary>
        public void StopRegistersIfRequested()
        {
            if (WorkContext.Osr != null)
            {
                if (OsrRegisterRemoteControl.StopRegistersIfRequested(WorkContext, CancelTasks))
                {
                    Cancel();
                }
            }
            else
            {
                // The using block disposes the config manager once the helper has read
                // RegisterConfigs.
                using (var rcM = new RegisterConfigManager(WorkContext))
                {
                    if (RegisterConfigRemoteControl.StopRegistersIfRequested(WorkContext,
                        rcM.RegisterConfigs, CancelTasks))
                    {
                        Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Asks PPCCManage to connect to the registers right away.
        /// </summary>
        public void Connect()
        {
            WorkContext.DB.PPCCManage.MSysConnectNow();
        }

        private AutoResetEvent MeasuringDone;

        /// <summary>
        /// Protected so subclasses can add steps that run on close. The constructor's handler
        /// switches off event handling.
        /// </summary>
        protected Action Closing;

        /// <summary>
        /// Closing runs first, so event handling is already off when ShowDialog returns. If Closing
        /// throws, the wait is never released.
        /// </summary>
        private void Close()
        {
            Closing();
            MeasuringDone.Set();
        }

        /// <summary>
        /// Public so a view can attach more reactions. Callers invoke it with ?. so a null value is
        /// tolerated.
        /// </summary>
        public Action FocusOkButton;
        /// <summary>
        /// Volatile so a write on one thread is seen by the others. Reads in the handlers also take
        /// LockDispose.
        /// </summary>
        public volatile bool _showPpccEvents;

        /// <summary>
        /// Stops event handling and detaches all three handlers, including the add-orders one that
        /// AddOrders attached. It does not signal MeasuringDone, so a thread still blocked in
        /// ShowDialog is not released.
        /// </summary>
        public virtual void Dispose()
        {
            _showPpccEvents = false;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatus>().Received -= DataReceived;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemAddOrders>().Received -= OrdersReceived;
            WorkContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemStatusExtra>().Received -= DataExtraReceived;
        }

        /// <summary>
        /// Closes the same way as OK but skips CheckIfDataOk.
        /// </summary>
        public void AutoModeClose()
        {
            Ok();
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the handler to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null call.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}

// Stand-in for the meter registers the PPCC service drives: each register configured in the company
// configuration (Config.Settings.MeasurementSystemList) takes the orders the app sends, delivers the
// quantity each product presets, or what the compartments it names hold (a LiquidControlsLcr2 register
// through the LCR protocol on the meter stand-in, which measures gross and net and numbers the sale, the
// receipt, on from the last number, kept in the PPCC's folder), counts it on the article's totalizer,
// reports the register status and transaction events the app waits for, holds the finished orders until
// the app asks for the delivery data (they and the totalizers are kept in the PPCC's folder across an app
// restart), takes its time to come to the run position, end a delivery or set its no-flow timer, and checks
// the app's articles against its own article table.
using System.Buffers.Binary;
using System.Globalization;
using System.Text;
using System.Text.Json;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Registers.Shared.IO.Registers.LCR;
using LcrMeter;

namespace DortaRia.Mobile.Ppcc.Shared
{
    public partial class PpccServiceCore
    {
        /// <summary>
        /// What the simulated register can do.
        /// </summary>
        private static readonly HashSet<RegisterFeature> RegisterFeatures = new HashSet<RegisterFeature>
        {
            RegisterFeature.SupportsGetTotalizers,
            RegisterFeature.SupportsRemoteStartDelivery,
            RegisterFeature.SupportsRemoteEndDelivery,
            RegisterFeature.HasArticleBasedPresetting
        };

        /// <summary>
        /// Totalizer of each register and article (MSysArticleId).
        /// </summary>
        private readonly Dictionary<(int, string), decimal> _totalizers = new Dictionary<(int, string), decimal>();

        /// <summary>
        /// Finished orders the app has not fetched yet (register data containers).
        /// </summary>
        private readonly List<Order> _finishedOrders = new List<Order>();

        /// <summary>
        /// The LCR-II meter on the serial line of each LiquidControlsLcr2 register.
        /// </summary>
        private readonly Dictionary<int, LcrMeterRegister> _meters = new Dictionary<int, LcrMeterRegister>();

        private const byte MeterNode = 1;

        private static Settings.SetMeasurementSystem RegisterOf(int mSysId) =>
            Config.Settings.MeasurementSystemList.List.Find(r => r.Id == mSysId && r.Device != MeasurementSystemDevice.None);

        /// <summary>
        /// The task's register, or every used register for the id -1.
        /// </summary>
        private static List<Settings.SetMeasurementSystem> RegistersOf(int mSysId) =>
            Config.Settings.MeasurementSystemList.List
                .Where(r => r.Device != MeasurementSystemDevice.None && (mSysId == -1 || r.Id == mSysId)).ToList();

        private static TypMeasuringSystem TypeOf(Settings.SetMeasurementSystem register) =>
            Enum.TryParse(register.Device.ToString(), out TypMeasuringSystem typ) ? typ : TypMeasuringSystem.Unknown;

        private static void SendStatus(Settings.SetMeasurementSystem register, StatusMeasuringSystem status, TransactStat transactStat)
        {
            EventManager.SendEvent(new EventMeasuringSystemStatus(TypeOf(register), status, register.Id));
            EventManager.SendEvent(new EventMeasuringSystemStatusExtra(TypeOf(register), transactStat, PrnStatus.Ok, register.Id));
        }

        private (int, Action) WorkRegisterTask(ITask task)
        {
            var mSysTask = (TaskMSysBase)task;
            var registers = RegistersOf(mSysTask.MSysId);
            if (mSysTask.Cancel)
                return ((int)TaskMeasuringSystemStatus.Error_Canceled, null);
            if (registers.Count == 0)
                return ((int)TaskMeasuringSystemStatus.Error_NotSupported, null);

            switch (mSysTask)
            {
                case TaskAddOrders addOrders:
                    return TransferOrders(addOrders, registers[0]);
                case TaskConnectToMSysNow _:
                    foreach (var register in registers)
                    {
                        SendStatus(register, StatusMeasuringSystem.Connecting, TransactStat.Unknown);
                        SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.WaitingForOrder);
                    }
                    break;
                case TaskMSysClear _:
                    lock (_finishedOrders)
                    {
                        _finishedOrders.RemoveAll(o => registers.Exists(r => r.Id == o.MSysId));
                        KeepFinishedOrders();
                    }
                    foreach (var register in registers)
                        SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.WaitingForOrder);
                    break;
                case TaskPrepareRemoteStartDelivery _:
                    // The register takes ten steps to come to its run position, one to end a delivery or set its
                    // no-flow timer.
                    Thread.Sleep(StepTime * 10);
                    break;
                case TaskEndDelivery _:
                case TaskSetNoFlowTimer _:
                    Thread.Sleep(StepTime);
                    break;
                case TaskCheckIfArticlesExist check:
                    check.CheckArticles(RegisterArticles(registers[0].Id));
                    break;
                case TaskCheckMSysDataNow _:
                    // Hands the finished orders of the registers to the app, each once.
                    List<Order> finished;
                    lock (_finishedOrders)
                    {
                        finished = _finishedOrders.Where(o => registers.Exists(r => r.Id == o.MSysId)).ToList();
                        _finishedOrders.RemoveAll(finished.Contains);
                        KeepFinishedOrders();
                    }
                    foreach (var order in finished)
                        EventManager.SendEvent(new EventMeasuringSystemOrderFinished(order));
                    break;
            }
            mSysTask.Status = (int)TaskMeasuringSystemStatus.Transfer;
            return ((int)TaskMeasuringSystemStatus.Finished, null);
        }

        /// <summary>
        /// The register's own article table, kept in the server folder as registers/{id}.txt: a
        /// "number;name" line each.
        /// </summary>
        private Dictionary<string, string> RegisterArticles(int mSysId)
        {
            var table = Path.Combine(ServerFolder, "registers", mSysId + ".txt");
            return File.Exists(table)
                ? File.ReadLines(table).Select(l => l.Split(';', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        /// <summary>
        /// Sends the orders one by one; once the task is finished the driver delivers them.
        /// </summary>
        private (int, Action) TransferOrders(TaskAddOrders task, Settings.SetMeasurementSystem register)
        {
            for (var i = 0; i < task.Orders.Length; i++)
            {
                if (task.Cancel)
                    return ((int)TaskMeasuringSystemStatus.Error_Canceled, null);
                task.WorkingOnOrderIndex = i;
                task.Status = (int)TaskMeasuringSystemStatus.Transfer;
                Thread.Sleep(StepTime);
            }
            task.WorkingOnOrderIndex = task.Orders.Length;
            SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.OrderReceived_WaitingForDriverAct);
            return ((int)TaskMeasuringSystemStatus.Finished, () => Deliver(task.Orders, register));
        }

        private void Deliver(Order[] orders, Settings.SetMeasurementSystem register)
        {
            foreach (var order in orders)
            {
                SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.OrderAcknowledgedByDriver);
                order.StartTotalizers = Totalizers(register.Id, order);
                SendStatus(register, StatusMeasuringSystem.Measurement, TransactStat.OrderPending_MeasurementUnderway);
                foreach (var product in order.Products ?? Array.Empty<Product>())
                {
                    product.Start = DateTime.Now;
                    Thread.Sleep(StepTime);
                    // The register stops at the quantity the order preset; the LCR meter measures it.
                    if (register.Device == MeasurementSystemDevice.LiquidControlsLcr2)
                        MeasureOnLcrMeter(register, product);
                    else
                        product.GrossQuantity = product.Quantity;
                    lock (_totalizers)
                    {
                        _totalizers.TryGetValue((register.Id, product.MSysArticleId), out var counted);
                        _totalizers[(register.Id, product.MSysArticleId)] = counted + product.Quantity;
                        File.WriteAllLines(TotalizersFile, _totalizers.Select(t => $"{t.Key.Item1};{t.Key.Item2};{t.Value.ToString(CultureInfo.InvariantCulture)}"));
                    }
                    product.End = DateTime.Now;
                }
                order.EndTotalizers = Totalizers(register.Id, order);
                order.IsEnded = true;
                SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.MeasurementFinished_WaitingForPrinter);
                SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.OrderPrinted_WaitingForNextOrder);
                lock (_finishedOrders)
                {
                    _finishedOrders.Add(order);
                    KeepFinishedOrders();
                }
            }
            SendStatus(register, StatusMeasuringSystem.WaitingForOrders, TransactStat.WaitingForOrder);
        }

        /// <summary>
        /// Runs the product's delivery on the register's LCR meter: product name and gross preset
        /// (tenths of a litre) are set, the meter runs until the preset stops it, the delivery is
        /// ended and its ticket printed; the product's gross and net quantities are the meter's.
        /// </summary>
        private void MeasureOnLcrMeter(Settings.SetMeasurementSystem register, Product product)
        {
            // Drawn from compartments without a preset, the meter runs until they are dry; without either nobody
            // here would stop the meter: nothing is delivered.
            if (product.Quantity <= 0)
                product.Quantity = product.Compartments?.Sum(c => c.Stock) ?? 0;
            if (product.Quantity <= 0)
            {
                product.GrossQuantity = product.Quantity = 0;
                return;
            }
            LcrMeterRegister meter;
            lock (_meters)
            {
                if (!_meters.TryGetValue(register.Id, out meter))
                    _meters[register.Id] = meter = new LcrMeterRegister(MeterNode, 500,
                        File.Exists(MeterSaleFile(register.Id)) ? int.Parse(File.ReadAllText(MeterSaleFile(register.Id))) : 0);
            }
            var lcr = new LCRProtocol { SendMessageWaitDelay = 0 };
            lcr.LCP02Open(meter, MeterNode);
            try
            {
                var name = Encoding.ASCII.GetBytes(product.ArticleName ?? product.MSysArticleId ?? string.Empty);
                lcr.LCP02SetField(MeterNode, (LCRField)LcrMeterRegister.ProductName, name.Take(16).ToArray(), out _);
                lcr.LCP02SetField(MeterNode, (LCRField)LcrMeterRegister.GrossPreset, BitConverter.GetBytes((int)(product.Quantity * 10)), out _);
                lcr.LCP02IssueCommand(MeterNode, LCRCommand.LCRC_RUN, LCRMode.LCRM_NO_WAIT);
                LCRStatus status = default;
                while (lcr.LCP02GetDeliveryStatus(MeterNode, out status, out _) == LCRResult.LCPR_OK
                    && (status.DeliveryStatus & LCRConstants.LCRSc_FLOW_ACTIVE) != 0)
                {
                }
                product.GrossQuantity = Volume(lcr, LcrMeterRegister.GrossVolume);
                product.Quantity = Volume(lcr, LcrMeterRegister.NetVolume);
                var sale = new byte[4];
                lcr.LCP02GetField(MeterNode, (LCRField)LcrMeterRegister.SaleNumber, ref sale, out _);
                product.ReceiptID = BinaryPrimitives.ReadInt32BigEndian(sale).ToString();
                File.WriteAllText(MeterSaleFile(register.Id), product.ReceiptID);
                lcr.LCP02IssueCommand(MeterNode, LCRCommand.LCRC_END_DELIVERY, LCRMode.LCRM_NO_WAIT);
                lcr.LCP02IssueCommand(MeterNode, LCRCommand.LCRC_PRINT, LCRMode.LCRM_NO_WAIT);
            }
            finally
            {
                lcr.LCP02Close();
            }
        }

        /// <summary>
        /// The last sale number of the register's meter, kept in the PPCC's folder as the meter keeps it while off.
        /// </summary>
        private static string MeterSaleFile(int mSysId) => Path.Combine(Config.SettingsPathDefault, "meter" + mSysId + ".txt");

        /// <summary>
        /// The finished orders not fetched yet and the totalizers, kept in the PPCC's folder as the registers keep
        /// them while the app is off.
        /// </summary>
        private static string FinishedOrdersFile => Path.Combine(Config.SettingsPathDefault, "finishedorders.json");

        private static string TotalizersFile => Path.Combine(Config.SettingsPathDefault, "totalizers.txt");

        private void KeepFinishedOrders() => File.WriteAllText(FinishedOrdersFile, JsonSerializer.Serialize(_finishedOrders));

        private void ReadRegisterData()
        {
            if (File.Exists(FinishedOrdersFile))
                _finishedOrders.AddRange(JsonSerializer.Deserialize<List<Order>>(File.ReadAllText(FinishedOrdersFile)));
            if (File.Exists(TotalizersFile))
                foreach (var parts in File.ReadLines(TotalizersFile).Select(l => l.Split(';')))
                    _totalizers[(int.Parse(parts[0]), parts[1])] = decimal.Parse(parts[2], CultureInfo.InvariantCulture);
        }

        private static decimal Volume(LCRProtocol lcr, byte field)
        {
            var data = new byte[4];
            lcr.LCP02GetField(MeterNode, (LCRField)field, ref data, out _);
            return (decimal)LCRHelper.CalculateDecimalValue(BinaryPrimitives.ReadInt32BigEndian(data), DecimalPlace.LCRL_TENTHS);
        }

        private List<Totalizer> Totalizers(int mSysId, Order order)
        {
            lock (_totalizers)
            {
                return (order.Products ?? Array.Empty<Product>()).Select(p => p.MSysArticleId).Distinct()
                    .Select(article =>
                    {
                        _totalizers.TryGetValue((mSysId, article), out var counted);
                        return new Totalizer { MSysID = mSysId, Artnr = article, Quantity = counted, RegisterReplyDate = DateTime.Now };
                    }).ToList();
            }
        }
    }
}

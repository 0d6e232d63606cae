// Stand-in for the meter registers the PPCC service drives: each register configured in the company
// configuration (Config.Settings.MeasurementSystemList) takes the orders the app sends, delivers the
// quantity each product presets, counts it on the article's totalizer and reports the register
// status and transaction events the app waits for.
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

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
                    foreach (var register in registers)
                        SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.WaitingForOrder);
                    break;
            }
            mSysTask.Status = (int)TaskMeasuringSystemStatus.Transfer;
            return ((int)TaskMeasuringSystemStatus.Finished, null);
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
                    // The register stops at the quantity the order preset.
                    lock (_totalizers)
                    {
                        _totalizers.TryGetValue((register.Id, product.MSysArticleId), out var counted);
                        _totalizers[(register.Id, product.MSysArticleId)] = counted + product.Quantity;
                    }
                    product.GrossQuantity = product.Quantity;
                    product.End = DateTime.Now;
                }
                order.EndTotalizers = Totalizers(register.Id, order);
                order.IsEnded = true;
                SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.MeasurementFinished_WaitingForPrinter);
                SendStatus(register, StatusMeasuringSystem.Ready, TransactStat.OrderPrinted_WaitingForNextOrder);
                EventManager.SendEvent(new EventMeasuringSystemOrderFinished(order));
            }
            SendStatus(register, StatusMeasuringSystem.WaitingForOrders, TransactStat.WaitingForOrder);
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

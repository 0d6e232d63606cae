using DortaRia.Core.FVDB.Messdaten;

namespace DortaRia.Core.Messsystem.CompartmentData
{
    /// <summary>Collects register deliveries per receipt and stores them as measuring data of the session.</summary>
    public class RegisterDeliveryDataSaver
    {
        private readonly IWorkContext _workContext;

        public RegisterDeliveryDataSaver(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>Whether deliveries now come in during a loading or while the receive window is open.</summary>
        public RegisterDeliveryDataSaverState State { get; private set; }

        public void SetState(RegisterDeliveryDataSaverState state) => State = state;

        /// <summary>The collected data stored under the key, created for the receipt and register on first use.</summary>
        public DbMsData GetOrCreateDbMsData(Dictionary<string, DbMsData> dbMsData, string key, string receiptId, string deliveryNoteNumber, int registerId)
        {
            if (!dbMsData.TryGetValue(key, out var data))
            {
                data = new DbMsData(new Messdaten
                {
                    ReceiptID = receiptId,
                    DeliveryNoteNumber = deliveryNoteNumber,
                    RegisterID = registerId,
                    TourID = _workContext.TM?.TourID ?? 0,
                });
                dbMsData[key] = data;
            }
            return data;
        }

        /// <summary>Stores every collected delivery as measuring data and empties the collection; returns what was stored.</summary>
        public List<Messdaten> StoreInDB(ref Dictionary<string, DbMsData> dbMsData)
        {
            var stored = new List<Messdaten>();
            var messdatenDb = new MessdatenDB();
            var sessId = _workContext.DB.gpsDB.SessID;
            foreach (var data in dbMsData.Values)
            {
                foreach (var detail in data.Daten)
                    data.Messdaten.Add(detail);
                data.Messdaten.ID = messdatenDb.Store(sessId, data.Messdaten);
                stored.Add(data.Messdaten);
            }
            dbMsData = new Dictionary<string, DbMsData>();
            return stored;
        }
    }
}

using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core.FVDB.Helper
{
    /// <summary>The device (tDevice) and the vehicle it is mounted in (tKFZ).</summary>
    public class KfzDeviceInfo
    {
        public int DeviceID { get; set; }
        public string DeviceBez { get; set; }
        public int GebietID { get; set; }
        public int FirmenID { get; set; }
        public int KfzID { get; set; }
        public string VehicleNo { get; set; }
        public string Kennzeichen { get; set; }
        public string VehicleName { get; set; }
        public int SpeditionsFirmenID { get; set; }
        public double TankSize { get; set; }

        /// <summary>True when the vehicle belongs to a carrier (a transport company other than the device's).</summary>
        public bool IsSpeditionsFahrzeug { get; private set; }

        /// <summary>Decides whether the vehicle is a carrier's: it names a carrier company that is not the device's own.</summary>
        public void CheckSpeditionsFirma(SVZ.SVZ svz)
        {
            IsSpeditionsFahrzeug = SpeditionsFirmenID > 0 && SpeditionsFirmenID != FirmenID;
        }

        /// <summary>Reloads the tank size of the vehicle (tKFZ.tank).</summary>
        public void UpdateTankSize()
        {
            var db = FvRegistry.Resolve<DB.IDBManager>();
            if (db == null)
                return;
            using (var select = DBStructure.DBManageTable.SQLCommandBuilderHelper.GetSelect(db.GetDBConnection()))
            {
                select.SELECT(DBStructure.tKFZ.tank);
                select.WHERE().EQUAL(DBStructure.tKFZ.id, KfzID);
                using (var reader = select.Do())
                {
                    if (reader.Read())
                        TankSize = reader.GetDouble(DBStructure.tKFZ.tank, 0);
                }
            }
        }
    }
}

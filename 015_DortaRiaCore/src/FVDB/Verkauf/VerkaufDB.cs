using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Verkauf
{
    /// <summary>Sales (tVerkauf with their lines in tVerkauflinie).</summary>
    public class VerkaufDB : DbBase
    {
        /// <summary>tVerkauf.SKZ of a sale begun but never finished.</summary>
        public const byte SkzAbgebrochen = 9;

        public VerkaufDB(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>Marks the sales as changed again (SKZ 0), so the next export sends them.</summary>
        public void ResetVerkaufSKZ(IEnumerable<int> verkaufIds)
        {
            foreach (var id in verkaufIds ?? Enumerable.Empty<int>())
            {
                using (var update = CreateUpdate(DBTables.tVerkauf))
                {
                    update.Set(tVerkauf.SKZ, (byte)0);
                    update.SetCurrentDate(tVerkauf.changeDate);
                    update.SetCondition(tVerkauf.id, id);
                    update.Execute();
                }
            }
        }

        /// <summary>Cancels the sales of the device that were begun and never finished; returns how many.</summary>
        public int StorniereAbgebrocheneVerkaeufe()
        {
            try
            {
                using (var update = CreateUpdate(DBTables.tVerkauf))
                {
                    update.Set(tVerkauf.Storno, true);
                    update.Set(tVerkauf.SKZ, (byte)0);
                    update.SetCurrentDate(tVerkauf.changeDate);
                    update.SetCondition(tVerkauf.SKZ, SkzAbgebrochen);
                    update.SetCondition(tVerkauf.deviceID, DeviceId);
                    return update.Execute();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return 0;
            }
        }
    }
}

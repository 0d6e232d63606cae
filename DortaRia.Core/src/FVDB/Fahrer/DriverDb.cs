/*
 * Reads driver records from tFahrer through the CreateSelect that DbBase provides. GetLogins loads
 * every driver as a FahrerInfo, sorted by name. SearchFahrerBarcode maps a badge barcode to a
 * driver id, and getFahrerData fetches one driver's number and name. Each method builds and
 * disposes its own select, so the calls share no state beyond what DbBase holds. Only GetLogins
 * catches and logs errors; exceptions from the other two queries reach the caller.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.FVDB.Fahrer
{
    /// <summary>A driver who may log in (tFahrer).</summary>
    public class FahrerInfo
    {
        public int ID { get; set; }
        public string Nr { get; set; }
        public string Name { get; set; }
        public string CultureInfo { get; set; }
        /// <summary>
        /// Roles is read as an integer column and cast to DriverRoles, so any stored integer is
        /// accepted, even one that matches no named member.
        /// </summary>
        public DriverRoles Roles { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>Reads the drivers (tFahrer).</summary>
    public class DriverDb : DbBase
    {
        public DriverDb(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>All drivers, ordered by name.</summary>
        public List<FahrerInfo> GetLogins()
        {
            var drivers = new List<FahrerInfo>();
            // On an error, the drivers read so far are kept: the exception is logged and the
            // partial list is returned. An empty list can therefore mean either no drivers or a
            // failure at the first read.
            try
            {
                using (var select = CreateSelect())
                {
                    select.SELECT(tFahrer.id, tFahrer.nummer, tFahrer.name, tFahrer.cultureInfo, tFahrer.roles);
                    select.ORDERBY(tFahrer.name, true);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                        {
                            drivers.Add(new FahrerInfo
                            {
                                ID = reader.GetInt32(tFahrer.id, 0),
                                Nr = reader.GetString(tFahrer.nummer, ""),
                                Name = reader.GetString(tFahrer.name, ""),
                                CultureInfo = reader.GetString(tFahrer.cultureInfo, null),
                                Roles = (DriverRoles)reader.GetInt32(tFahrer.roles, 0),
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return drivers;
        }

        /// <summary>The driver whose badge carries this barcode.</summary>
        public bool SearchFahrerBarcode(string barcode, out int driverId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tFahrer.id);
                select.WHERE().EQUAL(tFahrer.barcode, barcode);
                // ExecuteScalar gives null when no driver carries this barcode or the id is NULL;
                // then driverId is 0 and false is returned. When several rows match, the first
                // row's id is used.
                var id = select.ExecuteScalar<int>();
                driverId = id ?? 0;
                return id != null;
            }
        }

        public bool getFahrerData(int fahrerId, out string nummer, out string name)
        {
            // Both outputs are set before the query, so they are defined even when no row is found
            // and false is returned.
            nummer = "";
            name = "";
            using (var select = CreateSelect())
            {
                select.SELECT(tFahrer.nummer, tFahrer.name);
                select.WHERE().EQUAL(tFahrer.id, fahrerId);
                using (var reader = select.Do())
                {
                    if (!reader.Read())
                        return false;
                    nummer = reader.GetString(tFahrer.nummer, "");
                    name = reader.GetString(tFahrer.name, "");
                    return true;
                }
            }
        }
    }
}

/*
 * Groups small database classes, each serving one table of the device database through the DbBase
 * helpers. PaymentModesDb turns a condition number into the payment modes that the SVZ price
 * checks test, and LoadLocationDb searches load locations with a capped result. OrderDb and
 * TourLoadingDb write the driver's input and set skz to 0 so the export sends it. CustomerImageDB
 * keeps the list of customer images, and Modules tells whether a module is enabled. The classes
 * share no state, and each query uses its own command and reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;

namespace DortaRia.Core.FVDB
{
    /// <summary>Payment conditions (tZKonditionen): a company's condition number stands for payment modes.</summary>
    public class PaymentModesDb : DbBase
    {
        public PaymentModesDb(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>The payment modes of the company's condition; a cash sale when the condition is unknown.</summary>
        public Helper.PaymentModes getZahlungsMode(int zahlKondi, int firmenId)
        {
            var modes = new Helper.PaymentModes(zahlKondi);
            using (var select = CreateSelect())
            {
                select.SELECT(tZKonditionen.kondi, tZKonditionen.options);
                // A condition number is looked up per company; each matching row adds one payment
                // mode with its options, and a null options column stays null.
                select.WHERE().EQUAL(tZKonditionen.id, zahlKondi).AND().EQUAL(tZKonditionen.firmenID, firmenId);
                using (var reader = select.Do())
                {
                    // Several rows give several modes, which OnlyDeliveryNote does not count as
                    // delivery-note-only.
                    while (reader.Read())
                        modes.Add((ZKonditionenKondi)reader.GetInt32(tZKonditionen.kondi, 0),
                            (ZKonditionenOptions?)reader.GetValueOrNull<int>(tZKonditionen.options));
                }
            }

            // Example: condition 7 without rows for the company yields a cash sale, so callers
            // always get at least one mode; a single Lieferschein row makes OnlyDeliveryNote true.
            if (modes.Kondis.Count == 0)
                modes.Add(ZKonditionenKondi.Barverkauf, null);
            return modes;
        }
    }

    /// <summary>Searches the load locations (tLoadlocation).</summary>
    public class LoadLocationDb : DbBase
    {
        /// <summary>More hits than this are not shown.</summary>
        public const int MaxResults = 100;

        private readonly SVZ.SVZ _svz;

        public LoadLocationDb(IDBManager dbManager, SVZ.SVZ svz) : base(dbManager)
        {
            // The SVZ is kept so the sort setting is read on every search, and a change to it
            // applies to the next search.
            _svz = svz;
        }

        /// <summary>
        /// The load locations matching the search, as search hits, by id or by number as the
        /// setting says; at most MaxResults, tooManyToDisplay telling there were more.
        /// </summary>
        public List<ViewContracts.Data.SearchLocation> SearchLoadLoc(Search.SearchList searchList, out bool tooManyToDisplay)
        {
            var result = new List<ViewContracts.Data.SearchLocation>();
            using (var select = CreateSelect())
            {
                select.SELECT(tLoadlocation.id, tLoadlocation.Nr, tLoadlocation.Name1, tLoadlocation.Name2, tLoadlocation.adr, tLoadlocation.plz,
                    tLoadlocation.plzStr, tLoadlocation.ort, tLoadlocation.landID, tLoadlocation.federalState, tLoadlocation.latitude,
                    tLoadlocation.longitude, tLoadlocation.typ, tLoadlocation.kontaktTel);
                searchList.ApplyToQuery(DBManageTable.SQLCommandBuilderHelper, select.WHERE());
                // The setting is a flags value: when it includes Number, hits are sorted by
                // location number, otherwise by id.
                bool byNumber = _svz.GetEnum<SVZ.SearchLoadLocationsOrderBy>(SVZ.SvzValues.SearchLoadLocationsOrderBy).HasFlag(SVZ.SearchLoadLocationsOrderBy.Number);
                select.ORDERBY(byNumber ? tLoadlocation.Nr : tLoadlocation.id, true);
                // One row more than can be shown is read to tell whether there are more: 150
                // matches give 101 rows, so tooManyToDisplay is true and 100 are returned, while
                // exactly 100 matches give false.
                select.TopSelect = MaxResults + 1;
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // Missing columns take defaults: empty number, first name and address,
                        // coordinates 0 and image type 1. The city line is built from the zip
                        // text, town, country, federal state and numeric zip, and every hit is a
                        // loading location.
                        result.Add(new ViewContracts.Data.SearchLocation
                        {
                            Id = reader.GetInt32(tLoadlocation.id, 0),
                            Number = reader.GetString(tLoadlocation.Nr, ""),
                            Name1 = reader.GetString(tLoadlocation.Name1, ""),
                            Name2 = reader.GetString(tLoadlocation.Name2, null),
                            Adr = reader.GetString(tLoadlocation.adr, ""),
                            CityZip = FVCommon.AddressConverter.GetCityAddressLine(reader.GetString(tLoadlocation.plzStr, null),
                                reader.GetString(tLoadlocation.ort, ""), reader.GetInt32(tLoadlocation.landID, 0),
                                reader.GetString(tLoadlocation.federalState, null), reader.GetInt32(tLoadlocation.plz, 0)),
                            ContactPhone = reader.GetString(tLoadlocation.kontaktTel, null),
                            Latitude = reader.GetDouble(tLoadlocation.latitude, 0),
                            Longitude = reader.GetDouble(tLoadlocation.longitude, 0),
                            ImageType = reader.GetInt32(tLoadlocation.typ, 1),
                            LocationType = ViewContracts.Data.TourPositionType.Loading,
                        });
                    }
                }
            }

            tooManyToDisplay = result.Count > MaxResults;
            // Take drops the extra row that was read to detect more hits.
            return result.Take(MaxResults).ToList();
        }
    }

    /// <summary>The print log (tPrintLog).</summary>
    public class PrintLogDb : DbBase
    {
        private readonly SVZ.SVZ _svz;

        public PrintLogDb(IDBManager dbManager, SVZ.SVZ svz) : base(dbManager)
        {
            _svz = svz;
        }
    }

    /// <summary>Orders (tBestellung).</summary>
    public class OrderDb : DbBase
    {
        private readonly Verkauf.VerkaufDB _verkaufDb;

        public OrderDb(IDBManager dbManager, Verkauf.VerkaufDB verkaufDb) : base(dbManager)
        {
            _verkaufDb = verkaufDb;
        }

        /// <summary>The company of the order; false when the order is unknown.</summary>
        public bool GetBestellungFirmenID(int tourId, int orderId, out int firmenId)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tBestellung.firmenID);
                // An order id is matched together with its tour here, as in every update of this
                // class.
                select.WHERE().EQUAL(tBestellung.tourID, tourId).AND().EQUAL(tBestellung.id, orderId);
                // When no order matches, the scalar is null, so firmenId is 0 and false is
                // returned.
                var id = select.ExecuteScalar<int>();
                firmenId = id ?? 0;
                return id != null;
            }
        }

        /// <summary>The order number the driver gave the order; marked changed for the export.</summary>
        public bool SetOrderNumber(int tourId, int orderId, string number) => SetOrderColumn(tourId, orderId, tBestellung.bestellnr, number);

        /// <summary>The customer's purchase order number for the order; marked changed for the export.</summary>
        public bool SetPurchaseOrderNumber(int tourId, int orderId, string number) =>
            SetOrderColumn(tourId, orderId, tBestellung.purchaseOrderNumber, number);

        /// <summary>
        /// Writes one text column and marks the order changed; returns true only when exactly one
        /// order of that tour was updated, and false when none matched.
        /// </summary>
        private bool SetOrderColumn(int tourId, int orderId, tBestellung column, string value)
        {
            using (var update = CreateUpdate(DBTables.tBestellung))
            {
                update.Set(column, value);
                update.Set(tBestellung.skz, 0);
                update.SetCurrentDate(tBestellung.changeDate);
                update.SetCondition(tBestellung.id, orderId);
                update.SetCondition(tBestellung.tourID, tourId);
                return update.Execute() == 1;
            }
        }

        /// <summary>Sets the state of the order and marks it changed for the export.</summary>
        public bool setBestellState(int orderId, int tourId, TourState state)
        {
            // Like SetOrderColumn, reports success only when exactly one row was updated.
            using (var update = CreateUpdate(DBTables.tBestellung))
            {
                update.Set(tBestellung.state, (byte)state);
                update.Set(tBestellung.skz, 0);
                update.SetCurrentDate(tBestellung.changeDate);
                update.SetCondition(tBestellung.id, orderId);
                update.SetCondition(tBestellung.tourID, tourId);
                return update.Execute() == 1;
            }
        }
    }

    /// <summary>Tour loadings (tTourBeladung).</summary>
    public class TourLoadingDb : DbBase
    {
        public TourLoadingDb(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>
        /// The loaded quantity of the loading's line (a line added at the loading gets its row, as does each line of a
        /// loading without a planned one, id 0, like its tLadung rows); marked changed for the export.
        /// </summary>
        public void SetLoadedQuantity(int tourId, int loadingId, int pos, int artId, decimal quantity)
        {
            // A planned loading (id not 0) is updated in place when its line exists; in every
            // other case a new line is inserted.
            using (var update = CreateUpdate(DBTables.tTourBeladungPart))
            {
                // Quantities are stored as double, so the decimal is converted.
                update.Set(tTourBeladungPart.mengeIst, (double)quantity);
                update.Set(tTourBeladungPart.skz, 0);
                update.SetCurrentDate(tTourBeladungPart.changeDate);
                update.SetCondition(tTourBeladungPart.tourID, tourId);
                update.SetCondition(tTourBeladungPart.beladeID, loadingId);
                update.SetCondition(tTourBeladungPart.pos, pos);
                // The && stops before Execute when loadingId is 0, so those lines are never
                // updated and each call inserts a row. Example for loading 5: an existing position
                // 3 is updated, while a missing position 7 is inserted.
                if (loadingId != 0 && update.Execute() == 1)
                    return;
            }
            using (var insert = CreateInsert(DBTables.tTourBeladungPart))
            {
                insert.Set(tTourBeladungPart.deviceID, DeviceId);
                insert.Set(tTourBeladungPart.tourID, tourId);
                insert.Set(tTourBeladungPart.beladeID, loadingId);
                insert.Set(tTourBeladungPart.pos, pos);
                insert.Set(tTourBeladungPart.artID, artId);
                // An inserted line had no planned quantity, so menge is 0 and only the loaded
                // quantity is set.
                insert.Set(tTourBeladungPart.menge, 0d);
                insert.Set(tTourBeladungPart.mengeIst, (double)quantity);
                // The new row is marked for the export just like an updated one.
                insert.Set(tTourBeladungPart.skz, 0);
                insert.SetCurrentDate(tTourBeladungPart.changeDate);
                insert.Run();
            }
        }
    }

    /// <summary>Equipment (tanks) of the customers' unloading points.</summary>
    public class EquipmentDb : DbBase
    {
        private readonly UnloadPointDb _unloadPointDb;

        public EquipmentDb(IDBManager dbManager, UnloadPointDb unloadPointDb) : base(dbManager)
        {
            _unloadPointDb = unloadPointDb;
        }
    }

    /// <summary>Ullage chart profiles (tUllageChartProfile).</summary>
    public class UllageChartProfileDB : DbBase
    {
        public UllageChartProfileDB(IDBManager dbManager) : base(dbManager)
        {
        }
    }

    /// <summary>The customers' images known on the device (tCustomerImage).</summary>
    public class CustomerImageDB : DbBase
    {
        public CustomerImageDB(IDBManager dbManager) : base(dbManager)
        {
        }

        public List<CustomerImage> GetCustomerImages(List<CustomerKey> customerKeys)
        {
            var images = new List<CustomerImage>();
            // Null or empty keys return an empty list without a query.
            if (customerKeys == null || customerKeys.Count == 0)
                return images;
            using (var select = CreateSelect())
            {
                select.SELECT(tCustomerImage.id, tCustomerImage.kundenID, tCustomerImage.kundenPos, tCustomerImage.imageName);
                // The query can filter only on the customer id, so it fetches every position of
                // those customers, each id once.
                select.WHERE().IN(tCustomerImage.kundenID, customerKeys.Select(k => k.Id).Distinct().ToList());
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        var image = new CustomerImage
                        {
                            Id = reader.GetInt32(tCustomerImage.id, 0),
                            CustomerId = reader.GetInt32(tCustomerImage.kundenID, 0),
                            CustomerPos = reader.GetInt32(tCustomerImage.kundenPos, 0),
                            ImageName = reader.GetString(tCustomerImage.imageName, ""),
                        };
                        // The exact id and position pair is checked here: keys (10,1) and (11,2)
                        // query customers 10 and 11, and an image of (10,2) is dropped.
                        if (customerKeys.Any(k => k.Id == image.CustomerId && k.Pos == image.CustomerPos))
                            images.Add(image);
                    }
                }
            }

            return images;
        }

        public void InsertOrUpdateCustomerImage(CustomerImage image)
        {
            // Any row with the same image id is removed first, so saving an existing image
            // replaces it instead of adding a second row.
            DeleteCustomerImages(new List<int> { image.Id });
            using (var insert = CreateInsert(DBTables.tCustomerImage))
            {
                insert.Set(tCustomerImage.id, image.Id);
                insert.Set(tCustomerImage.kundenID, image.CustomerId);
                insert.Set(tCustomerImage.kundenPos, image.CustomerPos);
                insert.Set(tCustomerImage.imageName, image.ImageName);
                // Only the change date is set automatically; no skz is written for an image.
                insert.SetCurrentDate(tCustomerImage.changeDate);
                insert.Run();
            }
        }

        public void DeleteCustomerImages(List<int> imageIds)
        {
            using (var delete = new SQLDelete(Connection, DBTables.tCustomerImage))
            {
                // Deleting by a list of ids removes several images in one statement.
                delete.Where.IN(tCustomerImage.id, imageIds);
                delete.Execute();
            }
        }
    }
}

namespace DortaRia.Core.FVDB.Modules
{
    /// <summary>The modules enabled on the device (tDortaRiaModules).</summary>
    public class Modules : DbBase
    {
        public Modules(IDBManager dbManager) : base(dbManager)
        {
        }

        public bool IsEnabled(string moduleName)
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tDortaRiaModules.enabled);
                select.WHERE().EQUAL(tDortaRiaModules.moduleName, moduleName);
                // No row or a null value reads as disabled; any value other than 0 reads as
                // enabled.
                return (select.ExecuteScalar<int>() ?? 0) != 0;
            }
        }
    }
}

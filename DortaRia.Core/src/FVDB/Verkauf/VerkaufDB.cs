/*
 * Reads and updates stored sales in tVerkauf. It marks sales for export again, cancels sales that
 * were begun and never finished, and records a reprint or cancellation. It also rebuilds a stored
 * sale in a VerkaufTable: GenerateTempVerkRecovery reads the sale's head, then its customer, then
 * its lines and their compartment movements, and adds the lines again through AddLine. Each of the
 * three updates sets SKZ to 0 and stamps changeDate, which is how the export finds the changed
 * sales.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.MobileLogging;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Work;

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
            // A null list counts as empty. Each id gets its own update, so a duplicate id is
            // simply updated twice.
            foreach (var id in verkaufIds ?? Enumerable.Empty<int>())
            {
                using (var update = CreateUpdate(DBTables.tVerkauf))
                {
                    update.Set(tVerkauf.SKZ, (byte)0);
                    update.SetCurrentDate(tVerkauf.changeDate);
                    update.SetCondition(tVerkauf.id, id);
                    // Matches on the sale id alone, so an id with no row changes nothing.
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
                    // Only sales still marked abandoned (SKZ 9) are cancelled. Because SKZ becomes
                    // 0 in the same update, a second call finds none of them again, and the
                    // cancellation is queued for export.
                    update.SetCondition(tVerkauf.SKZ, SkzAbgebrochen);
                    // Limited to this device's sales.
                    update.SetCondition(tVerkauf.deviceID, DeviceId);
                    return update.Execute();
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                // A failure is logged and reported as zero cancelled, the same as when there was
                // nothing to cancel.
                return 0;
            }
        }
        /// <summary>
        /// Loads the stored sale named by the temporary sale's ids into it: the customer and the
        /// lines (articles with their stored price, quantity, tank and the compartments the sale took them from; text lines as text), and sets
        /// the ids' print version. False when the sale does not exist.
        /// </summary>
        public bool GenerateTempVerkRecovery(VerkaufTable tempVerkauf, out VerkaufData verkauf)
        {
            verkauf = null;
            // A new sale has no ids, so there is nothing to recover, and verkauf stays null.
            var ids = tempVerkauf?.VerkaufIDs;
            if (ids == null)
                return false;
            int kundenId, kundenPos, firmenId;
            using (var select = CreateSelect())
            {
                select.SELECT(tVerkauf.id, tVerkauf.kundenID, tVerkauf.kundenPos, tVerkauf.firmenID, tVerkauf.Belegart, tVerkauf.zahlart,
                    tVerkauf.Wertin, tVerkauf.articleCount, tVerkauf.version, tVerkauf.fahrerID, tVerkauf.tourverkauf, tVerkauf.bestellID,
                    tVerkauf.Verkaufsdatum, tVerkauf.Storno);
                select.WHERE().EQUAL(tVerkauf.id, ids.VerkaufID);
                using (var reader = select.Do())
                {
                    // Without the stored row the result is false and verkauf stays null.
                    if (!reader.Read())
                        return false;
                    kundenId = reader.GetInt32(tVerkauf.kundenID, 0);
                    kundenPos = reader.GetInt32(tVerkauf.kundenPos, 0);
                    firmenId = reader.GetInt32(tVerkauf.firmenID, 0);
                    verkauf = new VerkaufData
                    {
                        VerkaufID = ids.VerkaufID,
                        Belegtyp = (BelegTyp)reader.GetByte(tVerkauf.Belegart, 0),
                        Zahlart = (ZKonditionenKondi)reader.GetByte(tVerkauf.zahlart, 0),
                        AmountIncl = reader.GetDecimal(tVerkauf.Wertin, 0m),
                        ArticleCount = reader.GetInt32(tVerkauf.articleCount, 0),
                        PrintCount = reader.GetInt32(tVerkauf.version, 0),
                        FahrerID = reader.GetInt32(tVerkauf.fahrerID, 0),
                        TourID = reader.GetInt32(tVerkauf.tourverkauf, 0),
                        BestellID = reader.GetInt32(tVerkauf.bestellID, 0),
                        VerkaufsDatum = reader.GetDateTime(tVerkauf.Verkaufsdatum, DateTime.MinValue),
                        Storno = reader.GetBool(tVerkauf.Storno, false),
                    };
                }
            }

            // Writing the stored print version back into the ids lets a later
            // SetVerkaufPrintStorno count on from it.
            ids.DruckVersion = verkauf.PrintCount;
            // The company is the stored firmenID's company, or the ids' company when the list is
            // missing or gives none.
            var firma = FvRegistry.Resolve<FirmenListe>()?.GetFirma(firmenId) ?? ids.Firma;
            var customer = (DbManager as FahrverkDB)?.Customer?.getKundenDetails(kundenId, kundenPos, firma);
            // A customer entered on the device is the one stored with the sale's version.
            if (customer != null)
                new Kunde.KundeNeuDB().GetKundeNeuData(ref customer, ids.VerkaufID, verkauf.PrintCount);
            // May be null. The article lines added below take this customer.
            tempVerkauf.Customer = customer;

            // The lines are gathered in a list first, so the article lookups and AddLine run after
            // this reader is disposed.
            var lines = new List<(int artId, decimal menge, decimal preis, string text, int tankNr, int? contractId, int unloadPos)>();
            using (var select = CreateSelect())
            {
                select.SELECT(tVerkauflinie.eintrag, tVerkauflinie.artID, tVerkauflinie.Menge, tVerkauflinie.Preis, tVerkauflinie.Text,
                    tVerkauflinie.tanknr, tVerkauflinie.customerContractID, tVerkauflinie.UnloadPointCustomerPos);
                select.WHERE().EQUAL(tVerkauflinie.verkaufID, ids.VerkaufID);
                select.ORDERBY(tVerkauflinie.eintrag, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        lines.Add((reader.GetInt32(tVerkauflinie.artID, 0), reader.GetDecimal(tVerkauflinie.Menge, 0m),
                            reader.GetDecimal(tVerkauflinie.Preis, 0m), reader.GetString(tVerkauflinie.Text, null),
                            reader.GetInt32(tVerkauflinie.tanknr, 0), reader.GetValueOrNull<int>(tVerkauflinie.customerContractID),
                            reader.GetInt32(tVerkauflinie.UnloadPointCustomerPos, 0)));
                    }
                }
            }

            // The compartments the sale took its lines from: its tLadung rows with a compartment, booked line after line.
            var shares = new List<(int artId, CompartmentAdjustment share)>();
            using (var select = CreateSelect())
            {
                select.SELECT(tLadung.artID, tLadung.kfzID, tLadung.compartmentID, tLadung.LADUNGMENGE);
                // Only sale movements that name a compartment count. Ordering by id hands the
                // shares out in the order they were booked.
                select.WHERE().EQUAL(tLadung.verkaufID, ids.VerkaufID).AND().EQUAL(tLadung.typ, (byte)LadungTyp.Sale).AND().NOTEQUAL(tLadung.compartmentID, 0);
                select.ORDERBY(tLadung.id, true);
                using (var reader = select.Do())
                    while (reader.Read())
                        shares.Add((reader.GetInt32(tLadung.artID), new CompartmentAdjustment { VehicleId = reader.GetInt32(tLadung.kfzID),
                            CompartmentId = reader.GetInt32(tLadung.compartmentID), QuantityChange = reader.GetDecimal(tLadung.LADUNGMENGE) }));
            }

            // Each line with an article id above 0 is looked up again here.
            var artikelDb = new ArtikelDB();
            foreach (var line in lines)
            {
                // Article id 0, or an article that can no longer be found, is restored as a text
                // line: only its stored text is kept, and its quantity and price are dropped.
                var article = line.artId > 0 ? artikelDb.GetArtikelDetails(line.artId) : null;
                if (article == null)
                {
                    tempVerkauf.AddLine(null, 0m, 0m, line.text);
                    continue;
                }

                // The stored price replaces the article's current price, so the rebuilt sale shows
                // what was charged.
                article.SetPrice(line.preis);
                article.TankNr = line.tankNr;
                article.CustomerContractID = line.contractId;
                article.UnloadPointCustomerPos = line.unloadPos;
                article.Customer = tempVerkauf.Customer;
                // The extra quantity (mengeMehr) is not stored per line and restarts at 0.
                var eintrag = tempVerkauf.AddLine(article, line.menge, 0m, line.text);
                // The line's compartment shares, as many of its article's as make up its quantity (ArticleVerkaufInfo.Compartments).
                for (var taken = 0m; taken < line.menge && shares.FirstOrDefault(s => s.artId == line.artId) is { share: not null } next; taken -= next.share.QuantityChange)
                {
                    (tempVerkauf.ArtVerkInfo[eintrag].Compartments ??= new List<CompartmentAdjustment>()).Add(next.share);
                    // A share is removed once it is used, so the next line of the same article
                    // takes the following shares. For example, with a quantity of 1000 and shares
                    // of -600 and -400, taken goes 0 → 600 → 1000 and the loop stops. The loop
                    // also ends when the article has no shares left.
                    shares.Remove(next);
                }
            }

            // True even when some lines fell back to text lines.
            return true;
        }

        /// <summary>
        /// Records a reprint or cancellation of a stored sale: receipt type, cancelled flag, printed
        /// flag, (when counted) the print version and (when given) the payment; the sale is marked changed for the export.
        /// </summary>
        public int SetVerkaufPrintStorno(int druckVersion, BelegTyp belegTyp, VerkaufIDBelegNr verkaufIds, bool storno,
            VerkaufStornoKZ stornoKz, bool countPrint, VerkaufDruckKZ druckKz, bool printed, ZKonditionenKondi? zahlart = null)
        {
            // Only the sale with the given id is updated. The result is the number of rows
            // changed, so 0 means the id was not found.
            using (var update = CreateUpdate(DBTables.tVerkauf))
            {
                update.Set(tVerkauf.Belegart, (byte)belegTyp);
                // Without a payment type, the stored payment type is kept.
                if (zahlart != null)
                    update.Set(tVerkauf.zahlart, (byte)zahlart);
                if (storno)
                    update.Set(tVerkauf.Storno, true);
                // DRUCKKZ is written only when printed is set, and it is true only for
                // VerkaufDruckKZ.printed.
                if (printed)
                    update.Set(tVerkauf.DRUCKKZ, druckKz == VerkaufDruckKZ.printed);
                // Without countPrint, the stored print version stays as it is.
                if (countPrint)
                    update.Set(tVerkauf.version, druckVersion);
                // SKZ 0 queues the changed sale for the next export.
                update.Set(tVerkauf.SKZ, (byte)0);
                update.SetCurrentDate(tVerkauf.changeDate);
                update.SetCondition(tVerkauf.id, verkaufIds.VerkaufID);
                return update.Execute();
            }
        }
    }
}

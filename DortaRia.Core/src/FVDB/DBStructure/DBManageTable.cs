/*
 * Describes the columns and primary keys of nine tables and registers each description with a
 * shared SQLCommandBuilder. Each private static Create_ method fills a dictionary that maps a
 * column enum member to a ColDef, which holds the SqlDbType and, for some columns, a length, a
 * boolean flag and a value. It then lists the key columns in order and passes the table id, the
 * dictionary and the key list to AddTableDef. The methods share no state except the builder passed
 * in, and none depends on another having run first. Nothing here opens a connection or runs SQL;
 * the builder receives the definitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Core.FVDB.SQL;
using static DortaRia.Core.FVDB.DBStructure.DBHelper;

namespace DortaRia.Core.FVDB.DBStructure
{
    public partial class DBManageTable
    {
        #region tFirma

        private static void Create_tFirma(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            // The dictionary is filled through the indexer rather than Add, so a column listed
            // twice does not throw. The later ColDef silently replaces the earlier one.
            var ColDefD = new Dictionary<Enum, ColDef>();

            // Columns built without the boolean flag include every key column in this file. The
            // key list below names only tFirma.id.
            ColDefD[tFirma.id] = new ColDef(SqlDbType.Int);
            ColDefD[tFirma.name] = new ColDef(SqlDbType.NVarChar, 250);
            ColDefD[tFirma.name2] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tFirma.name3] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tFirma.smallImageID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tFirma.largeImageID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tFirma.txtFirma] = new ColDef(SqlDbType.Int, true);
            ColDefD[tFirma.adresse] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tFirma.plz] = new ColDef(SqlDbType.NVarChar, 25, true);
            ColDefD[tFirma.ort] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tFirma.telefon] = new ColDef(SqlDbType.NVarChar, 25, true);
            ColDefD[tFirma.fax] = new ColDef(SqlDbType.NVarChar, 25, true);
            ColDefD[tFirma.kontaktName] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tFirma.kontaktTelefon] = new ColDef(SqlDbType.NVarChar, 25, true);
            ColDefD[tFirma.bankverbID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tFirma.kurzbez] = new ColDef(SqlDbType.NVarChar, 15, true);
            ColDefD[tFirma.defaultKundenID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tFirma.freischaltTyp] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tFirma.amtsgericht] = new ColDef(SqlDbType.NVarChar, 50, true);
            ColDefD[tFirma.amtsgericht2] = new ColDef(SqlDbType.NVarChar, 50, true);
            ColDefD[tFirma.ustID] = new ColDef(SqlDbType.NVarChar, 50, true);
            ColDefD[tFirma.email] = new ColDef(SqlDbType.NVarChar, 50, true);
            ColDefD[tFirma.homepage] = new ColDef(SqlDbType.NVarChar, 50, true);

            // Each key entry must also be a column in ColDefD. The list is passed as built, so its
            // order is the order AddTableDef receives.
            var primaryKey = new List<Enum>()
                                 {
                                     tFirma.id
                                 };

            // The builder keeps what it is given here; this method returns nothing and has no
            // other effect.
            SQLCommandBuilderHelper.AddTableDef(DBTables.tFirma, ColDefD, primaryKey);
        }

        #endregion

        #region tPrintLog

        /// <summary>
        /// Logs print jobs. Several rows can share one id as long as their sessID differs, because
        /// the key pairs the two.
        /// </summary>
        private static void Create_tPrintLog(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tPrintLog.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tPrintLog.sessID] = new ColDef(SqlDbType.Int);
            ColDefD[tPrintLog.id] = new ColDef(SqlDbType.Int);
            ColDefD[tPrintLog.belegtyp] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tPrintLog.version] = new ColDef(SqlDbType.Int, true);
            ColDefD[tPrintLog.workingDate] = new ColDef(SqlDbType.DateTime);
            ColDefD[tPrintLog.druckDate] = new ColDef(SqlDbType.DateTime);
            ColDefD[tPrintLog.drucktyp] = new ColDef(SqlDbType.TinyInt);
            // Printed is a TinyInt rather than a Bit, so it can hold values from 0 to 255 and not
            // just 0 or 1.
            ColDefD[tPrintLog.printed] = new ColDef(SqlDbType.TinyInt); 
            ColDefD[tPrintLog.verkaufID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tPrintLog.printerType] = new ColDef(SqlDbType.Int, true);
            // SqlDbType.Image is variable-length binary, so printData can carry raw print output
            // of any size the server allows.
            ColDefD[tPrintLog.printData] = new ColDef(SqlDbType.Image, true);
            ColDefD[tPrintLog.receiptType] = new ColDef(SqlDbType.Int, true);

            // The key lists sessID before id, the reverse of tLadung below. Swapping the entries
            // changes the list handed to the builder.
            var primaryKey = new List<Enum>()
                                 {
                                     tPrintLog.sessID
                                    ,tPrintLog.id
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tPrintLog, ColDefD, primaryKey);
        }

        #endregion

        #region tFakturatext

        /// <summary>
        /// Defines text lines per area, company and document kind. Zeile numbers the lines, so a
        /// block of several lines is several rows that differ only in zeile.
        /// </summary>
        private static void Create_tFakturatext(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tFakturatext.gebietID] = new ColDef(SqlDbType.Int);
            ColDefD[tFakturatext.firmenID] = new ColDef(SqlDbType.Int);
            // Belegart is SmallInt here but TinyInt in tVerkauf and tVerkLog. Values copied
            // between them must fit the TinyInt range of 0 to 255.
            ColDefD[tFakturatext.belegart] = new ColDef(SqlDbType.SmallInt);
            ColDefD[tFakturatext.zeile] = new ColDef(SqlDbType.Int);
            ColDefD[tFakturatext.text] = new ColDef(SqlDbType.NVarChar, 120);
            ColDefD[tFakturatext.changeDate] = new ColDef(SqlDbType.DateTime);

            // This four-part key allows rows (1, 2, 3, 1) and (1, 2, 3, 2) side by side. A second
            // row with the same four values would collide.
            var primaryKey = new List<Enum>()
            {
                tFakturatext.gebietID
                ,tFakturatext.firmenID
                ,tFakturatext.belegart
                ,tFakturatext.zeile
            };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tFakturatext, ColDefD, primaryKey);
        }

        #endregion

        #region tLadung

        /// <summary>
        /// Defines load movements per article. The key is id plus sessID, so the same id can recur
        /// in another session. deviceID, artID and the driver and location ids are part of each row
        /// but not of the key.
        /// </summary>
        private static void Create_tLadung(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tLadung.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.id] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.sessID] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.artID] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.DateTime] = new ColDef(SqlDbType.DateTime);
            // Quantities use SqlDbType.Float, which is approximate binary floating point. Sums of
            // many small loads can pick up rounding error.
            ColDefD[tLadung.LADUNGMENGE] = new ColDef(SqlDbType.Float);
            ColDefD[tLadung.STAND] = new ColDef(SqlDbType.Float);
            ColDefD[tLadung.SKZ] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tLadung.changeDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tLadung.fahrerID] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.loadLocID] = new ColDef(SqlDbType.Int);
            ColDefD[tLadung.tourID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.beladeID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.beladePos] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.verkaufID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.typ] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tLadung.temperature] = new ColDef(SqlDbType.Float, true);
            ColDefD[tLadung.fillLevel] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tLadung.kfzID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.compartmentID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tLadung.compartmentInventory] = new ColDef(SqlDbType.Float, true);
            // UniqueIdentifier stores a GUID, so allocatedStockID links by a 16-byte identifier
            // rather than by an int like the other ids.
            ColDefD[tLadung.allocatedStockID] = new ColDef(SqlDbType.UniqueIdentifier, true);

            var primaryKey = new List<Enum>()
                                 {
                                     tLadung.id
                                     ,tLadung.sessID
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tLadung, ColDefD, primaryKey);
        }

        #endregion

        #region tLager

        /// <summary>
        /// Defines one stock row per article, since artID alone is the key. A second device
        /// reporting the same artID cannot add its own row, because deviceID is outside the key.
        /// </summary>
        private static void Create_tLager(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tLager.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tLager.artID] = new ColDef(SqlDbType.Int);
            ColDefD[tLager.exportDate] = new ColDef(SqlDbType.DateTime);
            // These counters use the three-argument overload (type, false, 0), unlike the other
            // tables. In each of these columns, the flag is false and the third argument is 0.
            ColDefD[tLager.ANFANG] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.VERKAUF] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.VERKAUFSWERT] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.LADUNG] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.STAND] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.BeladungsStand] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.MengeBar] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.WertBar] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.MengeLief] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.WertLief] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.MengeRech] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.WertRech] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.MengeGes] = new ColDef(SqlDbType.Float, false, 0);
            ColDefD[tLager.WertGes] = new ColDef(SqlDbType.Float, false, 0);
            // The trailing columns carry the flag set to true and no third argument, matching the
            // optional-looking columns in the other tables.
            ColDefD[tLager.changeDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tLager.temperature] = new ColDef(SqlDbType.Float, true);
            ColDefD[tLager.fillLevel] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tLager.SprayFillQty] = new ColDef(SqlDbType.Float, true);

            var primaryKey = new List<Enum>()
                                 {
                                     tLager.artID
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tLager, ColDefD, primaryKey);
        }

        #endregion

        #region tLand

        /// <summary>
        /// Defines the country table keyed by id. The code and name are short: 3 and 25 characters.
        /// </summary>
        private static void Create_tLand(SQLCommandBuilder SQLCommandBuilderHelper)

        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tLand.id] = new ColDef(SqlDbType.Int);
            // NChar is fixed-length, so SQL Server pads a two-letter code to three characters on
            // storage. Comparisons against kurz must allow for the trailing space.
            ColDefD[tLand.kurz] = new ColDef(SqlDbType.NChar, 3);
            ColDefD[tLand.name] = new ColDef(SqlDbType.NVarChar, 25);
            ColDefD[tLand.changeDate] = new ColDef(SqlDbType.DateTime, true);

            var primaryKey = new List<Enum>()
                                 {
                                     tLand.id,
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tLand, ColDefD, primaryKey);
        }

        #endregion

        #region tSession

        /// <summary>
        /// Defines session rows. The key is id plus status, so one session id can hold one row per
        /// status value. For example, id 5 with status 0 and id 5 with status 1 can coexist.
        /// </summary>
        private static void Create_tSession(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tSession.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tSession.id] = new ColDef(SqlDbType.Int);
            ColDefD[tSession.status] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tSession.workingDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tSession.deviceDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tSession.fahrerID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tSession.info] = new ColDef(SqlDbType.NVarChar, 255, true);
            ColDefD[tSession.changeDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tSession.safetyresultID] = new ColDef(SqlDbType.Int, true);
            // SKZ has no flag although it is declared after the flagged columns. The order of
            // assignments does not group columns by flag.
            ColDefD[tSession.SKZ] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tSession.serialNo] = new ColDef(SqlDbType.NVarChar, 50, true);

            // Status in the key means that updating a session's status changes part of its key,
            // not just a data column.
            var primaryKey = new List<Enum>()
                                 {
                                     tSession.id
                                     ,tSession.status
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tSession, ColDefD, primaryKey);
        }

        #endregion

        #region tVerkauf

        /// <summary>
        /// Defines the sale header, one row per id. The sibling tVerkLog table repeats nearly every
        /// column so each version of a sale can be kept as a separate row.
        /// </summary>
        private static void Create_tVerkauf(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tVerkauf.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.id] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.sessID] = new ColDef(SqlDbType.Int);
            // Belegnr, hauptBelegnr and bestellID are plain Int columns. Nothing in this
            // definition declares a foreign key to another table.
            ColDefD[tVerkauf.Belegnr] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.firmenID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.kundenID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.kundenPos] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.abladeID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.Belegart] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkauf.fahrerID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.Verkaufsdatum] = new ColDef(SqlDbType.DateTime);
            // Wertex, Wertmwst and Wertin are Float like the other amounts. An example is 100.0 +
            // 19.0 = 119.0, but values such as 0.1 are stored only approximately.
            ColDefD[tVerkauf.Wertex] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkauf.Wertmwst] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkauf.Wertin] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkauf.mwstCount] = new ColDef(SqlDbType.Int);
            // ArticleCount is TinyInt, so a document with more than 255 articles does not fit this
            // column.
            ColDefD[tVerkauf.articleCount] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkauf.DRUCKKZ] = new ColDef(SqlDbType.Bit);
            ColDefD[tVerkauf.Storno] = new ColDef(SqlDbType.Bit);
            ColDefD[tVerkauf.SKZ] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkauf.changeDate] = new ColDef(SqlDbType.DateTime, true);
            // Version sits in tVerkauf without the flag, and in tVerkLog it is part of the key.
            // The two tables must agree on version numbers for a header to match its log rows.
            ColDefD[tVerkauf.version] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.tourverkauf] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.belegTyp] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkauf.hauptBelegnr] = new ColDef(SqlDbType.Int, true);
            ColDefD[tVerkauf.skonto] = new ColDef(SqlDbType.Float, true);
            ColDefD[tVerkauf.WertinNoSk] = new ColDef(SqlDbType.Float, true);
            ColDefD[tVerkauf.bestellID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tVerkauf.zahlart] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tVerkauf.validGpsPosition] = new ColDef(SqlDbType.Bit, true);
            ColDefD[tVerkauf.customerZahlKondi] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tVerkauf.email] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tVerkauf.sendEmail] = new ColDef(SqlDbType.Bit, true);

            var primaryKey = new List<Enum>()
                                 {
                                    tVerkauf.id
                                 };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tVerkauf, ColDefD, primaryKey);
        }

        #endregion

        #region tVerkLog

        /// <summary>
        /// The column list mirrors tVerkauf, except that verkaufID stands in for id and version
        /// moves up beside it. A column added to one of the two tables is not added to the other
        /// automatically.
        /// </summary>
        private static void Create_tVerkLog(SQLCommandBuilder SQLCommandBuilderHelper)
        {
            var ColDefD = new Dictionary<Enum, ColDef>();

            ColDefD[tVerkLog.deviceID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.sessID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.verkaufID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.version] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.Belegnr] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.firmenID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.kundenID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.kundenPos] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.abladeID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.Belegart] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkLog.fahrerID] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.Verkaufsdatum] = new ColDef(SqlDbType.DateTime);
            ColDefD[tVerkLog.Wertex] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkLog.Wertmwst] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkLog.Wertin] = new ColDef(SqlDbType.Float);
            ColDefD[tVerkLog.mwstCount] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.articleCount] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkLog.DRUCKKZ] = new ColDef(SqlDbType.Bit);
            ColDefD[tVerkLog.Storno] = new ColDef(SqlDbType.Bit);
            ColDefD[tVerkLog.SKZ] = new ColDef(SqlDbType.TinyInt);
            ColDefD[tVerkLog.changeDate] = new ColDef(SqlDbType.DateTime, true);
            ColDefD[tVerkLog.tourverkauf] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.belegTyp] = new ColDef(SqlDbType.Int);
            ColDefD[tVerkLog.hauptBelegnr] = new ColDef(SqlDbType.Int, true);
            ColDefD[tVerkLog.skonto] = new ColDef(SqlDbType.Float, true);
            ColDefD[tVerkLog.WertinNoSk] = new ColDef(SqlDbType.Float, true);
            ColDefD[tVerkLog.bestellID] = new ColDef(SqlDbType.Int, true);
            ColDefD[tVerkLog.zahlart] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tVerkLog.validGpsPosition] = new ColDef(SqlDbType.Bit, true);
            ColDefD[tVerkLog.customerZahlKondi] = new ColDef(SqlDbType.TinyInt, true);
            ColDefD[tVerkLog.email] = new ColDef(SqlDbType.NVarChar, 250, true);
            ColDefD[tVerkLog.sendEmail] = new ColDef(SqlDbType.Bit, true);

            // The key verkaufID plus version lets sale 42 appear as version 1 and version 2 in two
            // rows. Writing version 1 of sale 42 a second time would collide.
            var primaryKey = new List<Enum>()
            {
                tVerkLog.verkaufID
                ,tVerkLog.version
            };

            SQLCommandBuilderHelper.AddTableDef(DBTables.tVerkLog, ColDefD, primaryKey);
        }

        #endregion
    }
}

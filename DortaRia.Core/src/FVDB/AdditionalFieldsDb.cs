/*
 * Loads and saves the additional fields of a record, held in three tables: definitions
 * (tZusFeldDef), per-record templates (tZusFeldVorgabe) and entered values (tZusFeldWert). Loading
 * runs one joined query. A mapper turns each reader row into AdditionalField objects, expanding a
 * multi-value definition into one object per number; MapStatus translates the stored status and
 * MapViewLocations reads the bitmask columns. Saving groups fields by table type, prepares one
 * insert and one update command per group, and picks insert, update or both from each field's
 * status, optionally inserting a template row first. The two halves are linked through status:
 * what MapStatus hands out on load decides which write path a field takes on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;


using DortaRia.Common.DB.Enums;
using DortaRia.Core.ArtSet;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;

using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Common.MobileLogging;


namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// Uses DbBase for the connection, CreateCommand and DeviceId; every statement here touches
    /// only the tZusFeld tables.
    /// </summary>
    public class AdditionalFieldsDb : DbBase
    {
        public AdditionalFieldsDb(FahrverkDB coreDb) : base(coreDb)
        {
        }

        #region ++++++++++++++   require localization   ++++++++++++++++

        /// <summary>
        /// Appends to the list rather than replacing it, and creates it when null. extId1, extId2,
        /// tabType and viewLocations select the templates; extId3 narrows them only when nonzero.
        /// newExtId3 and newExtId4 are passed through to the mapper, which uses them for templates
        /// stored with 0/0 keys. Any exception is logged and swallowed, so the caller gets whatever
        /// was added before the failure.
        /// </summary>
        [LocalizationRequired(false)]
        public void LoadAdditionalFields(ref List<AdditionalField> fields, ZusFeldTabTyp tabType, int extId1, int extId2, int extId3, int newExtId3, int newExtId4, AdditionalFieldViewLocation viewLocations)
        {
            if (fields == null)
                fields = new List<AdditionalField>();

            try
            {
                // A template passes when all requested bits are set: with viewLocInt 5, a stored
                // value of 7 gives 7 & 5 = 5 and passes, while 4 gives 4 & 5 = 4 and is dropped.
                var viewLocInt = (int)viewLocations;

                using (var cmd = CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    var sb = new StringBuilder();
                    // The column order of this SELECT defines the indexes the mapper reads (0 anz
                    // through 17 readOnlyViewLocations); reordering or inserting a column here
                    // means shifting every index there.
                    sb.Append(@"SELECT tZusFeldVorgabe.anz, tZusFeldDef.label, tZusFeldVorgabe.mussEingabe,");
                    sb.Append(" tZusFeldDef.datenTyp, tZusFeldWert.nr, tZusFeldWert.wert,");
                    sb.Append(" tZusFeldWert.erfassungsart, tZusFeldWert.status,");
                    sb.Append(" tZusFeldVorgabe.extID3, tZusFeldVorgabe.extID4,tZusFeldVorgabe.feldTyp,");
                    sb.Append(" tZusFeldDef.minimum, tZusFeldDef.maximum,");
                    sb.Append(" tZusFeldDef.vorkomma, tZusFeldDef.nachkomma, tZusFeldDef.dataSource,");
                    sb.Append($" {DBStructure.tZusFeldDef.viewLocations}, {DBStructure.tZusFeldDef.readOnlyViewLocations}");
                    // The INNER JOIN drops templates whose definition is missing. The LEFT OUTER
                    // JOIN keeps templates without any value row, with the value columns as NULL,
                    // and gives one reader row per value row, so a definition with several numbers
                    // (nr) arrives as several rows.
                    sb.Append(" FROM  tZusFeldVorgabe INNER JOIN ");
                    sb.Append(" tZusFeldDef ON tZusFeldVorgabe.tabTyp = tZusFeldDef.tabTyp AND ");
                    sb.Append(@" tZusFeldVorgabe.feldTyp = tZusFeldDef.feldTyp LEFT OUTER JOIN");
                    sb.Append(@" tZusFeldWert ON tZusFeldVorgabe.tabTyp = tZusFeldWert.tabTyp AND ");
                    sb.Append(@" tZusFeldVorgabe.extID1 = tZusFeldWert.extID1 AND ");
                    sb.Append(@" tZusFeldVorgabe.extID2 = tZusFeldWert.extID2 AND ");
                    sb.Append(@" tZusFeldVorgabe.extID3 = tZusFeldWert.extID3 AND ");
                    sb.Append(@" tZusFeldVorgabe.extID4 = tZusFeldWert.extID4 AND ");
                    sb.Append(@" tZusFeldVorgabe.feldTyp = tZusFeldWert.feldTyp");
                    // The ids and table type go into the SQL text as integer literals, not
                    // parameters.
                    sb.Append(@" WHERE tZusFeldVorgabe.extID1=");
                    sb.Append(extId1);
                    sb.Append(@" AND tZusFeldVorgabe.extID2=");
                    sb.Append(extId2);
                    sb.Append(@" AND tZusFeldVorgabe.tabTyp=");
                    sb.Append((int)tabType);
                    sb.Append($" AND {DBStructure.tZusFeldDef.viewLocations} & {viewLocInt} = {viewLocInt} ");

                    // Zero means no filter on extID3, so templates for every extID3 under
                    // extId1/extId2 are returned.
                    if (extId3 != 0)
                    {
                        sb.Append(" AND tZusFeldVorgabe.extID3=" + extId3);
                    }
                    // Fields are added to the list in the definitions' sort order.
                    sb.Append(" ORDER BY " + DBStructure.tZusFeldDef.sortierung);
                    cmd.CommandText = sb.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The same list is passed on every row, so the mapper can find and
                            // update fields created by earlier rows of the same definition, or
                            // ones the caller put in the list.
                            MapReaderToAdditionalFieldItemAddToFieldsList(reader, fields, tabType, newExtId3, newExtId4);
                        }
                    }
                }

                // Reached only when every row was read without an exception.
                fields.AcceptChanges();
            }
            catch (Exception exc)
            {
                // Not rethrown; callers cannot tell a failed load from an empty result.
                Log.Error(exc);
            }
        }
       
        /// <summary>
        /// Writes value rows inside one transaction. When sqlTrans is given the caller owns it:
        /// nothing is committed here and errors are rethrown. Otherwise a local transaction is
        /// committed, or rolled back, logged and rethrown.
        /// </summary>
        [LocalizationRequired(false)]
        public void SaveAdditionalFields(List<AdditionalField> fields, int extId2, bool allowCreationFromTemplate, bool moveOneExtId, IDbTransaction sqlTrans = null)
        {
          
            // Created only for fields that need a new template row, and disposed in finally.
            IDbCommand updateTemplateCommand = null;
            var conn = CoreDb.GetDBConnection();

            // True means this method owns the transaction and must commit, roll back and dispose
            // it.
            var mustCommitTransaction = sqlTrans == null;
            if (mustCommitTransaction)
            {
                sqlTrans = conn.BeginTransaction();
            }


            try
            {
                // A null or empty list writes nothing, but a local transaction is still committed.
                if (fields != null && fields.Count > 0)
                {
                    // Table type is written into the command texts, so each group needs its own
                    // pair of commands.
                    var fieldsGroupedByTabTyp = fields.GroupBy(f => f.TabTyp);

                    foreach (var groupedFields in fieldsGroupedByTabTyp)
                    {
                        var zusFeldTabTyp = groupedFields.Key;

                        using (var insertCommand = conn.CreateCommand())
                        {
                            using (var updateCommand = conn.CreateCommand())
                            {


                                //INSERT
                                insertCommand.CommandType = CommandType.Text;
                                // Every command is bound to the same transaction, so a rollback
                                // undoes template, insert and update rows together.
                                insertCommand.Transaction = sqlTrans;

                                var sb = new StringBuilder();
                                sb.Append(@"INSERT INTO tZusFeldWert ");
                                sb.Append(@"(tabTyp, extID1, extID2, extID3, extID4, feldTyp, nr, wert, erfassungsart, status, changeDate)");
                                sb.Append(@" VALUES (");
                                sb.Append((byte)zusFeldTabTyp);
                                sb.Append(@",");
                                // DeviceId is written as extID1. The update's WHERE uses the same
                                // value, so saves only ever touch this device's rows.
                                sb.Append(DeviceId);
                                sb.Append(@",@extID2, @extID3, @extID4, @feldTyp, @nr, @wert, @erfassungsart, @status, datetime('now','localtime'));");
  

                                insertCommand.CommandText = sb.ToString();
                                // Add order fixes the indexes used when filling values below:
                                // extID2 0, extID3 1, extID4 2, feldTyp 3, nr 4, wert 5,
                                // erfassungsart 6, status 7.
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@extID2", SqlDbType.Int));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@extID3", SqlDbType.Int));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@extID4", SqlDbType.Int));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@feldTyp", DbType.Byte));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@nr", DbType.Byte));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@wert", SqlDbType.NVarChar, 50));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@erfassungsart", DbType.Byte));
                                insertCommand.Parameters.Add(DbParameterFactory.Create("@status", DbType.Byte));



                                //UPDATE
                                updateCommand.CommandType = CommandType.Text;
                                updateCommand.Transaction = sqlTrans;

                                var sb1 = new StringBuilder();
                                sb1.Append(@"Update tZusFeldWert ");
                                sb1.Append(@" SET wert=@wert,erfassungsart=@erfassungsart,status=@status,changeDate=datetime('now','localtime')");
                                sb1.Append(@" WHERE tabtyp=");
                                sb1.Append((byte)zusFeldTabTyp);
                                sb1.Append(@" AND extID1=");
                                sb1.Append(DeviceId);
                                // The WHERE names tabtyp, extID1 to extID4, feldtyp and nr. Any
                                // affected-row count other than 1 is treated as a failure further
                                // down.
                                sb1.Append(@" AND extID2=@extID2 AND extID3=@extID3 AND extID4=@extID4 AND feldtyp=@feldtyp AND nr=@nr");

                                updateCommand.CommandText = sb1.ToString();
                                // Index order here is wert 0, erfassungsart 1, status 2, extID2 3,
                                // extID3 4, extID4 5, feldtyp 6, nr 7, which is not the insert's
                                // order.
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@wert", SqlDbType.NVarChar, 50));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@erfassungsart", DbType.Byte));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@status", DbType.Byte));

                                updateCommand.Parameters.Add(DbParameterFactory.Create("@extID2", SqlDbType.Int));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@extID3", SqlDbType.Int));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@extID4", SqlDbType.Int));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@feldtyp", DbType.Byte));
                                updateCommand.Parameters.Add(DbParameterFactory.Create("@nr", DbType.Byte));


                                // Prepared once per table-type group and reused for every field in
                                // it with new parameter values.
                                updateCommand.Prepare();
                                insertCommand.Prepare();

                                // Decides whether to fall back to UPDATE; it is reset on the
                                // DbModified path and for other statuses, so DBNotExist and DbTemp
                                // always set it again.
                                bool CommandRowsAffectedMissing = false;
                                // Once false, the check at the end of the field loop throws and
                                // the whole save is aborted.
                                var allSaved = true;

                                foreach (var field in groupedFields)
                                {
                                    // A field with a null Wert is skipped completely, including
                                    // any template insert.
                                    if (field.Wert != null)
                                    {
                                        var dataStatus = field.Status;
                                        var wert = field.Wert;
                                        var erfcode = (byte)field.Erfassungsart;

                                        var extid3 = field.ExtID3;
                                        var extid4 = field.ExtID4;
                                        var feldtyp = field.Feldtyp;
                                        var i = field.Nr;

                                        var NewDataStore = (byte)field.NewDataStore;

                                        //if vorgabe new -> insert new vorgabe
                                        var anz = field.Anz;
                                        var mussEingabe = field.MussEingabe;


                                        // Shifts the keys one place left: a field with ExtID3 10
                                        // and ExtID4 20 is written with extID2 10, extID3 20,
                                        // extID4 0. The extId2 parameter itself is overwritten and
                                        // keeps that value for later fields.
                                        if (moveOneExtId)
                                        {
                                            extId2 = extid3;
                                            extid3 = extid4;
                                            extid4 = 0;
                                        }

                                        //insert new tZusFeldVorgabe              
                                        if (allowCreationFromTemplate && NewDataStore == (byte)StoreDataTyp.neueDaten)
                                        {
                                            // The template command is rebuilt for each field,
                                            // since extId2 and the table type are written into
                                            // its text.
                                            updateTemplateCommand?.Dispose();
                                            updateTemplateCommand = null;
                                            if (updateTemplateCommand == null)
                                            {
                                                updateTemplateCommand = CreateCommand();

                                                updateTemplateCommand.CommandType = CommandType.Text;
                                                updateTemplateCommand.Transaction = sqlTrans;

                                                var sb2 = new StringBuilder();
                                                sb2.Append(@"INSERT INTO tZusFeldVorgabe ");
                                                sb2.Append(@"(tabTyp, extID1, extID2, extID3, extID4, feldTyp, anz, mussEingabe, erfassungsart, changeDate)");
                                                sb2.Append(@" VALUES (");
                                                sb2.Append((byte)zusFeldTabTyp);
                                                sb2.Append(@",");
                                                sb2.Append(DeviceId);
                                                sb2.Append(@",");
                                                // extId2 goes into the text, after any moveOneExtId
                                                // shift, which is why the command cannot be reused
                                                // across fields.
                                                sb2.Append(extId2);
                                                sb2.Append(@",@extID3, @extID4, @feldTyp, @anz, @mussEingabe,");
                                                // Template rows are always written with the Manuell
                                                // capture type, whatever the field's own
                                                // Erfassungsart.
                                                sb2.Append((byte)ZusFeldErfassungsart.Manuell);
                                                sb2.Append(@",datetime('now','localtime'));");

                                                updateTemplateCommand.CommandText = sb2.ToString();
                                                updateTemplateCommand.Parameters.Add(DbParameterFactory.Create("@extID3", SqlDbType.Int));
                                                updateTemplateCommand.Parameters.Add(DbParameterFactory.Create("@extID4", SqlDbType.Int));
                                                updateTemplateCommand.Parameters.Add(DbParameterFactory.Create("@feldTyp", DbType.Byte));
                                                updateTemplateCommand.Parameters.Add(DbParameterFactory.Create("@anz", DbType.Byte));
                                                updateTemplateCommand.Parameters.Add(DbParameterFactory.Create("@mussEingabe", DbType.Boolean));
                                            }

                                            // Runs only for fields marked neueDaten. The loader
                                            // gives that mark to every number after the first of a
                                            // multi-value definition. Indexes follow Add order:
                                            // extID3, extID4, feldTyp, anz, mussEingabe.
                                            DbParameterFactory.GetParameter(updateTemplateCommand, 0).Value = extid3;
                                            DbParameterFactory.GetParameter(updateTemplateCommand, 1).Value = extid4;
                                            DbParameterFactory.GetParameter(updateTemplateCommand, 2).Value = feldtyp;
                                            DbParameterFactory.GetParameter(updateTemplateCommand, 3).Value = anz;
                                            DbParameterFactory.GetParameter(updateTemplateCommand, 4).Value = mussEingabe;

                                            // A count other than 1 sets allSaved to false.
                                            allSaved = updateTemplateCommand.ExecuteNonQuery() == 1;
                                        }

                                        //normale daten speichern
                                        //insert or update for additional field values (tZusFeldWert)
                                        switch (dataStatus)
                                        {
                                            // DbModified tries an INSERT first. If it throws, the
                                            // error is logged and the flag below sends the same
                                            // values through the UPDATE.
                                            case ZusFeldStatus.DbModified:
                                                {
                                                    DbParameterFactory.GetParameter(insertCommand, 0).Value = extId2;
                                                    DbParameterFactory.GetParameter(insertCommand, 1).Value = extid3;
                                                    DbParameterFactory.GetParameter(insertCommand, 2).Value = extid4;
                                                    DbParameterFactory.GetParameter(insertCommand, 3).Value = feldtyp;
                                                    DbParameterFactory.GetParameter(insertCommand, 4).Value = i;
                                                    DbParameterFactory.GetParameter(insertCommand, 5).Value = wert;
                                                    DbParameterFactory.GetParameter(insertCommand, 6).Value = erfcode;
                                                    DbParameterFactory.GetParameter(insertCommand, 7).Value = (byte)dataStatus;
                                                    try
                                                    {
                                                        allSaved = insertCommand.ExecuteNonQuery() == 1;
                                                        CommandRowsAffectedMissing = false;
                                                    }
                                                    catch (Exception exc)
                                                    {
                                                        Log.Error(exc);
                                                        CommandRowsAffectedMissing = true;
                                                    }
                                                    break;
                                                }
                                            // Loaded rows stored as DbModified come back as DbTemp
                                            // from MapStatus, so they take this branch and are
                                            // written by UPDATE only.
                                            case ZusFeldStatus.DBNotExist:
                                            case ZusFeldStatus.DbTemp:
                                                {
                                                    CommandRowsAffectedMissing = true;
                                                    break;
                                                }
                                            // Any other status writes nothing, and
                                            // CommandRowsAffectedMissing is cleared so no update
                                            // runs for this field.
                                            default:
                                                {
                                                    // Statuses such as DB and Neu land here. They are
                                                    // logged and nothing is written for the field.
                                                    Log.ErrorSwitchIncomplete(dataStatus, this, nameof(SaveAdditionalFields));
                                                    CommandRowsAffectedMissing = false;
                                                    break;
                                                }
                                        }

                                        // The status written is the field's current status byte,
                                        // unchanged.
                                        if (CommandRowsAffectedMissing)
                                        {
                                            DbParameterFactory.GetParameter(updateCommand, 0).Value = wert;
                                            DbParameterFactory.GetParameter(updateCommand, 1).Value = erfcode;
                                            DbParameterFactory.GetParameter(updateCommand, 2).Value = (byte)dataStatus;

                                            DbParameterFactory.GetParameter(updateCommand, 3).Value = extId2;
                                            DbParameterFactory.GetParameter(updateCommand, 4).Value = extid3;
                                            DbParameterFactory.GetParameter(updateCommand, 5).Value = extid4;
                                            DbParameterFactory.GetParameter(updateCommand, 6).Value = feldtyp;
                                            DbParameterFactory.GetParameter(updateCommand, 7).Value = i;

                                            allSaved = updateCommand.ExecuteNonQuery() == 1;

                                        }

                                        // Aborts the whole save; a local transaction is rolled
                                        // back and a caller's transaction gets the exception.
                                        if (!allSaved)
                                        {
                                            // Logged here as well, because a caller's transaction
                                            // gets the exception without the catch below logging
                                            // it.
                                            Log.Error($"{GetType().Name}.SaveAdditionalFields: Error saving additional fields to DB.");
                                            throw new InvalidOperationException($"{GetType().Name}.SaveAdditionalFields: Error saving additional fields to DB.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A caller's transaction is left open for the caller to commit.
                if (mustCommitTransaction)
                {
                    sqlTrans.Commit();
                }

                return;
              
            }
            catch (Exception exc)
            {
                // With a caller's transaction there is no log and no rollback here; the caller
                // decides what to do with the transaction.
                if (!mustCommitTransaction)
                {
                    throw;
                }

                Log.Error(exc);
                // Rolls back every template, insert and update row written in this call before
                // rethrowing.
                sqlTrans.Rollback();
                throw;
            }
            finally
            {
                if (mustCommitTransaction)
                {
                    // Only the local transaction is disposed; a caller's transaction stays usable.
                    sqlTrans.Dispose();
                    sqlTrans = null;
                }

                updateTemplateCommand?.Dispose();
            }
        }

        /// <summary>
        /// Turns one reader row into list entries. For anz 3 and a row holding nr 2 with value "x",
        /// it yields nr 1 and nr 3 as empty DB-status placeholders and nr 2 with "x" and the mapped
        /// status. A later row of the same definition with nr 3 finds the nr 3 placeholder and
        /// updates it through Change. A single-value definition always adds exactly one new field.
        /// </summary>
        private void MapReaderToAdditionalFieldItemAddToFieldsList(IDataReader reader, List<AdditionalField> fields, ZusFeldTabTyp tabTyp, int newExtId3, int newExtId4)
        {
            // The indexes follow the column order of the SELECT in LoadAdditionalFields.
            var numberOfValues = reader.GetByte(0);
            var label = reader.GetString(1);
            var musseingabe = reader.GetBoolean(2);
            var datenTyp = (ZusFeldDatenTyp)reader.GetByte(3);

            // NULL nr and value mean the LEFT JOIN found no value row; nr 0 then marks "no
            // number".
            var i = reader.IsDBNull(4) ? (byte)0 : reader.GetByte(4);
            var wert = reader.IsDBNull(5) ? null : reader.GetString(5);
            // Without a value row the capture type defaults to Manuell.
            var erfassungsart = !reader.IsDBNull(6) ? (ZusFeldErfassungsart)reader.GetByte(6) : ZusFeldErfassungsart.Manuell;

            // The status depends on whether a value was read; see MapStatus.
            var status = MapStatus(reader, 7, wert != null);

            var extID3 = reader.GetInt32(8);
            var extID4 = reader.GetInt32(9);
            var feldTyp = reader.GetByte(10);

            var min = reader.IsDBNull(11) ? 0 : reader.GetInt32(11);
            var max = reader.IsDBNull(12) ? 0 : reader.GetInt32(12);
            var lengthBeforePoint = reader.IsDBNull(13) ? (byte)0 : reader.GetByte(13);
            var lengthAfterPoint = reader.IsDBNull(14) ? (byte)0 : reader.GetByte(14);
            var dataSource = reader.IsDBNull(15) ? null : reader.GetString(15);

            //these might be null already because of a bug.
            var viewLocations = MapViewLocations(reader, 16, DBStructure.tZusFeldDef.viewLocations, tabTyp, feldTyp);
            var readOnlyViewLocations = MapViewLocations(reader, 17, DBStructure.tZusFeldDef.readOnlyViewLocations, tabTyp, feldTyp);

            var newDataStore = StoreDataTyp.normaleDaten;
            // A template stored with 0/0 keys is a generic one: it takes the caller's
            // newExtId3/newExtId4 and is marked neueDatenStore.
            if (extID3 == 0 && extID4 == 0)
            {
                extID3 = newExtId3;
                extID4 = newExtId4;
                newDataStore = StoreDataTyp.neueDatenStore;
            }

            if (numberOfValues > 1)
            {
                // False when there is no value row (nr 0) or the value is NULL; every number is
                // then created fresh from this row without a lookup.
                var hasData = (i != 0 && wert != null);

                // The byte counter wraps to 0 after 255, so the loop also stops when i1 becomes 0.
                for (byte i1 = 1; i1 <= numberOfValues && i1 != 0; i1++)
                {
                    AdditionalField newField = null;
                    if (hasData)
                    {
                        //get entry for current i; can be null if no value is in db for this field
                        newField = fields.FirstOrDefault(f => f.Matches(i1, feldTyp, extID3, extID4));
                    }

                    if (newField == null)
                    {
                        //add field in case of i==0 or no data exists in db for this number value
                        //assign the values to the fields, but the value only to the list element with nr==i
#pragma warning disable S2583 // Conditionally executed code should be reachable
                        if (i == i1 || !hasData)
                        {
                            newField = new AdditionalField(i1, feldTyp, extID3, extID4, datenTyp, musseingabe, label, wert, status, erfassungsart, newDataStore, numberOfValues, min, max, lengthBeforePoint, lengthAfterPoint, dataSource, tabTyp, viewLocations, readOnlyViewLocations);
                        }
                        else
                        {
                            // A number without its own value gets an empty placeholder with DB
                            // status and Manuell capture, so the list always holds all anz
                            // numbers.
                            newField = new AdditionalField(i1, feldTyp, extID3, extID4, datenTyp, musseingabe, label, null, ZusFeldStatus.DB, ZusFeldErfassungsart.Manuell, newDataStore, numberOfValues, min, max, lengthBeforePoint, lengthAfterPoint, dataSource, tabTyp, viewLocations, readOnlyViewLocations);
                        }
#pragma warning restore S2583 // Conditionally executed code should be reachable


                        fields.Add(newField);
                    }
                    else
                    {
                        //update object anyway - must be done, as the model has to be updated with the database, 
                        //otherwise the operations afterwards might behave wrong.
                        if (i == i1)
                        {
                            // Only the number this row's value belongs to is refreshed; other
                            // existing numbers keep the values from their own rows.
                            newField.Change(datenTyp, musseingabe, label, wert, status, erfassungsart, newDataStore, numberOfValues, min, max, lengthBeforePoint, lengthAfterPoint, dataSource, viewLocations, readOnlyViewLocations);
                        }
                    }
                    // Only the first number keeps the row's store type; every later number is
                    // neueDaten, which makes SaveAdditionalFields insert a template row for it
                    // when allowed.
                    newDataStore = StoreDataTyp.neueDaten;
                }
            }
            else
            {
                // Handles anz 0 or 1.
                var numberOfValuesInDatabase = numberOfValues;

                //this might happen because of a bug in earlier versions. This can be ignored.
                if (i > 1)
                {
                    // For example anz 1 with a stored nr 3 gives a field with number 3 instead of
                    // 1.
                    numberOfValuesInDatabase = i;
                    Log.Error("AdditionalFieldsDb.LoadAdditionalFields: Value from tZusFeldWert.nr > 1. This should not happen anymore.");
                }

                //assign values of numberOfValuesInDatabase field to a single field with Nr=1.
                var field = new AdditionalField(numberOfValuesInDatabase, feldTyp, extID3, extID4, datenTyp, musseingabe, label, wert, status, erfassungsart, newDataStore, numberOfValues, min, max, lengthBeforePoint, lengthAfterPoint, dataSource, tabTyp, viewLocations, readOnlyViewLocations);

                fields.Add(field);
            }
        }

        #endregion

        #region ++++++++++++++   do not require localization   ++++++++++++++++

        /// <summary>
        /// Maps the stored status to the in-memory one. NULL means no value row, or no status in
        /// it: Neu if a value was read, otherwise DB. Stored DB becomes Neu and stored DbModified
        /// becomes DbTemp. Neu, DbTemp and DBNotExist pass unchanged. Any other value is logged and
        /// returned as read.
        /// </summary>
        private ZusFeldStatus MapStatus(IDataReader reader, int columnIndex, bool hasValue)
        {
            ZusFeldStatus status;
            if (reader.IsDBNull(columnIndex))
            {
                status = hasValue ? ZusFeldStatus.Neu : ZusFeldStatus.DB;
            }
            else
            {
                status = (ZusFeldStatus)reader.GetByte(columnIndex);

                //status in database is always DB or DbModified in case of value exists in tRestfahrzeug
                //we need to handle other that have no tRestfahrzeug value
                if (status == ZusFeldStatus.DB)
                {
                    status = ZusFeldStatus.Neu;
                }
                else if (status == ZusFeldStatus.DbModified)
                {
                    status = ZusFeldStatus.DbTemp;
                }
                else if (status == ZusFeldStatus.Neu || status == ZusFeldStatus.DbTemp || status == ZusFeldStatus.DBNotExist)
                {
                    //ok
                }
                else
                {
                    Log.ErrorSwitchIncomplete(status, this, nameof(MapStatus));
                }
            }

            return status;
        }

        /// <summary>
        /// Reads a bitmask column. A NULL column becomes Nowhere and is logged, naming the column
        /// (zusFeldDef), the table type and the field type so the broken definition can be found.
        /// </summary>
        private AdditionalFieldViewLocation MapViewLocations(IDataReader reader, int columnIndex, DBStructure.tZusFeldDef zusFeldDef, ZusFeldTabTyp tabTyp, byte feldTyp)
        {
            AdditionalFieldViewLocation viewLocations;
            if (!reader.IsDBNull(columnIndex))
            {
                viewLocations = (AdditionalFieldViewLocation)reader.GetInt32(columnIndex);
            }
            else
            {
                viewLocations = AdditionalFieldViewLocation.Nowhere;
                Log.Error($"{nameof(AdditionalFieldsDb)}.{nameof(MapViewLocations)}: {zusFeldDef} is NULL. {DBStructure.tZusFeldDef.tabTyp}: {tabTyp}{DBStructure.tZusFeldDef.feldTyp}: {feldTyp}");
            }

            return viewLocations;
        }

        #endregion
    }
}

/*
 * Static database access for assessment forms and their results. Every method gets its IDBManager
 * from FvRegistry through Db and builds its SQL with SQLSelect, SqlInsert or a raw command.
 * LoadAssessmentForm runs four queries and assembles sections, fields and options in memory.
 * LoadLastAssessmentResults keeps one result per form, and SaveAssessmentResult writes one header
 * row and one row per visible answer in a single transaction.
 */
using System.Data;
using System.Drawing;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Assessment.Data;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using Newtonsoft.Json;

namespace DortaRia.Core.Assessment
{
    /// <summary>Assessment forms (tAssessmentForm, -Section, -Field, -FieldOption) and their results.</summary>
    public static class AssessmentDb
    {
        /// <summary>
        /// Db is resolved anew on each access; SaveAssessmentResult reads it once so that the
        /// connection, session and device all come from one manager.
        /// </summary>
        private static IDBManager Db => FvRegistry.Resolve<IDBManager>();

        public static string LoadAssessmentName(int formId)
        {
            using (var select = new SQLSelect(Db.GetDBConnection()))
            {
                select.SELECT(tAssessmentForm.name);
                select.WHERE().EQUAL(tAssessmentForm.id, formId);
                // Only the first matching row is read; the result is null when no form has this
                // id, and LoadAssessmentForm takes a null to mean there is no form.
                using (var reader = select.Do())
                    return reader.Read() ? reader.GetString(tAssessmentForm.name, null) : null;
            }
        }

        /// <summary>The form with its sections, fields and options in their order; null when there is no such form.</summary>
        public static AssessmentForm LoadAssessmentForm(int formId)
        {
            // The name query doubles as the existence check, so a missing form costs one query
            // instead of four.
            var name = LoadAssessmentName(formId);
            if (name == null)
                return null;

            var form = new AssessmentForm { Id = formId, Name = name };
            var conn = Db.GetDBConnection();
            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tAssessmentSection.id, tAssessmentSection.name, tAssessmentSection.condition);
                select.WHERE().EQUAL(tAssessmentSection.formID, formId);
                // Sections follow sequenceNo, and fields are later split among them in their own
                // sequenceNo order, so the form keeps its layout.
                select.ORDERBY(tAssessmentSection.sequenceNo, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        form.Sections.Add(new AssessmentSection
                        {
                            Id = reader.GetInt32(tAssessmentSection.id, 0),
                            Name = reader.GetString(tAssessmentSection.name, ""),
                            Condition = reader.GetString(tAssessmentSection.condition, null),
                        });
                }
            }

            // Fields are gathered into a flat list first, because options attach to them by
            // section and field id before the fields are split among sections at the end.
            var fields = new List<AssessmentField>();
            using (var select = new SQLSelect(conn))
            {
                select.SELECT(tAssessmentField.sectionID, tAssessmentField.id, tAssessmentField.name, tAssessmentField.type,
                    tAssessmentField.unit, tAssessmentField.variableName, tAssessmentField.condition);
                select.WHERE().EQUAL(tAssessmentField.formID, formId);
                select.ORDERBY(tAssessmentField.sequenceNo, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        fields.Add(new AssessmentField
                        {
                            SectionId = reader.GetInt32(tAssessmentField.sectionID, 0),
                            Id = reader.GetInt32(tAssessmentField.id, 0),
                            Name = reader.GetString(tAssessmentField.name, ""),
                            Type = (AssessmentFieldType)reader.GetInt32(tAssessmentField.type, 0),
                            Unit = reader.GetString(tAssessmentField.unit, null),
                            VariableName = reader.GetString(tAssessmentField.variableName, null),
                            Condition = reader.GetString(tAssessmentField.condition, null),
                        });
                }
            }

            using (var select = new SQLSelect(conn))
            {
                // There is no ORDERBY, so each field's options come in whatever order the database
                // returns them.
                select.SELECT(tAssessmentFieldOption.sectionID, tAssessmentFieldOption.fieldID, tAssessmentFieldOption.id, tAssessmentFieldOption.name);
                select.WHERE().EQUAL(tAssessmentFieldOption.formID, formId);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // A field is identified by the pair of section id and field id, and the
                        // field list is scanned once for every option row.
                        var field = fields.FirstOrDefault(f => f.SectionId == reader.GetInt32(tAssessmentFieldOption.sectionID, 0)
                                                               && f.Id == reader.GetInt32(tAssessmentFieldOption.fieldID, 0));
                        // An option whose field was not loaded is dropped.
                        if (field == null)
                            continue;
                        // Options stays null for a field with no option rows; it does not become
                        // an empty list.
                        field.Options ??= new List<AssessmentFieldOption>();
                        field.Options.Add(new AssessmentFieldOption
                        {
                            Id = reader.GetInt32(tAssessmentFieldOption.id, 0),
                            Name = reader.GetString(tAssessmentFieldOption.name, ""),
                        });
                    }
                }
            }

            // A field whose section id matches no loaded section ends up in no section; Where
            // keeps the sequenceNo order.
            foreach (var section in form.Sections)
                section.Fields = fields.Where(f => f.SectionId == section.Id).ToList();
            return form;
        }

        /// <summary>The newest stored result of each form.</summary>
        public static List<AssessmentResult> LoadLastAssessmentResults()
        {
            // formId travels beside each result only for the grouping below; AssessmentResult
            // itself gets no form id here.
            var results = new List<(int formId, AssessmentResult result)>();
            using (var select = new SQLSelect(Db.GetDBConnection()))
            {
                select.SELECT(tAssessmentResult.deviceID, tAssessmentResult.sessID, tAssessmentResult.id, tAssessmentResult.formID);
                // There is no WHERE, so results of every session and device are read. The sort set
                // here decides which row each group's First picks below.
                select.ORDERBY(tAssessmentResult.deviceDate, false);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        results.Add((reader.GetInt32(tAssessmentResult.formID, 0), new AssessmentResult
                        {
                            DeviceID = reader.GetInt32(tAssessmentResult.deviceID, 0),
                            SessID = reader.GetInt32(tAssessmentResult.sessID, 0),
                            Id = reader.GetInt32(tAssessmentResult.id, 0),
                        }));
                }
            }
            // GroupBy keeps source order inside each group. For example, the rows (form 3, id 7),
            // (form 5, id 2) and (form 3, id 4) yield id 7 for form 3 and id 2 for form 5, in that
            // order.
            return results.GroupBy(r => r.formId).Select(g => g.First().result).ToList();
        }

        /// <summary>
        /// Stores the answers as a new result of this session. A delivery or loading point result
        /// names the stop (order or loading and its position) it was made at.
        /// </summary>
        public static void SaveAssessmentResult(IWorkContext workContext, AssessmentForm form, AssessmentResultType type)
        {
            var db = Db;
            var conn = db.GetDBConnection();
            var sessId = db.GetSessID();
            var deviceId = db.GetDeviceID();
            // A General result never reads the view parameter; for the other types a missing tour
            // position gives null, which is stored as zeros below.
            var stop = type == AssessmentResultType.General ? null : workContext.GetViewParameterOrDefault<TourPosition>(ViewParameter.TourPosition);

            // The id lookup and all inserts share this transaction, so the header and the answers
            // are committed together; leaving the block through an exception disposes the
            // transaction uncommitted.
            using (var transaction = conn.BeginTransaction())
            {
                int id;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Ids are counted per session: existing ids 1, 2 and 5 give 6, and a session
                    // with no results gets 1 through IFNULL.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tAssessmentResult.id}), 0) + 1 FROM {DBTables.tAssessmentResult} WHERE {tAssessmentResult.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                    // ExecuteScalar returns an object whose numeric type depends on the provider,
                    // so Convert turns it into an int.
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = new SqlInsert(conn, DBTables.tAssessmentResult))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tAssessmentResult.deviceID, deviceId);
                    insert.Set(tAssessmentResult.sessID, sessId);
                    insert.Set(tAssessmentResult.id, id);
                    insert.Set(tAssessmentResult.type, (int)type);
                    // extID1 and extID2 hold the stop's DataId and DataPos; both are 0 for a
                    // General result or when no tour position is set.
                    insert.Set(tAssessmentResult.extID1, stop?.DataId ?? 0);
                    insert.Set(tAssessmentResult.extID2, stop?.DataPos ?? 0);
                    insert.Set(tAssessmentResult.formID, form.Id);
                    insert.Set(tAssessmentResult.deviceDate, DateTime.Now);
                    insert.SetCurrentDate(tAssessmentResult.changeDate);
                    insert.Set(tAssessmentResult.skz, 0);
                    insert.Run();
                }

                // Answers in hidden sections or hidden fields are not saved, even when a result
                // was entered.
                foreach (var result in form.Sections.Where(s => s.Visible).SelectMany(s => s.Fields).Where(f => f.Visible && f.Result != null).Select(f => f.Result))
                {
                    using (var insert = new SqlInsert(conn, DBTables.tAssessmentResultField))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tAssessmentResultField.deviceID, deviceId);
                        insert.Set(tAssessmentResultField.sessID, sessId);
                        // Each answer row points to its header through the same device id, session
                        // id and result id.
                        insert.Set(tAssessmentResultField.resultID, id);
                        insert.Set(tAssessmentResultField.sectionID, result.SectionId);
                        insert.Set(tAssessmentResultField.fieldID, result.FieldId);
                        insert.Set(tAssessmentResultField.optionID, result.OptionId);
                        insert.Set(tAssessmentResultField.valueText, result.ValueText);
                        // Points are stored as UTF-8 JSON holding an array of [x, y] pairs, so
                        // (1.5, 2.5) and (3.5, 4.5) become [[1.5,2.5],[3.5,4.5]].
                        insert.Set(tAssessmentResultField.valueData, result.ValuePointF == null ? null
                            : System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result.ValuePointF.Select(p => new[] { p.X, p.Y }))));
                        insert.Run();
                    }
                }
                transaction.Commit();
            }
        }
    }
}

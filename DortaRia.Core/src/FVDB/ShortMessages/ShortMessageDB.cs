/*
 * Reads and changes the device's short messages for the message screens. GetShortMessages derives
 * each message's read and answer state from its stored columns, and ShortMessageExists builds on
 * that result. Every write sets skz to 0 so the export sends the change, and CleanupShortMessages
 * later deletes archived messages once skz is no longer 0. The reply date first records when the
 * message was opened and is overwritten when the message is answered.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Events;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.ShortMessages
{
    /// <summary>
    /// The short messages (tShortMessage) with their answer options (tShortMessageOptions). Reading,
    /// answering, sending and archiving mark a message changed (skz 0) so the next export sends it.
    /// </summary>
    public class ShortMessageDB
    {
        /// <summary>
        /// Resolved on each use, so the class always works with the manager currently registered.
        /// </summary>
        private static IDBManager Db => FvRegistry.Resolve<IDBManager>();

        private static System.Data.IDbConnection Connection => Db.GetDBConnection();

        /// <summary>The messages not archived; incoming ones are read once opened, outgoing ones always.</summary>
        public List<ShortMessage> GetShortMessages()
        {
            // Ids of the messages that offer answer options; only these can wait for a response.
            var optionMessages = new HashSet<int>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tShortMessageOptions.messageID);
                select.Distinct = true;
                // Distinct, since one message can have several options.
                optionMessages.UnionWith(select.ExecuteQuerySingleColumn<int>());
            }

            var messages = new List<ShortMessage>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tShortMessage.id, tShortMessage.title, tShortMessage.message, tShortMessage.sendDate, tShortMessage.result,
                    tShortMessage.replyDate, tShortMessage.replyText, tShortMessage.direction, tShortMessage.archived);
                select.ORDERBY(tShortMessage.sendDate, false);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // Archived messages are skipped here rather than in the query, as the flag
                        // can be stored in several forms; IsSet accepts "1" or "true" in any case.
                        if (IsSet(reader.GetString(tShortMessage.archived, null)))
                            continue;
                        var message = new ShortMessage
                        {
                            ID = reader.GetInt32(tShortMessage.id, 0),
                            Heading = reader.GetString(tShortMessage.title, ""),
                            Text = reader.GetString(tShortMessage.message, ""),
                            SendDate = reader.GetDateTime(tShortMessage.sendDate, DateTime.MinValue),
                            ReplyText = reader.GetString(tShortMessage.replyText, null),
                            Direction = (ShortMessageDirection)reader.GetInt32(tShortMessage.direction, (int)ShortMessageDirection.Incoming),
                        };
                        // A missing reply date stays null, so the message counts as not opened.
                        var replyDate = reader.GetDateTimeOrDBNull(tShortMessage.replyDate);
                        message.ReplyDate = replyDate is DateTime d ? d : (DateTime?)null;
                        // Answered means an option was chosen (result not 0) or a text was typed.
                        bool answered = reader.GetInt32(tShortMessage.result, 0) != 0 || message.ReplyText != null;
                        message.Read = message.Direction == ShortMessageDirection.Outgoing || message.ReplyDate != null;
                        // Example: an incoming message with options, opened but not answered, is
                        // WaitingForResponse; after SaveShortMessageAnswer it is Read; one without
                        // options is Unread until it is opened.
                        message.State = message.Direction == ShortMessageDirection.Incoming && optionMessages.Contains(message.ID) && !answered
                            ? ShortMessageState.WaitingForResponse
                            : message.Read ? ShortMessageState.Read : ShortMessageState.Unread;
                        messages.Add(message);
                    }
                }
            }

            return messages;
        }

        private static bool IsSet(string flag) => flag == "1" || string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase);

        /// <summary>An incoming message not archived that was not opened yet exists.</summary>
        public bool ShortMessageExists() =>
            GetShortMessages().Any(m => m.Direction == ShortMessageDirection.Incoming && (!m.Read || m.State == ShortMessageState.WaitingForResponse));

        /// <summary>The answers the message offers, in their order.</summary>
        public List<(int Id, string Text)> GetShortMessageOptions(int messageId)
        {
            var options = new List<(int Id, string Text)>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tShortMessageOptions.id, tShortMessageOptions.optiontext);
                select.WHERE().EQUAL(tShortMessageOptions.messageID, messageId);
                select.ORDERBY(tShortMessageOptions.id, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                        options.Add((reader.GetInt32(tShortMessageOptions.id, 0), reader.GetString(tShortMessageOptions.optiontext, "")));
                }
            }

            return options;
        }

        /// <summary>Keeps when the message was first opened.</summary>
        public void SetShortMessageRead(int messageId)
        {
            using (var update = new SqlUpdate(Connection, DBTables.tShortMessage))
            {
                // The reply date also serves as the time the message was opened; it is what makes
                // an incoming message count as read.
                update.Set(tShortMessage.replyDate, DateTime.Now);
                update.Set(tShortMessage.skz, 0);
                update.SetCurrentDate(tShortMessage.changeDate);
                update.SetCondition(tShortMessage.id, messageId);
                // Only a message not opened yet is stamped, so later openings change nothing and
                // do not mark the message for the export again.
                update.SetCondition(tShortMessage.replyDate, null);
                update.Execute();
            }
        }

        /// <summary>Stores the chosen option and the typed answer and reports the answer as an event.</summary>
        public void SaveShortMessageAnswer(int messageId, int resultId, string replyText)
        {
            using (var update = new SqlUpdate(Connection, DBTables.tShortMessage))
            {
                update.Set(tShortMessage.result, resultId);
                update.Set(tShortMessage.replyText, replyText);
                // Answering also sets the reply date, so an answered message counts as read even
                // if it was never stamped when opened.
                update.Set(tShortMessage.replyDate, DateTime.Now);
                // The answering driver is stored with the answer, or 0 without active data.
                update.Set(tShortMessage.fahrerID, FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
                update.Set(tShortMessage.skz, 0);
                update.SetCurrentDate(tShortMessage.changeDate);
                update.SetCondition(tShortMessage.id, messageId);
                update.Execute();
            }

            // The km reading comes from the GPS log only when the manager is a FahrverkDB that has
            // one; otherwise the event reports 0.
            var gps = (Db as FahrverkDB)?.gpsDB;
            FvRegistry.Resolve<FVEvents>()?.ShortMessageResult(messageId, resultId, gps?.GetKMStand() ?? 0m,
                FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
        }

        /// <summary>Stores a message of the driver to the dispatcher; returns its id (device messages count down from -1).</summary>
        public int SendShortMessage(string title, string message)
        {
            int id;
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tShortMessage.id);
                select.WHERE().SMALLER(tShortMessage.id, 0);
                select.ORDERBY(tShortMessage.id, true);
                select.TopSelect = 1;
                // With ascending order the lowest id comes first: with -1 to -3 present, the new
                // id is -4; with none present, the null becomes 0 and the first id is -1.
                id = (select.ExecuteScalar<int>() ?? 0) - 1;
            }

            using (var insert = new SqlInsert(Connection, DBTables.tShortMessage))
            {
                insert.Set(tShortMessage.deviceID, Db.GetDeviceID());
                insert.Set(tShortMessage.id, id);
                insert.Set(tShortMessage.title, title);
                insert.Set(tShortMessage.message, message);
                insert.Set(tShortMessage.sendDate, DateTime.Now);
                insert.Set(tShortMessage.fahrerID, FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
                insert.Set(tShortMessage.sessID, Db.GetSessID());
                insert.Set(tShortMessage.skz, 0);
                // As outgoing and with archived 0, the message is listed by GetShortMessages and
                // counts as read at once.
                insert.Set(tShortMessage.direction, (int)ShortMessageDirection.Outgoing);
                insert.Set(tShortMessage.archived, 0);
                insert.SetCurrentDate(tShortMessage.changeDate);
                insert.Run();
            }

            return id;
        }

        public void SetShortMessageArchived(int messageId)
        {
            using (var update = new SqlUpdate(Connection, DBTables.tShortMessage))
            {
                // Archiving hides the message from GetShortMessages; with skz 0 the export sends
                // the archived state, and only after that does CleanupShortMessages delete it.
                update.Set(tShortMessage.archived, 1);
                update.Set(tShortMessage.skz, 0);
                update.SetCurrentDate(tShortMessage.changeDate);
                update.SetCondition(tShortMessage.id, messageId);
                update.Execute();
            }
        }
    }
}

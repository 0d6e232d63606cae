/*
 * Stores delivery authorizations and links orders to them. CreateDeliveryAuthorization does its id
 * lookup, header insert and order updates in one transaction on a single connection. It tells the
 * live data sender about the change only after the commit. SetCompetentPersonNotAvailable builds
 * the order list from the current tour position and calls it with the not-available state, using
 * this instance's device and session.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.FVDB.DeliveryAuthorization
{
    /// <summary>
    /// Delivery authorizations (tDeliveryAuthorization): whether a competent person allowed the
    /// delivery of the orders; each order points to its authorization.
    /// </summary>
    public class DeliveryAuthorizationDB : DbBase
    {
        public DeliveryAuthorizationDB(IDBManager dbManager) : base(dbManager)
        {
        }

        /// <summary>Stores the authorization, links the orders to it and returns its id.</summary>
        public int CreateDeliveryAuthorization(int deviceId, int sessId, List<DeliveryAuthorizationOrder> orders,
            DeliveryAuthorizationState state, IWorkContext workContext)
        {
            // The connection is read once, so the transaction and every command below run on the
            // same connection.
            var conn = Connection;
            using (var transaction = conn.BeginTransaction())
            {
                int id;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // The next id is counted per session: the highest id plus one, and IFNULL
                    // makes the first one 1. For example, existing ids 1 to 3 give 4. The session
                    // is passed as a parameter.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tDeliveryAuthorization.id}), 0) + 1 FROM {DBTables.tDeliveryAuthorization} WHERE {tDeliveryAuthorization.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = new SqlInsert(conn, DBTables.tDeliveryAuthorization))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tDeliveryAuthorization.deviceID, deviceId);
                    insert.Set(tDeliveryAuthorization.sessID, sessId);
                    insert.Set(tDeliveryAuthorization.id, id);
                    insert.Set(tDeliveryAuthorization.state, (int)state);
                    // deviceDate is the local DateTime.Now; changeDate comes from SetCurrentDate.
                    insert.Set(tDeliveryAuthorization.deviceDate, DateTime.Now);
                    insert.Set(tDeliveryAuthorization.skz, 0);
                    insert.SetCurrentDate(tDeliveryAuthorization.changeDate);
                    insert.Run();
                }

                // A null order list is treated as empty, so only the header row is written.
                foreach (var order in orders ?? new List<DeliveryAuthorizationOrder>())
                {
                    using (var update = new SqlUpdate(conn, DBTables.tBestellung))
                    {
                        update.SetTransaction(transaction);
                        update.Set(tBestellung.deliveryAuthSessID, sessId);
                        update.Set(tBestellung.deliveryAuthID, id);
                        update.Set(tBestellung.skz, 0);
                        // An order is found by both its id and its tour. If nothing matches,
                        // Execute changes no rows and no error is raised.
                        update.SetCondition(tBestellung.id, order.Id);
                        update.SetCondition(tBestellung.tourID, order.TourId);
                        update.Execute();
                    }
                }

                // Nothing is committed until every step has succeeded. An exception before this
                // line leaves the using block without a commit, and disposing an uncommitted
                // ADO.NET transaction rolls it back.
                transaction.Commit();
                // The notification comes only after the commit; a missing context, DB or sender
                // skips it.
                workContext?.DB?.LiveDataSender?.DataHasChanged();
                return id;
            }
        }

        /// <summary>Records for the current order that no competent person was there to authorize it.</summary>
        public int SetCompetentPersonNotAvailable(IWorkContext workContext)
        {
            // If there is no tour position, an authorization is still created, but with no orders
            // linked.
            var tourPosition = workContext.GetViewParameter<TourPosition>(ViewParameter.TourPosition);
            var orders = new List<DeliveryAuthorizationOrder>();
            if (tourPosition != null)
                orders.Add(new DeliveryAuthorizationOrder(tourPosition));
            return CreateDeliveryAuthorization(DeviceId, SessId, orders, DeliveryAuthorizationState.CompetentPersonNotAvailable, workContext);
        }
    }
}

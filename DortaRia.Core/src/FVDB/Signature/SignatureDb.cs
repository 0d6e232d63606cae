using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Signature
{
    /// <summary>
    /// Signatures (tSignatur: kind, two keys, up to two images with the signers' names); a newer
    /// signature of the same kind and keys replaces the older one.
    /// </summary>
    public static class SignatureDb
    {
        private static IDBManager Db => FvRegistry.Resolve<IDBManager>();

        /// <summary>The customer's and the driver's signature at the end of a sale; the receipt goes by e-mail when an address is given.</summary>
        public static void SaveSaleEndSignature(int verkaufId, byte[] customerSignature, byte[] delivererSignature, string email,
            string customerName, string delivererName)
        {
            Save(SignatureType.Sale, verkaufId, 0, customerSignature, delivererSignature, customerName, delivererName);
            if (string.IsNullOrWhiteSpace(email))
                return;
            using (var update = new SqlUpdate(Db.GetDBConnection(), DBTables.tVerkauf))
            {
                update.Set(tVerkauf.email, email.Trim());
                update.Set(tVerkauf.sendEmail, true);
                update.Set(tVerkauf.SKZ, (byte)0);
                update.SetCurrentDate(tVerkauf.changeDate);
                update.SetCondition(tVerkauf.id, verkaufId);
                update.Execute();
            }
        }

        /// <summary>The name the sale was signed with (the customer's), null when it was not signed.</summary>
        public static string LoadSaleEndSignerName(int verkaufId)
        {
            using (var select = new SQLSelect(Db.GetDBConnection()))
            {
                select.SELECT(tSignatur.sign1Name);
                select.WHERE().EQUAL(tSignatur.typ, (int)SignatureType.Sale).AND().EQUAL(tSignatur.ext1, verkaufId);
                return select.ExecuteQuerySingleColumn<string>().FirstOrDefault();
            }
        }

        /// <summary>The signature confirming a tour's summary.</summary>
        public static void SaveTourSummarySignature(int tourId, byte[] signature, string signatoryName) =>
            Save(SignatureType.TourEnd, tourId, 0, signature, null, signatoryName, null);

        /// <summary>The competent person's signature of a delivery authorization.</summary>
        public static void SaveDeliveryAuthorizationSignature(int deliveryAuthorizationId, int sessId, byte[] signature, string signatoryName) =>
            Save(SignatureType.DeliveryAuthorization, deliveryAuthorizationId, sessId, signature, null, signatoryName, null);

        private static void Save(SignatureType type, int ext1, int ext2, byte[] sign1, byte[] sign2, string sign1Name, string sign2Name)
        {
            var conn = Db.GetDBConnection();
            using (var transaction = conn.BeginTransaction())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    cmd.CommandText = $"DELETE FROM {DBTables.tSignatur} WHERE {tSignatur.typ} = @typ AND {tSignatur.ext1} = @ext1 AND {tSignatur.ext2} = @ext2";
                    cmd.Parameters.Add(DbParameterFactory.Create("@typ", (int)type));
                    cmd.Parameters.Add(DbParameterFactory.Create("@ext1", ext1));
                    cmd.Parameters.Add(DbParameterFactory.Create("@ext2", ext2));
                    cmd.ExecuteNonQuery();
                }

                using (var insert = new SqlInsert(conn, DBTables.tSignatur))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tSignatur.deviceID, Db.GetDeviceID());
                    insert.Set(tSignatur.typ, (int)type);
                    insert.Set(tSignatur.ext1, ext1);
                    insert.Set(tSignatur.ext2, ext2);
                    insert.Set(tSignatur.sign1, sign1);
                    insert.Set(tSignatur.sign2, sign2);
                    insert.Set(tSignatur.sign1Name, sign1Name);
                    insert.Set(tSignatur.sign2Name, sign2Name);
                    insert.SetCurrentDate(tSignatur.changeDate);
                    insert.Run();
                }

                transaction.Commit();
            }
        }
    }
}

/*
 * Declares table structures as data. Each Create_ helper maps a table's column enum members to
 * ColDef type descriptions, lists the primary-key columns, and registers both with the given
 * SQLCommandBuilder through AddTableDef. The helpers keep no state of their own and touch only the
 * builder passed in. The static field holds a builder that CreateTableDef produces once, during
 * type initialization. No primary-key column in these helpers is built with a trailing true
 * argument to ColDef.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Core.Extension;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.DBStructure
{
    public partial class DBManageTable
    {
        /// <summary>
        /// This builder is created once, when the class is first initialized, and is shared by
        /// every later caller. The field stays null until CreateTableDef returns, so any helper
        /// that runs during that call must use its builder parameter instead of this field.
        /// </summary>
        private static readonly SQLCommandBuilder _sqlCommandBuilderHelper = CreateTableDef();

        #region Table-Create-Helper
        /// <summary>
        /// Both columns form the key, so a given pair of blendID and partArtikelID can be stored
        /// only once, and the table has no non-key columns.
        /// </summary>
        private static void Create_tArtikelBlendPart(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            // Keys are boxed enum members. A duplicate key in this initializer throws
            // ArgumentException from Dictionary.Add when the method runs, before AddTableDef is
            // reached.
            var columns = new Dictionary<Enum, ColDef>
            {
                {tArtikelBlendPart.blendID, new ColDef(SqlDbType.Int)},
                {tArtikelBlendPart.partArtikelID, new ColDef(SqlDbType.Int)},
            };

            var pk = new List<Enum>
            {
                tArtikelBlendPart.blendID,
                tArtikelBlendPart.partArtikelID,
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tArtikelBlendPart, columns, pk);
        }

        /// <summary>
        /// deviceID is a column but is not in the key. Two rows that differ only in deviceID
        /// therefore share the same tourID, beladungID and blendID key.
        /// </summary>
        private static void Create_tTourBeladungBlend(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tTourBeladungBlend.deviceID, new ColDef(SqlDbType.Int)},
                {tTourBeladungBlend.tourID, new ColDef(SqlDbType.Int)},
                {tTourBeladungBlend.beladungID, new ColDef(SqlDbType.Int)},

                {tTourBeladungBlend.blendID, new ColDef(SqlDbType.Int)},
            };

            var pk = new List<Enum>
            {
                tTourBeladungBlend.tourID,
                tTourBeladungBlend.beladungID,
                tTourBeladungBlend.blendID,
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tTourBeladungBlend, columns, pk);
        }


        /// <summary>
        /// The key is a single uniqueidentifier id, so the source, target and product columns may
        /// repeat freely across rows. The four target columns, kfzID and compartmentID are built
        /// with the trailing true argument. The source columns, productID, quantity, skz and
        /// changeDate are built without it.
        /// </summary>
        private static void Create_tAllocatedStock(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tAllocatedStock.deviceID, new ColDef(SqlDbType.Int)},
                {tAllocatedStock.id, new ColDef(SqlDbType.UniqueIdentifier)},

                {tAllocatedStock.sourceTourID, new ColDef(SqlDbType.Int)},
                {tAllocatedStock.sourceLoadingID, new ColDef(SqlDbType.Int)},
                {tAllocatedStock.sourceLoadingPartPos, new ColDef(SqlDbType.Int)},

                {tAllocatedStock.targetTourID, new ColDef(SqlDbType.Int, true)},
                {tAllocatedStock.targetOrderID, new ColDef(SqlDbType.Int, true)},
                {tAllocatedStock.targetOrderPos, new ColDef(SqlDbType.Int, true)},
                {tAllocatedStock.targetOrderRef, new ColDef(SqlDbType.NVarChar, 50, true)},

                {tAllocatedStock.productID, new ColDef(SqlDbType.Int)},
                {tAllocatedStock.quantity, new ColDef(SqlDbType.Float)},

                {tAllocatedStock.kfzID, new ColDef(SqlDbType.Int, true)},
                {tAllocatedStock.compartmentID, new ColDef(SqlDbType.Int, true)},

                {tAllocatedStock.skz, new ColDef(SqlDbType.TinyInt)},
                {tAllocatedStock.changeDate, new ColDef(SqlDbType.DateTime)},



            };

            var pk = new List<Enum>
            {
                tAllocatedStock.id
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tAllocatedStock, columns, pk);
        }

        /// <summary>
        /// The key is kundenID plus id, so the same id may appear again under a different kundenID.
        /// quantityAvailable and price are Float and percentagePaid is Int, and none of the three
        /// has the trailing true argument.
        /// </summary>
        private static void Create_tCustomerContract(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tCustomerContract.kundenID, new ColDef(SqlDbType.Int)},
                {tCustomerContract.id, new ColDef(SqlDbType.Int)},

                {tCustomerContract.kundenPos, new ColDef(SqlDbType.Int, true)},
                {tCustomerContract.contractNr, new ColDef(SqlDbType.NVarChar, 50, true)},
                {tCustomerContract.articleID, new ColDef(SqlDbType.Int, true)},
                {tCustomerContract.startDate, new ColDef(SqlDbType.DateTime, true)},
                {tCustomerContract.endDate, new ColDef(SqlDbType.DateTime, true)},
                {tCustomerContract.quantityAvailable, new ColDef(SqlDbType.Float)},
                {tCustomerContract.price, new ColDef(SqlDbType.Float)},
                {tCustomerContract.percentagePaid, new ColDef(SqlDbType.Int)},
                {tCustomerContract.isOptional, new ColDef(SqlDbType.Bit, true)},
                {tCustomerContract.isActive, new ColDef(SqlDbType.Bit, true)}
            };

            var pk = new List<Enum>
            {
                tCustomerContract.kundenID,
                tCustomerContract.id
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tCustomerContract, columns, pk);
        }

        /// <summary>
        /// The key is deviceID, verkaufID and pos, so one verkaufID can hold several rows, for
        /// example pos 1 and pos 2. info is the only NText column in these definitions. Every other
        /// text column is NVarChar with an explicit length.
        /// </summary>
        private static void Create_tPaymentDetails(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tPaymentDetails.deviceID, new ColDef(SqlDbType.Int)},
                { tPaymentDetails.verkaufID, new ColDef(SqlDbType.Int) },
                { tPaymentDetails.pos, new ColDef(SqlDbType.Int) },
                { tPaymentDetails.paymentMethod, new ColDef(SqlDbType.TinyInt) },
                { tPaymentDetails.amount, new ColDef(SqlDbType.Float) },
                { tPaymentDetails.info, new ColDef(SqlDbType.NText, true) },
                { tPaymentDetails.changeDate, new ColDef(SqlDbType.DateTime) }
            };

            var pk = new List<Enum>
            {
                tPaymentDetails.deviceID,
                tPaymentDetails.verkaufID,
                tPaymentDetails.pos
            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tPaymentDetails, columns, pk);
        }

        /// <summary>
        /// The key is the Int id alone. profileID is a separate NVarChar(100) column, and the key
        /// declared here does not cover it.
        /// </summary>
        private static void Create_tUllageChartProfile(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tUllageChartProfile.id, new ColDef(SqlDbType.Int)},
                {tUllageChartProfile.profileID, new ColDef(SqlDbType.NVarChar, 100)},
                {tUllageChartProfile.profileDescription, new ColDef(SqlDbType.NVarChar, 250)},
                {tUllageChartProfile.orientation, new ColDef(SqlDbType.Int, true)},
                {tUllageChartProfile.shape, new ColDef(SqlDbType.Int, true)},
                {tUllageChartProfile.length, new ColDef(SqlDbType.Float, true)},
                {tUllageChartProfile.diameter, new ColDef(SqlDbType.Float, true)},
                {tUllageChartProfile.height, new ColDef(SqlDbType.Float, true)},
                {tUllageChartProfile.changeDate, new ColDef(SqlDbType.DateTime)}
            };

            var pk = new List<Enum>
            {
                tUllageChartProfile.id
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tUllageChartProfile, columns, pk);
        }


        /// <summary>
        /// The key is the profile id plus increment, and increment is a Float. Each increment value
        /// can therefore occur once per profile, matched on its exact floating-point value.
        /// </summary>
        private static void Create_tUllageChartProfileIncrements(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tUllageChartProfileIncrements.UllageChartProfileID, new ColDef(SqlDbType.Int)},
                {tUllageChartProfileIncrements.increment, new ColDef(SqlDbType.Float)},
                {tUllageChartProfileIncrements.incrementVolume, new ColDef(SqlDbType.Float)},
                {tUllageChartProfileIncrements.changeDate, new ColDef(SqlDbType.DateTime)}
            };

            var pk = new List<Enum>
            {
                tUllageChartProfileIncrements.UllageChartProfileID,
                tUllageChartProfileIncrements.increment
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tUllageChartProfileIncrements, columns, pk);
        }

        /// <summary>
        /// The key is sessID plus id and leaves out deviceID. The same sessID and id therefore
        /// cannot be stored for two different deviceID values.
        /// </summary>
        private static void Create_tCompartmentDipReading(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tCompartmentDipReading.deviceID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReading.sessID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReading.id, new ColDef(SqlDbType.Int)},

                {tCompartmentDipReading.tourID, new ColDef(SqlDbType.Int, true)},
                {tCompartmentDipReading.type, new ColDef(SqlDbType.TinyInt)},

                {tCompartmentDipReading.extID, new ColDef(SqlDbType.Int, true)},

                {tCompartmentDipReading.changeDate, new ColDef(SqlDbType.DateTime)}
            };

            var pk = new List<Enum>
            {
                tCompartmentDipReading.sessID,
                tCompartmentDipReading.id
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tCompartmentDipReading, columns, pk);
        }

        /// <summary>
        /// The four-column key leaves out deviceID, so one row may exist per combination of sessID,
        /// compartmentDipReadingID, kfzID and compartmentID. registerReplyDate is the only column
        /// here with the trailing true argument.
        /// </summary>
        private static void Create_tCompartmentDipReadingDetail(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                {tCompartmentDipReadingDetail.deviceID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReadingDetail.sessID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReadingDetail.compartmentDipReadingID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReadingDetail.kfzID, new ColDef(SqlDbType.Int)},
                {tCompartmentDipReadingDetail.compartmentID, new ColDef(SqlDbType.Int)},

                {tCompartmentDipReadingDetail.registerReplyDate, new ColDef(SqlDbType.DateTime, true)},
                {tCompartmentDipReadingDetail.dipValue, new ColDef(SqlDbType.Float)},

                {tCompartmentDipReadingDetail.changeDate, new ColDef(SqlDbType.DateTime)}
            };

            var pk = new List<Enum>
            {
                tCompartmentDipReadingDetail.sessID,
                tCompartmentDipReadingDetail.compartmentDipReadingID,
                tCompartmentDipReadingDetail.kfzID,
                tCompartmentDipReadingDetail.compartmentID,
            };

            sqlCommandBuilderHelper.AddTableDef(DBTables.tCompartmentDipReadingDetail, columns, pk);
        }

        /// <summary>
        /// The key is id alone. kundenID and kundenPos are plain Int columns outside the key, so
        /// several rows may carry the same kundenID and kundenPos. imageName is NVarChar(250) with
        /// the trailing true argument.
        /// </summary>
        private static void Create_tCustomerImage(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tCustomerImage.id, new ColDef(SqlDbType.Int) },
                { tCustomerImage.kundenID, new ColDef(SqlDbType.Int) },
                { tCustomerImage.kundenPos, new ColDef(SqlDbType.Int) },
                { tCustomerImage.imageName, new ColDef(SqlDbType.NVarChar, 250, true) },
                { tCustomerImage.changeDate, new ColDef(SqlDbType.DateTime) }
            };

            var pk = new List<Enum>
            {
                tCustomerImage.id
            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tCustomerImage, columns, pk);
        }

        /// <summary>
        /// The key is moduleID. None of the four columns uses the trailing true argument, so every
        /// row must supply moduleName, enabled and changeDate.
        /// </summary>
        private static void Create_tDortaRiaModules(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tDortaRiaModules.moduleID, new ColDef(SqlDbType.Int) },
                { tDortaRiaModules.moduleName, new ColDef(SqlDbType.NVarChar, 100) },
                { tDortaRiaModules.enabled, new ColDef(SqlDbType.Bit) },
                { tDortaRiaModules.changeDate, new ColDef(SqlDbType.DateTime) }
            };
    
            var pk = new List<Enum>
            {
                tDortaRiaModules.moduleID
            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tDortaRiaModules, columns, pk);
        }

        /// <summary>
        /// The key is id plus loadLocationID, so an id may repeat across different loadLocationID
        /// values. tankID is NVarChar(50) rather than Int, and barcode, an NVarChar(120), is the
        /// only column with the trailing true argument.
        /// </summary>
        private static void Create_tLoadLocationTank(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tLoadLocationTank.id, new ColDef(SqlDbType.Int)},
                { tLoadLocationTank.loadLocationID, new ColDef(SqlDbType.Int)},
                { tLoadLocationTank.tankID, new ColDef(SqlDbType.NVarChar, 50)},
                { tLoadLocationTank.artikelID, new ColDef(SqlDbType.Int)},
                { tLoadLocationTank.barcode, new ColDef(SqlDbType.NVarChar, 120, true) },
                { tLoadLocationTank.changeDate, new ColDef(SqlDbType.DateTime) }
            };

            var pk = new List<Enum>
            {
                tLoadLocationTank.id,
                tLoadLocationTank.loadLocationID,

            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tLoadLocationTank, columns, pk);
        }

        /// <summary>
        /// The key is deviceID, sessID and id. state and skz are TinyInt, so their values must fit
        /// the 0 to 255 range of a SQL Server tinyint.
        /// </summary>
        private static void Create_tDeliveryAuthorization(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tDeliveryAuthorization.deviceID, new ColDef(SqlDbType.Int) },
                { tDeliveryAuthorization.sessID, new ColDef(SqlDbType.Int) },

                { tDeliveryAuthorization.id, new ColDef(SqlDbType.Int) },

                { tDeliveryAuthorization.state, new ColDef(SqlDbType.TinyInt) },

                { tDeliveryAuthorization.deviceDate, new ColDef(SqlDbType.DateTime) },
                { tDeliveryAuthorization.changeDate, new ColDef(SqlDbType.DateTime) },

                { tDeliveryAuthorization.skz, new ColDef(SqlDbType.TinyInt) }
            };

            var pk = new List<Enum>
            {
                tDeliveryAuthorization.deviceID,
                tDeliveryAuthorization.sessID,

                tDeliveryAuthorization.id
            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tDeliveryAuthorization, columns, pk);
        }

        /// <summary>
        /// The key is deviceID, sessID, ladungID and targetDeviceID. One ladungID can therefore
        /// have rows for several targetDeviceID values, but only one row per target. quantity and
        /// compartmentInventory are Int here, unlike the Float quantity in tAllocatedStock, so
        /// stored values are whole numbers. The trailing true argument appears on
        /// targetCompartmentID, compartmentInventory, processedDate and processedSessionID.
        /// </summary>
        private static void Create_tLadungExternalTransfer(SQLCommandBuilder sqlCommandBuilderHelper)
        {
            var columns = new Dictionary<Enum, ColDef>
            {
                { tLadungExternalTransfer.deviceID, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.sessID, new ColDef(SqlDbType.Int) },

                { tLadungExternalTransfer.ladungID, new ColDef(SqlDbType.Int) },

                { tLadungExternalTransfer.targetDeviceID, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.targetKfzID, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.targetCompartmentID, new ColDef(SqlDbType.Int, true) },

                { tLadungExternalTransfer.originatingKfzID, new ColDef(SqlDbType.Int) },

                { tLadungExternalTransfer.quantity, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.compartmentInventory, new ColDef(SqlDbType.Int, true) },
                { tLadungExternalTransfer.artikelID, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.driverID, new ColDef(SqlDbType.Int) },
                { tLadungExternalTransfer.skz, new ColDef(SqlDbType.TinyInt) },
                { tLadungExternalTransfer.processed, new ColDef(SqlDbType.Bit) },
                { tLadungExternalTransfer.processedDate, new ColDef(SqlDbType.DateTime, true) },

                { tLadungExternalTransfer.processedSessionID, new ColDef(SqlDbType.Int, true) },

                { tLadungExternalTransfer.changeDate, new ColDef(SqlDbType.DateTime) }
            };

            var pk = new List<Enum>
            {
                tLadungExternalTransfer.deviceID,
                tLadungExternalTransfer.sessID,

                tLadungExternalTransfer.ladungID,

                tLadungExternalTransfer.targetDeviceID
            };
            sqlCommandBuilderHelper.AddTableDef(DBTables.tLadungExternalTransfer, columns, pk);
        }



        #endregion
    }
}

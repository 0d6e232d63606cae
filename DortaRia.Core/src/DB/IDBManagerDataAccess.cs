/*
 * A connection manager that also exposes the imageType, the svz object and the data objects for
 * customer, unload point, vehicle and bulk plant tank.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Kunde;
using DortaRia.Core.FVDB.SVZ;

namespace DortaRia.Core.DB;
public interface IDBManagerDataAccess : IDBManager
{
    ImageType imageType { get; }
    SVZ svz { get; }
    CustomerDb Customer { get; }
    FVDB.UnloadPointDb UnloadPoint { get; }
    FVDB.VehicleDb Vehicle { get; }
    FVDB.BulkPlantTankDB BulkPlantTank { get; }
}

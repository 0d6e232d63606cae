/*
 * Describes an unload location and its tank data as read from the unload location table.
 * ConfigureSqlColumns adds to a select command exactly the nine columns that FillData reads. Null
 * text and integer columns are read with "" and 0 passed as fallbacks, while tank size and
 * last-delivery customer position are read as nullable values.
 */
using System.Text;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.ViewContracts.Data;

public class EquipmentItem : ISqlFillable
{
    public string Barcode { get; set; }

    public string Number { get; set; }

    public int CustomerId { get; set; }

    public int CustomerPos { get; set; }

    public int UnloadLocationId { get; set; }

    public string UnloadLocationName { get; set; }

    public int ArticleId { get; set; }

    public decimal? TankSize { get; set; }

    public int? LastDeliveryCustomerPos { get; set; }

    public static void ConfigureSqlColumns(SQLSelect cmd)
    {
        cmd.SELECT(
            DBStructure.tAbladestelle.id,
            DBStructure.tAbladestelle.Name,
            DBStructure.tAbladestelle.barcode,
            DBStructure.tAbladestelle.artikelID,
            DBStructure.tAbladestelle.kundenID,
            DBStructure.tAbladestelle.kundenPos,
            DBStructure.tAbladestelle.tanknr,
            DBStructure.tAbladestelle.tankgroesse,
            DBStructure.tAbladestelle.LastDeliveryCustomerPos);
    }

    public void FillData(SQLReader reader)
    {
        Barcode = reader.GetString(DBStructure.tAbladestelle.barcode, "");
        UnloadLocationId = reader.GetInt32(DBStructure.tAbladestelle.id, 0);
        UnloadLocationName = reader.GetString(DBStructure.tAbladestelle.Name, "");
        ArticleId = reader.GetInt32(DBStructure.tAbladestelle.artikelID, 0);
        CustomerId = reader.GetInt32(DBStructure.tAbladestelle.kundenID, 0);
        CustomerPos = reader.GetInt32(DBStructure.tAbladestelle.kundenPos, 0);
        // Number is taken from the tank number column.
        Number = reader.GetString(DBStructure.tAbladestelle.tanknr, "");
        // Nullable reads keep an unknown tank size or last-delivery position distinct from 0.
        TankSize = reader.GetValueOrNull<decimal>(DBStructure.tAbladestelle.tankgroesse);
        LastDeliveryCustomerPos = reader.GetValueOrNull<int>(DBStructure.tAbladestelle.LastDeliveryCustomerPos);
    }
}

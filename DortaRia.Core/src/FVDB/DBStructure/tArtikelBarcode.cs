/*
 * Two names: artID is 0 and barcode is 1.
 */
namespace DortaRia.Core.FVDB.DBStructure;

public enum tArtikelBarcode
{
    artID,
    barcode,
}

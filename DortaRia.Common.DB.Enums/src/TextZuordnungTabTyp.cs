/*
 * Text assignment table kinds stored as int, numbered 1 to 10 without gaps; zero matches none.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TextZuordnungTabTyp : int
    {
        Artikel = 1,
        Bestellung = 2,
        BestellInfo = 3,
        Firma = 4,
        KundeDruckTyp = 5,
        FirmaKfzTypID = 6,
        FirmaBelegTyp = 7,
        KundeMwstGrp = 8,
        SafetyCheck = 9,
        ProductAtConfigurablePosition = 10
    }
}

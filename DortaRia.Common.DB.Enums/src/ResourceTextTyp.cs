/*
 * Resource text kinds stored as int. Undefined is zero, so an unset value reads as Undefined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ResourceTextTyp : int
    {
        Undefined = 0,
        AdvancedList = 1,
        GridStyle = 2,
        MessageMobile = 3,
        SafetyCheckTxt = 4,
        SpecialEvent = 5,
        ZeiterfassungDef = 6,
        ZusFeldDef = 7,
        Svz_Print = 8
    }
}

/*
 * Fourteen types numbered 0 to 13 by position, with NotUsed as the zero default. Adding at the end
 * keeps the existing values, while inserting a type shifts every later one.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum MesssystemType
    {
        NotUsed,
        Bartec,
        Sening,
        UserEdit,
        Flowcom,
        Liquip,
        Tecalemit,
        HaarXMaster,
        LiquidControlsLcr2,
        SimpleRegister,
        GardnerDenverDataPlus2,
        GardnerDenverLc98,
        Tcs3000,
        MidComECount
    }
}

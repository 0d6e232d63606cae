/*
 * Road classes stored as int; NotChecked at zero and NotFound at four bracket the three road
 * classes.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum StreetType : int
    {
        NotChecked = 0,
        LocalRoad = 1,
        CountryRoad = 2,
        Highway = 3,
        NotFound = 4
    };
}

/*
 * Four actions, Insert at 0 through TourSpecial at 3.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum SqlAktion
    {
        Insert,
        Update,
        Delete,
        TourSpecial
    }
}

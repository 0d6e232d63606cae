/*
 * Stored as int; implicitly Unknown is 0, UserLougout 1 and ConnectionLost 2.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum VisuSessionLogoutState : int
    {
        Unknown,
        UserLougout,
        ConnectionLost
    }
}

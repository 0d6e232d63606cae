/*
 * Command reporting whether a user is logged in; the flag is false with the parameterless
 * constructor.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class UserLoggedIn : IPpccCmd
    {
        public bool IsUserLoggedIn { get; set; }

        public UserLoggedIn() {}

        public UserLoggedIn(bool isUserLoggedIn)
        {
            IsUserLoggedIn = isUserLoggedIn;
        }
    }
}

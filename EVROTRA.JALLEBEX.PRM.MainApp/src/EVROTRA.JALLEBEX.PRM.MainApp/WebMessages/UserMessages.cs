/*
 * Message texts for failed logins and for calls made without a login.
 */
namespace EVROTRA.JALLEBEX.PRM.MainApp.WebMessages
{
    public static class UserMessages
    {
        public const string InvalidLogin = "Invalid user name or password";
        public const string NotLoggedIn = "Please log in";
    }
}

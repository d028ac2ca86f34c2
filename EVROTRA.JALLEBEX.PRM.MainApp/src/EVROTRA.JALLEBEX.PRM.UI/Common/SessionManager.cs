using System.Web;

namespace EVROTRA.JALLEBEX.PRM.UI.Common
{
    /// <summary>
    /// The logged-in user, as the session keeps it.
    /// </summary>
    public class CurrentUserInfo
    {
        public string Login { get; set; }
        public string FullName { get; set; }
        public string Category { get; set; }
    }

    public static class SessionManager
    {
        private const string CURRENT_USER = "CurrentUser";

        /// <summary>
        /// Gets or sets the session's user; a session without one gives a user with no Login.
        /// </summary>
        public static CurrentUserInfo CurrentUser
        {
            get
            {
                HttpContext context = HttpContext.Current;
                // A missing context, session or stored user yields an empty user instead of null.
                CurrentUserInfo user = context != null && context.Session != null ? context.Session[CURRENT_USER] as CurrentUserInfo : null;
                return user ?? new CurrentUserInfo();
            }
            set
            {
                // Unlike the getter, this one needs a current request with a session.
                HttpContext.Current.Session[CURRENT_USER] = value;
            }
        }

        /// <summary>
        /// Gets what the session keeps for its own user under the key; an empty one while it keeps none.
        /// </summary>
        public static T Get<T>(string key) where T : class, new()
        {
            // The new T is not stored, so changes to it last only if passed to Set.
            return HttpContext.Current.Session[key] as T ?? new T();
        }

        /// <summary>
        /// Keeps the value in the session, for its own user alone.
        /// </summary>
        public static void Set(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }

        public static void SignOut()
        {
            // The user is removed first because Abandon does not clear the session until the
            // request ends. This request then already sees no user.
            HttpContext.Current.Session.Remove(CURRENT_USER);
            HttpContext.Current.Session.Abandon();
        }
    }
}

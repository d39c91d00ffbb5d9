/*
 * Keeps the current user's login state, IDs, name and role in static properties, so there is one
 * shared login per process; the static constructor sets IsLogined to false before first use.
 */
namespace com.JALSAVAN.SB.Common
{
    public class LoginData
    {
        static LoginData()
        {
            IsLogined = false;
        }

        public static bool IsLogined
        {
            get;
            set;
        }
        public static string UserID
        {
            get;
            set;
        }
        public static string LoginID
        {
            get;
            set;
        }
        public static string UserName
        {
            get;
            set;
        }
        public static CodeLib.USER_ROLE UserRole
        {
            get;
            set;
        }
    }
}

/*
 * Holds two fixed server reply texts, compared by exact string value.
 */
namespace com.JALSAVAN.SB.Common.Naming
{
    public class ServerNaming
    {
        public const string _SERVER_RETURN_SUCCESS = "Success";
        public const string _SERVER_RETURN_NO_DATA = "There is no data.";
    }
}

/*
 * Carries a result as one RETURN_TYPE category, a boolean code and a string value; each category
 * is pinned to an explicit integer from 0 to 5.
 */
namespace com.JALSAVAN.SB.UI.Common {
    public class LoginReturnData {
        public enum RETURN_TYPE : int {
            Communication       = 0,
            Update              = 1,
            Login               = 2,
            Etc                 = 3,
            Permission          = 4,
            License             = 5,
        }

        public LoginReturnData() {

        }

        public RETURN_TYPE ReturnType { get; set; }

        public bool ReturnCode { get; set; }

        public string ReturnValue { get; set; }
    }
}

/*
 * Result of a config database operation: the inherited success flag and value plus an error
 * category and an ID, which no constructor sets. The parameterless form means success with an
 * empty value and no error.
 */
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.Biz.ConfigDB
{
    public class DBReturnData : ReturnDataCommon
    {
        public enum ERROR_TYPE
        {
            None,
            DuplicatedID,
            NoneExistID
        }

        public DBReturnData() : this(true, string.Empty, ERROR_TYPE.None) { }
        public DBReturnData(bool returnCode, string returnValue)
        {
            ErrorType = ERROR_TYPE.None;
            ReturnCode = returnCode;
            ReturnValue = returnValue;
        }
        public DBReturnData(bool returnCode, string returnValue, ERROR_TYPE errorType)
        {
            ErrorType = errorType;
            ReturnCode = returnCode;
            ReturnValue = returnValue;
        }

        public string ID { get; set; }

        public ERROR_TYPE ErrorType { get; set; }
    }
}

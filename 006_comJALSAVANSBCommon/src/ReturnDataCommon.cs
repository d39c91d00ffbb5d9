/*
 * Carries a result back to callers in three settable parts: a boolean ReturnCode, a string
 * ReturnValue and an untyped ReturnData payload. The parameterless constructor starts as success
 * with nulls; the others set code and value, and data only when it is passed.
 */
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.SB.Common.Naming;

namespace com.JALSAVAN.SB.Common
{
    public class ReturnDataCommon
    {
        public ReturnDataCommon()
        {
            ReturnCode = true;
            ReturnValue = null;
            ReturnData = null;
        }
        public ReturnDataCommon(bool code, string value)
        {
            ReturnCode = code;
            ReturnValue = value;
            ReturnData = null;
        }
        public ReturnDataCommon(bool code, string value, object data)
        {
            ReturnCode = code;
            ReturnValue = value;
            ReturnData = data;
        }


        public bool ReturnCode
        {
            get;
            set;
        }

        public string ReturnValue
        {
            get;
            set;
        }

        public object ReturnData
        {
            get;
            set;
        }
    }
}

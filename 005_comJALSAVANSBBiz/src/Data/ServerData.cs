/*
 * Result envelope for server calls: a success flag, a message and an optional DataTable. Every
 * method that takes a table stores a Copy of it, and CopyData hands out a copy, so later edits on
 * either side don't leak through; the ReturnData setter itself assigns the table as given. SetFail
 * clears the data, and Clone copies another instance's fields, throwing if that instance is null.
 */
using System.Data;

namespace com.JALSAVAN.SB.Biz.Data
{
    public class ServerData
    {
        /// <summary>
        /// Starts as success with no message and no data.
        /// </summary>
        public ServerData()
        {
            ReturnCode = true;
            ReturnMsg = null;
            ReturnData = null;
        }

        public ServerData(bool returnCode, string returnMsg, DataTable returnData)
        {
            ReturnCode = returnCode;
            ReturnMsg = returnMsg;
            ReturnData = (returnData == null ? null : returnData.Copy());
        }

        public bool ReturnCode { get; set; }

        public string ReturnMsg { get; set; }

        public DataTable ReturnData { get; set; }

        public void Clone(ServerData serverData)
        {
            ReturnCode = serverData.ReturnCode;
            ReturnMsg = serverData.ReturnMsg;
            ReturnData = (serverData.ReturnData == null ? null : serverData.ReturnData.Copy());
        }

        public DataTable CopyData()
        {
            if (ReturnData == null)
            {
                return null;
            }

            return ReturnData.Copy();
        }

        public void SetData(DataTable data)
        {
            if (data == null)
            {
                ReturnData = null;
                return;
            }

            ReturnData = data.Copy();
        }

        public void SetFail(string returnMsg)
        {
            ReturnCode = false;
            ReturnMsg = returnMsg;
            ReturnData = null;
        }

        public void SetSuccess(string returnMsg, DataTable returnData)
        {
            ReturnCode = true;
            ReturnMsg = returnMsg;
            ReturnData = (returnData == null ? null : returnData.Copy());
        }
    }
}

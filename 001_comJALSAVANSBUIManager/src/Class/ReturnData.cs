namespace com.JALSAVAN.SB.UI.Manager.Class
{
    /// <summary>
    /// Result of a view action (save as): whether it succeeded and the message shown when it did
    /// not; a failure without a message is shown as nothing.
    /// </summary>
    public class ReturnData
    {
        public ReturnData(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; set; }

        public string Message { get; set; }
    }
}

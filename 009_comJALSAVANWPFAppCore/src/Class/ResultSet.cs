namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Outcome of a dialog or an event handler: success flag and an optional value.
    /// </summary>
    public class ResultSet
    {
        public ResultSet(bool success, object value = null)
        {
            Success = success;
            Value = value;
        }

        public bool Success { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Values handed back by the last dialog (WindowsHelper.DialogResult); read as
    /// absAppInfo.tmpVariables.Values[i] and assigned to typed variables.
    /// </summary>
    public class TempVariables
    {
        public TempVariables(params object[] values)
        {
            Values = values;
        }

        /// <summary>
        /// dynamic elements, so a value can be assigned to a typed variable without a cast; the
        /// array itself also reads as object[].
        /// </summary>
        public dynamic[] Values { get; set; }
    }
}

using System.Collections.Generic;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    /// <summary>
    /// One row of an ObservableDatatable: the column values are kept by column name in property.
    /// </summary>
    public class DynamicClass
    {
        #region [Field]
        /// <summary>
        /// The hash code of the DataRow this item mirrors.
        /// </summary>
        public int id;

        /// <summary>
        /// Column name → value.
        /// </summary>
        public Dictionary<string, object> property = new Dictionary<string, object>();
        #endregion
    }
}

using System.Collections.Generic;
using System.Dynamic;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    /// <summary>
    /// One row of an ObservableDatatable: the column values are kept by column name in property
    /// and read as members (a binding path "Name" reads property["Name"]).
    /// </summary>
    public class DynamicClass : DynamicObject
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

        #region [DynamicObject]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return property.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            property[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return property.Keys;
        }
        #endregion
    }
}

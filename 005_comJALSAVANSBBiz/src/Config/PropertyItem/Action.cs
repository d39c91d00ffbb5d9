using System;

using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    /// <summary>
    /// Action 설정 Property Item
    /// </summary>
    public class Action : IProperty
    {
        #region Public Property
        /// <summary>
        /// 이름
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Action 분류
        /// </summary>
        public string ActionType
        {
            // ActionType and ActionMethod are free strings with no validation here. Any value that
            // serializes is accepted.
            get;
            set;
        }

        /// <summary>
        /// Action 방식
        /// </summary>
        public string ActionMethod
        {
            get;
            set;
        }

        /// <summary>
        /// 값
        /// </summary>
        public object Value
        {
            // Value is typed as object, so readers must check or cast its concrete type.
            get;
            set;
        }
        #endregion
    }
}

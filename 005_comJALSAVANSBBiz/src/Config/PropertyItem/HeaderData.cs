
namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    /// <summary>
    /// 헤더데이터 설정 Property Item
    /// </summary>
    public class HeaderData : IProperty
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
        /// 값
        /// </summary>
        public object Value
        {
            // Value is typed as object, so the consumer decides and checks its concrete type.
            get;
            set;
        }
        #endregion
    }
}

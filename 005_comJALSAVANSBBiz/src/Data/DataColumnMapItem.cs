using System;

using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;

namespace com.JALSAVAN.SB.Biz.Data
{
    /// <summary>
    /// 데이터 컬럼과 이벤트 맵 정보
    /// </summary>
    public class DataColumnMapItem
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DataColumnMapItem()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataColumn">데이터 컬럼명</param>
        /// <param name="eventColumn">이벤트 컬럼명</param>
        /// <param name="columnAlias">컬럼별칭</param>
        /// <param name="dataType">Data Type</param>
        public DataColumnMapItem(string dataColumn, string eventColumn, string columnAlias, Type dataType)
        {
            // The four values are stored as given, with no null checks. A null column name or
            // DataType only surfaces where the map is used.
            DataColumn = dataColumn;
            EventColumn = eventColumn;
            ColumnAlias = columnAlias;
            DataType = dataType;
        }
        #endregion

        #region Public Property
        /// <summary>
        /// 데이터 컬럼명
        /// </summary>
        public string DataColumn
        {
            get;
            set;
        }

        /// <summary>
        /// 이벤트 컬럼명
        /// </summary>
        public string EventColumn
        {
            get;
            set;
        }

        /// <summary>
        /// 컬럼별칭
        /// </summary>
        public string ColumnAlias
        {
            get;
            set;
        }

        /// <summary>
        /// Data Type
        /// </summary>
        public Type DataType
        {
            // DataType holds a System.Type, not a type name, so it is used as is without name
            // resolution.
            get;
            set;
        }
        #endregion
    }
}

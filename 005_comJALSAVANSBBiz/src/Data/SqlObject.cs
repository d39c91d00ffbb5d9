/*
 * Holds the parts of a query as plain data: a select string, a list of SqlConditionItem conditions
 * and a sort string. The constructor leaves all three null.
 */
using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Data
{
    public class SqlObject
    {
        #region Properties

        public string SqlSelect { get; set; }
        public List<SqlConditionItem> SqlConditionList { get; set; }

        public string SqlSort { get; set; }

        #endregion

        #region Constructors

        public SqlObject()
        { }

        #endregion
    }
}

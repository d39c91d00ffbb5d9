/*
 * Helpers that move values between designer controls, configuration items and data tables. The
 * property helpers reach an item's PropertyCollection through reflection on a public property
 * named Properties, then call its Set or Get. AdapterSubTypeMerge reshapes an adapter table in
 * place, folding the DBMS and web subtype columns into one Type column. GetDatasetName looks a
 * dataset row up through SBDataContext, and the nested Factory creates empty configuration objects
 * by CONFIG_TYPE.
 */
namespace com.JALSAVAN.SB.UI.Common.Class
{
    using com.JALSAVAN.SB.Biz.Config;
    using static com.JALSAVAN.SB.Common.CodeLib;
    using com.JALSAVAN.WPF.AppCore.Class;
    using System;
    using System.Reflection;

    public static class SBDataHelper
    {
        public static void SetConfigByABControls(ref IConfigItem config, ABControls abControls)
        {
            // GetProperty returns null when the runtime type has no public Properties property,
            // and the as cast yields null when its value is not a PropertyCollection; either way
            // the later call throws a NullReferenceException.
            PropertyInfo propertyInfo = config.GetType().GetProperty("Properties");
            PropertyCollection properties = propertyInfo.GetValue(config, null) as PropertyCollection;
            // Only controls returned by Filter for the sbData tag are written, each under its own
            // Key.
            foreach (ABControl control in abControls.Filter("sbData"))
            {
                // ABControl.Value is declared dynamic, so overload resolution of Set happens at run
                // time on the actual value type.
                properties.Set(control.Key, control.Value);
            }
        }

        public static void SetProperty(this IConfigItem config, string propertyName, object value)
        {
            PropertyInfo propertyInfo = config.GetType().GetProperty("Properties");
            PropertyCollection properties = propertyInfo.GetValue(config, null) as PropertyCollection;
            properties.Set(propertyName, value);
        }

        public static object GetProperty(this IConfigItem config, string propertyName)
        {
            PropertyInfo propertyInfo = config.GetType().GetProperty("Properties");
            PropertyCollection properties = propertyInfo.GetValue(config, null) as PropertyCollection;
            return properties.Get(propertyName);
        }

        public static void AdapterSubTypeMerge(System.Data.DataTable dt)
        {
            // The new column is appended last; the ordinal step after the loop moves it into
            // place.
            dt.Columns.Add(DataHelper.MkColumn("Type", DataHelper.emDataType.String, null, int.MinValue));
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Each row chooses its Type by AdapterType: DBMS copies DBMSType, WEB copies
                // WebType, and SNMP gets the literal text SNMP.
                if (DataHelper.Str(row, "AdapterType").Equals(ADAPTER_TYPE.DBMS.ToString()))
                {
                    row["Type"] = row["DBMSType"];
                }
                else if (DataHelper.Str(row, "AdapterType").Equals(ADAPTER_TYPE.WEB.ToString()))
                {
                    row["Type"] = row["WebType"];
                }
                else if (DataHelper.Str(row, "AdapterType").Equals(ADAPTER_TYPE.SNMP.ToString()))
                {
                    row["Type"] = "SNMP";
                }
                else
                {
                    // Any other AdapterType calls MsgBox개발참조 with null, and that row's Type stays
                    // unset.
                    WindowsHelper.MsgBox개발참조(null);
                }
            }
            // Placing Type at DBMSType's ordinal and then removing both subtype columns puts Type
            // where DBMSType stood, so ID, AdapterType, DBMSType, WebType becomes ID, AdapterType,
            // Type. Both source columns must exist, or these calls throw.
            dt.Columns["Type"].SetOrdinal(dt.Columns.IndexOf("DBMSType"));
            dt.Columns.Remove("DBMSType");
            dt.Columns.Remove("WebType");
        }

        public static IpList GetDataTypeList()
        {
            // Each entry pairs a display name with the full CLR type name, so Int maps to
            // System.Int32 and DateTime to System.DateTime.
            return new IpList()
            {
                { "String", typeof(string).ToString() },
                { "Int", typeof(int).ToString() },
                { "Double", typeof(double).ToString() },
                { "Boolean", typeof(bool).ToString() },
                { "DateTime", typeof(DateTime).ToString() }
            };
        }

        public static void SetConfigNewID(IConfigItem config)
        {
            // Any ID already on the item is replaced.
            config.ID = ConfigHelper.GetNewConfigID();
        }

        /// <summary>
        /// An unknown ID gives null. The as cast yields null for a non-string or DBNull name.
        /// </summary>
        public static string GetDatasetName(string datasetID)
        {
            System.Data.DataRow row = SBDataContext.GetConfigDataRow(CONFIG_TYPE.Dataset, datasetID);
            return row == null ? null : row["Name"] as string;
        }

        public static class Factory
        {
            public static PropertyCollection CreatePropertyCollection()
            {
                return new PropertyCollection();
            }

            /// <summary>
            /// Each call returns a new, separate instance; a CONFIG_TYPE other than these four
            /// gives null.
            /// </summary>
            public static IConfigItem GetConfig(CONFIG_TYPE configType)
            {
                if (configType == CONFIG_TYPE.Adapter)
                {
                    return new Adapter();
                }
                if (configType == CONFIG_TYPE.Dataset)
                {
                    return new Dataset();
                }
                if (configType == CONFIG_TYPE.User)
                {
                    return new User();
                }
                if (configType == CONFIG_TYPE.Template)
                {
                    return new Template();
                }
                return null;
            }
        }
    }
}

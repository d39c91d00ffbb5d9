/*
 * Expands three kinds of macro tokens inside a string: {Name} becomes a login or connection value,
 * [Column] becomes a field of a DataRow, and (Property) becomes a property value read by
 * reflection from an ISBControlProperty. Each public method finds its tokens with a regular
 * expression run over the input. It then strips the brackets, resolves the bare name through a
 * helper or the row, and writes the result into a StringBuilder copy of the input. The three
 * methods are independent, so a caller that needs several kinds applies them one after another.
 */
using System.Text;
using System.Text.RegularExpressions;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common
{
    /// <summary>
    /// UI 요소에 실제 데이터를 전달하기 위한 Clss
    /// </summary>
    public class MacroManager
    {
        /// <summary>
        /// 매크로명을 시스템 변수 값으로 바꾼 문자열을 반환
        /// </summary>
        public static string GetReplaceSystemVariable(string inStr)
        {
            StringBuilder sb = new StringBuilder(inStr);
            string regStr = null;
            string systemVariable = null;
            string systemVariableNoQutat = null;

            // The pattern takes an opening brace, word characters and one or more closing braces,
            // so "{UserID}" and "{UserID}}" both match while "{User ID}" does not; stripping every
            // brace leaves "UserID".
            regStr = @"({\w+}+)";   //({?} + <---> +})
            // Matches come from the unchanged inStr, which must not be null because Regex.Matches
            // rejects null input; IgnoreCase has no effect since the pattern holds no letters.
            foreach (Match mc in Regex.Matches(inStr, regStr, RegexOptions.IgnoreCase))
            {
                systemVariable = mc.Value;
                systemVariableNoQutat = systemVariable.Replace("{", "").Replace("}", "");
                // StringBuilder.Replace swaps every occurrence at once, so a repeated token is
                // resolved on its first match and later matches find nothing left. A null lookup
                // result removes the token: "Hi {UserName}{Foo}" becomes "Hi " followed by the
                // user name.
                sb.Replace(systemVariable, GetSystemVariableValue(systemVariableNoQutat));
            }

            return sb.ToString();
        }

        private static string GetSystemVariableValue(string systemVariable)
        {
            string value = null;

            // The names are compared case-sensitively, so "{userid}" falls to the default and is
            // removed from the text.
            switch (systemVariable)
            {
                case "UserID":
                    value = SB.Common.LoginData.UserID;
                    break;

                case "LoginID":
                    value = SB.Common.LoginData.LoginID;
                    break;

                case "UserName":
                    value = SB.Common.LoginData.UserName;
                    break;

                case "HostName":
                    value = ComHelper.Hostname;
                    break;

                case "HostPort":
                    value = ComHelper.Port.ToString();
                    break;

                case "ServerEnginePath":
                    value = ComHelper.ServerEngine;
                    break;

                default:
                    value = null;
                    break;
            }

            return value;
        }

        /// <summary>
        /// 매크로명을 데이터 값으로 바꾼 문자열을 반환
        /// </summary>
        public static string GetReplaceDataValue(string inStr, System.Data.DataRow dataRow)
        {
            // With no row the result is null, not the input string.
            if (dataRow == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(inStr);
            string regStr = null;
            string dataColumn = null;
            string dataColumnNoQutat = null;

            regStr = @"(\[\w+\]+)";   //(?[ + <<--->> +])
            foreach (Match mc in Regex.Matches(inStr, regStr, RegexOptions.IgnoreCase))
            {
                dataColumn = mc.Value;
                dataColumnNoQutat = dataColumn.Replace("[", "").Replace("]", "");

                // Tokens are bracketed word names such as "[Price]"; a token whose column is
                // missing from the row's table stays in the text unchanged, unlike an unknown
                // system variable, which is removed.
                if (dataRow.Table.Columns.Contains(dataColumnNoQutat))
                {
                    // A DBNull field converts to an empty string.
                    sb.Replace(dataColumn, dataRow[dataColumnNoQutat].ToString());
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 매크로명을 element 변수 값으로 바꾼 문자열을 반환
        /// </summary>
        public static string GetReplaceElementValue(string inStr, ISBControlProperty sbProperty)
        {
            StringBuilder sb = new StringBuilder(inStr);
            string regStr = null;
            string elementValue = null;
            string elementValueNoQutat = null;

            // Tokens are parenthesised word names such as "(Title)"; a null result from
            // GetElementValue removes the token from the text.
            regStr = @"(\(\w+\)+)";   //(?[ + <<--->> +])
            foreach (Match mc in Regex.Matches(inStr, regStr, RegexOptions.IgnoreCase))
            {
                elementValue = mc.Value;
                elementValueNoQutat = elementValue.Replace("(", "").Replace(")", "");
                sb.Replace(elementValue, GetElementValue(elementValueNoQutat, sbProperty));
            }

            return sb.ToString();
        }

        private static string GetElementValue(string elementValue, ISBControlProperty sbProperty)
        {
            string value = null;

            // The property is looked up by name on the runtime type of sbProperty; a null
            // sbProperty, an unknown name or a null property value all give null.
            var propertyInfo = sbProperty != null ? sbProperty.GetType().GetProperty(elementValue) : null;
            var r = propertyInfo != null ? propertyInfo.GetValue(sbProperty, null) : null;
            if (sbProperty != null && r != null)
            {
                value = r.ToString();
            } 
            
            return value;
        }
    }
}

/*
 * Converts loosely typed values such as strings, boxed numbers, DBNull and DataTable cells into
 * typed values. It also tests and splits strings, joins collections into delimited text, and
 * copies or compares objects through reflection. The nested class c holds lenient converters that
 * return a caller-supplied fallback instead of throwing. ConvertValueByType dispatches to c or to
 * WPF type converters, and both PropertyInfo.SetValue overloads pass each value through it before
 * assigning. The joining helpers build on Join, which skips empty or whitespace items, so they add
 * no separator for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using JALSAVANAppCore = com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static partial class TypeHelper
    {
        /// <summary>
        /// Maps a raw value to the requested type by testing exact type matches in order, then
        /// enums, then collections, then a general fallback. Primitive targets go through c, so bad
        /// input yields a fallback rather than an exception: null gives "" for string, unparsable
        /// text gives NaN for double, 0 for int and false for bool. Brush, Color, font, Thickness
        /// and enum targets are only converted from strings. Any other value is returned unchanged,
        /// so an already-built Brush passes straight through.
        /// </summary>
        public static object ConvertValueByType(Type type, object value)
        {
            object convertValue = value;
            if (type == typeof(string))
            {

                convertValue = c.Str(value, "");
            }
            else if (type == typeof(double))
            {
                // NaN rather than 0 is the fallback, which keeps a failed parse apart from a real
                // 0. For example, "abc" is stripped to "" by GetNumInStr, TryParse fails, and NaN
                // is returned.
                convertValue = c.Dbl(value, double.NaN);
            }
            else if (type == typeof(int))
            {
                convertValue = c.Int(value);
            }
            else if (type == typeof(bool))
            {
                convertValue = c.Bool(value);
            }
            else if (type == typeof(Brush))
            {
                if (value is string)
                    convertValue = Class.ConvertHelper.StringToBrush(c.Str(value, ""));
            }
            else if (type == typeof(Color))
            {
                if (value is string)
                    convertValue = Class.ConvertHelper.StringToColor(c.Str(value, ""));
            }
            else if (type == typeof(FontFamily))
            {
                if (value is string)
                    convertValue = JALSAVANAppCore.Class.absAppInfo.Resources.Fonts.Where(p => p.Source.Equals(value)).FirstOrDefault();
            }
            else if (type == typeof(FontStretch))
            {
                // The font and Thickness branches have no try/catch, so any exception a WPF
                // converter raises for unrecognised text reaches the caller.
                if (value is string)
                    convertValue = new FontStretchConverter().ConvertFromString(c.Str(value, ""));
            }
            else if (type == typeof(FontStyle))
            {
                if (value is string)
                    convertValue = new FontStyleConverter().ConvertFromString(c.Str(value, ""));
            }
            else if (type == typeof(FontWeight))
            {
                if (value is string)
                    convertValue = new FontWeightConverter().ConvertFromString(c.Str(value, ""));
            }
            else if (type == typeof(Thickness))
            {
                if (value is string)
                    convertValue = new ThicknessConverter().ConvertFromString(c.Str(value, "0"));
            }
            else if (type.BaseType == typeof(Enum))
            {
                // Enum targets are recognised through BaseType. Enum.Parse is not guarded here, so
                // an unknown name throws to the caller.
                if (value is string)
                    convertValue = Enum.Parse(type, c.Str(value, ""));
            }
            else if (PropertyInfo.IsCollectionType(type))
            {
                // A null value is returned as it is.
                if (value != null && PropertyInfo.IsCollectionType(value.GetType()))
                    convertValue = (System.Convert.ChangeType(value, type));
                else
                    return convertValue;
            }
            else
            {
                // Any other type falls back to Convert.ChangeType. When that throws, the message
                // is written to the console and the original value is returned unconverted.
                try { convertValue = System.Convert.ChangeType(value, type); }
                catch (Exception ex) { Console.Write(ex.Message); }
            }
            return convertValue;
        }

        public static string ReplaceMenu(string _menu)
        {
            // Keeps only the text before the first "(" and then removes spaces. For example, "File
            // Open (Ctrl+O)" becomes "File Open " and then "FileOpen". A "(" at index 0 is not
            // cut, because the test needs an index greater than zero.
            if ((_menu.IndexOf("(") > 0)) { _menu = _menu.Substring(0, (_menu.IndexOf("("))); } _menu = ExceptSpace(_menu);
            return _menu;
        }

        public static bool IsNotNull(this Object obj)
        {
            // Copy uses this to skip null indexer items.
            if (obj == null)
                return false;

            return true;
        }

        public static bool IsNullEmpty(this Object obj)
        {
            // Counts as empty: null, a whitespace-only string, an array with no elements, a
            // DataTable with no rows, a DataRow marked Deleted, and DBNull. Anything else, such as
            // an empty List, is non-empty. c.Str, Join and the string parsers of c all rely on
            // this test.
            if (obj == null ||
                obj is string && string.IsNullOrWhiteSpace((string)obj) ||
                obj is Array && ((Array)obj).Length < 1 ||
                obj is DataTable && ((DataTable)obj).Rows.Count < 1 ||
                obj is DataRow && ((DataRow)obj).RowState == DataRowState.Deleted ||
                obj == DBNull.Value)
                return true;

            return false;
        }


        /// <summary>
        /// 숫자여부를 확인해주는 함수
        /// </summary>
        /// <param name="target"></param>
        /// <param name="bOnly">정수만을 체크하려면 true</param>
        /// <returns></returns>
        public static bool IsNumeric(object target, bool bOnly = false)
        {
            if (target == null) return false;
            if (target is DBNull) return false;

            // The target is turned into text through c.Str, so a decimal arrives formatted with no
            // fractional digits.
            string targetStr = c.Str(target);
            if (targetStr.Length == 0)
            {
                return false;
            }
            else
            {
                // The default pattern accepts any run of digits, dots and minus signs, so "-1.5"
                // and "1.2.3" match while "1,000" and "1e5" do not. With bOnly set, only digits
                // pass, so "-5" fails.
                const string pattern = @"^[0-9.-]*$";
                string patternOnlyInt = @"^[0-9]*$";
                string curValue = bOnly ? patternOnlyInt : pattern;

                Regex regex = new Regex(curValue);
                return regex.IsMatch(targetStr);
            }
        }

        public static bool IsSame(this string target1, string target2)
        {
            // True on an exact match or when both lower-cased forms match; for example,
            // "Abc".IsSame("aBC") is true.
            if (target1.Equals(target2) || target1.ToLower().Equals(target2.ToLower()))
                return true;
            return false;
        }
        public static bool ContainSame(this IEnumerable<string> enumerable, string target)
        {
            if (enumerable == null)
                return false;
            // string.Compare with ignoreCase true matches items case-insensitively under the
            // current culture.
            var sameData = enumerable.Where(item => string.Compare(item, target, true) == 0).ToArray();
            return sameData.Length > 0;
        }

        /// <summary>
        /// 문자열을 검색해서 숫자만 있으면 그대료 반환
        /// </summary>
        /// <param name="targetStr"></param>
        /// <param name="bOnly">정수만이 필요하면 true</param>
        /// <returns></returns>
        public static string GetNumInStr(string targetStr, bool bOnly = false, string defaultValue = "")
        {
            // A string that already matches the pattern is returned as it is. Otherwise each
            // character is tested with IsNumeric's default pattern, so only digits, '.' and '-'
            // are kept whatever bOnly is. For example, "12,345 pcs" becomes "12345" and "v-2.5"
            // becomes "-2.5".
            if (IsNumeric(targetStr, bOnly)) return targetStr;
            var sb = new StringBuilder();
            foreach (char chr in targetStr)
            {
                if (IsNumeric(chr))
                    sb.Append(chr);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 분리자로 구분된 문자열을 분리해서 주어진 위치의 문자열을 반환한다.
        /// </summary>
        /// <param name="targetStr"></param>
        /// <param name="at">찾으려는 index</param>
        /// <param name="div">분리자</param>
        /// <param name="defaultValue">해당 index가 없을때 반환값</param>
        /// <returns></returns>
        public static string GetDivStrAt(string targetStr, int at, string div = ";", string defaultValue = "")
        {
            if (targetStr == null) return defaultValue;
            // The separator is a regular-expression pattern, not literal text, so characters such
            // as "|" or "." act as regex syntax. For example, "a;b;c" at 1 gives "b", and at 3
            // gives defaultValue.
            string[] str = Regex.Split(targetStr, div);
            if (at < str.Length)
                return str.ElementAt(at);
            else
                return defaultValue;
        }

        /// <summary>
        /// input Value가 Array안에 포함되어 있는지 체크
        /// </summary>
        /// <param name="findStr"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool ContainsSource(this String findStr, params string[] source)
        {
            if (source == null) return false;
            // Uses string equality, so the match is exact and case-sensitive.
            return source.Contains(findStr);
        }

        /// <summary>
        /// 분리자를 구분해서 Array로 반환
        /// </summary>
        /// <param name="targetStr"></param>
        /// param input="C120;C210;S120;SET01;H210"
        /// <param name="div"></param>
        /// <returns></returns>
        public static string[] SplitDiv(this string targetStr, string div = ";")
        {
            // Null yields an empty array, while an empty string yields one empty element, because
            // Regex.Split returns the whole input when nothing matches. The separator is a regex
            // pattern, as in GetDivStrAt.
            if (targetStr == null) return new string[] { };
            return Regex.Split(targetStr, div);// 분리자
        }
        /// <summary>
        /// 분리자를 구분해서 List로 반환
        /// </summary>
        public static List<String> SplitToList(this string targetStr, string div = ";")
        {
            var l = new List<String>();
            if (targetStr == null) return l;
            // Same splitting rules as SplitDiv, returned as a new List; null gives an empty list.
            return Regex.Split(targetStr, div).ToList<String>();
        }

        public static bool IsInputKey(Key inputKey, Key imeKey)
        {

            // 0 - 9 A - Z
            Key targetKey = (imeKey == Key.None) ? inputKey : imeKey;
            // A reported IME key replaces the raw key. The range tests depend on the declared
            // order of the WPF Key enumeration. Letters, both digit rows, the keypad keys from Add
            // through Divide, and the OEM keys from Oem1 through OemBackslash count as input;
            // navigation, function and modifier keys do not.
            if ((targetKey >= Key.A && targetKey <= Key.Z) || (targetKey >= Key.NumPad0 && targetKey <= Key.NumPad9) || (targetKey >= Key.D0 && targetKey <= Key.D9) || (targetKey >= Key.Add && targetKey <= Key.Divide) || (targetKey >= Key.Oem1 && targetKey <= Key.OemBackslash))
            {
                return true;
            }
            return false;
        }

        public static bool IsNumericKey(Key key)
        {
            // Same ranges as IsInputKey without letters and without IME substitution, so keypad
            // operators and OEM punctuation such as comma or minus also count as numeric.
            if ((key >= Key.NumPad0 && key <= Key.NumPad9) || (key >= Key.D0 && key <= Key.D9) || (key >= Key.Add && key <= Key.Divide) || (key >= Key.Oem1 && key <= Key.OemBackslash))
            {
                return true;
            }
            return false;
        }

        public static string MergeArray(this IEnumerable<string> arStr, string div = ";")
        {
            // These overloads call string.Join directly, so, unlike Join, empty items are kept:
            // ["a","","b"] gives "a;;b".
            return string.Join(div, arStr);
        }


        public static string MergeArray(this IEnumerable<object> arStr, string div = ";")
        {
            return string.Join(div, arStr);
        }

        public static string MergeArray(ArrayList arStr, string div = ";")
        {
            return string.Join(div, arStr.ToArray());
        }

        public static string MergeArray(IEnumerable<String> arString, int s_index, int e_index, string div = ";")
        {
            string returnValue = "";
            // Joins items s_index through e_index inclusive via JoinDiv, so blank items are
            // skipped: ["a"," ","c"] over 0..2 gives "a;c". If e_index is below s_index the result
            // is "". An index past the end makes ElementAt throw.
            for (int i = s_index; i <= e_index; i++)
            {
                returnValue = returnValue.JoinDiv(arString.ElementAt(i), div);
            }
            return returnValue;
        }

        public static string MergeArray(Selector selector, string valueDiv = "=", string itemDiv = ";")
        {
            List<string> collection = new List<string>();
            // An ItemPairs item becomes Display + valueDiv + Value; any other item uses its
            // ToString text. The Items order is kept.
            foreach (object obj in selector.Items)
            {
                if (obj is ItemPairs)
                {
                    var ip = (obj as ItemPairs);
                    collection.Add(ip.Display + valueDiv + ip.Value);
                }
                else
                {
                    collection.Add(obj.ToString());
                }
            }
            return TypeHelper.MergeArray(collection, itemDiv);
        }

        public static string MergeArray(Hashtable ht, string valueDiv = "=", string itemDiv = ";")
        {
            List<string> collection = new List<string>();
            // Entries follow the Hashtable's own enumeration order, not insertion order. A null
            // value gives "key=".
            foreach (object obj in ht.Keys)
            {
                collection.Add(obj + valueDiv + ht[obj]);
            }
            return TypeHelper.MergeArray(collection, itemDiv);
        }

        public static string MergeColl(System.Collections.ICollection iCollection, string div = ";")
        {
            string[] arStr = new string[iCollection.Count];
            // CopyTo into a string array needs every element to be a string; other element types
            // throw.
            iCollection.CopyTo(arStr, 0);
            return string.Join(div, arStr);
        }

        public static T[] RemoveAt<T>(T[] source, int index)
        {
            // Builds an array one shorter, then copies the parts before and after index. For
            // example, [a,b,c,d] with index 1 copies [a] and then [c,d], giving [a,c,d]. The
            // source array is left unchanged, and index must lie within it.
            T[] dest = new T[source.Length - 1];
            if (index > 0)
                Array.Copy(source, 0, dest, 0, index);

            if (index < source.Length - 1)
                Array.Copy(source, index + 1, dest, index, source.Length - index - 1);

            return dest;
        }

        public static bool IsLike(string target, List<string> likeList, List<string> notLikeList)
        {
            // Every likeList entry must occur in target and no notLikeList entry may occur, so two
            // empty lists give true. IndexOf(string) is culture-sensitive and case-sensitive.
            foreach (var like in likeList)
            {
                if (target.IndexOf(like) < 0)
                    return false;
            }

            foreach (var notLike in notLikeList)
            {
                if (target.IndexOf(notLike) >= 0)
                    return false;
            }
            return true;
        }

        public static string Join(string separator, params string[] arStr)
        {
            string joinStr = null;
            foreach (string s in arStr)
            {
                // Null or whitespace items are skipped without a separator, so Join(";", "a", " ",
                // "b") is "a;b". If every item is skipped, the result is null, not "".
                if (s.IsNullEmpty()) continue;
                if (joinStr == null)
                    joinStr = s;
                else
                    joinStr = string.Join(separator, joinStr, s);
            }
            return joinStr;
        }

        /// <summary>
        /// 문자열을 구분자 없이 붙인다.
        /// </summary>
        /// <param name="arStr"></param>
        /// <returns></returns>
        public static string JoinSeq(params string[] arStr)
        {
            // A null separator joins with nothing between the items.
            return string.Join(null, arStr);
        }

        /// <summary>
        /// 세미클론으로 붙이는 두문자열을 합칠때는 ";"분리자로 합침
        /// </summary>
        public static string JoinDiv(this string str1, string str2, string div = ";")
        {
            // The MergeArray range overload and c.Str(ArrayList) use this to grow a delimited
            // string one item at a time. Because Join ignores blanks, a null or empty accumulator
            // simply becomes str2.
            return TypeHelper.Join(div, str1, str2);
        }

        public static string ExceptSpace(this string targetStr)
        {
            // Only the space character is removed; tabs and other whitespace stay.
            return targetStr.Replace(" ", "");
        }

        #region - 문자열 LEFT RIGHT -
        /// <summary>
        /// Left 문자열
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Left(this string param, int length)
        {
            //Substring은 0부터 시작.
            if (param.Length <= length)
                return param;

            // A string no longer than length comes back whole, so "abc".Left(5) is "abc".
            return param.Substring(0, length);
        }

        /// <summary>
        /// Right 문자열
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Right(this string param, int length)
        {
            // There is no clamp as in Left: "abcd".Right(2) is "cd", and a length greater than the
            // string throws from Substring.
            return param.Substring(param.Length - length, length);
        }
        #endregion

        /// <summary>
        /// 해쉬테이블에서 해당 Value 키를 알려준다.
        /// </summary>
        /// <param name="ht"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FindKey(this Hashtable ht, object value)
        {
            // Keys are cast to string while enumerating, so the table must hold only string keys.
            // The first matching key in enumeration order is returned, or null when none matches.
            foreach (string key in ht.Keys)
            {
                // Compares with object.Equals, so boxed values and equal strings match.
                if (object.Equals(ht[key], value)) return key;
            }
            return null;
        }

        public static string JoinToString(params string[] source)
        {
            var sb = new StringBuilder();
            // StringBuilder.Append adds nothing for a null string.
            foreach (var s in source) sb.Append(s);
            return sb.ToString();
        }

        public static object CreateInstance(Type type)
        {
            // Needs a public parameterless constructor. Failures propagate directly, unlike
            // Reflection.GetInstance, which reports them first.
            return Activator.CreateInstance(type);
        }

        public static bool IndexOfSame(this string param, string value)
        {
            // Case-insensitive containment test done by upper-casing both sides;
            // "ItemsSource".IndexOfSame("source") is true. It returns a bool, not a position.
            return param.ToUpper().IndexOf(value.ToUpper()) >= 0;
        }

        public static int IndexOf<T>(this IEnumerable<T> obj, T value)
        {
            // Passes a null comparer, which the other overload replaces with
            // EqualityComparer<T>.Default.
            return IndexOf(obj, value, null);
        }

        public static int IndexOf<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer)
        {
            comparer = comparer ?? EqualityComparer<T>.Default;
            // Pairs each item with its position and stops at the first match. The anonymous pair
            // is a reference type, so a null result means no match even when T is a value type.
            var found = obj.Select((item, index) => new { item, index })
                          .FirstOrDefault(x => comparer.Equals(x.item, value));
            return found != null ? found.index : -1;
        }

        public static List<T> ToList<T>(IEnumerable<T> enumerable)
        {
            // Called as TypeHelper.ToList rather than as an extension, so any sequence is copied
            // with Enumerable.ToList.
            return Enumerable.ToList(enumerable);
        }

        public static List<T> ToList<T>(this IList<T> list)
        {
            IEnumerable<T> items = Enumerable.Cast<T>(list);
            return items.ToList<T>();
        }
        // Lower priority than ToList<T>(IList<T>), so lists that are both IList and IList<T> take
        // the typed overload instead of being ambiguous.
        [System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public static List<object> ToList(this IList list)
        {
            // Boxes each element as object and hands the sequence to the IEnumerable<T> overload,
            // the only ToList here that accepts a sequence that is not a list.
            IEnumerable<object> items = Enumerable.Cast<object>(list);
            return ToList(items);
        }

        /// <summary>
        /// URL에 들어가는 String Encoding작업
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string EncodingURL(string code)
        {
            // Uri.EscapeUriString percent-encodes characters that a URI does not allow, but leaves
            // reserved ones such as "/", "?" and "&" unescaped.
            return System.Uri.EscapeUriString(code);
        }

        public static bool IsSystemType(this Object obj)
        {
            // True only when the runtime type's namespace is exactly "System", so int and string
            // qualify but List<int> does not. EqualsValue uses this to stop recursing.
            return obj.GetType().Namespace.Equals("System");
        }

        public static bool EqualsArray(IEnumerable<object> arrayA, IEnumerable<object> arrayB)
        {
            // Order is ignored: the counts must match and every item of arrayA must be found in
            // arrayB by Equals. Two nulls are equal; exactly one null is not.
            if (arrayA == null && arrayB == null) return true;
            if ((arrayA == null && arrayB != null) || (arrayA != null && arrayB == null)) return false;
            if (arrayA.Count() != arrayB.Count()) return false;
            foreach (var item in arrayA)
            {
                if (!arrayB.Contains(item)) return false;
            }
            return true;
        }

        #region static class Convert
        /// <summary>
        /// 각종 문자열 변환함수
        /// </summary>
        public static class c
        {
            /// <summary>
            /// 문자열개체를 문자열형식으로 변환해준다.
            /// </summary>
            public static String Str(Object value, string defaultValue = "")
            {
                // Runs IsNullEmpty first, so null, whitespace-only strings, DBNull, empty arrays
                // (including an empty byte[]) and deleted rows all return defaultValue. Whitespace
                // text is therefore never returned.
                if (value.IsNullEmpty()) return defaultValue;

                if (value is String)
                    return value as String;
                else if (value is DateTime)
                    return JALSAVANAppCore.Converters.DateTimeConverter.ConvertToString((DateTime)value);
                else if (value is Decimal)
                    return ((Decimal)value).ToString("0");
                else if (value is byte[])
                    return ConvertHelper.ByteToString(value as byte[]);
                else
                    return value.ToString();
            }

            /// <summary>
            /// ArrayList를 String으로 city=@city;gs=으로 반환해준다.
            /// </summary>
            /// <param name="targetAr"></param>
            /// <param name="div">구분자</param>
            /// <returns></returns>
            public static string Str(ArrayList targetAr, string div = ";")
            {
                if (targetAr == null) return "";
                string str = "";
                foreach (var val in targetAr)
                {
                    // Each element is converted with Convert.ToString and appended through
                    // JoinDiv, so null or blank elements leave no empty slot between separators.
                    str = str.JoinDiv(Convert.ToString(val), div);
                }
                return str;
            }

            public static String Str(DataTable dt, String columnName, int rowIndex = 0)
            {
                // A null table, an out-of-range row or a missing column gives "". A DBNull cell
                // also gives "", because its ToString is empty.
                if (dt == null || rowIndex < 0 || rowIndex > dt.Rows.Count - 1 || dt.Columns.Contains(columnName) == false) return "";
                return dt.Rows[rowIndex][columnName].ToString();
            }

            public static string Str(DataRow dr, string columnName)
            {
                if (dr == null)
                    return "";

                string result = null;
                // The DataRow indexer throws for an unknown column. That exception is shown
                // through WindowsHelper.MsgExceptionCatch, and the method then returns null rather
                // than "".
                try
                {
                    result = Str(dr[columnName]);
                }
                catch (Exception ex)
                {
                    com.JALSAVAN.WPF.AppCore.Class.WindowsHelper.MsgExceptionCatch(ex);
                }

                return result;
            }

            public static String sDate(DataTable dt, String columnName, int rowIndex = 0)
            {
                if (dt == null || dt.Rows.Count - 1 < rowIndex || dt.Columns.Contains(columnName) == false) return "";
                var data = dt.Rows[rowIndex][columnName].ToString();
                // The cell's text, not a DateTime, is passed to the converter.
                return JALSAVANAppCore.Converters.DateTimeConverter.ConvertToString(data);
            }

            public static Double Dbl(String value, Double exValue = 0.0)
            {
                try
                {
                    if (value.IsNullEmpty()) return exValue;

                    double result;
                    try
                    {
                        // A plain parse under the current culture comes first, so "1,234.5"
                        // succeeds where the culture groups with commas. Only when it throws are
                        // characters stripped. For example, "1,234.5 kg" fails, GetNumInStr gives
                        // "1234.5", and TryParse returns 1234.5.
                        return Double.Parse(value);
                    }
                    catch
                    {
                        if (double.TryParse(TypeHelper.GetNumInStr(value), out result) == false)
                            return exValue;

                        return result;
                    }
                }
                catch
                {
                    return exValue;
                }
            }

            public static Double Dbl(DataTable dt, String columnName, int rowIndex = 0, Double exValue = 0.0)
            {
                // Reads one cell as text and parses it; a null table, an out-of-range row or a
                // missing column gives exValue.
                if (dt == null || rowIndex < 0 || rowIndex > dt.Rows.Count - 1 || dt.Columns.Contains(columnName) == false) return exValue;
                return Dbl(dt.Rows[rowIndex][columnName].ToString(), exValue);
            }

            public static Double Dbl(DataRow value_dr, String columnName, Double exValue = 0.0)
            {
                // A DBNull cell turns into "" and gives exValue. An unknown column throws from the
                // DataRow indexer, since that read is outside any try.
                return Dbl(value_dr[columnName].ToString(), exValue);
            }

            public static Double Dbl(Object obj, Double exValue = 0.0)
            {
                if (obj == null)
                    return exValue;

                // ConvertValueByType reaches this overload because its value is typed object. An
                // already-boxed double is parsed again from its ToString text.
                return Dbl(obj.ToString(), exValue);
            }

            public static float Sng(String value, float exValue = 0.0F)
            {
                try
                {
                    if (value.IsNullEmpty()) return exValue;

                    float result;
                    // Unlike Dbl, there is no plain parse first: the text is always stripped
                    // before float.TryParse, so "1,5" becomes "15", not 1.5.
                    if (float.TryParse(TypeHelper.GetNumInStr(value), out result) == false)
                        return exValue;

                    return result;
                }
                catch
                {
                    return exValue;
                }
            }

            public static float Sng(DataRow value_dr, String columnName, float exValue = 0.0F)
            {
                return Sng(value_dr[columnName].ToString(), exValue);
            }
            public static float Sng(DataTable dt, String columnName, int rowIndex = 0, float exValue = 0.0F)
            {
                // Only the upper row bound is checked before delegating to the DataRow overload.
                if (dt == null || rowIndex > dt.Rows.Count - 1) return exValue;
                return Sng(dt.Rows[rowIndex], columnName, exValue);
            }

            public static float Sng(Object value)
            {
                return Sng(value.ToString(), 0);
            }

            public static int Int(Object value, int exValue = 0)
            {
                try
                {
                    // A boxed int is returned directly, and DBNull gives exValue. Strings use
                    // int.TryParse without stripping, so "1,000" and "12.5" give exValue. Other
                    // values go through Convert.ToInt32, which rounds ties to even (2.5 gives 2);
                    // its overflow exception is caught as exValue.
                    if (value is int)
                        return (int)value;
                    else if (value is DBNull)
                        return exValue;
                    else if (value is string)
                    {
                        int iResult;
                        if (int.TryParse(value as string, out iResult) == false)
                            return exValue;
                        return iResult;
                    }
                    else
                        return Convert.ToInt32(value);
                }
                catch
                {
                    return exValue;
                }
            }

            public static int Int(DataTable dt, String columnName, int rowIndex = 0, int defaultValue = 0)
            {
                // Only the upper row bound is checked; the cell is then converted by Int(Object),
                // so DBNull gives defaultValue.
                if (rowIndex > dt.Rows.Count - 1) return defaultValue;
                return Int(dt.Rows[rowIndex][columnName], defaultValue);
            }

            public static int Int(DataRow dr, String columnName, int defaultValue = 0)
            {
                if (dr == null)
                    return defaultValue;
                return Int(dr[columnName], defaultValue);
            }

            /// <summary>
            /// 숫자로 변경이 안되는값을 제거해서 숫자로만 변경
            /// 1,000,000원 -> 1000000
            /// </summary>
            public static Decimal Dec(String value, decimal exValue = 0.0m)
            {
                try
                {
                    if (value.IsNullEmpty()) return exValue;
                    decimal result;

                    // The text is always stripped by GetNumInStr before decimal.TryParse, so
                    // "-12.5kg" parses as -12.5.
                    if (decimal.TryParse(TypeHelper.GetNumInStr(value), out result) == false)
                        return exValue;

                    return result;
                }
                catch
                {
                    return exValue;
                }
            }

            /// <summary>
            /// 숫자로 변경이 안되는값을 제거해서 숫자로만 변경
            /// 1,000,000원 -> 1000000
            /// </summary>
            public static Decimal Dec(Object value, decimal exValue = 0.0m)
            {
                try
                {
                    // A string that matches IsNumeric's loose pattern goes straight to
                    // Convert.ToDecimal. One that matches but is no number, such as "1.2.3",
                    // throws there and is caught as exValue. Text with other characters is
                    // stripped by the string overload instead.
                    if (value is DBNull) return exValue;
                    if (value is string)
                    {
                        if (TypeHelper.IsNumeric(value))
                            return Convert.ToDecimal(value);
                        return Dec(value as string, exValue);
                    }
                    return Convert.ToDecimal(value);
                }
                catch
                {
                    return exValue;
                }
            }

            public static Decimal Dec(DataRow dr, string columnName, decimal exValue = 0.0m)
            {
                if (dr == null) return exValue;
                return Dec(dr[columnName], exValue);
            }

            public static Decimal Dec(DataTable dt, string columnName, decimal exValue = 0.0m)
            {
                // Always reads row 0; a missing column or an empty table gives exValue.
                if (dt.Columns.Contains(columnName) == false || dt.Rows.Count < 1) return exValue;
                return Dec(dt.Rows[0][columnName], exValue);
            }

            public static Boolean Bool(Object target)
            {
                // A string is true only when it is exactly "1" or, ignoring case, "true", so
                // "yes", "0" and " true" are false. Other values use Convert.ToBoolean, so any
                // nonzero number is true, and an unconvertible type throws to the caller.
                if (target == null || target is DBNull)
                    return false;

                if (target is string)
                {
                    if (((string)target).Length < 1)
                        return false;

                    if (((string)target).Equals("1") || ((string)target).ToLower().Equals("true"))
                        return true;

                    return false;
                }

                return Convert.ToBoolean(target);
            }

            public static bool Bool(DataRow dr, string columnName)
            {
                // DBNull is filtered here, so Bool(Object) only receives a real value.
                if (dr == null || dr[columnName] is DBNull) return false;
                return Bool(dr[columnName]);
            }

            public static bool Bool(DataTable dt, string columnName, int rowIndex = 0, Boolean defaultValue = false)
            {
                if (rowIndex > dt.Rows.Count - 1) return defaultValue;
                // The cell becomes text first. So a bool cell gives "True" (true) and an int cell
                // 1 gives "1" (true), but an int cell 2 gives "2", which is false, while
                // Bool(Object) would call that number true.
                return Bool(dt.Rows[rowIndex][columnName].ToString());
            }

            public static TextAlignment TextAlign(String value)
            {
                // Matching is exact and case-sensitive. Any other value, including "left" or null,
                // shows a message through WindowsHelper and falls back to Left.
                if (value == "Left") return TextAlignment.Left;
                else if (value == "Center") return TextAlignment.Center;
                else if (value == "Right") return TextAlignment.Right;

                WindowsHelper.MsgBox개발참조("예외발생");
                return TextAlignment.Left;
            }

            public static Color Color(String value)
            {
                // ColorConverter accepts named colors and hex forms such as "#FF0000" or
                // "#80FF0000". Invalid text throws, which Brush relies on.
                return (Color)ColorConverter.ConvertFromString(value);
            }

            public static string ToString(object value)
            {
                // Decimals lose their fractional digits; everything else uses Convert.ToString,
                // which gives "" for null.
                if (value is Decimal)
                    return String.Format("{0:0}", value);
                else
                    return Convert.ToString(value);
            }

            public static Brush Brush(string colorStr, string ext)
            {
                try
                {
                    // When colorStr does not parse, the brush is built from ext. If ext fails too,
                    // that exception reaches the caller.
                    return new SolidColorBrush(c.Color(colorStr));
                }
                catch
                {
                    return new SolidColorBrush(c.Color(ext));
                }
            }
        }
        #endregion

        /// <summary>
        /// Shares its name with System.Reflection.PropertyInfo, so members here spell that type out
        /// in full. It groups helpers that read, write, copy and compare properties by name.
        /// </summary>
        public static class PropertyInfo
        {
            /// <summary>
            /// Object에 있는 property를 Property명칭으로 값을 셑
            /// </summary>
            /// <param name="targetObject"></param>
            /// <param name="propertyName"></param>
            /// <param name="value"></param>
            public static void SetValue(object targetObject, string propertyName, object value)
            {
                // GetProperty matches a public property by exact name. An unknown name or a
                // read-only property leaves the call with nothing to do.
                System.Reflection.PropertyInfo pInfo = targetObject.GetType().GetProperty(propertyName);

                if (pInfo != null)
                {
                    if (pInfo.CanWrite == false)
                        return;
                    var value1 = TypeHelper.ConvertValueByType(pInfo.PropertyType, value);
                    var value2 = targetObject.GetType().GetProperty(propertyName).GetValue(targetObject, null);
                    // The setter is skipped when the converted value equals the current one. A
                    // null converted value is always assigned, and any exception from the setter
                    // is swallowed.
                    if (value1 != null && value1.Equals(value2)) return;
                    try { pInfo.SetValue(targetObject, value1, null); }
                    catch { }
                }
            }

            public static void SetValue(DependencyObject dependencyObject, DependencyProperty dependencyProperty, object value)
            {
                // Same convert, compare and skip steps as the reflection overload.
                var value1 = TypeHelper.ConvertValueByType(dependencyProperty.PropertyType, value);
                var value2 = dependencyObject.GetValue(dependencyProperty);
                if (value1 != null && value1.Equals(value2))
                    return;
                // SetCurrentValue changes the effective value without replacing the property's
                // value source, so an existing binding stays in place.
                try { dependencyObject.SetCurrentValue(dependencyProperty, value1); }
                catch { }

            }

            /// <summary>
            /// property 명칭 해당 객체 속성값 반환
            /// </summary>
            /// <param name="targetObject"></param>
            /// <param name="propertyName"></param>
            /// <returns></returns>
            public static object GetValue(object targetObject, string propertyName)
            {
                // An unknown name leaves props null, and the next line then throws. An indexed
                // property returns null because it cannot be read without an index; Copy uses that
                // null to detect indexers.
                var props = targetObject.GetType().GetProperty(propertyName);

                if (props.GetIndexParameters().Count() < 1)
                    return props.GetValue(targetObject, null);

                return null;
            }
            public static bool HasProperty(object targetObject, string propertyName)
            {
                // Matches public properties by exact, case-sensitive name.
                var fd = targetObject.GetType().GetProperty(propertyName);
                return fd != null;
            }

            public static void Copy(object from, object to)
            {
                if (from == null || to == null) return;
                // Copies each public instance property of from that can be read and written to the
                // same-named property of to. Copying goes through SetValue, so values are
                // converted, equal ones are skipped, and names missing on to are ignored.
                // UIElement values and properties named exactly "element" or "ItemsSource" are
                // left out.
                foreach (var pi in from.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (pi.CanRead && pi.CanWrite == true)
                    {
                        dynamic value = GetValue(from, pi.Name);
                        if (value == null)
                        {
                            // A null here is either a real null or an indexer. For an indexer,
                            // items 0 to Count-1 are read and added to to, which must then be an
                            // IList. Null items are skipped, and a from without a Count property
                            // gives 0 and copies nothing.
                            if (pi.GetIndexParameters().Count() > 0)
                            {
                                var iCount = GetPropertyValue<int>(from, "Count");
                                for (int i = 0; i < iCount; i++)
                                {
                                    var item = pi.GetValue(from, new object[] { i });
                                    if (item.IsNotNull())
                                    {
                                        var newitem = item;

                                        if (newitem.IsNotNull())
                                            (to as IList).Add(newitem);
                                    }
                                }
                            }
                            else
                            {
                                // A real null is copied as null, which SetValue always assigns.
                                SetValue(to, pi.Name, value);
                            }
                        }
                        else if (!(value is UIElement))
                        {
                            if (!pi.Name.ContainsSource("element", "ItemsSource"))
                            {
                                try
                                {
                                    var type = value.GetType() as Type;
                                    if (!type.IsClass)
                                    {
                                        // Value types such as enums or Thickness are assigned
                                        // directly, since their value is copied.
                                        SetValue(to, pi.Name, value);
                                    }
                                    else if (type.IsSerializable && !(value is IDictionary))
                                    {
                                        if (value is IList && type.GetConstructor(Type.EmptyTypes) != null)
                                        {
                                            // A list without a parameterless constructor, such as
                                            // an array, is shared as it is by the last branch.
                                            // Each element of a serializable list that has a
                                            // parameterless constructor is rebuilt with it and
                                            // filled through a recursive Copy, so the target list
                                            // holds new instances. Other elements, such as numbers
                                            // and strings, are added as they are.
                                            var aToB = Activator.CreateInstance(type);
                                            var aCollection = value as IList;
                                            foreach (var aColl in aCollection)
                                            {
                                                var bColl = aColl;
                                                if (!(aColl is ValueType) && aColl.GetType().GetConstructor(Type.EmptyTypes) != null)
                                                {
                                                    bColl = Activator.CreateInstance(aColl.GetType());
                                                    Copy(aColl, bColl);
                                                }
                                                (aToB as IList).Add(bColl);
                                            }
                                            SetValue(to, pi.Name, aToB);
                                        }
                                        else if (value is Type)
                                        {
                                            // Type objects are assigned by reference.
                                            SetValue(to, pi.Name, value);
                                        }
                                        else if (value is String && TypeHelper.IsNullEmpty(value) != true)
                                        {
                                            // Serializable strings that are not blank go through
                                            // UIHelper.GetXaml and XamlParse before they are
                                            // assigned; blank strings are assigned as they are.
                                            var xaml = UIHelper.GetXaml(value);
                                            var xamlValue = UIHelper.XamlParse(xaml);
                                            SetValue(to, pi.Name, xamlValue);
                                        }
                                        else
                                        {
                                            // Any other serializable class instance is assigned by
                                            // reference, so from and to share it afterwards.
                                            SetValue(to, pi.Name, value);
                                        }
                                    }
                                    else if (value is IDictionary && type.GetConstructor(Type.EmptyTypes) != null)
                                    {
                                        // A dictionary with a parameterless constructor is rebuilt
                                        // as a new instance of the same type holding the same keys
                                        // and values. Only the container is new; the entries are
                                        // shared.
                                        var ibToib = Activator.CreateInstance(type);
                                        var iDict = value as IDictionary;
                                        foreach (var item in iDict)
                                        {
                                            (ibToib as IDictionary).Add(((DictionaryEntry)item).Key, ((DictionaryEntry)item).Value);
                                        }
                                        SetValue(to, pi.Name, ibToib);
                                    }
                                    else if (type.IsSecurityCritical && type.GetConstructor(Type.EmptyTypes) != null)
                                    {
                                        // Other classes whose type reports IsSecurityCritical and
                                        // that have a parameterless constructor are cloned: a new
                                        // instance is filled through a recursive Copy.
                                        var toClass = Activator.CreateInstance(type);
                                        Copy(value, toClass);
                                        SetValue(to, pi.Name, toClass);
                                    }
                                    else
                                    {
                                        // Anything remaining is assigned by reference.
                                        SetValue(to, pi.Name, value);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A failure on one property is written to the console, and the
                                    // loop continues with the next property.
                                    Console.Write(ex);
                                }
                            }
                        }
                    }
                }
            }

            public static T GetPropertyValue<T>(object source, string property)
            {
                if (source == null)
                    throw new ArgumentNullException("source");

                Type type = source.GetType();
                System.Reflection.PropertyInfo[] infos = type.GetProperties();

                // Public properties, instance or static, are searched first by exact name, then
                // non-public instance ones. A null value or no match gives default(T). Otherwise
                // (T) needs the exact boxed type, so reading a long property as int throws
                // InvalidCastException.
                var item = infos.Where(s => s.Name.Equals(property));

                if (item.Count() == 0)
                {
                    infos = type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic);
                    item = infos.Where(s => s.Name.Equals(property));
                }
                if (item.Count() > 0)
                {
                    var value = item.Select(s => s.GetValue(source, null)).FirstOrDefault();
                    if (value == null)
                        return default(T);
                    else
                        return (T)value;
                }

                return default(T);
            }


            public static bool EqualsValue(object objectA, object objectB)
            {
                // Two nulls are equal, and so are values where either side's Equals accepts the
                // other. For System types, Equals alone decides, and different runtime types are
                // unequal. Same-type objects are compared by recursing into each writable public
                // property, ignoring read-only ones; a type without public instance properties is
                // unequal. For example, two instances with X = 1 and Name = "a" and no Equals
                // override compare equal.
                if (objectA == null && objectB == null) return true;
                if (objectA != null && objectA.Equals(objectB) || objectB != null && objectB.Equals(objectA)) return true;
                if (objectA != null && objectA.IsSystemType()) return objectA.Equals(objectB);
                if (objectA == null && objectB != null || objectA != null && objectB == null || objectA.GetType() != objectB.GetType()) return false;
                if (objectA != null && objectA.Equals(objectB)) return true;

                var pis = objectA.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (pis.Count() < 1) return false;
                foreach (var pi in pis)
                {
                    if (pi.CanWrite == false) continue;

                    var a_Value = GetValue(objectA, pi.Name);
                    var b_Value = GetValue(objectB, pi.Name);

                    if (!EqualsValue(a_Value, b_Value)) return false;
                }
                return true;
            }

            /// <summary>
            /// Property Info 정보로 Attribute를 찾아서 Cast해서 반환
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="pInfo"></param>
            /// <returns></returns>
            public static T GetAttribute<T>(System.Reflection.PropertyInfo pInfo)
            {
                // Returns only an attribute whose runtime type is exactly T; subclasses of T do
                // not match, and inherited attributes are not searched.
                var attribute = pInfo.GetCustomAttributes(false).Where(p => p.GetType() == typeof(T)).FirstOrDefault();
                if (attribute == null) return default(T);
                return (T)attribute;
            }

            /// <summary>
            /// Property 정보로 해당 Attribute가 지정되었는지 여부 반환
            /// </summary>
            /// <param name="pInfo"></param>
            /// <param name="type"></param>
            /// <returns></returns>
            public static bool HasAttribute(System.Reflection.PropertyInfo pInfo, Type type)
            {
                // Passes the property's own attributes, not inherited ones.
                return HasAttribute(pInfo.GetCustomAttributes(false), type);
            }

            /// <summary>
            /// Atrributes Collection정보로 해당 Attribute가 지정되었는지 여부 반환
            /// </summary>
            /// <param name="attributeCollection"></param>
            /// <param name="type"></param>
            /// <returns></returns>
            public static bool HasAttribute(IEnumerable attributeCollection, Type type)
            {
                // Each element is cast to Attribute, so the collection must hold only attributes.
                // The match is on exact type.
                var attribute = (attributeCollection.Cast<Attribute>()).Where(p => p.GetType() == type).FirstOrDefault();
                return attribute != null;
            }

            /// <summary>
            /// 해당 Type이 Collection인지 체크하는 함수
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public static bool IsCollectionType(Type type)
            {
                // Only constructed List<T> and Collection<T> count. Derived types such as
                // ObservableCollection<T> have another generic definition and return false, as do
                // arrays; ConvertValueByType picks its collection branch with this test.
                if ((type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ||
                    (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.Collection<>)))
                    return true;
                return false;
            }
        }

        public static class Reflection
        {
            /// <summary>
            /// Type Name으로 Type을 반환합니다.
            /// </summary>
            /// <param name="assemblyType"></param>
            /// <param name="targetTypeName">like DBType, ConnectionTarget, ConnectionInfo</param>
            /// <returns></returns>
            public static Type GetType(Type assemblyType, string targetTypeName)
            {
                var assembly = assemblyType.Assembly;
                // Searches only the assembly that defines assemblyType, under its namespace, by
                // exact name. For example, a type Foo.Bar.X with "DBType" looks for
                // "Foo.Bar.DBType"; a missing type gives null.
                string assemblyTypeName = string.Format("{0}.{1}", assemblyType.Namespace, targetTypeName);
                return assembly.GetType(assemblyTypeName);
            }

            public static object GetType(string Namespace, string targetTypeName)
            {
                string assemblyTypeName = string.Format("{0}.{1}", Namespace, targetTypeName);
                foreach (System.Reflection.Assembly assemlyItem in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // Each loaded assembly is tried in AppDomain order with throwOnError false and
                    // ignoreCase true. The first case-insensitive match wins and comes back typed
                    // as object; no match gives null.
                    Type type = assemlyItem.GetType(assemblyTypeName, false, true);
                    if (type != null)
                        return type;
                }
                return null;
            }

            
            public static object GetInstance(Type type)
            {
                if (type == null)
                    return null;

                // On failure, such as a missing public parameterless constructor, the error is
                // shown through WindowsHelper.MsgExceptionCatch. It is then rethrown as a new
                // Exception whose InnerException is the original.
                try
                {
                    return Activator.CreateInstance(type);
                }
                catch (Exception ex)
                {
                    com.JALSAVAN.WPF.AppCore.Class.WindowsHelper.MsgExceptionCatch(ex);
                    throw new Exception(null, ex);
                }
            }
        }
    }
}

/*
 * Supplies regular-expression patterns. Named patterns are filled once into a static table and
 * fetched with a "key=Name" string, and further methods build patterns that limit length. Every
 * pattern is anchored with ^ and $.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class RegexHelper
    {
        static Dictionary<string, string> RegexResource;
        static RegexHelper()
        {
            RegexResource = new Dictionary<string, string>();
            // Each character-class pattern ends in *, so the empty string matches it too.
            RegexResource.Add("Numeric", @"^[0-9]*$");
            RegexResource.Add("Alphabet", @"^[a-zA-Z]*$");
            RegexResource.Add("Hangul", @"^[가-힣]*$");
            RegexResource.Add("Special", @"^[~`!@#$%^&*()_\-+={}[\]|\\;:'""<>,.?/]*$");
            RegexResource.Add("Text", @"^[0-9a-zA-Z]*$");
            RegexResource.Add("HText", @"^[0-9a-zA-Z가-힣]*$");
            RegexResource.Add("FullText", @"^[0-9a-zA-Z~`!@#$%^&*()_\-+={}[\]|\\;:'""<>,.?/]*$");
            RegexResource.Add("HFullText", @"^[0-9a-zA-Z가-힣~`!@#$%^&*()_\-+={}[\]|\\;:'""<>,.?/]*$");
            // Matches decimal 0 to 65535. The first branch takes one to five digits where a
            // five-digit value starts with 0-5, leading zeros included (for example "00080"); the
            // other branches cover 60000-64999, 65000-65499, 65500-65529 and 65530-65535.
            RegexResource.Add("Between0And65535", @"^([0-5]?\d?\d?\d?\d|6[0-4]\d\d\d|65[0-4]\d\d|655[0-2]\d|6553[0-5])$");
        }
        public static string GetRegex(this string regex)
        {
            // Only strings that start with "key=" are looked up. "key=Numeric" returns the Numeric
            // pattern, while an unknown key, or any other string, comes back unchanged.
            if (regex.IndexOf("key=") == 0)
            {
                string key = regex.Split('=').ElementAt(1);
                if (HasRegex(key)) return RegexResource[key];
                else return regex;
            }
            return regex;
        }
        public static bool HasRegex(string key)
        {
            return RegexResource.ContainsKey(key);
        }
        public static string GetMinLength(this int value)
        {
            // Doubled braces are literal braces in String.Format, so a value of 3 gives
            // ^[\s\S]{3,}$, which matches any characters including line breaks.
            return String.Format(@"^[\s\S]{{{0},}}$", value);
        }
        public static string GetMaxLength(this int value)
        {
            return String.Format(@"^[\s\S]{{0,{0}}}$", value);
        }
        public static string GetRangeLength(this int min, int max)
        {
            return String.Format(@"^[\s\S]{{{0},{1}}}$", min, max);
        }
    }
}

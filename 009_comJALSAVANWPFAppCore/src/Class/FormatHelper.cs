/*
 * Supplies format-specifier choices for drop-down lists and builds composite format strings for a
 * bound value. GetFormatSpecifierItems fills one static list per value category on its first
 * request and returns that same cached list afterwards. FormatItem combines a value type, a
 * culture, an optional prefix, suffix and specifier into a single "{0:...}" pattern through
 * FullRegex, writing defaults back as it goes. GetConverter pairs double and DateTime with a
 * matching value converter.
 */
using System;
using System.Text.RegularExpressions;

using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;

using com.JALSAVAN.WPF.AppCore.Converters;

namespace com.JALSAVAN.WPF.AppCore.Class {
    /// <summary>
    /// 整體下拉提供的 FormatItems
    /// </summary>
    public static class FormatHelper {
        /// <summary>
        /// Picks which cached list GetFormatSpecifierItems returns; a value outside these four,
        /// such as one cast from an integer, makes it return null.
        /// </summary>
        public enum FormetStringsTypes {
            Numeric = 0,
            Double ,
            DateTime,
            TimeSpan
        }

        /// <summary>
        /// 依據型態回應 當前的下拉式清單
        /// </summary>
        /// <param name="formetStringsTypes"></param>
        /// <returns></returns>
        public static IpList GetFormatSpecifierItems( FormetStringsTypes formetStringsTypes ) {
            // Each branch creates its list only while the backing field is null, so every caller
            // after the first shares the same IpList instance, and any change one caller makes to
            // it is seen by later callers.
            if( formetStringsTypes == FormetStringsTypes.Numeric ) {
                if( NumericFormatSpecifierItems == null ) {
                    NumericFormatSpecifierItems = new IpList( );
                    // The second argument is the standard .NET numeric format specifier, e.g. "N"
                    // renders 1234.5 as "1,234.50" under an en-US culture.
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Currency" , "C" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Decimal" , "D" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Exponential" , "E" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Fixed-point" , "F" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "General" , "G" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Number" , "N" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Percent" , "P" ) );
                    NumericFormatSpecifierItems.Add( new ItemPairs( "Hexadecimal" , "X" ) );
                }
                return NumericFormatSpecifierItems;
            } else if( formetStringsTypes == FormetStringsTypes.Double ) {
                if( DoubleFormatSpecifierItems == null ) {
                    DoubleFormatSpecifierItems = new IpList( );
                    // D and X are not offered here because .NET accepts those two specifiers only
                    // for integral types and throws FormatException when they are applied to a
                    // double.
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "Currency" , "C" ) );
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "Exponential" , "E" ) );
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "Fixed-point" , "F" ) );
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "General" , "G" ) );
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "Number" , "N" ) );
                    DoubleFormatSpecifierItems.Add( new ItemPairs( "Percent" , "P" ) );
                }
                return DoubleFormatSpecifierItems;
            } else if( formetStringsTypes == FormetStringsTypes.DateTime ) {
                if( DateTimeFormatSpecifierItems == null ) {
                    //DateTime CultureInfo

                    DateTimeFormatSpecifierItems = new IpList( );
                    // Labels are sample renderings of the current time in the UI culture, taken
                    // once when the list is first built; because the list is cached they keep that
                    // moment for the rest of the process.
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "d" , CultureInfo.CurrentUICulture ) , "d" ) );
                    // Being two characters long, "/d" is read as a custom format: the culture's
                    // date separator followed by the day of the month without a leading zero, so
                    // on the 5th with "/" as separator the label is "/5".
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "/d" , CultureInfo.CurrentUICulture ) , "/d" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "f" , CultureInfo.CurrentUICulture ) , "f" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "F" , CultureInfo.CurrentUICulture ) , "F" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "g" , CultureInfo.CurrentUICulture ) , "g" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "G" , CultureInfo.CurrentUICulture ) , "G" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "M" , CultureInfo.CurrentUICulture ) , "M" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "O" , CultureInfo.CurrentUICulture ) , "O" ) );

                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "R" , CultureInfo.CurrentUICulture ) , "R" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "s" , CultureInfo.CurrentUICulture ) , "s" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "t" , CultureInfo.CurrentUICulture ) , "t" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "u" , CultureInfo.CurrentUICulture ) , "u" ) );
                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "U" , CultureInfo.CurrentUICulture ) , "U" ) );


                    DateTimeFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.ToString( "y" , CultureInfo.CurrentUICulture ) , "y" ) );
                }

                return DateTimeFormatSpecifierItems;
            } 
            else if( formetStringsTypes == FormetStringsTypes.TimeSpan ) {
                if( TimeSpanFormatSpecifierItems == null ) {
                    TimeSpanFormatSpecifierItems = new IpList( );
                    // TimeSpan samples use the time elapsed since midnight; "c" is
                    // culture-invariant while "g" and "G" follow the culture, e.g. 13:05:09.5
                    // gives "13:05:09.5000000" for "c".
                    TimeSpanFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.TimeOfDay.ToString( "c" , CultureInfo.CurrentUICulture ) , "c" ) );
                    TimeSpanFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.TimeOfDay.ToString( "g" , CultureInfo.CurrentUICulture ) , "g" ) );
                    TimeSpanFormatSpecifierItems.Add( new ItemPairs( DateTime.Now.TimeOfDay.ToString( "G" , CultureInfo.CurrentUICulture ) , "G" ) );
                }

                return TimeSpanFormatSpecifierItems;
            }

            // Reached only for an enum value outside the four branches above.
            return null;
        }

        /// <summary>
        /// One lazily built cache per category; each stays null until its branch in
        /// GetFormatSpecifierItems first runs.
        /// </summary>
        private static IpList NumericFormatSpecifierItems;
        private static IpList DoubleFormatSpecifierItems;
        private static IpList DateTimeFormatSpecifierItems;
        private static IpList TimeSpanFormatSpecifierItems;
    }

    /// <summary>
    /// Describes how one bound value is displayed: FullRegex turns Type, CultureInfo, Regex,
    /// Prefix, Postfix and FormatSpecifier into a composite format string, and GetConverter chooses
    /// a converter from Type.
    /// </summary>
    public class FormatItem {
        public FormatItem() {
            // Copies the culture by name from the application's dispatcher thread, so it follows
            // the UI thread even when the item is created on another thread; Application.Current
            // must exist at construction.
            this.CultureInfo = new CultureInfo(System.Windows.Application.Current.Dispatcher.Thread.CurrentUICulture.Name);
        }

        public Type Type { get; set; }

        public CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// When set, used verbatim inside the braces of FullRegex in place of the specifier-derived
        /// format.
        /// </summary>
        public string Regex { get; set; }

        public string Prefix { get; set; }

        public string Postfix { get; set; }

        public string FormatSpecifier { get; set; }

        /// <summary>
        /// The getter writes defaults back: a null Type becomes string, and a null FormatSpecifier
        /// becomes N for number types, d for DateTime and G for everything else, so later reads see
        /// these values.
        /// </summary>
        public string FullRegex {
            get {
                if (Type == null)
                    Type = typeof(string);

                if (FormatSpecifier == null) {
                    if (IsNumberType()) {
                        FormatSpecifier = "N";
                    } else if (Type == typeof(DateTime))
                        FormatSpecifier = "d";
                    else
                        FormatSpecifier = "G";
                }

                // A set Regex wins outright. Otherwise number types append the culture's currency
                // decimal digits to any specifier but G: N with 2 digits gives N2, while G stays
                // G.
                var fRegex = Regex;
                if (fRegex == null) {
                    if (IsNumberType()) {
                        if (!FormatSpecifier.Equals("G"))
                            fRegex = FormatSpecifier + CultureInfo.NumberFormat.CurrencyDecimalDigits;
                        else
                            fRegex = FormatSpecifier;
                    }
                    else {
                        fRegex = FormatSpecifier;
                    }
                }

                // Prefix and Postfix wrap the placeholder, e.g. Prefix "$", Postfix " each" and N2
                // produce "${0:N2} each"; a null Prefix or Postfix adds nothing.
                return string.Format("{0}{1}{2}", Prefix, "{0:" + fRegex + "}", Postfix);
            }
        }

        /// <summary>
        /// True only for the listed types (int and Int32 name the same one); types such as long or
        /// byte take the non-numeric paths in FullRegex.
        /// </summary>
        private bool IsNumberType() {
            if (Type == typeof(decimal)
                     || Type == typeof(double)
                     || Type == typeof(int)
                     || Type == typeof(short)
                     || Type == typeof(Int32)
                     || Type == typeof(Single)
                     || Type == typeof(UInt16)
                     || Type == typeof(UInt32)
                     || Type == typeof(UInt64))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns a converter only for double and DateTime; every other Type, including a null
        /// Type, yields null.
        /// </summary>
        public IValueConverter GetConverter() {
            IValueConverter converter = null;
            if (Type == typeof(double))
                converter = new DoubleConverter();
            else if (Type == typeof(DateTime))
                converter = new DateTimeConverter();

            return converter;
        }
    }
}

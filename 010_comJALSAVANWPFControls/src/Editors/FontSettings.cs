/*
 * Edits a FontSet through a templated control, keeping FontFamilies filled with either the
 * installed system fonts or the embedded fonts from Manager. Assigning FontSet checks whether its
 * family is installed and flips IsSystemFonts or IsEmbeddedFonts. Each flag that turns true
 * re-enters OnPropertyChanged, which refills FontFamilies and opens the family drop-down once the
 * template combo is loaded. OnApplyTemplate attaches a 1 to 3150 range rule to the font-size
 * combo's existing Text binding. IsBold and IsItalic read and write FontSet directly.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Validations;

namespace com.JALSAVAN.WPF.Controls.Editors
{
    public class FontSettings : System.Windows.Controls.Control
    {
        #region FontSet
        public static readonly System.Windows.DependencyProperty FontSetProperty =
            System.Windows.DependencyProperty.Register("FontSet", typeof(AppCore.Class.FontSet), typeof(FontSettings));

        public AppCore.Class.FontSet FontSet
        {
            get { return (AppCore.Class.FontSet)GetValue(FontSetProperty); }
            set { SetValue(FontSetProperty, value); }
        } 
        #endregion FontSet

        #region IsSystemFonts
        public static readonly System.Windows.DependencyProperty IsSystemFontsProperty =
            System.Windows.DependencyProperty.Register("IsSystemFonts", typeof(bool), typeof(FontSettings));

        public bool IsSystemFonts
        {
            get { return (bool)GetValue(IsSystemFontsProperty); }
            set { SetValue(IsSystemFontsProperty, value); }
        } 
        #endregion IsSystemFonts

        #region IsEmbeddedFonts
        public static readonly System.Windows.DependencyProperty IsEmbeddedFontsProperty =
            System.Windows.DependencyProperty.Register("IsEmbeddedFonts", typeof(bool), typeof(FontSettings));

        public bool IsEmbeddedFonts
        {
            get { return (bool)GetValue(IsEmbeddedFontsProperty); }
            set { SetValue(IsEmbeddedFontsProperty, value); }
        }
        #endregion IsEmbeddedFonts

        static FontSettings()
        {
            // Points the default style key at this type, so the theme style for FontSettings
            // supplies the template and its PART_ elements.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FontSettings), new System.Windows.FrameworkPropertyMetadata(typeof(FontSettings)));
        }

        public FontSettings()
        {
            // Each control gets its own list, which stays empty until one of the two font flags
            // becomes true.
            FontFamilies = new System.Collections.ObjectModel.ObservableCollection<System.Windows.Media.FontFamily>();
        }

        #region Parts
        private System.Windows.Controls.ComboBox PART_ComboBoxFontFamily;
        private System.Windows.Controls.ComboBox PART_FontSize;
        #endregion Parts

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_ComboBoxFontFamily = GetTemplateChild("PART_ComboBoxFontFamily") as System.Windows.Controls.ComboBox;
            PART_FontSize = GetTemplateChild("PART_FontSize") as System.Windows.Controls.ComboBox;


            // Splitting "1-3150" on the dash gives "1" and "3150". These become the rule's Minimum
            // and Maximum and are also quoted in the error message.
            String[] _DefaultLimit = Regex.Split("1-3150", "-");

            ValidationRuleRangeNumber rule = new ValidationRuleRangeNumber
            {
                Minimum = _DefaultLimit[0].Dbl(0),
                Maximum = _DefaultLimit[1].Dbl(0),
                ErrorMessage = string.Format(Themes.Language.Lang.Common_Value_RangeValue
                    , _DefaultLimit[0]
                    , _DefaultLimit[1])
            };

            // The template must give PART_FontSize a Binding on Text. The rule joins that binding,
            // so a typed size outside 1 to 3150 is reported through WPF validation.
            System.Windows.Data.Binding doubleBinding = System.Windows.Data.BindingOperations.GetBinding(PART_FontSize, System.Windows.Controls.ComboBox.TextProperty);
            doubleBinding.ValidationRules.Add(rule);
        }

        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Equals(FontSetProperty))
            {
                // With no FontSet or no family, both flags keep their current values and the list
                // is not refilled.
                if (FontSet == null || FontSet.FontFamily == null) return;

                // Families are matched on their first family name only, not by reference, so a
                // FontFamily built elsewhere with the same name still counts as installed.
                var systemFont = System.Windows.Media.Fonts.SystemFontFamilies
                    .Where(p => p.FamilyNames.ElementAt(0).Equals(FontSet.FontFamily.FamilyNames.ElementAt(0))).FirstOrDefault();

                if (systemFont != null)
                {
                    // Replacing FontSet.FontFamily with the matching SystemFontFamilies instance
                    // makes the set hold the installed object rather than the one it arrived with.
                    IsSystemFonts = true;
                    IsEmbeddedFonts = false;
                    FontSet.FontFamily = systemFont;
                }
                else
                {
                    // Order matters here. Setting IsEmbeddedFonts to true re-enters this method
                    // and reloads FontFamilies with embedded fonts, and only then is the list
                    // searched. If the flag was already true, no change fires and the current list
                    // is searched as it stands.
                    IsSystemFonts = false;
                    IsEmbeddedFonts = true;

                    var embeddedFont = FontFamilies
                        .Where(p => p.FamilyNames.ElementAt(0).Equals(FontSet.FontFamily.FamilyNames.ElementAt(0))).FirstOrDefault();

                    if (embeddedFont != null)
                    {
                        FontSet.FontFamily = embeddedFont;
                    }
                }
            }
            else if (e.Property.Equals(IsSystemFontsProperty))
            {
                if (IsSystemFonts)
                {
                    // The list is rebuilt only when the flag turns true, and it is sorted by
                    // Source. Turning the flag false leaves the old entries in place.
                    FontFamilies.Clear();

                    foreach (var font in System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(p => p.Source))
                    {
                        FontFamilies.Add(font);
                    }
                }

                // This also runs when a FontSet assignment flips the flags. Setting a new FontSet
                // after the control is loaded can therefore pop the family drop-down open. Before
                // the template is applied the part is null, and nothing opens.
                if (PART_ComboBoxFontFamily != null && PART_ComboBoxFontFamily.IsLoaded)
                    PART_ComboBoxFontFamily.IsDropDownOpen = true;
            }
            else if (e.Property.Equals(IsEmbeddedFontsProperty))
            {
                if (IsEmbeddedFonts)
                {
                    FontFamilies.Clear();

                    foreach (var font in Manager.EmbeddedFonts.OrderBy(p => p.Source))
                    {
                        FontFamilies.Add(font);
                    }
                }

                if (PART_ComboBoxFontFamily != null && PART_ComboBoxFontFamily.IsLoaded)
                    PART_ComboBoxFontFamily.IsDropDownOpen = true;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<System.Windows.Media.FontFamily> FontFamilies { get; set; }

        /// <summary>
        /// Plain CLR property with no change notification. Only FontWeights.Bold reads as true, so
        /// SemiBold or Black read as false. Writing false forces Normal. While FontSet is null,
        /// reads give false and writes are ignored.
        /// </summary>
        public bool IsBold
        {
            get
            {
                if (this.FontSet == null) { return false; }
                return this.FontSet.FontWeight == System.Windows.FontWeights.Bold;
            }
            set
            {
                if (this.FontSet == null) { return; }
                if (value) { this.FontSet.FontWeight = System.Windows.FontWeights.Bold; }
                else { this.FontSet.FontWeight = System.Windows.FontWeights.Normal; }
            }
        }

        /// <summary>
        /// Same pattern as IsBold: only FontStyles.Italic reads as true, so Oblique reads as false,
        /// and writing false sets Normal.
        /// </summary>
        public bool IsItalic
        {
            get
            {
                if (this.FontSet == null) { return false; }
                return this.FontSet.FontStyle == System.Windows.FontStyles.Italic;
            }
            set
            {
                if (this.FontSet == null) { return; }
                if (value) { this.FontSet.FontStyle = System.Windows.FontStyles.Italic; }
                else { this.FontSet.FontStyle = System.Windows.FontStyles.Normal; }
            }
        }
    }
}

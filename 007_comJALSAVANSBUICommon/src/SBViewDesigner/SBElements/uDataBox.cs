/*
 * Defines a lookless control that shows two values, Data1 and Data2. Each value sits in its own
 * Border with separate background, border, spacing, corner, foreground and font settings. Every
 * setting is a dependency property, so styles and bindings can drive it. The default style key
 * points WPF at a style for this type to supply the visual tree. After the template is applied,
 * the control looks up its named parts and calls each FontSet's SetBindings with its border, and
 * it repeats that call whenever either FontSet is replaced.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class uDataBox : Control
    {
        #region :: Property ::

        /// <summary>
        /// Data1 and Data2 hold the two displayed strings and default to null.
        /// </summary>
        public static readonly DependencyProperty Data1Property
            = DependencyProperty.Register("Data1", typeof(string), typeof(uDataBox), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Data2Property
            = DependencyProperty.Register("Data2", typeof(string), typeof(uDataBox), new UIPropertyMetadata(null));


        /// <summary>
        /// Interval and Data1Height default to NaN rather than 0, so an unset value differs from a
        /// real zero.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(double), typeof(uDataBox), new UIPropertyMetadata(double.NaN));


        public static readonly DependencyProperty Data1HeightProperty =
            DependencyProperty.Register("Data1Height", typeof(double), typeof(uDataBox), new UIPropertyMetadata(double.NaN));

        public static readonly DependencyProperty Data1BackgroundProperty =
            DependencyProperty.Register("Data1Background", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Data1BorderBrushProperty =
            DependencyProperty.Register("Data1BorderBrush", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        /// <summary>
        /// Each part gets a 1-unit border by default, while margin, padding and corner radius start
        /// at 0. Thickness and CornerRadius are structs, so one default value per property is not
        /// shared between instances.
        /// </summary>
        public static readonly DependencyProperty Data1BorderThicknessProperty =
            DependencyProperty.Register("Data1BorderThickness", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty Data1MarginProperty =
            DependencyProperty.Register("Data1Margin", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty Data1PaddingProperty =
            DependencyProperty.Register("Data1Padding", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty Data1CornerRadiusProperty =
            DependencyProperty.Register("Data1CornerRadius", typeof(CornerRadius), typeof(uDataBox), new UIPropertyMetadata(new CornerRadius(0)));

        public static readonly DependencyProperty Data1ForegroundProperty =
            DependencyProperty.Register("Data1Foreground", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        /// <summary>
        /// Registered with a null default, because a FontSet given as the metadata default would be
        /// one object shared by every uDataBox. The constructor creates a separate FontSet per
        /// instance instead.
        /// </summary>
        public static readonly DependencyProperty Data1FontSetProperty =
            DependencyProperty.Register("Data1FontSet", typeof(FontSet), typeof(uDataBox), new UIPropertyMetadata(null));


        /// <summary>
        /// The Data2 settings mirror the Data1 ones with the same defaults, but there is no
        /// Data2Height counterpart.
        /// </summary>
        public static readonly DependencyProperty Data2BackgroundProperty =
           DependencyProperty.Register("Data2Background", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Data2BorderBrushProperty =
           DependencyProperty.Register("Data2BorderBrush", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Data2BorderThicknessProperty =
            DependencyProperty.Register("Data2BorderThickness", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty Data2MarginProperty =
           DependencyProperty.Register("Data2Margin", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty Data2PaddingProperty =
           DependencyProperty.Register("Data2Padding", typeof(Thickness), typeof(uDataBox), new UIPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty Data2CornerRadiusProperty =
           DependencyProperty.Register("Data2CornerRadius", typeof(CornerRadius), typeof(uDataBox), new UIPropertyMetadata(new CornerRadius(0)));

        public static readonly DependencyProperty Data2ForegroundProperty =
           DependencyProperty.Register("Data2Foreground", typeof(Brush), typeof(uDataBox), new UIPropertyMetadata(null));

        public static readonly DependencyProperty Data2FontSetProperty =
            DependencyProperty.Register("Data2FontSet", typeof(FontSet), typeof(uDataBox), new UIPropertyMetadata(null));


        /// <summary>
        /// Makes WPF look up a style keyed by typeof(uDataBox), normally in the theme resources, to
        /// supply the template.
        /// </summary>
        static uDataBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uDataBox), new FrameworkPropertyMetadata(typeof(uDataBox)));
        }

        /// <summary>
        /// Filled only by OnApplyTemplate. They stay null until then, and also if the template
        /// lacks a part with that name or of that type.
        /// </summary>
        public System.Windows.Controls.RowDefinition PART_RowDefinitionFirst { get; set; }

        public System.Windows.Controls.Border PART_Data1 { get; set; }

        public System.Windows.Controls.Border PART_Data2 { get; set; }

        #endregion



        public uDataBox()
        {
            // These assignments go through OnPropertyChanged, which calls SetBindings while
            // PART_Data1 and PART_Data2 are still null. OnApplyTemplate calls SetBindings again
            // once the parts exist. Both sets start at size 20, bold.
            Data1FontSet = new FontSet() { FontSize = 20, FontWeight = FontWeights.Bold };
            Data2FontSet = new FontSet() { FontSize = 20, FontWeight = FontWeights.Bold };
        }

        public override void OnApplyTemplate()
        {
            // GetTemplateChild looks up names in the applied template, and the as casts turn a
            // missing or differently typed part into null.
            PART_RowDefinitionFirst = GetTemplateChild("PART_RowDefinitionFirst") as System.Windows.Controls.RowDefinition;
            PART_Data1 = GetTemplateChild("PART_Data1") as System.Windows.Controls.Border;
            PART_Data2 = GetTemplateChild("PART_Data2") as System.Windows.Controls.Border;

            // Requires both FontSet properties to be non-null. Each set is bound to its own
            // border, so the two values can use different fonts.
            Data1FontSet.SetBindings(PART_Data1);
            Data2FontSet.SetBindings(PART_Data2);
        }

        /// <summary>
        /// Calls the base first so normal property handling runs, then rebinds only when a whole
        /// FontSet object is replaced. Changing a member of the current FontSet does not change the
        /// dependency property, so that change does not pass through here.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Equals(Data1FontSetProperty))
                Data1FontSet.SetBindings(PART_Data1);
            else if (e.Property.Equals(Data2FontSetProperty))
                Data2FontSet.SetBindings(PART_Data2);
        }


        #region :: Common Property ::

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. XAML and bindings set the
        /// registered properties directly, so logic added to a setter here would not run for them.
        /// </summary>
        public string Data1
        {
            get { return (string)GetValue(Data1Property); }
            set { SetValue(Data1Property, value); }
        }

        public string Data2
        {
            get { return (string)GetValue(Data2Property); }
            set { SetValue(Data2Property, value); }
        }

        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        public double Data1Height
        {
            get { return (double)GetValue(Data1HeightProperty); }
            set { SetValue(Data1HeightProperty, value); }
        }

        public Brush Data1Background
        {
            get { return (Brush)GetValue(Data1BackgroundProperty); }
            set { SetValue(Data1BackgroundProperty, value); }
        }

        public Brush Data1BorderBrush
        {
            get { return (Brush)GetValue(Data1BorderBrushProperty); }
            set { SetValue(Data1BorderBrushProperty, value); }
        }

        public Thickness Data1BorderThickness
        {
            get { return (Thickness)GetValue(Data1BorderThicknessProperty); }
            set { SetValue(Data1BorderThicknessProperty, value); }
        }

        public Thickness Data1Margin
        {
            get { return (Thickness)GetValue(Data1MarginProperty); }
            set { SetValue(Data1MarginProperty, value); }
        }

        public Thickness Data1Padding
        {
            get { return (Thickness)GetValue(Data1PaddingProperty); }
            set { SetValue(Data1PaddingProperty, value); }
        }

        public CornerRadius Data1CornerRadius
        {
            get { return (CornerRadius)GetValue(Data1CornerRadiusProperty); }
            set { SetValue(Data1CornerRadiusProperty, value); }
        }

        public Brush Data1Foreground
        {
            get { return (Brush)GetValue(Data1ForegroundProperty); }
            set { SetValue(Data1ForegroundProperty, value); }
        }

        /// <summary>
        /// Replacing this object triggers a rebinding of PART_Data1 in OnPropertyChanged.
        /// </summary>
        public FontSet Data1FontSet
        {
            get { return (FontSet)GetValue(Data1FontSetProperty); }
            set { SetValue(Data1FontSetProperty, value); }
        }


        public Brush Data2Background
        {
            get { return (Brush)GetValue(Data2BackgroundProperty); }
            set { SetValue(Data2BackgroundProperty, value); }
        }

        public Brush Data2BorderBrush
        {
            get { return (Brush)GetValue(Data2BorderBrushProperty); }
            set { SetValue(Data2BorderBrushProperty, value); }
        }

        public Thickness Data2BorderThickness
        {
            get { return (Thickness)GetValue(Data2BorderThicknessProperty); }
            set { SetValue(Data2BorderThicknessProperty, value); }
        }

        public Thickness Data2Margin
        {
            get { return (Thickness)GetValue(Data2MarginProperty); }
            set { SetValue(Data2MarginProperty, value); }
        }

        public Thickness Data2Padding
        {
            get { return (Thickness)GetValue(Data2PaddingProperty); }
            set { SetValue(Data2PaddingProperty, value); }
        }

        public CornerRadius Data2CornerRadius
        {
            get { return (CornerRadius)GetValue(Data2CornerRadiusProperty); }
            set { SetValue(Data2CornerRadiusProperty, value); }
        }

        public Brush Data2Foreground
        {
            get { return (Brush)GetValue(Data2ForegroundProperty); }
            set { SetValue(Data2ForegroundProperty, value); }
        }

        /// <summary>
        /// Same as Data1FontSet, for PART_Data2.
        /// </summary>
        public FontSet Data2FontSet
        {
            get { return (FontSet)GetValue(Data2FontSetProperty); }
            set { SetValue(Data2FontSetProperty, value); }
        }

        #endregion
    }
}

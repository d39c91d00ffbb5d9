/*
 * Extends the two DevExpress 2D chart axis classes with WPF dependency properties for title text,
 * brushes, font sets, label layout and range bounds, and defines a family of plain settings
 * objects for chart series. Both axis classes register every property against their own type with
 * only a default value. Their constructors give each instance its own FontSet objects. The series
 * settings form a chain: SeriesSettings, then XY2DSettings, then Marker2DSettings, then
 * Circular2DSettings. Each constructor runs after its base, so label defaults come first and color
 * and marker defaults follow. GetInstance turns a series type name into a settings class by naming
 * convention and creates it by reflection. The PropertyOrder, CategoryLoc, DescriptionLoc and
 * Browsable attributes control how the settings appear in a property grid.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    /// <summary>
    /// Adds title, label, range and side-margin properties to the horizontal axis. Each property is
    /// registered with UIPropertyMetadata that holds only a default, with no change or coerce
    /// callback, so setting one just stores it in the dependency property system. Code that should
    /// react to it must read it or bind to it. Registration is per owner type, which lets
    /// AxisY2DSettings register the same names again without a conflict.
    /// </summary>
    public class AxisX2DSettings : global::DevExpress.Xpf.Charts.AxisX2D
    {
        #region public string TitleContent { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleContentProperty
        = DependencyProperty.Register("TitleContent",
            typeof(string), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The registered name "TitleContent" must stay equal to this CLR name. XAML and bindings
        /// reach the value through the registration and skip this wrapper, so logic added to the
        /// get or set would not run for them. The default is null.
        /// </summary>
        public string TitleContent
        {
            // A null stored value casts to a null string without error, so callers must handle
            // null until a title is assigned.
            get { return (string)GetValue(TitleContentProperty); }
            set { SetValue(TitleContentProperty, value); }
        }

        #endregion //public string TitleContent { get; set; }

        #region public Brush TitleForeground { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleForegroundProperty
        = DependencyProperty.Register("TitleForeground",
            typeof(Brush), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The null default means no brush has been chosen; the getter returns null until one is
        /// set.
        /// </summary>
        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        #endregion //public Brush TitleForeground { get; set; }

        #region public FontSet TitleFontSet { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleFontSetProperty
        = DependencyProperty.Register("TitleFontSet",
            typeof(com.JALSAVAN.WPF.AppCore.Class.FontSet), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Registered with a null default; every instance gets a real object from the constructor
        /// below.
        /// </summary>
        public com.JALSAVAN.WPF.AppCore.Class.FontSet TitleFontSet
        {
            get { return (com.JALSAVAN.WPF.AppCore.Class.FontSet)GetValue(TitleFontSetProperty); }
            set { SetValue(TitleFontSetProperty, value); }
        }

        /// <summary>
        /// A reference-type default in the metadata would be one object shared by every axis, so
        /// each instance gets its own FontSet instead and changing one axis's fonts leaves the
        /// others alone. LabelFontSetProperty is declared further down, but static fields are
        /// initialised before any instance constructor runs, so it exists by this point.
        /// </summary>
        public AxisX2DSettings()
        {
            // Setting the value here makes it a local value, which ranks above the null default in
            // property value precedence.
            this.TitleFontSet = new AppCore.Class.FontSet();
            this.LabelFontSet = new AppCore.Class.FontSet();
        }
        #endregion //public FontSet TitleFontSet { get; set; }

        #region public bool LabelVisible { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelVisibleProperty
        = DependencyProperty.Register("LabelVisible",
            typeof(Boolean), typeof(AxisX2DSettings),
            new UIPropertyMetadata(true));

        /// <summary>
        /// typeof(Boolean) and bool are the same type, so the true default matches the registered
        /// type as Register requires.
        /// </summary>
        public bool LabelVisible
        {
            get { return (bool)GetValue(LabelVisibleProperty); }
            set { SetValue(LabelVisibleProperty, value); }
        }

        #endregion //public bool LabelVisible { get; set; }

        #region public Brush LabelForeground { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelForegroundProperty
        = DependencyProperty.Register("LabelForeground",
            typeof(Brush), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The null default leaves the label brush unset until assigned, like the title brush.
        /// </summary>
        public Brush LabelForeground
        {
            get { return (Brush)GetValue(LabelForegroundProperty); }
            set { SetValue(LabelForegroundProperty, value); }
        }

        #endregion //public Brush LabelForeground { get; set; }

        #region public FontSet LabelFontSet { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelFontSetProperty
        = DependencyProperty.Register("LabelFontSet",
            typeof(com.JALSAVAN.WPF.AppCore.Class.FontSet), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Holds the FontSet created in the constructor; nothing in the metadata rejects a later
        /// null.
        /// </summary>
        public com.JALSAVAN.WPF.AppCore.Class.FontSet LabelFontSet
        {
            get { return (com.JALSAVAN.WPF.AppCore.Class.FontSet)GetValue(LabelFontSetProperty); }
            set { SetValue(LabelFontSetProperty, value); }
        }

        #endregion //public FontSet LabelFontSet { get; set; }

        #region public Thickness LabelPadding { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelPaddingProperty
        = DependencyProperty.Register("LabelPadding",
            typeof(Thickness), typeof(AxisX2DSettings),
            new UIPropertyMetadata(new Thickness(5, 1, 5, 1)));

        /// <summary>
        /// The default Thickness(5, 1, 5, 1) means left 5, top 1, right 5, bottom 1. Thickness is a
        /// struct, so each read returns a copy, and changing it on one axis cannot affect the
        /// default seen by another.
        /// </summary>
        public Thickness LabelPadding
        {
            get { return (Thickness)GetValue(LabelPaddingProperty); }
            set { SetValue(LabelPaddingProperty, value); }
        }

        #endregion //public Thickness LabelPadding { get; set; }

        #region public int LabelAngle { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelAngleProperty
        = DependencyProperty.Register("LabelAngle",
            typeof(int), typeof(AxisX2DSettings),
            new UIPropertyMetadata(0));

        /// <summary>
        /// There is no range check, so values such as -45 or 720 are stored exactly as given. The
        /// int literal 0 matches the registered type.
        /// </summary>
        public int LabelAngle
        {
            get { return (int)GetValue(LabelAngleProperty); }
            set { SetValue(LabelAngleProperty, value); }
        }

        #endregion //public int LabelAngle { get; set; }

        #region public bool LabelStaggered { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelStaggeredProperty
        = DependencyProperty.Register("LabelStaggered",
            typeof(bool), typeof(AxisX2DSettings),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Defaults to false, while LabelAutoHide below defaults to true.
        /// </summary>
        public bool LabelStaggered
        {
            get { return (bool)GetValue(LabelStaggeredProperty); }
            set { SetValue(LabelStaggeredProperty, value); }
        }

        #endregion //public bool LabelStaggered { get; set; }

        #region public bool LabelAutoHide { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelAutoHideProperty
        = DependencyProperty.Register("LabelAutoHide",
            typeof(bool), typeof(AxisX2DSettings),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Defaults to true, like LabelVisible.
        /// </summary>
        public bool LabelAutoHide
        {
            get { return (bool)GetValue(LabelAutoHideProperty); }
            set { SetValue(LabelAutoHideProperty, value); }
        }

        #endregion //public bool LabelAutoHide { get; set; }

        #region public double LabelMinWidth { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMinWidthProperty
        = DependencyProperty.Register("LabelMinWidth",
            typeof(Double), typeof(AxisX2DSettings),
            new UIPropertyMetadata(0.0));

        /// <summary>
        /// The default is written 0.0 rather than 0 because Register throws during type
        /// initialisation when the default's type differs from the registered one. An int literal
        /// would be boxed as Int32, not Double, so keep the decimal point if the value changes.
        /// </summary>
        public double LabelMinWidth
        {
            get { return (double)GetValue(LabelMinWidthProperty); }
            set { SetValue(LabelMinWidthProperty, value); }
        }

        #endregion //public double LabelMinWidth { get; set; }

        #region public double LabelMaxWidth { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMaxWidthProperty
        = DependencyProperty.Register("LabelMaxWidth",
            typeof(Double), typeof(AxisX2DSettings),
            new UIPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// PositiveInfinity leaves the width unbounded by default, so the range starts out as 0 to
        /// infinity. Nothing checks that min is not above max; min 50 and max 20 are both stored as
        /// given.
        /// </summary>
        public double LabelMaxWidth
        {
            get { return (double)GetValue(LabelMaxWidthProperty); }
            set { SetValue(LabelMaxWidthProperty, value); }
        }

        #endregion //public double LabelMaxWidth { get; set; }

        #region public double LabelMinHeight { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMinHeightProperty
        = DependencyProperty.Register("LabelMinHeight",
            typeof(Double), typeof(AxisX2DSettings),
            new UIPropertyMetadata(0.0));

        /// <summary>
        /// Same pattern as LabelMinWidth: a 0.0 Double default with no lower-bound check, so a
        /// negative value is stored as given.
        /// </summary>
        public double LabelMinHeight
        {
            get { return (double)GetValue(LabelMinHeightProperty); }
            set { SetValue(LabelMinHeightProperty, value); }
        }

        #endregion //public double LabelMinHeight { get; set; }

        #region public double LabelMaxHeight { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMaxHeightProperty
        = DependencyProperty.Register("LabelMaxHeight",
            typeof(Double), typeof(AxisX2DSettings),
            new UIPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Unbounded by default, like LabelMaxWidth, and not checked against LabelMinHeight.
        /// </summary>
        public double LabelMaxHeight
        {
            get { return (double)GetValue(LabelMaxHeightProperty); }
            set { SetValue(LabelMaxHeightProperty, value); }
        }

        #endregion //public double LabelMaxHeight { get; set; }

        #region public object RangeMaxValue { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty RangeMaxValueProperty
        = DependencyProperty.Register("RangeMaxValue",
            typeof(object), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Typed as object, so any value can be stored, and the getter returns it without a cast.
        /// The caller must know what kind of value the axis uses. The null default means no maximum
        /// has been set.
        /// </summary>
        public object RangeMaxValue
        {
            get { return GetValue(RangeMaxValueProperty); }
            set { SetValue(RangeMaxValueProperty, value); }
        }

        #endregion //public object RangeMaxValue { get; set; }

        #region public object RangeMinValue { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty RangeMinValueProperty
        = DependencyProperty.Register("RangeMinValue",
            typeof(object), typeof(AxisX2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Nothing compares this with RangeMaxValue, so a minimum above the maximum is stored
        /// without complaint.
        /// </summary>
        public object RangeMinValue
        {
            get { return GetValue(RangeMinValueProperty); }
            set { SetValue(RangeMinValueProperty, value); }
        }

        #endregion //public object RangeMinValue { get; set; }

        #region public bool SideMarginsEnabled { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty SideMarginsEnabledProperty
        = DependencyProperty.Register("SideMarginsEnabled",
            typeof(Boolean), typeof(AxisX2DSettings),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Exists only on the horizontal axis class and defaults to true.
        /// </summary>
        public bool SideMarginsEnabled
        {
            get { return (bool)GetValue(SideMarginsEnabledProperty); }
            set { SetValue(SideMarginsEnabledProperty, value); }
        }

        #endregion //public bool SideMarginsEnabled { get; set; }
    }

    /// <summary>
    /// The vertical-axis counterpart to AxisX2DSettings, with the same defaults for every shared
    /// property, registered against its own owner type. It adds LabelFormat and LabelPrecision and
    /// has no SideMarginsEnabled. The two classes share no base beyond the DevExpress axes, so each
    /// shared property exists twice, and an edit to one copy does not reach the other.
    /// </summary>
    public class AxisY2DSettings : global::DevExpress.Xpf.Charts.AxisY2D
    {
        #region public string TitleContent { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleContentProperty
        = DependencyProperty.Register("TitleContent",
            typeof(string), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Same contract as the horizontal axis: a null default, and the registered name must match
        /// this property name.
        /// </summary>
        public string TitleContent
        {
            get { return (string)GetValue(TitleContentProperty); }
            set { SetValue(TitleContentProperty, value); }
        }

        #endregion //public string TitleContent { get; set; }

        #region public Brush TitleForeground { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleForegroundProperty
        = DependencyProperty.Register("TitleForeground",
            typeof(Brush), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        #endregion //public Brush TitleForeground { get; set; }

        #region public FontSet TitleFontSet { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty TitleFontSetProperty
        = DependencyProperty.Register("TitleFontSet",
            typeof(com.JALSAVAN.WPF.AppCore.Class.FontSet), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        public com.JALSAVAN.WPF.AppCore.Class.FontSet TitleFontSet
        {
            get { return (com.JALSAVAN.WPF.AppCore.Class.FontSet)GetValue(TitleFontSetProperty); }
            set { SetValue(TitleFontSetProperty, value); }
        }

        /// <summary>
        /// Gives each vertical axis its own title and label FontSet for the same sharing reason as
        /// the horizontal axis constructor.
        /// </summary>
        public AxisY2DSettings()
        {
            this.TitleFontSet = new AppCore.Class.FontSet();
            this.LabelFontSet = new AppCore.Class.FontSet();
        }
        #endregion //public FontSet TitleFontSet { get; set; }

        #region public bool LabelVisible { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelVisibleProperty
        = DependencyProperty.Register("LabelVisible",
            typeof(Boolean), typeof(AxisY2DSettings),
            new UIPropertyMetadata(true));

        public bool LabelVisible
        {
            get { return (bool)GetValue(LabelVisibleProperty); }
            set { SetValue(LabelVisibleProperty, value); }
        }

        #endregion //public bool LabelVisible { get; set; }

        #region public Brush LabelForeground { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelForegroundProperty
        = DependencyProperty.Register("LabelForeground",
            typeof(Brush), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The null default leaves the label brush unset.
        /// </summary>
        public Brush LabelForeground
        {
            get { return (Brush)GetValue(LabelForegroundProperty); }
            set { SetValue(LabelForegroundProperty, value); }
        }

        #endregion //public Brush LabelForeground { get; set; }

        #region public FontSet LabelFontSet { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelFontSetProperty
        = DependencyProperty.Register("LabelFontSet",
            typeof(com.JALSAVAN.WPF.AppCore.Class.FontSet), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        public com.JALSAVAN.WPF.AppCore.Class.FontSet LabelFontSet
        {
            get { return (com.JALSAVAN.WPF.AppCore.Class.FontSet)GetValue(LabelFontSetProperty); }
            set { SetValue(LabelFontSetProperty, value); }
        }

        #endregion //public FontSet LabelFontSet { get; set; }

        #region public Thickness LabelPadding { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelPaddingProperty
        = DependencyProperty.Register("LabelPadding",
            typeof(Thickness), typeof(AxisY2DSettings),
            new UIPropertyMetadata(new Thickness(5, 1, 5, 1)));

        /// <summary>
        /// The default is left 5, top 1, right 5, bottom 1, matching the horizontal axis.
        /// </summary>
        public Thickness LabelPadding
        {
            get { return (Thickness)GetValue(LabelPaddingProperty); }
            set { SetValue(LabelPaddingProperty, value); }
        }

        #endregion //public Thickness LabelPadding { get; set; }

        #region public int LabelAngle { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelAngleProperty
        = DependencyProperty.Register("LabelAngle",
            typeof(int), typeof(AxisY2DSettings),
            new UIPropertyMetadata(0));

        public int LabelAngle
        {
            get { return (int)GetValue(LabelAngleProperty); }
            set { SetValue(LabelAngleProperty, value); }
        }

        #endregion //public int LabelAngle { get; set; }

        #region public bool LabelStaggered { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelStaggeredProperty
        = DependencyProperty.Register("LabelStaggered",
            typeof(bool), typeof(AxisY2DSettings),
            new UIPropertyMetadata(false));

        public bool LabelStaggered
        {
            get { return (bool)GetValue(LabelStaggeredProperty); }
            set { SetValue(LabelStaggeredProperty, value); }
        }

        #endregion //public bool LabelStaggered { get; set; }

        #region public bool LabelAutoHide { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelAutoHideProperty
        = DependencyProperty.Register("LabelAutoHide",
            typeof(bool), typeof(AxisY2DSettings),
            new UIPropertyMetadata(true));

        public bool LabelAutoHide
        {
            get { return (bool)GetValue(LabelAutoHideProperty); }
            set { SetValue(LabelAutoHideProperty, value); }
        }

        #endregion //public bool LabelAutoHide { get; set; }

        #region public double LabelMinWidth { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMinWidthProperty
        = DependencyProperty.Register("LabelMinWidth",
            typeof(Double), typeof(AxisY2DSettings),
            new UIPropertyMetadata(0.0));

        /// <summary>
        /// The default is 0.0 so that its boxed type is Double, as Register requires.
        /// </summary>
        public double LabelMinWidth
        {
            get { return (double)GetValue(LabelMinWidthProperty); }
            set { SetValue(LabelMinWidthProperty, value); }
        }

        #endregion //public double LabelMinWidth { get; set; }

        #region public double LabelMaxWidth { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMaxWidthProperty
        = DependencyProperty.Register("LabelMaxWidth",
            typeof(Double), typeof(AxisY2DSettings),
            new UIPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// The PositiveInfinity default means no upper width limit.
        /// </summary>
        public double LabelMaxWidth
        {
            get { return (double)GetValue(LabelMaxWidthProperty); }
            set { SetValue(LabelMaxWidthProperty, value); }
        }

        #endregion //public double LabelMaxWidth { get; set; }

        #region public double LabelMinHeight { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMinHeightProperty
        = DependencyProperty.Register("LabelMinHeight",
            typeof(Double), typeof(AxisY2DSettings),
            new UIPropertyMetadata(0.0));

        public double LabelMinHeight
        {
            get { return (double)GetValue(LabelMinHeightProperty); }
            set { SetValue(LabelMinHeightProperty, value); }
        }

        #endregion //public double LabelMinHeight { get; set; }

        #region public double LabelMaxHeight { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelMaxHeightProperty
        = DependencyProperty.Register("LabelMaxHeight",
            typeof(Double), typeof(AxisY2DSettings),
            new UIPropertyMetadata(double.PositiveInfinity));

        public double LabelMaxHeight
        {
            get { return (double)GetValue(LabelMaxHeightProperty); }
            set { SetValue(LabelMaxHeightProperty, value); }
        }

        #endregion //public double LabelMaxHeight { get; set; }

        #region public NumericFormat LabelFormat { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelFormatProperty
        = DependencyProperty.Register("LabelFormat",
            typeof(global::DevExpress.Xpf.Charts.NumericFormat), typeof(AxisY2DSettings),
            new UIPropertyMetadata(global::DevExpress.Xpf.Charts.NumericFormat.General));

        /// <summary>
        /// The default must be a value of the NumericFormat enum itself, because Register checks it
        /// against the registered type. General is used.
        /// </summary>
        public global::DevExpress.Xpf.Charts.NumericFormat LabelFormat
        {
            get { return (global::DevExpress.Xpf.Charts.NumericFormat)GetValue(LabelFormatProperty); }
            set { SetValue(LabelFormatProperty, value); }
        }

        #endregion //public NumericFormat LabelFormat { get; set; }

        #region public int LabelPrecision { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty LabelPrecisionProperty
        = DependencyProperty.Register("LabelPrecision",
            typeof(int), typeof(AxisY2DSettings),
            new UIPropertyMetadata(0));

        /// <summary>
        /// The default is 0. No range check is made, so a negative value is stored as given.
        /// </summary>
        public int LabelPrecision
        {
            get { return (int)GetValue(LabelPrecisionProperty); }
            set { SetValue(LabelPrecisionProperty, value); }
        }

        #endregion //public int LabelPrecision { get; set; }

        #region public object RangeMaxValue { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty RangeMaxValueProperty
        = DependencyProperty.Register("RangeMaxValue",
            typeof(object), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Typed as object with a null default. No conversion or validation is done on either the
        /// set or the get.
        /// </summary>
        public object RangeMaxValue
        {
            get { return GetValue(RangeMaxValueProperty); }
            set { SetValue(RangeMaxValueProperty, value); }
        }

        #endregion //public object RangeMaxValue { get; set; }

        #region public object RangeMinValue { get; set; }

        //--------------------------------------------------
        public static readonly DependencyProperty RangeMinValueProperty
        = DependencyProperty.Register("RangeMinValue",
            typeof(object), typeof(AxisY2DSettings),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Not checked against RangeMaxValue.
        /// </summary>
        public object RangeMinValue
        {
            get { return GetValue(RangeMinValueProperty); }
            set { SetValue(RangeMinValueProperty, value); }
        }

        #endregion //public object RangeMinValue { get; set; }



    }

    /// <summary>
    /// Abstract, so it cannot be created directly; GetInstance must resolve to a concrete subclass.
    /// It holds the data-label settings of a chart series, grouped under one category key with
    /// property orders 102 to 108. The properties are plain auto-properties with no change
    /// notification.
    /// </summary>
    public abstract class SeriesSettings : AppCore.Class.XmlSerializableBase
    {
        /// <summary>
        /// Derived classes shown here do not name a base constructor, so they reach this one
        /// implicitly and start with SeriesType set to LineSeries2D.
        /// </summary>
        public SeriesSettings() : this(typeof(global::DevExpress.Xpf.Charts.LineSeries2D))
        {
        }

        /// <summary>
        /// SeriesType is set before InitProperties. Derived constructor bodies run only after this
        /// returns, so their color and marker defaults are applied after the label defaults.
        /// </summary>
        public SeriesSettings(Type seriesType)
        {       
            this.SeriesType = seriesType;
            this.InitProperties();
        }

        /// <summary>
        /// Public and non-virtual, it resets only ValueDataMember and the label properties declared
        /// in this class. Calling it later on a Marker2DSettings leaves its color and marker values
        /// untouched. It also replaces LabelsFontSet with a new object, so any reference held to
        /// the old font set stops affecting these settings.
        /// </summary>
        public void InitProperties()
        {
            // Null means no value field has been chosen yet.
            this.ValueDataMember = null;

            // Labels start hidden, but the lines below still fill every label style property, so
            // turning labels on yields a complete style without further setup.
            this.LabelsVisibility = false;
            this.LabelResolveOverlappingMode = global::DevExpress.Xpf.Charts.ResolveOverlappingMode.Default;
            this.LabelsConnectorVisible = true;
            // The object initializer runs after FontSet's own constructor, so Tahoma and size 12
            // override whatever family and size FontSet sets itself.
            this.LabelsFontSet = new AppCore.Class.FontSet() { FontFamily = new FontFamily("Tahoma"), FontSize = 12 };
            // White text pairs with the label background that is made visible by default two lines
            // below.
            this.LabelsForeground = System.Windows.Media.Colors.White;
            // A uniform Thickness of 9 on all four sides.
            this.LabelsCornerRadius = new Thickness(9);
            this.LabelsBackgroundVisibility = true;
        }

        /// <summary>
        /// Browsable(false) hides it from the property grid, but it stays public and settable from
        /// code.
        /// </summary>
        [Browsable(false)]
        public Type SeriesType { get; set; }

        #region public bool LabelsVisibility { get; set; }

        /// <summary>
        /// Элементы в точках данных
        /// </summary>
        [PropertyOrder(102)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsVisibility")]
        public bool LabelsVisibility { get; set; }

        #endregion //public bool LabelsVisibility { get; set; }

        #region public ResolveOverlappingMode LabelResolveOverlappingMode { get; set; }

        /// <summary>
        /// Starts at the DevExpress Default mode set in InitProperties.
        /// </summary>
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelOverlapResolveMode")]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [PropertyOrder(103)]
        public global::DevExpress.Xpf.Charts.ResolveOverlappingMode LabelResolveOverlappingMode { get; set; }

        #endregion //public ResolveOverlappingMode LabelResolveOverlappingMode { get; set; }

        #region public bool LabelsConnectorVisible { get; set; }

        /// <summary>
        /// Starts as true even though labels are hidden, so connectors appear as soon as labels are
        /// turned on.
        /// </summary>
        [PropertyOrder(104)]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsConnectorVisible")]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        public bool LabelsConnectorVisible { get; set; }

        #endregion //public bool LabelsConnectorVisible { get; set; }

        #region public FontSet LabelsFontSet { get; set; }

        /// <summary>
        /// Replaced with a fresh Tahoma 12 FontSet each time InitProperties runs.
        /// </summary>
        [PropertyOrder(105)]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsFontSet")]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        public AppCore.Class.FontSet LabelsFontSet { get; set; }

        #endregion //public FontSet LabelsFontSet { get; set; }

        #region public Color LabelsForeground { get; set; }

        /// <summary>
        /// Stored as a Color rather than a Brush, unlike the axis classes, which use brushes.
        /// </summary>
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsForeground")]
        [PropertyOrder(106)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        public Color LabelsForeground { get; set; }

        #endregion //public Color LabelsForeground { get; set; }

        #region public Thickness LabelsCornerRadius { get; set; }

        /// <summary>
        /// Order 107 places it after the foreground color within the same category.
        /// </summary>
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsCornerRadius")]
        [PropertyOrder(107)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        public Thickness LabelsCornerRadius { get; set; }

        #endregion //public Thickness LabelsCornerRadius { get; set; }

        #region public bool LabelsBackgroundVisibility { get; set; }

        /// <summary>
        /// Defaults to true in InitProperties, giving the white text a visible background.
        /// </summary>
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsBackgroundVisibility")]
        [PropertyOrder(108)]
        public bool LabelsBackgroundVisibility { get; set; }

        #endregion //public bool LabelsBackgroundVisibility { get; set; }

        #region public string ValueDataMember { get; set; }

        /// <summary>
        /// Hidden from the property grid. It is reset to null by InitProperties, so calling that
        /// method later clears any chosen value field.
        /// </summary>
        [Browsable(false)]
        public string ValueDataMember { get; set; }

        #endregion //public string ValueDataMember { get; set; }

        #region public string SeriesName

        /// <summary>
        /// Not stored. The name is looked up again on every read from SeriesType through
        /// ChartHelper, so it follows later changes to SeriesType.
        /// </summary>
        public string SeriesName
        {
            get
            {
                var seriesItem = ChartHelper.GetSeriesItem(this.SeriesType);
                // A lookup miss yields null rather than an exception, so consumers of SeriesName
                // must handle null.
                if (seriesItem == null)
                    return null;
                return seriesItem.SeriesName;
            }
        }

        #endregion //public string SeriesName

        /// <summary>
        /// Returns SeriesName, so it is null whenever the ChartHelper lookup finds no item for
        /// SeriesType.
        /// </summary>
        public override string ToString()
        {
            return this.SeriesName;
        }

        /// <summary>
        /// Ищет настройки серии для указанного типа
        /// </summary>
        /// <param name="type">тип</param>
        /// <returns>объект настройки серии</returns>
        public static SeriesSettings GetDefaultSeriesSettings(Type type)
        {
            // Uses type.Name, the simple name without namespace. For example, a type named
            // BarSeries2D gives "BarSeries2D", which GetInstance turns into the class name
            // BarSettings in this namespace. A null type throws NullReferenceException before any
            // lookup.
            return SeriesSettings.GetInstance(type.Name);
        }

        /// <summary>
        /// Создаёт объект настроек для указанного типа серии
        /// </summary>
        public static SeriesSettings GetInstance(string typeName)
        {
            // The type name is built by convention: "Series2D" is removed from the given name and
            // "Settings" is appended within this namespace, so "LineSeries2D" resolves to
            // "com.JALSAVAN.WPF.DevExpress.Controls.LineSettings". Type.GetType without an
            // assembly name looks only in the calling assembly and mscorlib, so the target class
            // must live in this assembly under this namespace. Replace removes every occurrence of
            // "Series2D", not just a trailing one.
            Type type = Type.GetType(typeof(SeriesSettings).Namespace + "." + typeName.Replace("Series2D", "") + "Settings");
            // No exception is caught here. If no class matches, Type.GetType returns null and
            // CreateInstance throws ArgumentNullException. An abstract match, or one without a
            // public parameterless constructor, makes CreateInstance throw. A match that does not
            // derive from SeriesSettings fails the cast with InvalidCastException.
            var obj = (SeriesSettings)Activator.CreateInstance(type);
            // Each call returns a new object carrying only constructor defaults; nothing is cached
            // or shared between calls.
            return obj;
        }
    }

    /// <summary>
    /// Adds an optional series color under its own category, with orders 201 and 202.
    /// </summary>
    public class XY2DSettings : SeriesSettings
    {
        public XY2DSettings()
        {
            // With the flag off, the color holds Transparent until the user turns on
            // SeriesColorUse and picks a color.
            this.SeriesColorUse = false;
            this.SeriesColor = System.Windows.Media.Colors.Transparent;
        }

        #region public bool SeriesColorUse { get; set; }

        /// <summary>
        /// Defaults to false, so SeriesColor keeps its Transparent default until this is turned on.
        /// </summary>
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrushUse")]
        [PropertyOrder(201)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        public bool SeriesColorUse { get; set; }

        #endregion //public bool SeriesColorUse { get; set; }

        #region public Color SeriesColor { get; set; }

        /// <summary>
        /// Stored as a Color, with Transparent as the constructor default.
        /// </summary>
        [PropertyOrder(202)]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrush")]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        public Color SeriesColor { get; set; }

        #endregion //public Color SeriesColor { get; set; }
    }

    /// <summary>
    /// Adds marker visibility, size and shape under a separate category. Its constructor runs after
    /// the label and color defaults are set.
    /// </summary>
    public class Marker2DSettings : XY2DSettings
    {
        public Marker2DSettings()
        {
            // Markers start hidden, but the size of 10 and the Circle shape are set so turning
            // markers on gives a complete marker.
            this.MarkerVisible = false;
            this.MarkerSize = 10;
            this.MarkerModel = ChartHelper.Marker2DModel.Circle;
        }

        #region public bool MarkerVisible { get; set; }

        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerVisible")]
        [PropertyOrder(201)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        public bool MarkerVisible { get; set; }

        #endregion //public bool MarkerVisible { get; set; }

        #region public int MarkerSize { get; set; }

        /// <summary>
        /// The range 0 to 1080 is declared only in the Validation attribute string. The
        /// auto-property setter does not check it, so code that assigns -5 or 2000 directly stores
        /// that value. The default of 10 lies within the range.
        /// </summary>
        [AppCore.Class.Validation("MinValue=0;MaxValue=1080")]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [PropertyOrder(202)]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerSize")]
        public int MarkerSize { get; set; }

        #endregion //public int MarkerSize { get; set; }

        #region public ChartHelper.Marker2DModel MarkerModel { get; set; }

        /// <summary>
        /// Uses the Marker2DModel enum from ChartHelper, with Circle as the constructor default.
        /// </summary>
        [PropertyOrder(203)]
        [AppCore.Attributes.CategoryLoc("Manager_Property_Element_Title_Settings_Misc")]
        [AppCore.Attributes.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerModel")]
        public ChartHelper.Marker2DModel MarkerModel { get; set; }

        #endregion //public ChartHelper.Marker2DModel MarkerModel { get; set; }
    }

    /// <summary>
    /// Declares no members of its own and inherits every default through Marker2DSettings, then
    /// XY2DSettings, then SeriesSettings().
    /// </summary>
    public class Circular2DSettings : Marker2DSettings
    {
        /// <summary>
        /// Although empty, this constructor still runs the whole base chain, ending with SeriesType
        /// set to LineSeries2D and all label, color and marker defaults in place.
        /// </summary>
        public Circular2DSettings()
        {
        }
    }
}

/*
 * A ContentControl that finds its linear gauge parts by name in its template and feeds DataValue
 * into them. Values go to the needle's Value when the needle is visible, otherwise to the range's
 * EndValue. Changes before the template is applied do nothing, so OnApplyTemplate pushes the
 * current DataValue once the parts are found. The constructor also loads a resource dictionary
 * from a pack URI into a field.
 */
using Infragistics.Controls.Charts;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    /// <summary>
    /// These attributes only declare the expected part names and types for template authors;
    /// nothing enforces them.
    /// </summary>
    [TemplatePart(Name = "PART_LinearGaugeTickMarkGroup", Type = typeof(LinearGaugeTickMarkGroup))]
    [TemplatePart(Name = "PART_LinearGaugeRange", Type = typeof(LinearGaugeRange))]
    [TemplatePart(Name = "PART_LinearGaugeLabelGroup", Type = typeof(LinearGaugeLabelGroup))]
    [TemplatePart(Name = "PART_LinearGaugeScale", Type = typeof(LinearGaugeScale))]
    [TemplatePart(Name = "PART_LinearGaugeNeedle", Type = typeof(LinearGaugeNeedle))]
    [TemplatePart(Name = "PART_LinearGauge", Type = typeof(XamLinearGauge))]
    public class uLinearGauge : ContentControl
    {
        #region [Template_PART] 定義Template上的所有元件

        /// <summary>
        /// Each part is null until OnApplyTemplate runs, and stays null if the template lacks that
        /// name or the element has another type.
        /// </summary>
        public XamLinearGauge PART_LinearGauge { get; set; }
        public LinearGaugeScale PART_LinearGaugeScale { get; set; }
        public LinearGaugeNeedle PART_LinearGaugeNeedle { get; set; }
        public LinearGaugeRange PART_LinearGaugeRange { get; set; }
        public LinearGaugeLabelGroup PART_LinearGaugeLabelGroup { get; set; }
        public LinearGaugeTickMarkGroup PART_LinearGaugeTickMarkGroup { get; set; }


        #endregion
        #region [Field]

        private ResourceDictionary rdResources;
        #endregion
        #region [Property]
        /// <summary>
        /// Defaults to 0 through the property metadata below.
        /// </summary>
        [System.ComponentModel.Category("Extends")]
        public double DataValue
        {
            get { return (double)GetValue(DataValueProperty); }
            set { SetValue(DataValueProperty, value); }
        }

        /// <summary>
        /// Passes the value to the needle or the range; does nothing until the template parts exist.
        /// </summary>
        private void ActDataValue(double value)
        {
            if (PART_LinearGaugeNeedle == null || PART_LinearGaugeRange == null) return;

            // The needle's visibility picks the target. Example: with the needle collapsed,
            // DataValue 40 moves the range's end to 40 and leaves the needle alone.
            if (PART_LinearGaugeNeedle.Visibility == Visibility.Visible)
                PART_LinearGaugeNeedle.SetValue(GaugeNeedleBase.ValueProperty, value);
            else
                PART_LinearGaugeRange.SetValue(LinearGaugeRange.EndValueProperty, value);
        }

        // A new value (set, bound or styled) is passed on to the needle or range.
        public static readonly DependencyProperty DataValueProperty = DependencyProperty.Register("DataValue", typeof(double), typeof(uLinearGauge), new PropertyMetadata(0d, (d, e) => ((uLinearGauge)d).ActDataValue((double)e.NewValue)));
        #endregion

        #region ==Constructor, Destructor==
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look for a theme style keyed to uLinearGauge
        /// instead of ContentControl's, which is what supplies the template with the named parts.
        /// </summary>
        static uLinearGauge()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(uLinearGauge),
                new FrameworkPropertyMetadata(typeof(uLinearGauge)));
        }

        public uLinearGauge()
        {
            rdResources = new ResourceDictionary();
            // Setting Source loads the XAML immediately, so a wrong path throws while the control
            // is being constructed.
            rdResources.Source = new System.Uri(@"/com.JALSAVAN.WPF.Infragistics;component/Themes/DataChart/RDLinearGauge.xaml", System.UriKind.RelativeOrAbsolute);

            InitControls();
        }
        public override void OnApplyTemplate()
        {
            // Be sure to call the base class's OnApplyTemplate or your
            // template will not get applied.
            base.OnApplyTemplate();

            // Get the named elements in the template
            PART_LinearGauge = this.GetTemplateChild("PART_LinearGauge") as XamLinearGauge;
            PART_LinearGaugeScale = this.GetTemplateChild("PART_LinearGaugeScale") as LinearGaugeScale;
            PART_LinearGaugeNeedle = this.GetTemplateChild("PART_LinearGaugeNeedle") as LinearGaugeNeedle;
            PART_LinearGaugeRange = this.GetTemplateChild("PART_LinearGaugeRange") as LinearGaugeRange;
            PART_LinearGaugeLabelGroup = this.GetTemplateChild("PART_LinearGaugeLabelGroup") as LinearGaugeLabelGroup;
            PART_LinearGaugeTickMarkGroup = this.GetTemplateChild("PART_LinearGaugeTickMarkGroup") as LinearGaugeTickMarkGroup;

            // A value given before the template existed reaches the new parts here.
            ActDataValue(DataValue);
        }
        #endregion
        /// <summary>
        /// Called from the instance constructor; its body is empty.
        /// </summary>
        public void InitControls()
        {
        }
    }
}

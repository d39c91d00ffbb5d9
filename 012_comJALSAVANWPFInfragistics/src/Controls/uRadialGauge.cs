/*
 * Wraps a templated radial gauge that shows one number, DataValue, either as the needle's value or
 * as the end value of a range. OnApplyTemplate fills in the part references; both the property
 * change callback and the template step call ActDataValue, which does nothing until the needle and
 * the range both exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Infragistics.Controls.Charts;
namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    [TemplatePart(Name = "PART_RadialGaugeRange", Type = typeof(RadialGaugeRange))]
    [TemplatePart(Name = "PART_RadialGauge", Type = typeof(XamRadialGauge))]
    [TemplatePart(Name = "PART_RadialGaugeNeedle", Type = typeof(RadialGaugeNeedle))]
    [TemplatePart(Name = "PART_RadialGaugeTickMarkGroup", Type = typeof(RadialGaugeTickMarkGroup))]
    [TemplatePart(Name = "PART_RadialGaugeScale", Type = typeof(RadialGaugeScale))]
    [TemplatePart(Name = "PART_RadialGaugeLabelGroup", Type = typeof(RadialGaugeLabelGroup))]
    public class uRadialGauge : ContentControl
    {
        readonly ResourceDictionary rdResources;

        public XamRadialGauge PART_RadialGauge { get; set; }
        public RadialGaugeScale PART_RadialGaugeScale { get; set; }
        public RadialGaugeNeedle PART_RadialGaugeNeedle { get; set; }
        public RadialGaugeRange PART_RadialGaugeRange { get; set; }
        public RadialGaugeLabelGroup PART_RadialGaugeLabelGroup { get; set; }
        public RadialGaugeTickMarkGroup PART_RadialGaugeTickMarkGroup { get; set; }

        public static readonly DependencyProperty DataValueProperty;

        static uRadialGauge()
        {
            // A new value (set, bound or styled) is passed on to the needle or range.
            DataValueProperty = DependencyProperty.Register("DataValue", typeof(double), typeof(uRadialGauge), new PropertyMetadata(0d, (d, e) => ((uRadialGauge)d).ActDataValue((double)e.NewValue)));

            // Makes WPF look up a theme style keyed by uRadialGauge for this control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uRadialGauge), new FrameworkPropertyMetadata(typeof(uRadialGauge)));
        }

        public uRadialGauge()
        {
            rdResources = new ResourceDictionary();
            rdResources.Source = new Uri("/com.JALSAVAN.WPF.Infragistics;component/Themes/DataChart/RDRadialGauge.xaml", UriKind.RelativeOrAbsolute);

            InitControls();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Parts are fetched by name with as casts; only the needle and the range are used
            // here, and the others are exposed as public properties for callers.
            PART_RadialGauge = this.GetTemplateChild("PART_RadialGauge") as XamRadialGauge;
            PART_RadialGaugeScale = this.GetTemplateChild("PART_RadialGaugeScale") as RadialGaugeScale;
            PART_RadialGaugeNeedle = this.GetTemplateChild("PART_RadialGaugeNeedle") as RadialGaugeNeedle;
            PART_RadialGaugeRange = this.GetTemplateChild("PART_RadialGaugeRange") as RadialGaugeRange;
            PART_RadialGaugeLabelGroup = this.GetTemplateChild("PART_RadialGaugeLabelGroup") as RadialGaugeLabelGroup;
            PART_RadialGaugeTickMarkGroup = this.GetTemplateChild("PART_RadialGaugeTickMarkGroup") as RadialGaugeTickMarkGroup;

            // A value given before the template existed reaches the new parts here.
            ActDataValue(DataValue);
        }

        public void InitControls()
        {

        }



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
            // Both parts are required even though only one of them receives the value.
            if (PART_RadialGaugeNeedle == null || PART_RadialGaugeRange == null) return;

            // Needle visibility picks the display mode: a visible needle gets the value, and a
            // hidden or collapsed one sends it to the range end instead, so with DataValue 42 and
            // a collapsed needle the range's EndValue becomes 42 while its start and the needle
            // stay as they are.
            if (PART_RadialGaugeNeedle.Visibility == Visibility.Visible)
            {
                PART_RadialGaugeNeedle.SetValue(RadialGaugeNeedle.ValueProperty, value);
            }
            else
            {
                PART_RadialGaugeRange.SetValue(RadialGaugeRange.EndValueProperty, value);
            }
        }

    }
}

/*
 * Property object for a callout element. It keeps the callout style and anchor point in a private
 * struct, raises change notifications when they are set, and binds the callout's dependency
 * properties to them. Bindings are applied once in the constructor and again on every
 * ApplyBindings call, after the base bindings. The stroke join and cap settings are hidden from
 * the property grid.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_Callout : CompositeContentShapeSource
    {
        private Microsoft.Expression.Controls.Callout cCallout;
        /// <summary>
        /// Value-type store for the two callout settings. The properties write its fields directly,
        /// so this field holds the only copy of the values.
        /// </summary>
        private Variables variables;

        public SB_Callout(SBBaseControl sbBaseControl, Microsoft.Expression.Controls.Callout cCallout)
            : base(sbBaseControl, cCallout)
        {
            this.cCallout = cCallout;
            // The bool argument only selects the constructor that sets the defaults. A default
            // struct would leave the style and anchor at their zero values.
            this.variables = new Variables(true);
            this.ThisApplyBindings();
            this.ToolName = "Callout";
        }
        public override void ApplyBindings()
        {
            // Rebinds the base properties and then the two callout properties, so each rebind
            // restores both sets.
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(this.cCallout, Microsoft.Expression.Controls.Callout.CalloutStyleProperty, this, "CalloutStyle");
            DsnBinding.SetBinding(this.cCallout, Microsoft.Expression.Controls.Callout.AnchorPointProperty, this, "AnchorPoint");
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_CalloutStyle")]
        [PropertyOrder(201)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        public Microsoft.Expression.Media.CalloutStyle CalloutStyle
        {
            get { return this.variables.CalloutStyle; }
            set
            {
                this.variables.CalloutStyle = value;
                this.NotifyPropertyChanged("CalloutStyle");
            }
        }

        [PropertyOrder(202)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_AnchorPoint")]
        public Point AnchorPoint
        {
            get { return this.variables.AnchorPoint; }
            set
            {
                this.variables.AnchorPoint = value;
                this.NotifyPropertyChanged("AnchorPoint");
            }
        }

        /// <summary>
        /// These auto-properties are not bound to the callout here and are hidden from the property
        /// grid.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineJoin StrokeLineJoin { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeDashCap { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeStartLineCap { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeEndLineCap { get; set; }

        struct Variables
        {
            internal Microsoft.Expression.Media.CalloutStyle CalloutStyle;
            internal Point AnchorPoint;

            public Variables(bool p)
            {
                CalloutStyle = Microsoft.Expression.Media.CalloutStyle.RoundedRectangle;
                // Every new callout starts with these values until the grid sets others.
                AnchorPoint = new Point(0, 1.5);
            }
        }
    }
}

/*
 * Serves as the property-grid view model for the clock element and builds on the portlet view
 * model. It has three settings: segment mode, lit brush and unlit brush. They live in a private
 * Variables struct and are bound through DsnBinding to the matching XamSegmentedDisplay properties
 * of the uClock. Each setter raises NotifyPropertyChanged, so the bindings see updates. Layout,
 * font and data properties are hidden from the grid with Browsable(false) and
 * PropertyIgnore(true).
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Media;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using Infragistics.Controls.Charts;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Clock view model class
    /// </summary>
    public class SB_Clock : SB_Portlet, ISBControlDataSet
    {
        #region Constructors

        public SB_Clock(
          SBBaseControl baseControl,
          System.Windows.FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            // If targetElement is not a uClock, cClock becomes null, and the Variables constructor
            // on the next line throws when it reads cClock.TextForeground.
            this.cClock = targetElement as uClock;
            // Variables is filled before the bindings attach. That way the bound properties
            // already hold the control's own brushes and the Seven mode, not the struct's default
            // null brushes.
            variables = new Variables(cClock);

            // This runs only this class's bindings; ApplyBindings would also rerun
            // base.ApplyBindings.
            this.ThisApplyBindings();
            this.ToolName = "Clock";
        }

        #endregion // Constructors
        uClock cClock;

        /// <summary>
        /// Rebinding reapplies the base bindings first and then the three clock bindings, so one
        /// call covers both layers.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            // Each path string must match a property name here and the name passed to
            // NotifyPropertyChanged; otherwise the binding never sees changes.
            DsnBinding.SetBinding(cClock, XamSegmentedDisplay.SegmentModeProperty, this, "CounterSegmentMode");
            DsnBinding.SetBinding(cClock, XamSegmentedDisplay.TextForegroundProperty, this, "CounterTextForeground");
            DsnBinding.SetBinding(cClock, XamSegmentedDisplay.TextForegroundUnlitProperty, this, "CounterTextForegroundUnlit");

        }
        #region CounterSegmentMode

        /// <summary>
        /// This is the backing store for the three settings. It is a struct held in a field, so
        /// this.variables.X = value updates the field in place.
        /// </summary>
        struct Variables
        {
            public SegmentMode CounterSegmentMode;
            public Brush CounterTextForeground;
            public Brush CounterTextForegroundUnlit;
            public Variables(uClock cClock)
            {
                // Unlike the two brushes, the segment mode is fixed at Seven and is not read from
                // the control.
                this.CounterSegmentMode = SegmentMode.Seven;
                this.CounterTextForeground = cClock.TextForeground;
                this.CounterTextForegroundUnlit = cClock.TextForegroundUnlit;
            }
        }

        Variables variables;

        /// <summary>
        /// Gets or sets the CounterSegmentMode property.  
        /// </summary>
        [DisplayName("SegmentMode")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitMode")]
        [PropertyOrder(100)]
        public SegmentMode CounterSegmentMode
        {
            get
            {
                return this.variables.CounterSegmentMode;
            }
            // The setter stores the value and raises a change notice named exactly as the
            // property. There is no equality check, so setting the same value notifies again.
            set
            {
                this.variables.CounterSegmentMode = value;
                this.NotifyPropertyChanged("CounterSegmentMode");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DisplayName("Foreground")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitFgColor")]
        [PropertyOrder(103)]
        public Brush CounterTextForeground
        {
            get
            {
                return this.variables.CounterTextForeground;
            }
            set
            {
                this.variables.CounterTextForeground = value;
                this.NotifyPropertyChanged("CounterTextForeground");
            }
        }

        [DisplayName("ForegroundUnlit")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitBgColor")]
        [PropertyOrder(104)]
        public Brush CounterTextForegroundUnlit
        {
            get
            {
                return this.variables.CounterTextForegroundUnlit;
            }
            set
            {
                this.variables.CounterTextForegroundUnlit = value;
                this.NotifyPropertyChanged("CounterTextForegroundUnlit");
            }
        }

        #endregion // CounterSegmentMode

        #region StyleName

        /// <summary>
        /// Gets or sets the StyleName property.  
        /// </summary>
        [Browsable(true)]
        [System.Windows.Controls.WpfPropertyGrid.PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBClock))]
        public override string StyleName
        {
            // Both accessors forward to the base unchanged. The override exists to show StyleName
            // in the grid with the ElementStyle.SBClock editor.
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }

        #endregion // StyleName

        #region Data

        /// <summary>
        /// This hides Data from the grid. As an auto-property it keeps its own value, apart from
        /// the base Data.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        public override SBPropertyData Data { get; set; }
        #endregion // Data

        #region Foreground

        /// <summary>
        /// This and the three auto-properties below are hidden from the grid. None of
        /// ThisApplyBindings' bindings use them, so values set here are only stored in this object.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        /// <summary>
        /// Gets or sets the Foreground property.  
        /// </summary>
        public System.Windows.Media.Brush Foreground { get; set; }

        #endregion // Foreground

        #region FontSet

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// Gets or sets the FontSet property.  
        /// </summary>
        public com.JALSAVAN.WPF.AppCore.Class.FontSet FontSet { get; set; }

        #endregion // FontSet

        #region VerticalContentAlignment

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// Gets or sets the VerticalContentAlignment property.  
        /// </summary>
        public System.Windows.VerticalAlignment VerticalContentAlignment { get; set; }

        #endregion // VerticalContentAlignment

        #region HorizontalContentAlignment

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// Gets or sets the HorizontalContentAlignment property.  
        /// </summary>
        public System.Windows.HorizontalAlignment HorizontalContentAlignment { get; set; }

        #endregion // HorizontalContentAlignment

        #region ISBControlDataSet Members

        /// <summary>
        /// Load Property
        /// </summary>
        /// <returns></returns>
        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            // The template is looked up by key in the application resources. If the key is missing
            // or is not a DataTemplate, t is null and LoadContent throws.
            DataTemplate t = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            // LoadContent builds a fresh instance on each call; the result is null if its root is
            // not a Visual.
            return t.LoadContent() as Visual;
        }

        #endregion
    }
}

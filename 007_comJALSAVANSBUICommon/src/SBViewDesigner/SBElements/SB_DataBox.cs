/*
 * SB_DataBox is a designer element that wraps a uDataBox control showing two text values, each
 * with its own appearance settings. The constructor copies the control's current settings into a
 * private struct, and that struct then backs every editable property. It then passes each control
 * dependency property, with the name of the matching property on this element, to DsnBinding, so
 * edits made here reach the control through the change notifications the setters raise. UpdateData
 * fills the two texts from the first row of the element's data table, or clears them when the
 * table cannot supply both columns.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.WpfPropertyGrid;
using System.ComponentModel;
using System.Data;


namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_DataBox : SB_Portlet, ISBControlDataSet
    {
        #region 내부변수
        /// <summary>
        /// The wrapped control is kept because ThisApplyBindings targets its dependency properties
        /// each time bindings are applied; the same instance is also handed to the base
        /// constructor.
        /// </summary>
        private uDataBox cDataBox;
        /// <summary>
        /// This holds the only storage for the bound properties below. It is a mutable struct held
        /// in a field, so each setter's `variables.X = value` changes the stored copy in place;
        /// copying it into a local first would drop the change.
        /// </summary>
        private Variables variables;

        /// <summary>
        /// The struct mirrors the uDataBox settings one to one, except that Data2 has no height
        /// entry, so only the first value's height can be set.
        /// </summary>
        private struct Variables
        {
            public string       Data1;
            public string       Data2;
            public double       Interval;

            public double       Data1Height;
            public System.Windows.Media.Brush    Data1Background;
            public System.Windows.Media.Brush    Data1BorderBrush;
            public Thickness    Data1BorderThickness;
            public Thickness    Data1Margin;
            public Thickness    Data1Padding;
            /// <summary>
            /// Corner radii are held as Thickness rather than CornerRadius, so the grid edits them
            /// as four separate sides under the same 0 to 4095 validation as the other thickness
            /// values.
            /// </summary>
            public Thickness    Data1CornerRadius;
            public System.Windows.Media.Brush    Data1Foreground;     
            public FontSet      Data1FontSet;

            public System.Windows.Media.Brush    Data2Background;
            public System.Windows.Media.Brush    Data2BorderBrush;
            public Thickness    Data2BorderThickness;
            public Thickness    Data2Margin;
            public Thickness    Data2Padding;
            public Thickness    Data2CornerRadius;
            public System.Windows.Media.Brush    Data2Foreground;     
            public FontSet      Data2FontSet;

            /// <summary>
            /// The constructor copies every setting from the control, so the element starts out
            /// matching whatever the control already shows.
            /// </summary>
            public Variables(uDataBox cDataBox)
            {
                this.Data1              = cDataBox.Data1;
                this.Data2              = cDataBox.Data2;
                this.Interval           = cDataBox.Interval;
                this.Data1Height        = cDataBox.Data1Height;
                this.Data1Background    = cDataBox.Data1Background;
                this.Data1BorderBrush   = cDataBox.Data1BorderBrush;
                this.Data1BorderThickness   = cDataBox.Data1BorderThickness;
                this.Data1Margin        = cDataBox.Data1Margin;
                this.Data1Padding       = cDataBox.Data1Padding;
                // The corner radius is not read from the control; it always starts at a uniform
                // zero Thickness, and the same applies to Data2CornerRadius below.
                this.Data1CornerRadius  = new Thickness(0d);
                this.Data1Foreground    = cDataBox.Data1Foreground;
                this.Data1FontSet       = cDataBox.Data1FontSet;

                this.Data2Background    = cDataBox.Data2Background;
                this.Data2BorderBrush   = cDataBox.Data2BorderBrush;
                this.Data2BorderThickness   = cDataBox.Data2BorderThickness;
                this.Data2Margin        = cDataBox.Data2Margin;
                this.Data2Padding       = cDataBox.Data2Padding;
                this.Data2CornerRadius  = new Thickness(0d);
                this.Data2Foreground    = cDataBox.Data2Foreground;
                this.Data2FontSet       = cDataBox.Data2FontSet;

            }
        }
        #endregion
        
        /// <summary>
        /// The order matters here. cDataBox must be stored before ThisApplyBindings dereferences
        /// it. The struct must also be filled first, so any value read through the new bindings
        /// comes from the control rather than from the struct's defaults of null brushes and zero
        /// sizes.
        /// </summary>
        public SB_DataBox(SBBaseControl baseControl, uDataBox cDataBox, SBPortlet cSBPortlet)
            : base(baseControl, cDataBox, cSBPortlet)
        {
            this.cDataBox = cDataBox;

            variables = new Variables(cDataBox);
            ThisApplyBindings();
            // The tool name is a fixed label for this element type, independent of the control
            // instance.
            this.ToolName       = "DataBox";
            // Declaring single-row data matches UpdateData, which only ever reads row 0 of the
            // table.
            ElementDataType     = DataManager.DATA_TYPE.SingleRowData;
        }

        /// <summary>
        /// Base bindings are restored first and this element's own bindings after them, so both
        /// sets exist once the call returns.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }

        /// <summary>
        /// This private helper is shared by the constructor and ApplyBindings. The path strings
        /// must match the property names on this class exactly, since a misspelt name is only
        /// resolved at run time. Background, Foreground, FontSet and the two content alignments are
        /// not passed here.
        /// </summary>
        private void ThisApplyBindings()
        {
            
            // These are the two displayed values and the layout numbers that join them: Interval,
            // and the height of the first value's area.
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1Property, this, "Data1");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2Property, this, "Data2");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.IntervalProperty, this, "Interval");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1HeightProperty, this, "Data1Height");

            // These bindings cover the appearance of the first value: background, border, spacing,
            // corner radius, text colour and font.
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1BackgroundProperty, this, "Data1Background");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1BorderBrushProperty, this, "Data1BorderBrush");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1BorderThicknessProperty, this, "Data1BorderThickness");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1MarginProperty, this, "Data1Margin");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1PaddingProperty, this, "Data1Padding");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1CornerRadiusProperty, this, "Data1CornerRadius");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1ForegroundProperty, this, "Data1Foreground");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data1FontSetProperty, this, "Data1FontSet");

            // These are the same appearance bindings for the second value, one for one with the
            // Data1 group above.
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2BackgroundProperty, this, "Data2Background");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2BorderBrushProperty, this, "Data2BorderBrush");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2BorderThicknessProperty, this, "Data2BorderThickness");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2MarginProperty, this, "Data2Margin");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2PaddingProperty, this, "Data2Padding");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2CornerRadiusProperty, this, "Data2CornerRadius");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2ForegroundProperty, this, "Data2Foreground");
            DsnBinding.SetBinding(this.cDataBox, uDataBox.Data2FontSetProperty, this, "Data2FontSet");

            
        }

        /// <summary>
        /// The base update runs first; then the two texts are taken from the element's table.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            DataTable dt = ElementWorkerData.GetDataTable();
            // A table needs at least one row and two columns. For example, a table with 1 row and
            // 3 columns gives Data1 = cell [0,0] and Data2 = cell [0,1], and the third column is
            // ignored. A null table, an empty table, or a table with a single column clears both
            // values.
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 1)
            {
                // A database null in the cell becomes an empty string through DBNull.ToString, not
                // null, so only the else branch below produces null texts.
                this.Data1   = dt.Rows[0][0].ToString();
                this.Data2   = dt.Rows[0][1].ToString();                     
            }
            else
            {
                // Both values are set to null rather than left unchanged, so stale text from an
                // earlier fetch does not stay on screen. Each setter raises its own change
                // notification.
                this.Data1 = null;
                this.Data2 = null;
            }
        }

        #region Binding Properties
        /// <summary>
        /// The 1024-character limit exists only in the attribute. The setter stores any string,
        /// including the ones UpdateData assigns.
        /// </summary>
        [PropertyOrder(100)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Text")]
        [ValidationAttribute("MaxLen=1024")]
        public string Data1
        {
            get { return variables.Data1; }
            set
            {
                // The value is stored before the notification is raised, so listeners that read
                // Data1 back see the new value. Every setter below follows the same order.
                variables.Data1 = value;
                base.NotifyPropertyChanged("Data1");
            }
        }

        [PropertyOrder(101)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2Text")]
        [ValidationAttribute("MaxLen=1024")]
        public string Data2
        {
            get { return variables.Data2; }
            set
            {
                variables.Data2 = value;
                base.NotifyPropertyChanged("Data2");
            }
        }

        /// <summary>
        /// Interval has grid order 103, so it is listed after Data1Height (102) even though it is
        /// declared before it.
        /// </summary>
        [PropertyOrder(103)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Interval")]
        [ValidationAttribute("MinValue=1;MaxValue=2160;NaN")]
        public double Interval
        {
            get { return variables.Interval; }
            set
            {
                variables.Interval = value;
                base.NotifyPropertyChanged("Interval");
            }
        }

        /// <summary>
        /// Only the first value has a height setting; the struct and the control bindings have no
        /// matching Data2 height.
        /// </summary>
        [PropertyOrder(102)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Height")]
        [ValidationAttribute("MinValue=1;MaxValue=2160;NaN")]
        public double Data1Height
        {
            get { return variables.Data1Height; }
            set
            {
                variables.Data1Height = value;
                base.NotifyPropertyChanged("Data1Height");
            }
        }


        /// <summary>
        /// Grid orders 200–251 group the first value's appearance, and 300–351 group the second
        /// value's, so each set appears together in the property grid.
        /// </summary>
        [PropertyOrder(200)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BgColor")]
        public System.Windows.Media.Brush Data1Background
        {
            get { return variables.Data1Background; }
            set
            {
                variables.Data1Background = value;
                base.NotifyPropertyChanged("Data1Background");
            }
        }

        [PropertyOrder(201)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrColor")]
        public System.Windows.Media.Brush Data1BorderBrush
        {
            get { return variables.Data1BorderBrush; }
            set
            {
                variables.Data1BorderBrush = value;
                base.NotifyPropertyChanged("Data1BorderBrush");
            }
        }

        [PropertyOrder(202)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrThick")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data1BorderThickness
        {
            get { return variables.Data1BorderThickness; }
            set
            {
                variables.Data1BorderThickness = value;
                base.NotifyPropertyChanged("Data1BorderThickness");
            }
        }

        [PropertyOrder(203)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Margin")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data1Margin
        {
            get { return variables.Data1Margin; }
            set
            {
                variables.Data1Margin = value;
                base.NotifyPropertyChanged("Data1Margin");
            }
        }

        [PropertyOrder(204)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrPadding")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data1Padding
        {
            get { return variables.Data1Padding; }
            set
            {
                variables.Data1Padding = value;
                base.NotifyPropertyChanged("Data1Padding");
            }
        }

        /// <summary>
        /// The Thickness is handed to the control's Data1CornerRadius dependency property as it is;
        /// whatever conversion the control needs happens on its side.
        /// </summary>
        [PropertyOrder(205)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1CornerRadius")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data1CornerRadius
        {
            get { return variables.Data1CornerRadius; }
            set
            {
                variables.Data1CornerRadius = value;
                base.NotifyPropertyChanged("Data1CornerRadius");
            }
        }

        [PropertyOrder(250)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FgColor")]
        public System.Windows.Media.Brush Data1Foreground
        {
            get { return variables.Data1Foreground; }
            set
            {
                variables.Data1Foreground = value;
                base.NotifyPropertyChanged("Data1Foreground");
            }
        }

        /// <summary>
        /// The whole FontSet object is replaced, not edited. Changing one of its members without
        /// assigning the property again raises no notification from this class.
        /// </summary>
        [PropertyOrder(251)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontFamily")]
        public FontSet Data1FontSet
        {
            get { return variables.Data1FontSet; }
            set
            {
                variables.Data1FontSet = value;
                base.NotifyPropertyChanged("Data1FontSet");
            }
        }

        [PropertyOrder(300)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BgColor")]
        public System.Windows.Media.Brush Data2Background
        {
            get { return variables.Data2Background; }
            set
            {
                variables.Data2Background = value;
                base.NotifyPropertyChanged("Data2Background");
            }
        }

        [PropertyOrder(301)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrColor")]
        public System.Windows.Media.Brush Data2BorderBrush
        {
            get { return variables.Data2BorderBrush; }
            set
            {
                variables.Data2BorderBrush = value;
                base.NotifyPropertyChanged("Data2BorderBrush");
            }
        }

        [PropertyOrder(302)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrThick")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data2BorderThickness
        {
            get { return variables.Data2BorderThickness; }
            set
            {
                variables.Data2BorderThickness = value;
                base.NotifyPropertyChanged("Data2BorderThickness");
            }
        }

        [PropertyOrder(303)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2Margin")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data2Margin
        {
            get { return variables.Data2Margin; }
            set
            {
                variables.Data2Margin = value;
                base.NotifyPropertyChanged("Data2Margin");
            }
        }

        [PropertyOrder(304)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrPadding")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data2Padding
        {
            get { return variables.Data2Padding; }
            set
            {
                variables.Data2Padding = value;
                base.NotifyPropertyChanged("Data2Padding");
            }
        }

        [PropertyOrder(305)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2CornerRadius")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public Thickness Data2CornerRadius
        {
            get { return variables.Data2CornerRadius; }
            set
            {
                variables.Data2CornerRadius = value;
                base.NotifyPropertyChanged("Data2CornerRadius");
            }
        }

        [PropertyOrder(350)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FgColor")]
        public System.Windows.Media.Brush Data2Foreground
        {
            get { return variables.Data2Foreground; }
            set
            {
                variables.Data2Foreground = value;
                base.NotifyPropertyChanged("Data2Foreground");
            }
        }

        [PropertyOrder(351)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontFamily")]
        public FontSet Data2FontSet
        {
            get { return variables.Data2FontSet; }
            set
            {
                variables.Data2FontSet = value;
                base.NotifyPropertyChanged("Data2FontSet");
            }
        }

        /// <summary>
        /// These five properties are hidden from the grid and from property handling. They are
        /// plain auto-properties: they raise no notification and are not bound to cDataBox in
        /// ThisApplyBindings, so setting them through this class leaves the control unchanged.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        public System.Windows.Media.Brush Background
        {
            get;
            set;
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.Media.Brush Foreground
        {
            get;
            set;
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public FontSet FontSet
        {
            get;
            set;
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.VerticalAlignment VerticalContentAlignment
        {
            get;
            set;
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.HorizontalAlignment HorizontalContentAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// The override keeps base storage and behaviour. It only makes the style visible and gives
        /// it an editor specific to data boxes.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBDataBox))]
        public override string StyleName
        {
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }
        #endregion

        #region Etc.
        /// <summary>
        /// The template is looked up by key in the application resources, and LoadContent builds a
        /// new visual tree on every call. The `as` cast returns null when the template's root is
        /// not a Visual.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate dt = System.Windows.Application.Current.Resources["VisualProperty_TitleAndData"] as DataTemplate;
            return dt.LoadContent() as Visual;
        }
        #endregion

    }
}

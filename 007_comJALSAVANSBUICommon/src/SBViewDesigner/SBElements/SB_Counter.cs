/*
 * Design-time property model for the counter element. It keeps the displayed number and its
 * formatting options in a private struct and exposes them as property-grid properties. It turns
 * them into a content binding plus a ContentStringFormat on the label. A change to a formatting
 * property reruns that step once the element is loaded. UpdateData copies the first cell of the
 * element's data table into Value, falling back to 0.
 */
using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.WPF.AppCore.Class;

using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media;

using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors;
using System.Windows.Controls.Primitives;
using System.Data;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_Counter : SB_Portlet, ISBControlDataSet
    {
        // Attribute
        private Label cCounterV2;
        
        // Variable
        struct Variables
        {
            internal double Value;
            internal int DecimalDigits;
            internal string NumericFormatSpecifier;
            internal string Prefix;
            internal string Postfix;

            /// <summary>
            /// Every field starts at zero or empty, with the standard "N" numeric format.
            /// </summary>
            public Variables(Label cCounterV2)
            {
                this.Value = 0;
                this.DecimalDigits = 0;
                this.NumericFormatSpecifier = "N";
                this.Prefix = string.Empty;
                this.Postfix = string.Empty;
             }
        }

        /// <summary>
        /// This is a struct field, not a property, so the setters below can assign to
        /// this.variables.X in place.
        /// </summary>
        private Variables variables;

        // Constructor
        public SB_Counter(SBBaseControl baseControl,FrameworkElement targetElement, SBPortlet cSBPortlet)
            :base(baseControl,targetElement,cSBPortlet)
        {
            // All later binding and formatting act on this label.
            this.cCounterV2 = targetElement as Label;
            this.variables = new Variables(this.cCounterV2);

            // Calls only the counter-specific step. The virtual ApplyBindings would also run the
            // base class step again.
            this.ThisApplyBindings();
            base.ToolName = "Counter";
            // Subscribed after the initial binding, so the initial values never reach the handler.
            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);
            // The element takes a single column of data, which matches UpdateData reading only the
            // top-left cell.
            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }


        // Override Method
        public override void ApplyBindings()
        {
            // Runs the base bindings first and then rebuilds the counter's own content binding and
            // format.
            base.ApplyBindings();
            ThisApplyBindings();
        }
        private void ThisApplyBindings()
        {
            // A new FormatItem is built on each call from the current property values.
            // DecimalDigits goes through the culture's CurrencyDecimalDigits setting.
            FormatItem formatItem = new FormatItem();
            formatItem.Type = typeof(Double);
            formatItem.CultureInfo.NumberFormat.CurrencyDecimalDigits = DecimalDigits;
            formatItem.Prefix = Prefix;
            formatItem.Postfix = Postfix;
            formatItem.FormatSpecifier = NumericFormatSpecifier;

            // Binds the label's content to Value, whose setter raises a change notification, so a
            // new value appears without rebuilding the format.
            DsnBinding.SetBinding(this.cCounterV2, ContentControl.ContentProperty, this, "Value");
            // WPF applies the format string when it displays the bound Value, so the prefix,
            // postfix and number format take effect only through this string.
            this.cCounterV2.ContentStringFormat = formatItem.FullRegex;
        }//ApplyBindings

        void DsnPropertyEx_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Mode changes are ignored explicitly. Value and every other property not listed below
            // also fall through without rebinding.
            if (e.PropertyName.Equals("Mode"))
            {
                return;
            }
            else if (e.PropertyName.Equals("DecimalDigits") ||
                e.PropertyName.Equals("GroupSeparator") ||
                e.PropertyName.Equals("NumericFormatSpecifier") ||
                e.PropertyName.Equals("Prefix") ||
                e.PropertyName.Equals("Postfix"))
            {
                // Before the element is loaded, a format change is stored in the struct but not
                // applied, so the label shows it only after a later ApplyBindings.
                if (!((FrameworkElement)(object)this.element).IsLoaded)
                {
                    return;
                }
                this.ThisApplyBindings();
            }
        }//DsnPropertyEx_PropertyChanged
        /// <summary>
        /// Only the top-left cell is read, and any other rows or columns are ignored. For example,
        /// a cell of 7 becomes 7.0, "12.5" becomes 12.5, "abc" becomes 0, and a DBNull cell, a null
        /// table or an empty table becomes 0.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            DataTable dt = ElementWorkerData.GetDataTable();
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                object cell = dt.Rows[0][0];
                double parsed;
                if (cell == null || cell is DBNull)
                {
                    this.Value = 0d;
                }
                else if (cell is string)
                {
                    // double.TryParse without a format provider uses the current culture, so
                    // whether "12,5" parses, and to what value, depends on the machine's settings.
                    this.Value = double.TryParse((string)cell, out parsed) ? parsed : 0d;
                }
                else
                {
                    this.Value = Convert.ToDouble(cell);
                }
            }
            else
            {
                this.Value = 0d;
            }
            
        }

        // Property
        [System.ComponentModel.Browsable(true)]
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBCounter))]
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

        // Value
        [PropertyOrder(100)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_Value")]
        [ValidationAttribute("MinLen=1;MaxLen=1024;NaN;Regex=^[0-9-.]$;")]
        public double Value
        {
            // The setter notifies on every assignment, even when the value is unchanged, which
            // keeps the bound label content refreshed.
            get { return this.variables.Value; }
            set
            {
                this.variables.Value = value;
                NotifyPropertyChanged("Value");
            }
        }
        // DecimalDigits
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(101)]
        [ValidationAttribute("MinValue=0;MaxValue=1024")]
        [DisplayName("DecimalPlaces")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DecimalDigits")]
        public int DecimalDigits
        {
            // Notifies through the shared PropertyChanged handler, which rebuilds the format once
            // the element is loaded.
            get { return this.variables.DecimalDigits; }
            set
            {
                this.variables.DecimalDigits = value;
                NotifyPropertyChanged("DecimalDigits");
            }
        }
        // Format
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(103)]
        [PropertyEditor(typeof(PropertyEditorIpList))]
        [ItemsSouce(ItemsSouceAttribute.emKey.DoubleFormatSpecifier)]
        [DisplayName("Format")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_NumericFormatSpecifier")]
        public string NumericFormatSpecifier
        {
            // Holds the numeric format specifier that ThisApplyBindings passes to the FormatItem,
            // with "N" as the default.
            get { return this.variables.NumericFormatSpecifier; }
            set
            {
                this.variables.NumericFormatSpecifier = value;
                NotifyPropertyChanged("NumericFormatSpecifier");
            }
        }
        // Prefix
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [ValidationAttribute("MaxLen=100")]
        [PropertyOrder(110)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_Prefix")]
        public string Prefix
        {
            // The prefix and postfix are limited to 100 characters by their validation attributes
            // and are placed around the formatted number through the format string.
            get { return this.variables.Prefix; }
            set
            {
                this.variables.Prefix = value;
                NotifyPropertyChanged("Prefix");
            }
        }
        // Postfix
        [PropertyOrder(111)]
        [ValidationAttribute("MaxLen=100")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_Postfix")]
        public string Postfix
        {
            get { return this.variables.Postfix; }
            set
            {
                this.variables.Postfix = value;
                NotifyPropertyChanged("Postfix");
            }
        }


        /// <summary>
        /// Each call builds a new visual tree from the application-level DataTemplate keyed
        /// "VisualProperty_DataColumnOnly".
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate template = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return template.LoadContent() as Visual;
        }
    }//SB_Counter
}

/*
 * Acts as the property-grid view model for the ellipse element and builds on ShapeSource. It keeps
 * one setting, Text, in a private Variables struct and binds it to the shape's TextProperty. On
 * each data refresh it copies the first cell of the worker's data table into Text, so the ellipse
 * shows a single value. The element declares single-column data. Data is made visible in the grid,
 * while the stroke cap and join properties are hidden.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Media;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
	/// Ellipse view model class
	/// </summary>
	public class SB_Ellipse
		: ShapeSource, ISBControlDataSet
    {
		#region Constructors

        public SB_Ellipse(SBBaseControl sbBaseControl, uEllipse cShape)
            : base(sbBaseControl, cShape)
        {
            this.variables = new Variables(true);

            this.ThisApplyBindings();
            this.ToolName = "Ellipse";
            // Set Data Type
            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        /// <summary>
        /// The base refreshes first, then the worker's table is read. Cell [0,0] is used only when
        /// there is at least one row and one column, so a null or empty table leaves the previous
        /// Text in place. Example: with 42 and 17 in the first column, Text becomes "42".
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            DataTable dt = this.ElementWorkerData.GetDataTable();

            if (dt != null &&
                dt.Rows.Count > 0 &&
                dt.Columns.Count > 0)
            {
                this.Text = dt.Rows[0][0].ToString();
            }
        }

		#endregion // Constructors

        /// <summary>
        /// As with the clock, base bindings are reapplied before the Text binding.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            // The "Text" path must match the name the Text setter passes to NotifyPropertyChanged.
            DsnBinding.SetBinding(cShape, uShape.TextProperty, this, "Text");
        }

        /// <summary>
        /// Declared with new, not override, so these attributes make Data visible in the grid for
        /// this element. Both accessors forward to base.Data, so only one value is stored.
        /// </summary>
        [PropertyIgnore(false)]
        [Browsable(true)]
        new public SBPropertyData Data
        {
            get
            {
                return base.Data;
            }
            set
            {
                base.Data = value;
            }
        }
		#region StyleName

		///<summary>
		/// Gets or sets the StyleName property.  
		///</summary>
        [Browsable(true)]
        [System.Windows.Controls.WpfPropertyGrid.PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBRectangle))]
        public override string StyleName
		{
			// Both accessors forward to the base. The override attaches the
			// ElementStyle.SBRectangle style editor to StyleName.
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

		#region Text

        struct Variables
        {
            public string Text;

            /// <summary>
            /// The bool argument is ignored; it only gives the struct an explicit constructor to
            /// call.
            /// </summary>
            public Variables(bool p)
            {
                this.Text = null;
            }
        }

        Variables variables;

		///<summary>
		/// Gets or sets the Text property.  
		///</summary>
        [PropertyOrder(201)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MaxLen=1024")]
        public string Text
        {
            get
            {
                return this.variables.Text;
            }
            // Each set raises NotifyPropertyChanged("Text"), even for an equal value, so every
            // UpdateData pushes to the bound shape. The 1024 limit sits in the Validation
            // attribute and is not checked here.
            set
            {
                this.variables.Text = value;
                this.NotifyPropertyChanged("Text");
            }
        }

		#endregion // Text

		#region StrokeLineJoin

        
        /// <summary>
        /// These stroke settings are hidden auto-properties. Nothing in this class binds them, so
        /// values stored here do not reach the shape from here.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
		///<summary>
		/// Gets or sets the StrokeLineJoin property.  
		///</summary>
		public System.Windows.Media.PenLineJoin StrokeLineJoin { get; set; }

		#endregion // StrokeLineJoin

		#region StrokeDashCap

        
        [Browsable(false)]
        [PropertyIgnore(true)]
		///<summary>
		/// Gets or sets the StrokeDashCap property.  
		///</summary>
		public System.Windows.Media.PenLineCap StrokeDashCap { get; set; }

		#endregion // StrokeDashCap

		#region StrokeStartLineCap

        [PropertyIgnore(true)]
        [Browsable(false)]
		///<summary>
		/// Gets or sets the StrokeStartLineCap property.  
		///</summary>
		public System.Windows.Media.PenLineCap StrokeStartLineCap { get; set; }

		#endregion // StrokeStartLineCap

		#region StrokeEndLineCap

        [PropertyIgnore(true)]
        [Browsable(false)]
		///<summary>
		/// Gets or sets the StrokeEndLineCap property.  
		///</summary>
		public System.Windows.Media.PenLineCap StrokeEndLineCap { get; set; }
		#endregion // StrokeEndLineCap

        #region ISBControlDataSet Members

        /// <summary>
        /// Load Property
        /// </summary>
        /// <returns></returns>
        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            // This uses the same resource lookup as the clock: a missing key or non-DataTemplate
            // resource makes t null and LoadContent throw.
            DataTemplate t = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return t.LoadContent() as Visual;
        }

        #endregion
    }
}

/*
 * Design-time source for a block arrow shape. Each setting keeps its value in a private struct and
 * raises a change notification when set. Bindings made in the constructor, and made again in
 * ApplyBindings after the base bindings, connect the text, orientation, head angle and body size
 * to the shape. UpdateData takes the first cell of the worker data table as the arrow's text. Four
 * stroke properties are redeclared so they stay out of the property grid.
 */
using System.Windows.Controls.WpfPropertyGrid;
using System.ComponentModel;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows;
using System.Data;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Media;
using Microsoft.Expression.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_BlockArrow : ShapeSource, ISBControlDataSet
    {
        /// <summary>
        /// Backing values for Text, ArrowOrientation, ArrowheadAngle and ArrowBodySize; the getters
        /// and setters read and write only this struct.
        /// </summary>
        private Variables variables;

        public SB_BlockArrow(SBBaseControl sbBaseControl, uBlockArrow cShape)
            : base(sbBaseControl, cShape)
        {
            // Built before the bindings, so the shape starts from Right, 90 and 0.5 instead of the
            // struct's zero values.
            variables = new Variables(true);
            ThisApplyBindings();
            ToolName = "BlockArrow";
            // Single-column data fits UpdateData, which reads only one cell.
            ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        public override void UpdateData()
        {
            base.UpdateData();
            DataTable WorkerDataTable = ElementWorkerData.GetDataTable();
            // Only row 0, column 0 is used. A null table, or one with no rows or no columns,
            // leaves Text unchanged; a column holding "A", "B" sets Text to "A".
            if (WorkerDataTable != null && WorkerDataTable.Rows.Count > 0 && WorkerDataTable.Columns.Count > 0)
            {
                // Goes through the Text setter, so the change notification fires; a DBNull cell
                // gives an empty string.
                Text = WorkerDataTable.Rows[0][0].ToString();
            }
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            // Runs after the base bindings so the arrow-specific bindings are added again on top
            // of them.
            ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
            // Each call pairs a shape dependency property with the property of this object named
            // by the string, so the strings must match the property names exactly.
            DsnBinding.SetBinding(cShape, uShape.TextProperty, this, "Text");

            DsnBinding.SetBinding(cShape, uBlockArrow.ArrowOrientationProperty, this, "ArrowOrientation");
            DsnBinding.SetBinding(cShape, uBlockArrow.ArrowheadAngleProperty, this, "ArrowheadAngle");
            DsnBinding.SetBinding(cShape, uBlockArrow.ArrowBodySizeProperty, this, "ArrowBodySize");
        }

        #region Property

        /// <summary>
        /// Redeclares Data with no extra logic, passing get and set to the base, so these
        /// attributes apply to it.
        /// </summary>
        [Browsable(true)]
        [PropertyIgnore(false)]
        public SBPropertyData Data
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

        //// Tool StyleName
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBBlockArrow))]
        [Browsable(true)]
        public override string StyleName
        {
            // Passes straight through to the base; only the editor attribute differs.
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }

        // Text
        [PropertyOrderAttribute(201)]
        [Validation("MaxLen=1024")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        public string Text
        {
            get
            {
                return variables.Text;
            }
            set
            {
                // The setter has no equality check, so assigning the same value still raises a
                // notification.
                variables.Text = value;
                NotifyPropertyChanged("Text");
            }
        }

        // ArrowOrientation
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_ArrowOrientation")]
        [PropertyOrderAttribute(121)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        public ArrowOrientation ArrowOrientation
        {
            get
            {
                return variables.ArrowOrientation;
            }
            set
            {
                variables.ArrowOrientation = value;
                NotifyPropertyChanged("ArrowOrientation");
            }
        }

        // ArrowheadAngle
        [NumberRange(0, 180, 1)]
        [PropertyOrderAttribute(122)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_ArrowheadAngle")]
        [PropertyEditor(typeof(SliderEditor))]
        public double ArrowheadAngle
        {
            get
            {
                return variables.ArrowheadAngle;
            }
            set
            {
                // The setter stores any value without clamping; limits come only from the
                // attributes and the editor.
                variables.ArrowheadAngle = value;
                NotifyPropertyChanged("ArrowheadAngle");
            }
        }

        // ArrowBodySize
        [PropertyOrderAttribute(123)]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_ArrowBodySize")]
        [PropertyEditor(typeof(SliderEditor))]
        public double ArrowBodySize
        {
            get
            {
                return variables.ArrowBodySize;
            }
            set
            {
                // Not clamped either; the default from Variables is 0.5.
                variables.ArrowBodySize = value;
                NotifyPropertyChanged("ArrowBodySize");
            }
        }

        #endregion

        #region 屏蔽 Property

        // 屏蔽掉没有用的 元素 属性

        // StrokeLineJoin
        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineJoin StrokeLineJoin { get; set; }

        // StrokeDashCap
        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeDashCap { get; set; }

        // StrokeStartLineCap
        [PropertyIgnore(true)]
        [Browsable(false)]
        public PenLineCap StrokeStartLineCap { get; set; }

        // StrokeEndLineCap
        [PropertyIgnore(true)]
        [Browsable(false)]
        public PenLineCap StrokeEndLineCap { get; set; }

        #endregion

        /// <summary>
        /// Each call creates new content from the application-level template, so visuals are not
        /// shared between calls.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate template = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return (template.LoadContent()) as Visual;
        }

        #region Variables

        /// <summary>
        /// Calling the constructor sets the defaults; default(Variables) would instead leave null
        /// text, zero angle, zero body size and the enum's zero value.
        /// </summary>
        struct Variables
        {
            internal string Text;
            internal ArrowOrientation ArrowOrientation;
            internal double ArrowheadAngle;
            internal double ArrowBodySize;

            public Variables(bool p)
            {
                Text = null;
                // These defaults are what the shape shows until a property is set.
                ArrowOrientation = ArrowOrientation.Right;
                ArrowheadAngle = 90;
                ArrowBodySize = 0.5;
            }
        }

        #endregion

    }
}

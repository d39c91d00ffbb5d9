/*
 * Design-property object for a WPF Line that stores the four endpoint coordinates itself and
 * pushes them to the Line through bindings. The constructor zeroes the coordinates and binds the
 * Line's X1, X2, Y1 and Y2 to the same-named properties here. ApplyBindings repeats that binding
 * after the base class's bindings. Each setter stores the value and raises PropertyChanged, which
 * is what moves the new value onto the drawn Line.
 */
using System.ComponentModel;

using System.Windows;
using System.Windows.Media;
using System.Windows.Automation;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using static com.JALSAVAN.WPF.AppCore.Class.TypeHelper;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_Line : ShapeSource
    {
        System.Windows.Shapes.Line cLine;

        /// <summary>
        /// Holds the coordinates as doubles; new Variables(true) sets all four to zero through its
        /// own constructor.
        /// </summary>
        struct Variables
        {
            internal double X1;
            internal double X2;
            internal double Y1;
            internal double Y2;

            public Variables(bool p)
            {
                X1 = 0;
                X2 = 0;
                Y1 = 0;
                Y2 = 0;
            }
        }

        /// <summary>
        /// The constructor fills this with zeros, so all coordinates begin at 0 and the line starts
        /// with zero length.
        /// </summary>
        Variables variables;
        public SB_Line(SBBaseControl sbBaseControl, System.Windows.Shapes.Line cLine)
            : base(sbBaseControl,cLine)
        {
            this.cLine = cLine;
            this.ToolName = "Line";

            variables = new Variables(true);
            ThisApplyBindings();
        }

        #region "==============-ApplyBindings-=================M" 

        /// <summary>
        /// Runs the base bindings first and then rebinds the four coordinates, so the coordinate
        /// bindings are set again whenever ApplyBindings is called.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }

        /// <summary>
        /// Each call binds a Line dependency property to the property of the same name on this
        /// object. The constructor also calls this method directly.
        /// </summary>
        void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cLine, System.Windows.Shapes.Line.X1Property, this, "X1");
            DsnBinding.SetBinding(cLine, System.Windows.Shapes.Line.X2Property, this, "X2");
            DsnBinding.SetBinding(cLine, System.Windows.Shapes.Line.Y1Property, this, "Y1");
            DsnBinding.SetBinding(cLine, System.Windows.Shapes.Line.Y2Property, this, "Y2");
        }
        #endregion

        /// <summary>
        /// Overrides StyleName only to attach the SBLine style editor and make it browsable. Reads
        /// and writes go straight to the base.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBLine)), System.ComponentModel.Browsable(true)]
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

        /// <summary>
        /// PropertyOrder values 1000, 1001, 1002 and 1003 sit on X1, Y1, X2 and Y2, so the grid
        /// lists the start point before the end point: X1, Y1, X2, Y2. X values are validated to
        /// -4096 through 4096.
        /// </summary>
        [PropertyOrder(1000), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Line_StrokeX1"), WPF.AppCore.Class.Validation("MinValue=-4096;MaxValue=4096"), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings")]
        public double X1
        {
            get
            {
                return variables.X1;
            }
            set
            {
                variables.X1 = value;
                this.NotifyPropertyChanged("X1");
            }
        }

        [com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Line_StrokeX2"), PropertyOrder(1002), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings"), WPF.AppCore.Class.Validation("MinValue=-4096;MaxValue=4096")]
        public double X2
        {
            get
            {
                return variables.X2;
            }
            set
            {
                variables.X2 = value;
                this.NotifyPropertyChanged("X2");
            }
        }

        /// <summary>
        /// Y values have a narrower range, -2160 through 2160.
        /// </summary>
        [com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Line_StrokeY1"), PropertyOrder(1001), WPF.AppCore.Class.Validation("MinValue=-2160;MaxValue=2160"), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings")]
        public double Y1
        {
            get
            {
                return variables.Y1;
            }
            set
            {
                variables.Y1 = value;
                this.NotifyPropertyChanged("Y1");
            }
        }

        [com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Line_StrokeY2"), PropertyOrder(1003), WPF.AppCore.Class.Validation("MinValue=-2160;MaxValue=2160"), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings")]
        public double Y2
        {
            get
            {
                return variables.Y2;
            }
            set
            {
                variables.Y2 = value;
                this.NotifyPropertyChanged("Y2");
            }
        }

        /// <summary>
        /// Fill, Stretch, StrokeLineJoin and StrokeDashCap are plain auto-properties. They are
        /// hidden from the property grid and are not bound to the Line in this class.
        /// </summary>
        [System.ComponentModel.Browsable(false), PropertyIgnore(true)]
        public Brush Fill
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false), PropertyIgnore(true)]
        public Stretch Stretch
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false), PropertyIgnore(true)]
        public PenLineJoin StrokeLineJoin
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false), PropertyIgnore(true)]
        public PenLineCap StrokeDashCap
        {
            get;
            set;
        }


    }
}

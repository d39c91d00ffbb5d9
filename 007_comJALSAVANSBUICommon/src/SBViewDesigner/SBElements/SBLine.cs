/*
 * Designer control that shows a WPF Line and routes its endpoint coordinates through an SB_Line
 * design-property object. X1, X2, Y1 and Y2 read and write the values SB_Line keeps, not the
 * Line's own properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;

using com.JALSAVAN.WPF.Controls.UIDesigner;

using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBLine : SBBaseControl, IDsnControlLine
    {
        System.Windows.Shapes.Line cLine;

        public SB_Line DsnPropertyEx
        {
            get { return this.DsnProperty as SB_Line; }
        }

        /// <summary>
        /// The Line becomes the control's Content and is passed to SB_Line, which binds its
        /// coordinates. DsnProperty is also made the DataContext for bindings inside the control.
        /// </summary>
        public SBLine ()
        {
            cLine = new System.Windows.Shapes.Line();
            this.Content = cLine;
            this.DsnProperty = new SB_Line(this,cLine);
            this.DataContext = this.DsnProperty; 
        }

        /// <summary>
        /// DsnPropertyEx is cast with as, so these accessors rely on DsnProperty still being an
        /// SB_Line.
        /// </summary>
        public double X1
        {
            get
            {
                return this.DsnPropertyEx.X1;
            }
            set
            {
                this.DsnPropertyEx.X1 = value;
            }
        }

        public double X2
        {
            get
            {
                return this.DsnPropertyEx.X2;
            }
            set
            {
                this.DsnPropertyEx.X2 = value;
            }
        }

        public double Y1
        {
            get
            {
                return this.DsnPropertyEx.Y1;
            }
            set
            {
                this.DsnPropertyEx.Y1 = value;
            }
        }

        public double Y2
        {
            get
            {
                return this.DsnPropertyEx.Y2;
            }
            set
            {
                this.DsnPropertyEx.Y2 = value;
            }
        }
    }
}

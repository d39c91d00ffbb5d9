/*
 * A Border that clips its child to a rounded rectangle matching its own BorderThickness and
 * CornerRadius. The clip is rebuilt from the child's current size on every render, and a replaced
 * child gets back the local Clip value it had before it was attached.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class ClipBorder : Border
    {
        Geometry clipGeometry;
        object oldClip;

        protected override void OnRender(DrawingContext dc)
        {
            OnApplyChildClip();
            base.OnRender(dc);
        }

        public override UIElement Child
        {
            get
            {
                return base.Child;
            }
            set
            {
                if (Child != value)
                {
                    if (Child != null)
                    {
                        Child.SetValue(ClipProperty, oldClip);
                    }
                    if (value != null)
                    {
                        // Saves the incoming child's local Clip so it can be written back when
                        // this child is later replaced.
                        oldClip = value.ReadLocalValue(ClipProperty);
                    }
                    else
                    {
                        oldClip = null;
                    }
                    base.Child = value;
                }
            }
        }

        protected virtual void OnApplyChildClip()
        {
            UIElement child = Child;
            if (child != null)
            {
                // The rectangle starts at the origin because Clip is expressed in the child's own
                // coordinates.
                clipGeometry = GeometryHelper.GetRoundRectangle(new Rect(Child.RenderSize), BorderThickness, CornerRadius);
                child.Clip = clipGeometry;
            }
        }
    }

}

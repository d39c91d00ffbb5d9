/*
 * A design canvas that paints a background color and image through a visual brush and raises an
 * event when its visual children change. New elements are placed above all others. Elements can be
 * found by rectangle or by point, using their canvas position and their layout-transformed size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
	public class DesignCanvasEditor : DesignCanvas
	{
		public delegate void ChildrenChangedHandler(DependencyObject visualAdded, DependencyObject visualRemoved);

		public event ChildrenChangedHandler ChildrenChanged;

		public DesignCanvasEditor()
		{
			// The grid is never added as a child; it is shown only through the VisualBrush, with
			// its size and background bound to this canvas.
			Grid backgroundGrid = new Grid();
			backgroundGrid.SetBinding(FrameworkElement.WidthProperty, new Binding("ActualWidth") { Source = this });
			backgroundGrid.SetBinding(FrameworkElement.HeightProperty, new Binding("ActualHeight") { Source = this });
			backgroundGrid.SetBinding(Panel.BackgroundProperty, new Binding("BackgroundColor") { Source = this });

			Border imageBorder = new Border();
			PART_ImageBrush = new ImageBrush();
			BindingOperations.SetBinding(PART_ImageBrush, ImageBrush.ImageSourceProperty, new Binding("BackgroundImage") { Source = this });
			imageBorder.Background = PART_ImageBrush;
			backgroundGrid.Children.Add(imageBorder);

			VisualBrush backgroundBrush = new VisualBrush
			{
				ViewboxUnits = BrushMappingMode.RelativeToBoundingBox,
				ViewportUnits = BrushMappingMode.RelativeToBoundingBox
			};
			backgroundBrush.Visual = backgroundGrid;
			Background = backgroundBrush;
		}

		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
		{
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);
			ChildrenChangedHandler handler = ChildrenChanged;
			if (handler != null)
			{
				handler(visualAdded, visualRemoved);
			}
		}

		public void AddElement(UIElement el, Point position)
		{
			Canvas.SetLeft(el, position.X);
			Canvas.SetTop(el, position.Y);
			// Example: children with ZIndex 0, 3 and 1 give the new element ZIndex 4; on an empty
			// canvas its ZIndex keeps the default.
			UIElement topElement = Children.Cast<UIElement>().OrderByDescending(element => Panel.GetZIndex(element)).FirstOrDefault();
			if (topElement != null)
			{
				Panel.SetZIndex(el, Panel.GetZIndex(topElement) + 1);
			}
			Children.Add(el);
		}

		public void RemoveElement(UIElement el)
		{
			Children.Remove(el);
		}

		public IEnumerable<UIElement> GetElementsByRect(Rect rect)
		{
			List<UIElement> result = new List<UIElement>();
			// Every child must be a FrameworkElement, since the loop casts each one; an element is
			// kept only if its whole bounds lie inside rect.
			foreach (FrameworkElement element in Children)
			{
				Rect elementBounds = GetElementBounds(element);
				if (rect.Contains(elementBounds))
				{
					result.Add(element);
				}
			}
			return result;
		}

		public IEnumerable<UIElement> GetElementsByPoint(Point point)
		{
			List<UIElement> result = new List<UIElement>();
			foreach (FrameworkElement element in Children)
			{
				Rect elementBounds = GetElementBounds(element);
				if (elementBounds.Contains(point))
				{
					result.Add(element);
				}
			}
			return result;
		}

		private static Rect GetElementBounds(FrameworkElement element)
		{
			// Uses the Canvas.Left and Canvas.Top that AddElement sets. The size is the
			// layout-transformed box, so a 100 by 50 element rotated 90 degrees counts as 50 by
			// 100 from the same top-left point.
			Point location = new Point(Canvas.GetLeft(element), Canvas.GetTop(element));
			Rect transformed = element.LayoutTransform.TransformBounds(new Rect(new Point(0d, 0d), new Size(element.ActualWidth, element.ActualHeight)));
			Size size = new Size(transformed.Width, transformed.Height);
			return new Rect(location.X, location.Y, size.Width, size.Height);
		}
	}
}

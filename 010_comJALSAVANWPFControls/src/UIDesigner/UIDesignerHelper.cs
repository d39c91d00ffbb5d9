/*
 * Extension helpers for brush image layout, casting to IDsnControl, and grid snapping.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
	public static class UIDesignerHelper
	{
		public static void SetImageLayout(this ImageBrush imageBrush, ImageLayout imageLayout)
		{
			if (imageBrush == null)
			{
				return;
			}

			// Tile sizes the viewport to the image's own width and height, so a 64 by 32 image
			// repeats every 64 by 32 units; ImageSource must be set.
			if (imageLayout == ImageLayout.Tile)
			{
				imageBrush.ViewportUnits = BrushMappingMode.Absolute;
				imageBrush.TileMode = TileMode.Tile;
				imageBrush.Viewport = new Rect(0d, 0d, imageBrush.ImageSource.Width, imageBrush.ImageSource.Height);
				return;
			}

			imageBrush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
			imageBrush.TileMode = TileMode.None;
			imageBrush.Viewport = new Rect(0d, 0d, 1d, 1d);
			// The cast maps by number, so each other ImageLayout value lands on the Stretch value
			// with the same number.
			imageBrush.Stretch = (Stretch)imageLayout;
		}

		/// <summary>
		/// Null when the element is not a designer element.
		/// </summary>
		public static IDsnControl ToIDsnControl(this UIElement el)
		{
			return el as IDsnControl;
		}

		public static double SnapToGrid(double value)
		{
			if (UIDesignerManger.IsSnapToGrid && Keyboard.Modifiers != ModifierKeys.Alt)
			{
				// With grid size 10, 23 becomes 20 and 27 becomes 30; holding Alt alone skips
				// snapping.
				return Math.Round(value / UIDesignerManger.SnapGridSize) * UIDesignerManger.SnapGridSize;
			}
			return value;
		}
	}
}

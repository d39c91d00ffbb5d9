/*
 * Lets the user resize a FrameworkElement by dragging its edges and corners, and moves it on its
 * Canvas as needed. The constructor finds a Grid inside the element and adds eight thin, nearly
 * transparent Thumb controls to it, one for each edge and corner. Each thumb is tagged with
 * letters naming the sides it moves. All eight share one DragDelta handler, which reads the tag
 * and changes the element's Width, Height and Canvas position, clamped to its Min and Max sizes.
 * Dragging the top or left side also shifts the element so that the opposite side stays where it
 * was.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class ElementResizer
    {
        /// <summary>
        /// The element being resized; changes to its Canvas.Top and Canvas.Left only move it when
        /// its parent is a Canvas.
        /// </summary>
        FrameworkElement el;

        public ElementResizer(FrameworkElement el)
        {
            this.el = el;
            // Thumbs go into the Grid that UIHelper.GetDescendantByType returns; if that is null,
            // no handles are added and the element cannot be resized this way.
            Grid g = UIHelper.GetDescendantByType(el, typeof(Grid)) as Grid;
            if (g != null)
                AddResizeThumb(g);
        }

        /// <summary>
        /// Each thumb is 5 units thick and spans every row and column, so its alignment pins it to
        /// the grid's outer edge rather than to one cell.
        /// </summary>
        void AddResizeThumb(Grid grid)
        {
            // create the top thumb first
            Thumb thumb = new Thumb();
            thumb.Tag = "T";
            thumb.Height = 5;
            thumb.VerticalAlignment = VerticalAlignment.Top;
            // The 5-unit side margins keep the edge thumb out of the corners, which are left to
            // the 5x5 corner thumbs with their diagonal cursors.
            thumb.Margin = new Thickness(5, 0, 5, 0);
            // Opacity 0.01 keeps the thumb almost invisible over the element's content.
            thumb.Opacity = 0.01;
            thumb.Cursor = System.Windows.Input.Cursors.SizeNS;
            thumb.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb);
            // A Grid with no definitions has one implicit cell, and a span must be at least 1, so
            // the span is set only when definitions exist.
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb, grid.ColumnDefinitions.Count);

            // create the bottom thumb
            Thumb thumb2 = new Thumb();
            thumb2.Tag = "B";
            thumb2.Height = 5;
            thumb2.VerticalAlignment = VerticalAlignment.Bottom;
            thumb2.Margin = new Thickness(5, 0, 5, 0);
            thumb2.Opacity = 0.01;
            thumb2.Cursor = System.Windows.Input.Cursors.SizeNS;
            thumb2.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb2);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb2, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb2, grid.ColumnDefinitions.Count);

            // create the left thumb
            Thumb thumb3 = new Thumb();
            thumb3.Tag = "L";
            thumb3.Width = 5;
            thumb3.HorizontalAlignment = HorizontalAlignment.Left;
            thumb3.Margin = new Thickness(0, 5, 0, 5);
            thumb3.Opacity = 0.01;
            thumb3.Cursor = System.Windows.Input.Cursors.SizeWE;
            thumb3.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb3);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb3, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb3, grid.ColumnDefinitions.Count);

            // create the right thumb
            Thumb thumb4 = new Thumb();
            thumb4.Tag = "R";
            thumb4.Width = 5;
            thumb4.HorizontalAlignment = HorizontalAlignment.Right;
            thumb4.Margin = new Thickness(0, 5, 0, 5);
            thumb4.Opacity = 0.01;
            thumb4.Cursor = System.Windows.Input.Cursors.SizeWE;
            thumb4.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb4);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb4, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb4, grid.ColumnDefinitions.Count);

            // create the bottom-left thumb
            Thumb thumb5 = new Thumb();
            // Corner tags combine two letters, so the handler applies both a vertical and a
            // horizontal change for them.
            thumb5.Tag = "BL";
            thumb5.Width = 5;
            thumb5.Height = 5;
            thumb5.HorizontalAlignment = HorizontalAlignment.Left;
            thumb5.VerticalAlignment = VerticalAlignment.Bottom;
            thumb5.Opacity = 0.01;
            thumb5.Cursor = System.Windows.Input.Cursors.SizeNESW;
            thumb5.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb5);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb5, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb5, grid.ColumnDefinitions.Count);

            // create the bottom-right thumb
            Thumb thumb6 = new Thumb();
            thumb6.Tag = "BR";
            thumb6.Width = 5;
            thumb6.Height = 5;
            thumb6.HorizontalAlignment = HorizontalAlignment.Right;
            thumb6.VerticalAlignment = VerticalAlignment.Bottom;
            thumb6.Opacity = 0.01;
            thumb6.Cursor = System.Windows.Input.Cursors.SizeNWSE;
            thumb6.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb6);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb6, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb6, grid.ColumnDefinitions.Count);

            // create the top-right thumb
            Thumb thumb7 = new Thumb();
            thumb7.Tag = "TR";
            thumb7.Width = 5;
            thumb7.Height = 5;
            thumb7.HorizontalAlignment = HorizontalAlignment.Right;
            thumb7.VerticalAlignment = VerticalAlignment.Top;
            thumb7.Opacity = 0.01;
            thumb7.Cursor = System.Windows.Input.Cursors.SizeNESW;
            thumb7.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb7);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb7, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb7, grid.ColumnDefinitions.Count);

            // create the top-left thumb
            Thumb thumb8 = new Thumb();
            thumb8.Tag = "TL";
            thumb8.Width = 5;
            thumb8.Height = 5;
            thumb8.HorizontalAlignment = HorizontalAlignment.Left;
            thumb8.VerticalAlignment = VerticalAlignment.Top;
            thumb8.Opacity = 0.01;
            thumb8.Cursor = System.Windows.Input.Cursors.SizeNWSE;
            thumb8.DragDelta += new DragDeltaEventHandler(rect_DragDelta);
            grid.Children.Add(thumb8);
            if (grid.RowDefinitions.Count > 0)
                Grid.SetRowSpan(thumb8, grid.RowDefinitions.Count);
            if (grid.ColumnDefinitions.Count > 0)
                Grid.SetColumnSpan(thumb8, grid.ColumnDefinitions.Count);
        }

        /// <summary>
        /// Each letter of the tag is tested separately with Contains, so a tag like TR runs both
        /// the top and the right branches in one call.
        /// </summary>
        void rect_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The local named VerticalAlignment holds the whole tag string, not an alignment
            // value; the cast requires every thumb's Tag to be a string.
            string VerticalAlignment = (string)((Thumb)sender).Tag;
            if (VerticalAlignment.Contains("T"))
            {
                // The new height is ActualHeight minus the drag, clamped to MinHeight..MaxHeight.
                // For example, ActualHeight 200 with VerticalChange -10 gives 210, while MinHeight
                // 100, ActualHeight 120 and VerticalChange 50 give max(100, 70) = 100.
                el.Height = System.Math.Min(System.Math.Max(el.MinHeight, el.ActualHeight - e.VerticalChange), el.MaxHeight);
                // ActualHeight still holds the old size until the next layout pass, so Top moves
                // by ActualHeight minus the new Height (-10 when going from 200 to 210) and the
                // bottom edge stays fixed; this must run after Height is set.
                Canvas.SetTop(el, Canvas.GetTop(el) - el.Height + el.ActualHeight);
            }
            // Mirrors the top branch for the left side: width grows by the leftward drag, and
            // Canvas.Left shifts by the width change so the right edge stays fixed.
            if (VerticalAlignment.Contains("L"))
            {
                el.Width = System.Math.Min(System.Math.Max(el.MinWidth, el.ActualWidth - e.HorizontalChange), el.MaxWidth);
                Canvas.SetLeft(el, Canvas.GetLeft(el) - el.Width + el.ActualWidth);
            }
            // Bottom and right drags only change size, because the top-left corner stays as the
            // anchor. For example, ActualHeight 200 with VerticalChange 15 gives 215, capped at
            // MaxHeight.
            if (VerticalAlignment.Contains("B"))
                el.Height = System.Math.Min(System.Math.Max(el.MinHeight, el.ActualHeight + e.VerticalChange), el.MaxHeight);
            if (VerticalAlignment.Contains("R"))
                el.Width = System.Math.Min(System.Math.Max(el.MinWidth, el.ActualWidth + e.HorizontalChange), el.MaxWidth);
            // A tag containing M moves the whole element by the drag delta without resizing it.
            if (VerticalAlignment.Contains("M"))
            {
                Canvas.SetTop(el, Canvas.GetTop(el) + e.VerticalChange);
                Canvas.SetLeft(el, Canvas.GetLeft(el) + e.HorizontalChange);
            }
            // Marking the event handled stops DragDelta from bubbling further up the element tree.
            e.Handled = true;
        }
    }
}

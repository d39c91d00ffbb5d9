/*
 * Shows a suggestion popup under a TextBox. Every text change calls Refresh, which fills a ListBox
 * with the matching display strings and opens the popup when there are any. The Down key moves
 * focus into the list. A click or Enter calls Commit, which copies the chosen string into the box,
 * closes the popup and gives focus back to the box.
 */
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Suggestion list under a TextBox: the items of ItemsSource whose display starts with the
    /// typed text; choosing one (click, Enter) puts its text into the box.
    /// </summary>
    public class AdornerAutoComplate
    {
        private TextBox textBox;
        private Popup popup;
        private ListBox listBox;

        public AdornerAutoComplate(TextBox textBox)
        {
            this.textBox = textBox;
            listBox = new ListBox { MaxHeight = 200, MinWidth = 120 };
            // With StaysOpen false, a click outside the popup closes it.
            popup = new Popup { Child = listBox, PlacementTarget = textBox, Placement = PlacementMode.Bottom, StaysOpen = false };

            textBox.TextChanged += (s, e) => Refresh();
            textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
            // The popup stays open when focus moves into the list, which happens when Down is
            // pressed.
            textBox.LostKeyboardFocus += (s, e) =>
            {
                if (!listBox.IsKeyboardFocusWithin) popup.IsOpen = false;
            };
            listBox.MouseUp += (s, e) => Commit();
            listBox.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter) { Commit(); e.Handled = true; }
                else if (e.Key == Key.Escape) { popup.IsOpen = false; textBox.Focus(); }
            };
        }

        public IEnumerable ItemsSource { get; set; }

        private void Refresh()
        {
            string text = textBox.Text;
            // Commit sets Text while the list has focus, so this check closes the popup instead of
            // reopening it.
            if (ItemsSource == null || string.IsNullOrEmpty(text) || !textBox.IsKeyboardFocused)
            {
                popup.IsOpen = false;
                return;
            }
            // The match ignores case but the exact-text check does not. Example: for items
            // "Apple", "Apricot", "apple" and text "ap", all three are listed. Distinct is
            // case-sensitive, so "Apple" and "apple" both stay. For text "Apple", only "apple" is
            // left.
            var matches = ItemsSource.Cast<object>()
                .Select(p => ItemPairs.GetDisplay(p))
                .Where(p => p != null && p.StartsWith(text, System.StringComparison.OrdinalIgnoreCase) && p != text)
                .Distinct()
                .ToList();
            listBox.ItemsSource = matches;
            popup.IsOpen = matches.Count > 0;
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!popup.IsOpen) return;
            if (e.Key == Key.Down)
            {
                listBox.SelectedIndex = 0;
                // The item container may not exist yet. The item is then selected but not focused.
                ListBoxItem item = listBox.ItemContainerGenerator.ContainerFromIndex(0) as ListBoxItem;
                if (item != null) item.Focus();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                popup.IsOpen = false;
            }
        }

        private void Commit()
        {
            if (listBox.SelectedItem == null) return;
            // The list holds display strings, so ToString gives the chosen text.
            textBox.Text = listBox.SelectedItem.ToString();
            textBox.CaretIndex = textBox.Text.Length;
            popup.IsOpen = false;
            textBox.Focus();
        }
    }
}

// Stand-in for CategorizedLayout (namespace .Design) and KaxamlTheme (namespace .Themes) of the
// WpfPropertyGrid library (not available): the layout lists the grid's categories as expanders of
// rows (the property's name, its editor); the theme is an empty dictionary.
using System.Windows.Data;

namespace System.Windows.Controls.WpfPropertyGrid.Design
{
    public class CategorizedLayout : ContentControl
    {
        private readonly StackPanel thisPanel = new StackPanel();

        public CategorizedLayout()
        {
            Focusable = false;
            Content = new ScrollViewer { Content = thisPanel, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>
        /// One expander per category, one row per property: its name (the description as tooltip)
        /// and its editor.
        /// </summary>
        internal void Show(PropertyGrid grid)
        {
            thisPanel.Children.Clear();
            foreach (CategoryItem category in grid.Categories)
            {
                Grid rows = new Grid();
                rows.ColumnDefinitions.Add(new ColumnDefinition());
                rows.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) });
                foreach (PropertyItem property in category.Properties)
                {
                    rows.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    TextBlock name = Label(property.DisplayName, property.Description);
                    FrameworkElement editor = EditorOf(property);
                    Grid.SetRow(name, rows.RowDefinitions.Count - 1);
                    Grid.SetRow(editor, rows.RowDefinitions.Count - 1);
                    Grid.SetColumn(editor, 1);
                    rows.Children.Add(name);
                    rows.Children.Add(editor);
                }
                Expander expander = new Expander { Header = Label(category.Name, null), Content = rows };
                expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded") { Source = category, Mode = BindingMode.TwoWay });
                thisPanel.Children.Add(expander);
            }
        }

        /// <summary>
        /// Drawn in the foreground of the panel around the grid: ItemsForeground is kept but not
        /// applied, as the rows have WPF's default look, on which uPropertyGrid's white would not show.
        /// </summary>
        private static TextBlock Label(string text, string toolTip)
        {
            return new TextBlock { Text = text, ToolTip = toolTip, Margin = new Thickness(4, 2, 4, 2), VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };
        }

        /// <summary>
        /// The editor's template shown with the property's value. An edit lasts while the keyboard
        /// focus stays in the editor; a click puts the focus there, so sliders and pickers that
        /// take none start an edit too.
        /// </summary>
        private static FrameworkElement EditorOf(PropertyItem property)
        {
            ContentPresenter host = new ContentPresenter
            {
                Content = property.PropertyValue,
                DataContext = property.PropertyValue,
                ContentTemplate = property.Editor.InlineTemplate as DataTemplate,
                Focusable = true,
                FocusVisualStyle = null,
                Margin = new Thickness(2)
            };
            host.PreviewMouseLeftButtonDown += (s, e) => { if (!host.IsKeyboardFocusWithin) host.Focus(); };
            host.IsKeyboardFocusWithinChanged += (s, e) => host.RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? PropertyGrid.PropertyEditingStartedEvent : PropertyGrid.PropertyEditingFinishedEvent));
            return host;
        }
    }
}

namespace System.Windows.Controls.WpfPropertyGrid.Themes
{
    public class KaxamlTheme : ResourceDictionary
    {
    }
}

/*
 * ListView that turns its DataTable property into GridView columns, one per DataColumn and bound
 * by column name. It shows the table's DefaultView and rescales the columns to fill its width.
 * Both a new table and each size change queue AutoWidthFit on the Dispatcher, and busyResize drops
 * further size changes until that queued pass has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Threading;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uListView : ListView
    {
        public bool busyResize = false;
        double _ScrollBarWidth = 0;

        public static readonly DependencyProperty DataTableProperty = DependencyProperty.Register("DataTable", typeof(System.Data.DataTable), typeof(uListView));

        static uListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uListView), new FrameworkPropertyMetadata(typeof(uListView)));
        }

        public uListView()
        {
            this.SizeChanged += new SizeChangedEventHandler(uListView_SizeChanged);

            // Theme
            System.Windows.ResourceDictionary rd = new System.Windows.ResourceDictionary();
            // The style keyed by this type is taken from the assembly's GenListView.xaml
            // dictionary and set directly on each instance.
            rd.Source = new Uri("pack://application:,,,/com.JALSAVAN.WPF.AppCore;component/Themes/GenListView.xaml",UriKind.RelativeOrAbsolute);
            this.Style = rd[typeof(uListView)] as System.Windows.Style;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        void uListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (busyResize) return;
            busyResize = true;
            // Deferred to Loaded priority so layout has produced current ActualWidth values before
            // the columns are measured.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() => { AutoWidthFit(); }));
        }

        void AutoWidthFit()
        {
            GridView gridView = this.View as GridView;
            if (gridView == null) return;
            double totalWidth = 0;
            foreach (GridViewColumn column in gridView.Columns)
            {
                totalWidth += column.ActualWidth;
            }
            double newWidth;
            // The vertical scroll bar's width plus 10 is measured once and cached. If the bar
            // can't be found yet, the flag is cleared and the next resize tries again.
            if (_ScrollBarWidth <= 0)
            {
                ScrollViewer viewer = this.GetDescendantByType(typeof(ScrollViewer)) as ScrollViewer;
                ScrollBar scrollBar = viewer == null ? null : viewer.Template.FindName("PART_VerticalScrollBar", viewer) as ScrollBar;
                if (scrollBar == null)
                {
                    busyResize = false;
                    return;
                }
                _ScrollBarWidth = scrollBar.ActualWidth;
                _ScrollBarWidth += 10;
            }
            double size = this.ActualWidth - _ScrollBarWidth;

            foreach (GridViewColumn column in gridView.Columns)
            {
                // Each column keeps its share of the total. Columns of 100 and 300 in a 520-wide
                // list with a 17-wide bar (27 with the margin) split the remaining 493 as 123.25
                // and 369.75.
                newWidth = column.ActualWidth * ((size) / totalWidth);
                if(newWidth < 0)    newWidth = 0;
                column.Width = newWidth;
            }
            busyResize = false;
        }

        [System.ComponentModel.Category("Extends")]
        public System.Data.DataTable DataTable
        {
            get { return (System.Data.DataTable)GetValue(DataTableProperty); }
            set { SetValue(DataTableProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == DataTableProperty)
            {
                // A null table is ignored, leaving the previous columns and rows in place.
                if(e.NewValue == null)  return;
                // Items are cleared before ItemsSource is set, because WPF rejects an ItemsSource
                // while Items still holds directly added entries. CreateColumns replaces the whole
                // GridView, so old columns do not carry over.
                InitControls();
                CreateColumns();
                this.ItemsSource = this.DataTable.DefaultView;
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() => { AutoWidthFit(); }));
            }
        }

        void CreateColumns()
        {
            GridView gridView = new GridView();
            this.View = gridView;
            System.Windows.Controls.GridViewColumn column;
            foreach (System.Data.DataColumn col in this.DataTable.Columns)
            {
                column = new GridViewColumn();
                column.Header = col.ColumnName;
                column.DisplayMemberBinding = new Binding(col.ColumnName);
                gridView.Columns.Add(column);
            }
        }

        private void InitControls()
        {
            this.ItemsClear();
        }
    }
}

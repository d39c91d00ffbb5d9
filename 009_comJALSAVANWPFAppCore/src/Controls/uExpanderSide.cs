/*
 * An Expander meant to sit in a Grid column beside a GridSplitter, collapsing sideways and
 * remembering its state per Uid in the user configuration. Once loaded, and not in design mode, it
 * finds its parent Grid and the splitter in the adjacent column, restores any saved IsExpanded
 * value, and only then attaches its Expanded and Collapsed handlers. Those handlers save the new
 * state, set the column width to Auto and animate ScaleX on the layout transform of the template
 * part "bdSite". Finishing a splitter drag expands a collapsed expander.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using static com.JALSAVAN.WPF.AppCore.Class.SpecialControls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uExpanderSide : Expander
    {
        
        /// <summary>
        /// The values match the Left and Right members of the framework's ExpandDirection enum.
        /// </summary>
        public enum ExpandDirection
        {
            Left = 2,
            Right = 3,
        }

        GridSplitter gridSplitter;
        Grid grid;

        static uExpanderSide()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uExpanderSide), new FrameworkPropertyMetadata(typeof(uExpanderSide)));
        }

        public uExpanderSide()
        {
            if (WindowsHelper.IsDesignMode)
            {
                return;
            }
            Loaded += uExpanderSide_Loaded;
        }

        void uExpanderSide_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler detaches itself so the setup runs only once, even if the control is
            // loaded again.
            Loaded -= uExpanderSide_Loaded;
            InitLoaded();
            this.Expanded += new RoutedEventHandler(uExpanderSide_Expanded);
            this.Collapsed += new RoutedEventHandler(uExpanderSide_Collapsed);
        }

        void InitLoaded()
        {
            if (grid == null)
            {
                grid = this.Parent as Grid;
                if (grid == null)
                {
                    return;
                }

                // Expanding Right from column 2 searches column 1 for the splitter; any other
                // direction searches column 3.
                int find_col = Grid.GetColumn(this);
                if (base.ExpandDirection == System.Windows.Controls.ExpandDirection.Right)
                {
                    find_col--;
                }
                else
                {
                    find_col++;
                }

                foreach (FrameworkElement child in grid.Children)
                {
                    if (child is GridSplitter
                        && Grid.GetColumn(child) == find_col)
                    {
                        SetGridSplitter(child as GridSplitter);
                        break;
                    }
                }
            }
            // Without a Uid there is no key to read or save, so the state is neither restored nor
            // persisted.
            if (Uid.IsNullEmpty())
            {
                return;
            }

            var isExpanded = absAppInfo.user.Config.GetValue(null, this.GetType().Name, "UID." + Uid, "IsExpanded");
            if (isExpanded != null)
            {
                // This is deferred through the dispatcher, so by the time it runs the Expanded and
                // Collapsed handlers are attached. A restored value that differs from the current
                // one therefore gets saved again and animated.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
                new System.Threading.ThreadStart(delegate
                {
                    this.IsExpanded = isExpanded.Bool();
                    if (!this.IsExpanded)
                    {
                        int index = Grid.GetColumn(this);
                        int row = Grid.GetRow(this);
                        grid.ColumnDefinitions[index].Width = new GridLength(1, GridUnitType.Auto);
                    }
                }));
            }
        }


        void uExpanderSide_Expanded(object sender, RoutedEventArgs e)
        {
            // Expanded and Collapsed bubble, so events raised by nested expanders are ignored by
            // comparing OriginalSource.
            if (this != e.OriginalSource || Uid.IsNullEmpty())
            {
                return;
            }
            // The state is saved before the splitter check, so it persists even when no splitter
            // was found.
            absAppInfo.user.Config.SaveValue("True", this.GetType().Name, "UID." + Uid, "IsExpanded");
            if (gridSplitter == null)
            {
                return;
            }
            int index = Grid.GetColumn(this);
            int row = Grid.GetRow(this);
            grid.ColumnDefinitions[index].Width = new GridLength(1, GridUnitType.Auto);

            System.Windows.Media.Animation.DoubleAnimation m_doubleAnimation = AnimationHelper.PARTSCreate.DoubleAnimation(0.0, 1.0, TimeSpan.FromMilliseconds(200));
            m_doubleAnimation.EasingFunction = null;
            // SpcGridSplitter.Load runs only after the 200 ms scale-in finishes.
            m_doubleAnimation.Completed += delegate(object m_sender, EventArgs m_e)
            {
                SpcGridSplitter.Load(gridSplitter);
            };
            // The template must contain "bdSite" with a LayoutTransform whose ScaleX can be
            // animated.
            var m_root = this.Template.FindName("bdSite", this) as FrameworkElement;
            m_root.LayoutTransform.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, m_doubleAnimation);
        }


        void uExpanderSide_Collapsed(object sender, RoutedEventArgs e)
        {
            if (this != e.OriginalSource || Uid.IsNullEmpty())
            {
                return;
            }
            absAppInfo.user.Config.SaveValue("False", this.GetType().Name, "UID." + Uid, "IsExpanded");
            if (gridSplitter == null)
            {
                return;
            }
            int index = Grid.GetColumn(this);
            int row = Grid.GetRow(this);
            grid.ColumnDefinitions[index].Width = new GridLength(1, GridUnitType.Auto);

            // Scales from 1 to 0 over 200 ms; unlike expanding, nothing runs on completion.
            System.Windows.Media.Animation.DoubleAnimation m_doubleAnimation = AnimationHelper.PARTSCreate.DoubleAnimation(1.0, 0.0, TimeSpan.FromMilliseconds(200));
            m_doubleAnimation.EasingFunction = null;

            var m_root = this.Template.FindName("bdSite", this) as FrameworkElement;
            m_root.LayoutTransform.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, m_doubleAnimation);
        }

        /// <summary>
        /// 设置与之对应的GridSplitter
        /// </summary>
        /// <param name="gridSplitter"></param>
        public void SetGridSplitter(GridSplitter gridSplitter)
        {
            // Can also be called directly to pair a splitter, in which case the grid is taken from
            // the splitter's parent. With ShowsPreview set, the columns resize only when the drag
            // ends, which is when DragCompleted fires.
            this.gridSplitter = gridSplitter;
            grid = gridSplitter.Parent as Grid;
            gridSplitter.ShowsPreview = true;
            gridSplitter.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(gridSplitter_DragCompleted);
        }

        void gridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (!this.IsExpanded)
            {
                this.IsExpanded = true;
            }
        }
    }

}

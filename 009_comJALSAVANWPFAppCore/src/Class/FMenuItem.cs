/*
 * Builds WPF menus from a tree of FMenuItem nodes, turning a flat FMenuItems list into either a
 * ToolBar of image buttons or a ContextMenu whose MenuItems are built recursively from each node's
 * Children. A node whose MenuName is "-" stands for a separator, and AddSeparator creates such
 * nodes. Each built MenuItem gets its FMenuItem as DataContext, so the IsChecked binding reads and
 * writes the model, and IsChecked raises change notification to keep the check mark in step. Other
 * node properties are copied once when GetToolBar or GetContextMenu runs; later changes to them do
 * not reach controls already built.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.WPF.AppCore.Converters;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Class
{
#pragma warning disable 1591
    /// <summary>
    /// A menu node; the constructor gives Children an empty collection, so Add and the recursive
    /// builder start with a list rather than null.
    /// </summary>
    public class FMenuItem : ModelBase
    {
        public String MenuName { get; set; }
        public CommandBase Command { get; set; }
        public ImageSource ImageSource { get; set; }
        public Collection<FMenuItem> Children { get; set; }
        public Boolean IsSeparator { get; set; }
        /// <summary>
        /// When true, GetMenuItem binds the built MenuItem's Visibility to its own IsEnabled, which
        /// WPF also drives from the command's CanExecute.
        /// </summary>
        public Boolean IsCannotExcuteToCollapsed { get; set; }
        public Boolean IsEnable { get; set; }

        public Boolean IsCheckable { get; set; }
        
        private Boolean _IsChecked = false;
        /// <summary>
        /// This is the only property here that raises change notification; the IsChecked binding in
        /// GetMenuItem relies on it when code sets the value.
        /// </summary>
        public Boolean IsChecked 
        { 
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        } 

        public FMenuItem() 
        {
            Children = new Collection<FMenuItem>(); 
        }

        /// <summary>
        /// Used by FMenuItems.AddMenuItem and AddSeparator; IsCheckable and Children keep their
        /// defaults and are set afterwards.
        /// </summary>
        public FMenuItem(String menuName, CommandBase cmd, ImageSource imageSource, Boolean isCannotExcuteToCollapsed = false, bool isEnable = true) : this()
        {
            MenuName = menuName;
            Command = cmd;
            ImageSource = imageSource;
            IsCannotExcuteToCollapsed = isCannotExcuteToCollapsed;
            IsEnable = isEnable;
        }

        public void Add(FMenuItem fMenuItem)
        {
            Children.Add(fMenuItem);
        }
    }

    public class FMenuItems : Collection<FMenuItem>
    {
        public FMenuItem AddMenuItem(String menuName, CommandBase cmd, ImageSource imageSource = null, Boolean isEnable = true)
        {
            FMenuItem mi = new FMenuItem(menuName, cmd, imageSource, false, isEnable);
            AddMenuItem(mi);
            return mi;
        }

        public FMenuItem AddMenuItem(FMenuItem fMenuItem)
        {
            Add(fMenuItem);
            return fMenuItem;
        }

        public void AddSeparator() 
        {
            // GetMenuItem tests for the name "-" to emit a Separator instead of a MenuItem, so any
            // item with that name is treated the same way.
            FMenuItem fMenuItem = new FMenuItem("-", null, null, false, true);
            Add(fMenuItem);
        }

        /// <summary>
        /// Builds one Button per top-level item, showing only the image, with MenuName as the
        /// tooltip; Children are not expanded, and a "-" item becomes a button like any other.
        /// </summary>
        public static ToolBar GetToolBar(FMenuItems fMenuItems)
        {
            ToolBar tb = new ToolBar();
            foreach (FMenuItem fi in fMenuItems)
            {
                Button b = new Button();
                // The resource indexer yields null for a missing key, and "as" yields null for a
                // non-Style value; either way the button keeps its default style.
                b.Style = Application.Current.Resources["ButtonStyleContentOnly"] as Style;
                b.ToolTip = fi.MenuName;
                b.Command = fi.Command;
                Image img = new Image {Source = fi.ImageSource, Stretch = Stretch.None};
                b.Content = img;

				b.IsEnabled = fi.IsEnable;

                tb.Items.Add(b);
            }
            return tb;
        }

        public static ContextMenu GetContextMenu(FMenuItems fMenuItems)
        {
            ContextMenu cm = new ContextMenu();
            foreach (FMenuItem fi in fMenuItems)
            {
                System.Windows.UIElement uie = GetMenuItem(fi);
                cm.Items.Add(uie);
            }
            cm.Opened += new RoutedEventHandler(cm_Opened);
            return cm;
        }

        static void cm_Opened(object sender, RoutedEventArgs e)
        {
            foreach (var vi in ((ContextMenu)sender).Items)
            {
                var fe = (FrameworkElement)vi;
            }
        }

        /// <summary>
        /// Recurses depth-first through Children, so a node with children becomes a submenu.
        /// MenuName must not be null, because Equals is called on it.
        /// </summary>
        public static UIElement GetMenuItem(FMenuItem item)
        {
            if (item.MenuName.Equals("-") != true)
            {
                MenuItem mItem = new MenuItem();
                mItem.Header = item.MenuName;
                mItem.Command = item.Command;
                mItem.Icon = ConvertHelper.ImageSourceToIcon(item.ImageSource);
                // The IsChecked binding below has no Source, so it resolves against this FMenuItem
                // through DataContext.
                mItem.DataContext = item;
                mItem.IsEnabled = item.IsEnable;
                if (item.IsCannotExcuteToCollapsed == true)
                {
                    // The binding Source is the MenuItem itself, so the value flows through
                    // ConvVisibleEqualsTrue each time IsEnabled changes.
                    mItem.SetBinding(MenuItem.VisibilityProperty, new Binding("IsEnabled") { Converter = new ConvVisibleEqualsTrue(), Source = mItem });
                }

                if (item.IsCheckable)
                {
                    mItem.IsCheckable = item.IsCheckable;
                    mItem.SetBinding(MenuItem.IsCheckedProperty, new Binding("IsChecked") );
                }


                foreach (FMenuItem fi in item.Children)
                {
                    System.Windows.UIElement uie = GetMenuItem(fi);
                    mItem.Items.Add(uie);
                }
                return mItem;
            }
            else
            {
                return new Separator();
            }
        }

        /// <summary>
        /// Returns the first item at this level whose Command equals commandBase; children are not
        /// searched, and First throws when nothing matches.
        /// </summary>
        public FMenuItem GetMenuItem(CommandBase commandBase)
        {
            return this.Where(p => commandBase.Equals(p.Command)).First();
        }


    }
#pragma warning restore 1591
}

/*
 * ViewHandler ties one View to two helpers that are built on first access and kept until Dispose:
 * the set of auto-bound fields (ABControls) and a header. Commands raised by the fields pass
 * through OnExecuteCommand to whoever is attached to this handler's ExecuteCommand. Every
 * value-by-key member goes through cABControls, so whichever of them runs first builds it. Closing
 * walks up the tree to a uTabbedView or falls back to the window. Config entries are stored under
 * a path that starts with a fixed section and the view's ConfigName.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Per-view helper: the view's auto-bound fields (cABControls), its header, the commands of
    /// its buttons (uControlService.Action and tagged buttons), dialog results, closing and the
    /// view's own user-config entries.
    /// </summary>
    public class ViewHandler : IDisposable
    {
        public delegate void ExecuteCommandHandler(ModelBase mb, CommandBase cb, object parameter);
        public event ExecuteCommandHandler ExecuteCommand;

        private const string _CONFIG_SECTION = "ViewHandler";

        private View view;
        private ABControls _cABControls;
        private uViewHeader _cViewHeader;

        public ViewHandler(View view)
        {
            this.view = view;
        }

        /// <summary>
        /// True once the InItLoaded handlers of the view have run.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// Auto-bound fields of the view, collected on first use (after InitializeComponent).
        /// </summary>
        public ABControls cABControls
        {
            get
            {
                if (_cABControls == null)
                {
                    _cABControls = new ABControls(view);
                    // Field commands are forwarded to this handler; whether anything handled them
                    // (the bool from OnExecuteCommand) is dropped here.
                    _cABControls.ExecuteCommand += (mb, cb, parameter) => OnExecuteCommand(mb, cb, parameter);
                }
                return _cABControls;
            }
        }

        /// <summary>
        /// The uViewHeader inside the view; when the view has none, one is put above its content.
        /// </summary>
        public uViewHeader cViewHeader
        {
            get
            {
                if (_cViewHeader == null)
                {
                    _cViewHeader = FindHeader(view);
                    if (_cViewHeader == null)
                    {
                        _cViewHeader = new uViewHeader { Title = view.Title, Mode = uViewHeader.emMode.Close };
                        object content = view.Content;
                        // The content is detached from the view before it joins gCover, because an
                        // element that still has a logical parent cannot be added to another
                        // panel.
                        view.Content = null;
                        Grid gCover = new Grid();
                        gCover.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        gCover.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                        gCover.Children.Add(_cViewHeader);
                        // Content that is not a UIElement, such as a plain string, is not carried
                        // over, so the view then shows only the header.
                        if (content is UIElement)
                        {
                            gCover.Children.Add((UIElement)content);
                            Grid.SetRow((UIElement)content, 1);
                        }
                        view.Content = gCover;
                    }
                }
                return _cViewHeader;
            }
        }

        private static uViewHeader FindHeader(DependencyObject parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                if (child is uViewHeader) return (uViewHeader)child;
                // The search does not descend into nested Views, so a header that belongs to a
                // child view is not taken as this view's own. Children that are not
                // DependencyObjects, such as strings, are skipped.
                if (child is View || !(child is DependencyObject)) continue;
                uViewHeader found = FindHeader((DependencyObject)child);
                if (found != null) return found;
            }
            return null;
        }

        #region Command
        /// <summary>
        /// Raises ExecuteCommand (buttons of the view route here); false when nothing handles it.
        /// </summary>
        public bool OnExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Nothing is raised when no handler is attached; the false result lets callers tell an
            // unhandled command apart from a handled one.
            if (ExecuteCommand == null) return false;
            ExecuteCommand(mb, cb, parameter);
            return true;
        }
        #endregion

        #region Dialog / Close
        /// <summary>
        /// Ends the window of the view with a result; the values are handed back through
        /// absAppInfo.tmpVariables. A view outside a window is closed.
        /// </summary>
        public void DialogResult(bool bResult, params object[] values)
        {
            Window win = Window.GetWindow(view);
            // The main window is never ended as a dialog; a view hosted there falls through to
            // CloseView.
            if (win != null && win != Application.Current.MainWindow)
            {
                WindowsHelper.DialogResult(win, bResult, values);
                return;
            }
            // Values are stored only for a positive result with at least one value; otherwise
            // tmpVariables keeps whatever the previous dialog left.
            if (bResult && values.Length > 0)
            {
                absAppInfo.tmpVariables = new TempVariables(values);
            }
            CloseView();
        }

        /// <summary>
        /// Closes the tab that holds the view, or its window.
        /// </summary>
        public void CloseView()
        {
            DependencyObject parent = view;
            while (parent != null)
            {
                // The visual parent is used first and the logical parent where there is no visual
                // one. The loop ends once both return null.
                parent = VisualTreeHelper.GetParent(parent) ?? LogicalTreeHelper.GetParent(parent);
                if (parent is uTabbedView)
                {
                    ((uTabbedView)parent).CloseView(view);
                    return;
                }
            }
            Window win = Window.GetWindow(view);
            // When the view is in neither a uTabbedView nor a separate window (for example,
            // directly in the main window), nothing is closed.
            if (win != null && win != Application.Current.MainWindow)
            {
                win.Close();
            }
        }
        #endregion

        #region Values by key
        public dynamic this[string key]
        {
            get { return cABControls.GetValue(key); }
            // The cast to object makes the call bind statically instead of being dispatched
            // dynamically on the runtime type of the value.
            set { cABControls.SetValue(key, (object)value); }
        }

        public string Str(string key, string defaultValue = "")
        {
            return cABControls.Str(key, defaultValue);
        }

        public int Int(string key, int defaultValue = 0)
        {
            return cABControls.Int(key, defaultValue);
        }

        public double Dbl(string key, double defaultValue = 0.0)
        {
            return cABControls.Dbl(key, defaultValue);
        }

        public FrameworkElement GetElement(string key)
        {
            return cABControls.GetElement(key);
        }

        public void FillSelector(string key, IpList ipList)
        {
            Selector selector = GetElement(key) as Selector;
            if (selector != null) selector.FillSelector(ipList);
        }

        public object GetSelectedItem(string key)
        {
            Selector selector = GetElement(key) as Selector;
            return selector == null ? null : selector.SelectedItem;
        }

        /// <summary>
        /// Validates the view's fields; with showMessage the failures are shown.
        /// </summary>
        public ValidReturnDataSet ValidateData(bool showMessage)
        {
            ValidReturnDataSet result = cABControls.ValidateData();
            // Failures are only shown when asked for; the result is returned either way, so
            // callers still check IsSuccess.
            if (!result.IsSuccess && showMessage)
            {
                WindowsHelper.MsgBox(result.GetMessages());
            }
            return result;
        }
        #endregion

        #region User config of the view
        public void Save(string value, params string[] path)
        {
            absAppInfo.user.Config.SaveValue(value, ConfigPath(path));
        }

        public string Load(string defaultValue, params string[] path)
        {
            return absAppInfo.user.Config.GetValue(defaultValue, ConfigPath(path));
        }

        private string[] ConfigPath(string[] path)
        {
            // For example, with ConfigName "Orders", Save("300", "Grid", "Width") uses the path
            // {"ViewHandler", "Orders", "Grid", "Width"}; null parts become empty strings.
            return new string[] { _CONFIG_SECTION, view.ConfigName }.Concat(path.Select(p => p ?? "")).ToArray();
        }
        #endregion

        public void Dispose()
        {
            // Only references are dropped. A later access to cABControls builds a new set, and
            // cViewHeader searches the view again, where it finds any header inserted earlier.
            ExecuteCommand = null;
            _cABControls = null;
            _cViewHeader = null;
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Base of View: a UserControl holding the view's handler, model and names.
    /// </summary>
    public class ViewBase : UserControl, IDisposable
    {
        private ModelBase _Model;
        private ViewModelBase _ViewModel;
        private string _ViewName;

        /// <summary>
        /// Helper of the view (fields, commands, dialog result), made by View.
        /// </summary>
        public ViewHandler cViewHandler;

        /// <summary>
        /// Model of the view; it becomes the DataContext.
        /// </summary>
        public ModelBase Model
        {
            get { return _Model; }
            set
            {
                _Model = value;
                if (DataContext != value) DataContext = value;
            }
        }

        /// <summary>
        /// View model of the view; it becomes the DataContext.
        /// </summary>
        public ViewModelBase ViewModel
        {
            get { return _ViewModel; }
            set
            {
                _ViewModel = value;
                if (DataContext != value) DataContext = value;
            }
        }

        /// <summary>
        /// Name of the view; the class name when not set.
        /// </summary>
        public string ViewName
        {
            get { return _ViewName ?? GetType().Name; }
            set { _ViewName = value; }
        }

        /// <summary>
        /// Extra key of the user-config entries, for views opened more than once.
        /// </summary>
        public string ConfigKey { get; set; }

        /// <summary>
        /// Name of the view's user-config entries (class name, plus ConfigKey when set).
        /// </summary>
        public string ConfigName
        {
            get { return string.IsNullOrEmpty(ConfigKey) ? GetType().Name : GetType().Name + "." + ConfigKey; }
        }

        /// <summary>
        /// Accepted from the views' XAML only; nothing reads it (winWindow picks its own location).
        /// </summary>
        public WindowStartupLocation WindowStartupLocation { get; set; }

        public virtual void Dispose()
        {
            if (cViewHandler != null)
            {
                cViewHandler.Dispose();
            }
        }
    }
}

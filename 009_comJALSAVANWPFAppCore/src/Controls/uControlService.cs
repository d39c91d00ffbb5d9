using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Attached settings of controls inside a View. Action="cmdOK" turns a button into the named
    /// command, raised through the ViewHandler of the view that holds the button.
    /// </summary>
    public static class uControlService
    {
        #region Action
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.RegisterAttached("Action", typeof(string), typeof(uControlService), new PropertyMetadata(null, OnActionChanged));

        public static string GetAction(DependencyObject obj) { return (string)obj.GetValue(ActionProperty); }
        public static void SetAction(DependencyObject obj, string value) { obj.SetValue(ActionProperty, value); }

        private static void OnActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ButtonBase button = d as ButtonBase;
            if (button == null || e.NewValue == null) return;
            button.Command = new CommandBase((string)e.NewValue,
                (cb, parameter) => RaiseAction(button, cb, parameter),
                (cb, parameter) => true);
        }

        private static void RaiseAction(DependencyObject source, CommandBase cb, object parameter)
        {
            View view = FindView(source);
            if (view == null || view.cViewHandler == null) return;
            view.cViewHandler.OnExecuteCommand(view.Model, cb, parameter);
        }

        private static View FindView(DependencyObject obj)
        {
            while (obj != null && !(obj is View))
            {
                obj = LogicalTreeHelper.GetParent(obj) ?? (obj is Visual ? VisualTreeHelper.GetParent(obj) : null);
            }
            return obj as View;
        }
        #endregion

        #region TextBox settings
        /// <summary>
        /// Flag set in XAML; it is only stored.
        /// </summary>
        public static readonly DependencyProperty IsHitTestVisibleWordDisabledProperty =
            DependencyProperty.RegisterAttached("IsHitTestVisibleWordDisabled", typeof(bool), typeof(uControlService), new PropertyMetadata(false));

        public static bool GetIsHitTestVisibleWordDisabled(DependencyObject obj) { return (bool)obj.GetValue(IsHitTestVisibleWordDisabledProperty); }
        public static void SetIsHitTestVisibleWordDisabled(DependencyObject obj, bool value) { obj.SetValue(IsHitTestVisibleWordDisabledProperty, value); }

        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.RegisterAttached("MaxLength", typeof(int), typeof(uControlService), new PropertyMetadata(0));

        public static int GetMaxLength(DependencyObject obj) { return (int)obj.GetValue(MaxLengthProperty); }
        public static void SetMaxLength(DependencyObject obj, int value) { obj.SetValue(MaxLengthProperty, value); }

        public static readonly DependencyProperty IsFormatLengthProperty =
            DependencyProperty.RegisterAttached("IsFormatLength", typeof(bool), typeof(uControlService), new PropertyMetadata(false));

        public static bool GetIsFormatLength(DependencyObject obj) { return (bool)obj.GetValue(IsFormatLengthProperty); }
        public static void SetIsFormatLength(DependencyObject obj, bool value) { obj.SetValue(IsFormatLengthProperty, value); }

        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.RegisterAttached("Format", typeof(string), typeof(uControlService), new PropertyMetadata(null));

        public static string GetFormat(DependencyObject obj) { return (string)obj.GetValue(FormatProperty); }
        public static void SetFormat(DependencyObject obj, string value) { obj.SetValue(FormatProperty, value); }

        public static readonly DependencyProperty TextBoxValidatesProperty =
            DependencyProperty.RegisterAttached("TextBoxValidates", typeof(ValidationRule[]), typeof(uControlService), new PropertyMetadata(null));

        public static ValidationRule[] GetTextBoxValidates(DependencyObject obj) { return (ValidationRule[])obj.GetValue(TextBoxValidatesProperty); }
        public static void SetTextBoxValidates(DependencyObject obj, ValidationRule[] value) { obj.SetValue(TextBoxValidatesProperty, value); }
        #endregion
    }
}

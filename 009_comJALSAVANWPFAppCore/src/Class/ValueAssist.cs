using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Holds a value bound to source.path, for controls whose value is no dependency property
    /// (PasswordBox) or is already bound elsewhere.
    /// </summary>
    public class ValueAssist : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueAssist), new PropertyMetadata(null));

        /// <summary>
        /// The caller binds Value to source.path itself.
        /// </summary>
        public ValueAssist(object source, string path)
        {
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}

using System.Windows;
using System.Windows.Data;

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

        public ValueAssist(object source, string path)
        {
            Source = source;
            Path = path;
        }

        public object Source { get; private set; }
        public string Path { get; private set; }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}

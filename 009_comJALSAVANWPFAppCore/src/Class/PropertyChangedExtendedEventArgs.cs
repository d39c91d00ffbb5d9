/*
 * Carries the old value, and optionally the new value, of a changed property alongside its name,
 * for PropertyChanged handlers that need both.
 */
using System.ComponentModel;
using System.Windows.Markup;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class PropertyChangedExtendedEventArgs<T> : PropertyChangedEventArgs
    {
        public virtual T OldValue { get; private set; }
        public virtual T NewValue { get; private set; }

        /// <summary>
        /// This overload leaves NewValue at default(T), such as null or 0.
        /// </summary>
        public PropertyChangedExtendedEventArgs(string propertyName, T oldValue)
            : base(propertyName)
        {
            OldValue = oldValue;
        }
        public PropertyChangedExtendedEventArgs(string propertyName, T oldValue, T newValue)
            : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}

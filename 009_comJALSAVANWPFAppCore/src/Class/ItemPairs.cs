/*
 * Wraps a display text and a value so selectors, lists and trees can bind to them. Every property
 * setter raises PropertyChanged so bound controls update. IpList collects these pairs as an
 * observable list. The subclasses add an image, child nodes, or both. Because IpWithChildImage
 * derives from IpWithChild, it declares its own ImageSource. The static GetDisplay and GetValue
 * accept any object, so code can read plain items and pairs the same way.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Display text / value pair shown by selectors, lists and trees.
    /// </summary>
    public class ItemPairs : INotifyPropertyChanged
    {
        private string _display;
        private object _value;
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public ItemPairs()
        {
        }

        /// <summary>
        /// These constructors write the fields directly, so no PropertyChanged is raised.
        /// </summary>
        public ItemPairs(string display, object value)
        {
            _display = display;
            _value = value;
        }

        public string Display
        {
            get { return _display; }
            // Each setter raises PropertyChanged on every assignment, even when the value is the
            // same.
            set { _display = value; NotifyPropertyChanged("Display"); }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; NotifyPropertyChanged("Value"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// This is protected so the subclasses can raise the notice for their ImageSource.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Controls without a template show this text, so they show Display. It returns null when
        /// Display is unset.
        /// </summary>
        public override string ToString()
        {
            return _display;
        }

        /// <summary>
        /// Display of an ItemPairs, otherwise the object's text (null stays null).
        /// </summary>
        public static string GetDisplay(object item)
        {
            // A null Display of an ItemPairs is returned as null. It does not fall back to
            // ToString.
            if (item is ItemPairs) return (item as ItemPairs).Display;
            return item == null ? null : item.ToString();
        }

        /// <summary>
        /// Value of an ItemPairs, otherwise the object itself.
        /// </summary>
        public static object GetValue(object item)
        {
            if (item is ItemPairs) return (item as ItemPairs).Value;
            return item;
        }
    }

    /// <summary>
    /// Observable list of ItemPairs (ItemsSource of selectors).
    /// </summary>
    public class IpList : ObservableCollection<ItemPairs>
    {
        /// <summary>
        /// Wraps the pair in a new ItemPairs and adds it to the collection.
        /// </summary>
        public void Add(string display, object value)
        {
            Add(new ItemPairs(display, value));
        }
    }

    /// <summary>
    /// ItemPairs with an image.
    /// </summary>
    public class IpWithImage : ItemPairs
    {
        private ImageSource _imageSource;

        public IpWithImage()
        {
        }

        public IpWithImage(string display, object value) : base(display, value)
        {
        }

        public IpWithImage(string display, object value, ImageSource imageSource) : base(display, value)
        {
            _imageSource = imageSource;
        }

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; NotifyPropertyChanged("ImageSource"); }
        }
    }

    /// <summary>
    /// ItemPairs with child items (tree node).
    /// </summary>
    public class IpWithChild : ItemPairs
    {
        public IpWithChild()
        {
            // Both constructors create Children and its setter is private, so it is never null and
            // can't be swapped for another list.
            Children = new IpList();
        }

        public IpWithChild(string display, object value) : base(display, value)
        {
            Children = new IpList();
        }

        public IpList Children { get; private set; }
    }

    /// <summary>
    /// Tree node with an image.
    /// </summary>
    public class IpWithChildImage : IpWithChild
    {
        /// <summary>
        /// This needs its own image field because the class derives from IpWithChild, not from
        /// IpWithImage.
        /// </summary>
        private ImageSource _imageSource;

        /// <summary>
        /// The display text is used as the value too.
        /// </summary>
        public IpWithChildImage(string display) : base(display, display)
        {
        }

        public IpWithChildImage(string display, object value) : base(display, value)
        {
        }

        public IpWithChildImage(string display, object value, ImageSource imageSource) : base(display, value)
        {
            _imageSource = imageSource;
        }

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; NotifyPropertyChanged("ImageSource"); }
        }
    }
}

/*
 * Templated control for building a list of strings. Text typed into PART_TextBox is appended to
 * Items as an ItemPairs entry when PART_Button is clicked or Return is released, and PART_Items
 * shows Items through a two-way binding. An AdornerAutoComplate is attached to the text box and
 * gets ListSource as its ItemsSource. GetValueProperty hands ItemsProperty to IAutoBinding.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Windows.Input;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uListTextBox : Control, IAutoBinding
    {
        Button PART_Button;
        TextBox PART_TextBox;
        ItemsControl PART_Items;
        AdornerAutoComplate adornerAutoComplate;
        public static readonly DependencyProperty ItemsProperty;

        static uListTextBox()
        {
            ItemsProperty = DependencyProperty.Register("Items", typeof(IEnumerable), typeof(uListTextBox));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uListTextBox), new FrameworkPropertyMetadata(typeof(uListTextBox)));
        }
        public int MaxLength { get; set; }
        public IEnumerable Items
        {
            get { return (IEnumerable)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }
        public uListTextBox()
        {

        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_Button = this.GetTemplateChild("PART_Button") as Button;
            PART_TextBox = this.GetTemplateChild("PART_TextBox") as TextBox;
            PART_Items = this.GetTemplateChild("PART_Items") as ItemsControl;
            // The template must supply all three parts. MaxLength is copied to the text box only
            // here, so changing it after the template is applied has no effect.
            PART_TextBox.MaxLength = MaxLength;
            PART_Items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items") { Source = this, Mode = BindingMode.TwoWay });
            PART_Button.Click += new RoutedEventHandler(PART_Button_Click);
            PART_TextBox.KeyUp += new KeyEventHandler(PART_TextBox_KeyUp);
            this.adornerAutoComplate = new AdornerAutoComplate(this.PART_TextBox);
            // A ListSource set before the template exists is kept in _ListSource and handed over
            // here; later sets go straight to the adorner through the setter.
            this.adornerAutoComplate.ItemsSource = this.ListSource;
        }

        void PART_Button_Click(object sender, RoutedEventArgs e)
        {
            AddItem(PART_TextBox.Text);
        }

        void PART_TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) AddItem(PART_TextBox.Text);
        }

        void AddItem(string item)
        {
            if (item.IsNullEmpty()) return;
            // A null Items is replaced with a new IpList. A non-null Items must implement IList
            // for the Add to work.
            if (Items == null) Items = new IpList();
            ((IList)Items).Add(new ItemPairs(item, null));
            // The text box is cleared after each added item.
            PART_TextBox.Text = null;
        }

        public DependencyProperty GetValueProperty()
        {
            return ItemsProperty;
        }


        IEnumerable _ListSource;
        public IEnumerable ListSource
        {
            get { return _ListSource; }
            set
            {
                _ListSource = value;
                if (this.adornerAutoComplate != null)
                {
                    this.adornerAutoComplate.ItemsSource = this._ListSource;
                }
            }
        }
    }
}

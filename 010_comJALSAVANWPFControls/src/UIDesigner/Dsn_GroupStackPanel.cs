/*
 * Holds the designer-editable settings of a group stack panel: the item source and the stacking
 * direction. Both values live in a private Variables struct. Each setter raises a property change
 * so that bound targets update. ApplyBindings links the element's ItemsControl.ItemsSource to the
 * ItemsSource property here.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Attributes;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class Dsn_GroupStackPanel : DsnProperty
    {
        public Dsn_GroupStackPanel(FrameworkElement el) : base(el) { }
        /// <summary>
        /// Base bindings are applied before this class's own binding.
        /// </summary>
        public override void ApplyBindings() { base.ApplyBindings(); ThisApplyBindings(); }
        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(element, ItemsControl.ItemsSourceProperty
                                , this, "ItemsSource");

            
        }

        /// <summary>
        /// Hidden from the property grid, because the owning panel sets this in code.
        /// </summary>
        [Browsable(false)]
        public IEnumerable ItemsSource { get { return variables.ItemsSource; } set { variables.ItemsSource = value; NotifyPropertyChanged("ItemsSource"); } }

        //쌓기 방향.
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Group_Orientation")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(100)]
        public Orientation Orientation { get { return variables.Orientation; } set { variables.Orientation = value; NotifyPropertyChanged("Orientation"); } }


        private struct Variables
        {
            public Variables(bool p)
            {
                ItemsSource = null;
                // Set explicitly because Horizontal is the enum's zero value, so an uninitialised
                // struct would stack horizontally.
                Orientation = System.Windows.Controls.Orientation.Vertical;
            }


            internal IEnumerable ItemsSource;
            internal Orientation Orientation;
        }

        /// <summary>
        /// Built through the constructor so that Orientation starts as Vertical and not
        /// default(Orientation).
        /// </summary>
        private Variables variables = new Variables(true);
    }
}

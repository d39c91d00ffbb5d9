/*
 * Extends the design-time element model with settings for a group of items. PanelType is a
 * registered dependency property on this object with StackPanel as its default. Orientation,
 * Columns, Rows and ItemsSource live in a private struct and raise change notification. The
 * constructor adds a two-way binding from the element's ItemsControl.ItemsSource to ItemsSource,
 * on top of the bindings the base class sets up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Attributes;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class Dsn_GroupElement : DsnProperty
    {
        public static readonly DependencyProperty PanelTypeProperty = DependencyProperty.Register("PanelType"
            ,typeof(emPanelType)
            ,typeof(Dsn_GroupElement), new UIPropertyMetadata(emPanelType.StackPanel));

        /// <summary>
        /// The bool argument is ignored. Calling a constructor with a parameter is what applies the
        /// defaults, since default(Variables) would give Horizontal orientation and 0 columns and
        /// rows. This struct is separate from the base class's private Variables.
        /// </summary>
        private Variables variables = new Variables(true);
        private struct Variables
        {
            internal Orientation Orientation;

            internal int Colums;
            internal int Rows;
            internal IEnumerable ItemsSource;

            public Variables(bool p)
            {
                Orientation = Orientation.Vertical;

                Colums = 2;
                Rows = 2;
                ItemsSource = null;
            }
        }
        public Dsn_GroupElement(FrameworkElement el)
            : base(el)
        {
            // The initial null ItemsSource is pushed to the element. The cast to Control in the
            // base constructor means el must be a Control.
            DsnBinding.SetBinding(el, ItemsControl.ItemsSourceProperty, this, "ItemsSource");
        }

        #region 属性
        /// <summary>
        /// PanelType is kept in the dependency property system through GetValue and SetValue.
        /// Unlike the other settings here, it raises no NotifyPropertyChanged; its changes are seen
        /// through the dependency property.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Group_PanelType")]
        public emPanelType PanelType
        {
            get 
            {
                return (emPanelType)GetValue(PanelTypeProperty);
            }
            set
            {
                SetValue(PanelTypeProperty, value);
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Group_Orientation")]
        public Orientation Orientation
        {
            get { return variables.Orientation; }
            set
            {
                variables.Orientation = value;
                NotifyPropertyChanged("Orientation");
            }
        }

        /// <summary>
        /// The backing field is spelled Colums, while the notification uses the property name
        /// Columns.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Group_Columns")]
        public int Columns
        {
            get { return variables.Colums; }
            set
            {
                variables.Colums = value;
                NotifyPropertyChanged("Columns");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Group_Rows")]
        public int Rows
        {
            get { return variables.Rows; }
            set
            {
                variables.Rows = value;
                NotifyPropertyChanged("Rows");
            }
        }

        [Browsable(false)]
        public IEnumerable ItemsSource
        {
            get { return variables.ItemsSource; }
            set
            {
                variables.ItemsSource = value;
                NotifyPropertyChanged("ItemsSource");
            }
        }
        #endregion

        /// <summary>
        /// StackPanel is listed first and is also the registered default for PanelType.
        /// </summary>
        public enum emPanelType
        {
            StackPanel,
            UniformGrid,
            Canvas,
        }
 
    }
}

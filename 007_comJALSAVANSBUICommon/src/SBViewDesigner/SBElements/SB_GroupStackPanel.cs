/*
 * Wraps a GroupStackPanel designer element in a property-grid model and keeps the two in sync.
 * Width and Height changes on the element's DsnPropertyEx are copied onto this wrapper. The
 * wrapper's own Width and Height are pushed to the element itself, and its Background, BorderBrush
 * and BorderThickness are pushed to DsnPropertyEx. ItemsSource and Orientation are stored only on
 * DsnPropertyEx and raise change notification here.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PropertyInfo = com.JALSAVAN.WPF.AppCore.Class.TypeHelper.PropertyInfo;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_GroupStackPanel : SBBindingSources.GroupPanel
    {
        private GroupStackPanel groupStackPanel;

        public SB_GroupStackPanel(SBBaseControl baseControl, GroupStackPanel targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            ToolName = "GroupStackPanel";
            this.groupStackPanel = targetElement;
            // Two subscriptions are made, one per direction: element to wrapper, and wrapper to
            // element. Both run for the whole life of the wrapper.
            this.groupStackPanel.DsnPropertyEx.PropertyChanged += new PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);
            this.PropertyChanged += new PropertyChangedEventHandler(SB_GroupStackPanel_PropertyChanged);
        }

        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Width"))
            {
                PropertyInfo.SetValue(this, "Width", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Height"))
            {
                PropertyInfo.SetValue(this, "Height", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
        }

        void SB_GroupStackPanel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Width"))
            {
                // Size goes to the element itself, not to its DsnPropertyEx, so this write does
                // not go through the DsnPropertyEx handler above.
                PropertyInfo.SetValue(this.groupStackPanel, "Width", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Height"))
            {
                PropertyInfo.SetValue(this.groupStackPanel, "Height", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Background"))
            {
                // Appearance values are copied from this wrapper's own properties, not read from
                // the sender.
                this.groupStackPanel.DsnPropertyEx.Background = this.Background;
            }
            else if (e.PropertyName.Equals("BorderBrush"))
            {
                this.groupStackPanel.DsnPropertyEx.BorderBrush = this.BorderBrush;
            }
            else if (e.PropertyName.Equals("BorderThickness"))
            {
                this.groupStackPanel.DsnPropertyEx.BorderThickness = this.BorderThickness;
            }
        }

        /// <summary>
        /// Base bindings are applied first and this class's own bindings after them;
        /// ThisApplyBindings has an empty body.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
        }

        #region [---------------------------------------- BindingSource ----------------------------------------]

        /// <summary>
        /// Browsable(false) hides ItemsSource from the property grid. Orientation below is shown
        /// under the localized settings category key.
        /// </summary>
        [Browsable(false)]
        public IEnumerable ItemsSource
        {
            get { return this.groupStackPanel.DsnPropertyEx.ItemsSource; }
            set
            {
                this.groupStackPanel.DsnPropertyEx.ItemsSource = value;
                this.NotifyPropertyChanged("ItemsSource");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        public Orientation Orientation
        {
            get { return this.groupStackPanel.DsnPropertyEx.Orientation; }
            set
            {
                this.groupStackPanel.DsnPropertyEx.Orientation = value;
                this.NotifyPropertyChanged("Orientation");
            }
        }
        #endregion
    }
}

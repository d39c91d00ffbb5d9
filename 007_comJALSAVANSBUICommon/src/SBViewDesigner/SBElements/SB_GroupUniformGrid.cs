/*
 * Design-property object for a GroupUniformGrid that keeps the grid and this object in step.
 * Changes to Width or Height on either side are copied to the other as doubles. Background,
 * BorderBrush and BorderThickness flow only from this object to the grid's DsnPropertyEx.
 * ItemsSource, Columns and Rows keep no state of their own: they read and write the grid's
 * DsnPropertyEx and then raise PropertyChanged under the same name.
 */
using System;
using System.Runtime;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using static com.JALSAVAN.WPF.AppCore.Class.TypeHelper;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_GroupUniformGrid : GroupPanel
    {

        com.JALSAVAN.WPF.Controls.UIDesigner.GroupUniformGrid groupUniformGrid;
        /// <summary>
        /// Both handlers are attached here, one to the grid's DsnPropertyEx and the other to this
        /// object's own PropertyChanged. Every later change therefore runs through them for the
        /// object's lifetime.
        /// </summary>
        public SB_GroupUniformGrid(SBBaseControl baseControl, com.JALSAVAN.WPF.Controls.UIDesigner.GroupUniformGrid targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "GroupUniformGrids";

            this.groupUniformGrid = targetElement;

            this.groupUniformGrid.DsnPropertyEx.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SB_GroupUniformGrid_PropertyChanged);
        }

        private void DsnPropertyEx_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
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

        /// <summary>
        /// Designer to grid: Width and Height go to the grid itself through PropertyInfo.SetValue.
        /// The three brush and border values are assigned to the grid's DsnPropertyEx instead.
        /// </summary>
        void SB_GroupUniformGrid_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Width"))
            {
                PropertyInfo.SetValue(groupUniformGrid, "Width", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Height"))
            {
                PropertyInfo.SetValue(groupUniformGrid, "Height", Convert.ToDouble(PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Background"))
            {
                groupUniformGrid.DsnPropertyEx.Background = this.Background;
            }
            else if (e.PropertyName.Equals("BorderBrush"))
            {
                groupUniformGrid.DsnPropertyEx.BorderBrush = this.BorderBrush;
            }
            else if (e.PropertyName.Equals("BorderThickness"))
            {
                groupUniformGrid.DsnPropertyEx.BorderThickness = this.BorderThickness;
            }
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
        }

        /// <summary>
        /// Browsable(false) keeps ItemsSource off the property grid, but setting it still notifies
        /// listeners.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Collections.IEnumerable ItemsSource
        {
            get
            {
                return groupUniformGrid.DsnPropertyEx.ItemsSource;
            }
            set
            {
                groupUniformGrid.DsnPropertyEx.ItemsSource = value;
                this.NotifyPropertyChanged("ItemsSource");
            }
        }

        /// <summary>
        /// The Validation attribute limits Columns to 0 through 1024. The getter reads the grid's
        /// value, so a change made on the grid side is returned here too.
        /// </summary>
        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=1024"), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings")]
        public int Columns
        {
            get
            {
                return groupUniformGrid.DsnPropertyEx.Columns;
            }
            set
            {
                groupUniformGrid.DsnPropertyEx.Columns = value;
                this.NotifyPropertyChanged("Columns");
            }
        }

        [com.JALSAVAN.WPF.AppCore.Class.Validation("MinValue=0;MaxValue=1024"), com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.CategoryLoc("Manager_Property_Element_Title_Settings")]
        public int Rows
        {
            get
            {
                return groupUniformGrid.DsnPropertyEx.Rows;
            }
            set
            {
                groupUniformGrid.DsnPropertyEx.Rows = value;
                this.NotifyPropertyChanged("Rows");
            }
        }
    }
}

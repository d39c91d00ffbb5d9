/*
 * Exposes a GroupCanvas's design properties to the property grid. Width and Height are mirrored
 * both ways: changes on the canvas's DsnPropertyEx are copied onto this object, and changes on
 * this object are copied back. Each copy goes through TypeHelper reflection by property name, with
 * the value converted to double. Background, BorderBrush and BorderThickness flow only from this
 * object to the canvas. ItemsSource is stored on the canvas's DsnPropertyEx rather than here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_GroupCanvas : GroupPanel
    {
        GroupCanvas groupCanvas;
        public SB_GroupCanvas(SBBaseControl baseControl, GroupCanvas targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "GroupCanvas";
            this.groupCanvas = targetElement;
            // Listening to the target's DsnPropertyEx is what carries size edits made on the
            // canvas into this object.
            this.groupCanvas.DsnPropertyEx.PropertyChanged += new PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);
            this.PropertyChanged += new PropertyChangedEventHandler(SB_GroupCanvas_PropertyChanged);
        }

        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Width"))
            {
                TypeHelper.PropertyInfo.SetValue(this, "Width", Convert.ToDouble(TypeHelper.PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Height"))
            {
                TypeHelper.PropertyInfo.SetValue(this, "Height", Convert.ToDouble(TypeHelper.PropertyInfo.GetValue(sender, e.PropertyName)));
            }
        }
        /// <summary>
        /// Here sender is the object raising this class's PropertyChanged, so the value read by
        /// name is its new Width or Height.
        /// </summary>
        void SB_GroupCanvas_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Width"))
            {
                TypeHelper.PropertyInfo.SetValue(this.groupCanvas, "Width", Convert.ToDouble(TypeHelper.PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Height"))
            {
                TypeHelper.PropertyInfo.SetValue(this.groupCanvas, "Height", Convert.ToDouble(TypeHelper.PropertyInfo.GetValue(sender, e.PropertyName)));
            }
            else if (e.PropertyName.Equals("Background"))
            {
                // These three are assigned directly rather than by reflection, and only in this
                // direction; the canvas handler above does not copy them back.
                this.groupCanvas.DsnPropertyEx.Background = this.Background;
            }
            else if (e.PropertyName.Equals("BorderBrush"))
            {
                this.groupCanvas.DsnPropertyEx.BorderBrush = this.BorderBrush;
            }
            else if (e.PropertyName.Equals("BorderThickness"))
            {
                this.groupCanvas.DsnPropertyEx.BorderThickness = this.BorderThickness;
            }
        }

        /// <summary>
        /// Base bindings are applied first, then this class's own step runs.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();

            ThisApplyBindings();
        }
        
        private void ThisApplyBindings()
        {
        }

        [Browsable(false)]
        public IEnumerable ItemsSource
        {
            get
            {
                return this.groupCanvas.DsnPropertyEx.ItemsSource;
            }
            set
            {
                this.groupCanvas.DsnPropertyEx.ItemsSource = value;
                // The notification is raised after the canvas's DsnPropertyEx has the new value,
                // so a listener reading ItemsSource sees it.
                NotifyPropertyChanged("ItemsSource");
            }
        }
    }
}

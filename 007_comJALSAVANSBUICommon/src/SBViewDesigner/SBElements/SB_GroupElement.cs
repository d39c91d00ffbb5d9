/*
 * Presents a GroupElement's layout settings in the property grid. Each property reads and writes
 * straight through to the element's DsnPropertyEx, so this object keeps no copy of its own. The
 * attributes supply localized category and description keys and a display order of 1 to 4.
 * Orientation, Columns, Rows and ItemsSource raise a change notification after the write, while
 * PanelType does not. Data, Event and Action are overridden as plain auto-properties hidden from
 * the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.ComponentModel;
using com.JALSAVAN.WPF.AppCore.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_GroupElement : GroupPanel
    {
        GroupElement groupElement;
        /// <summary>
        /// No events are subscribed here; values reach the GroupElement only through the setters
        /// below.
        /// </summary>
        public SB_GroupElement(SBBaseControl baseControl, GroupElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            this.ToolName = "GroupElement";
            this.groupElement = targetElement;
        }

        [CategoryLoc("Manager_Property_Group_Title_Panel")]
        [DescriptionLoc("Manager_Property_Group_Tooltip_Panel_Type")]
        [PropertyOrder(1)]
        public Dsn_GroupElement.emPanelType PanelType
        {
            get
            {
                return this.groupElement.DsnPropertyEx.PanelType;
            }
            set
            {
                this.groupElement.DsnPropertyEx.PanelType = value;

            }
        }

        [CategoryLoc("Manager_Property_Group_Title_Panel")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_Group_Tooltip_Panel_Orient")]
        public System.Windows.Controls.Orientation Orientation
        {
            get
            {
                return this.groupElement.DsnPropertyEx.Orientation;
            }
            set
            {
                this.groupElement.DsnPropertyEx.Orientation = value;
                NotifyPropertyChanged("Orientation");
            }
        }
        
        [PropertyOrder(3)]
        [CategoryLoc("Manager_Property_Group_Title_Panel")]
        [DescriptionLoc("Manager_Property_Group_Tooltip_Panel_Column")]
        public int Columns
        {
            get
            {
                return this.groupElement.DsnPropertyEx.Columns;
            }
            set
            {
                // No range check is made here; any int, including zero or a negative one, is
                // handed to DsnPropertyEx before the notification is raised.
                this.groupElement.DsnPropertyEx.Columns = value;
                NotifyPropertyChanged("Columns");
            }
        }

        [CategoryLoc("Manager_Property_Group_Title_Panel")]
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_Group_Tooltip_Panel_Row")]
        public int Rows
        {
            get
            {
                return this.groupElement.DsnPropertyEx.Rows;
            }
            set
            {
                this.groupElement.DsnPropertyEx.Rows = value;
                NotifyPropertyChanged("Rows");
            }
        }

        /// <summary>
        /// Hidden from the grid but still settable from code; the notification follows the write so
        /// listeners read the new value.
        /// </summary>
        [Browsable(false)]
        public IEnumerable ItemsSource
        {
            get
            {
                return this.groupElement.DsnPropertyEx.ItemsSource;
            }
            set
            {
                this.groupElement.DsnPropertyEx.ItemsSource = value;
                NotifyPropertyChanged("ItemsSource");
            }
        }
        #region Commin Property
        /// <summary>
        /// These overrides are auto-properties, so any value set is held on this object, not passed
        /// to the GroupElement, and they are marked PropertyIgnore(true) as well as hidden.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        public override SBPropertyData Data { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public override SBPropertyEvent Event { get; set; }
        
        [PropertyIgnore(true)]
        [Browsable(false)]
        public override SBPropertyAction Action { get; set; }

        #endregion

    }
}

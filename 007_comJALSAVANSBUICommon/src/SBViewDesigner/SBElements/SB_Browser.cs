/*
 * Acts as the designer-side property model for a web browser element, keeping the wrapped
 * uWebBrowser in step with designer edits. The constructor stores the browser, sets its
 * design-mode flag once and then subscribes to its own PropertyChanged event. Afterwards, Mode
 * changes are mirrored into the browser model's IsDesignMode. Setting URL stores the value and
 * raises a notification, and the handler pushes that value to the browser model. Several
 * properties are marked Browsable(false) so property grids do not show them.
 */
using System;

using System.ComponentModel;

using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Media;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls;

using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_Browser : SB_Portlet
    {
        private uWebBrowser cWebBrowser;

        public SB_Browser(SBBaseControl baseControl, uWebBrowser cWebBrowser, SBPortlet cSBPortlet)
            : base(baseControl, cWebBrowser, cSBPortlet)
        {
            this.cWebBrowser = cWebBrowser;
            // Sets the initial state here, because the handler below only reacts to later Mode
            // notifications.
            cWebBrowser.thisModel.IsDesignMode = Mode == DsnElementMode.Design;

            // URL starts as null until the URL setter is called.
            variables = new Variables(true);

            ToolName = "WebBrowser";

            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SB_Browser_PropertyChanged);
        }

        private void SB_Browser_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                cWebBrowser.thisModel.IsDesignMode = Mode == DsnElementMode.Design;
            }
            else if (e.PropertyName.Equals("URL"))
            {
                // Reads the value back from the sender by property name, so it reflects the
                // current URL getter, and converts it to a string before it reaches the browser
                // model.
                string val = TypeHelper.c.Str(TypeHelper.PropertyInfo.GetValue(sender, e.PropertyName));
                cWebBrowser.thisModel.URL = val;
            }
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public override com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBPropertyData Data { get; set; }

        /// <summary>
        /// Overrides only to attach the SBWebBrowser style editor; reads and writes go straight to
        /// the base.
        /// </summary>
        [PropertyEditorAttribute(typeof(Class.PropertyEditors.ElementStyle.SBWebBrowser))]
        [Browsable(true)]
        public override string StyleName
        {
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }
        private struct Variables
        {
            internal string URL;
            public Variables(bool p)
            {
                this.URL = null;
            }
        }
        private Variables variables;

        [PropertyOrder(100)]
        [ValidationAttribute("MaxLen=1024")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Web_Url")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        public string URL
        {
            get
            {
                return variables.URL;
            }
            set
            {
                // The value must be stored before notifying, since the handler reads URL back from
                // this object.
                variables.URL = value;
                NotifyPropertyChanged("URL");
            }
        }

        /// <summary>
        /// These display-related properties are hidden from property grids for this element.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public System.Windows.Media.Brush Foreground { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public FontSet FontSet { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public VerticalAlignment VerticalContentAlignment { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
    }
}

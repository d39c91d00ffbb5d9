/*
 * Lets a designer element be shown either bare or framed inside a uPortlet, and exposes the
 * frame's title, visibility, colours, padding, header layout, font and corner radius as
 * property-grid properties. Each property reads and writes a private Variables struct that starts
 * from the portlet's own values, and each setter raises PropertyChanged. The bindings set in
 * ThisApplyBindings carry those values onto the portlet. The class also handles its own
 * PropertyChanged: PortletVisible moves targetElement into or out of the portlet inside
 * baseControl, and PortletStyleName applies a named style resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Controls.WpfPropertyGrid;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.ElementStyle;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Keeps its own references to the control, the wrapped element and the portlet alongside the
    /// base class, because the visibility handler rearranges the content tree among these three
    /// objects.
    /// </summary>
    public class SB_Portlet : SBControlProperty
    {
        private SBBaseControl baseControl;
        private FrameworkElement targetElement;
        private uPortlet cPortlet;
        /// <summary>
        /// Mutable struct held in a non-readonly field; every setter assigns its members in place
        /// through this.variables, so the field must stay writable.
        /// </summary>
        private Variables variables;

        public SB_Portlet(SBBaseControl baseControl, FrameworkElement targetElement, uPortlet cPortlet)
            : base(baseControl, targetElement)
        {
            this.baseControl = baseControl;
            this.targetElement = targetElement;
            this.cPortlet = cPortlet;
            // Seeds the backing values from the portlet's current appearance, so an unedited
            // element reports what the portlet already shows; style, visibility, title and corner
            // radius get fixed starting values instead.
            this.variables = new Variables(cPortlet);

            // Order matters here: the bindings exist before the handler is subscribed, and the
            // handler is subscribed before the notification two lines below, so that notification
            // reaches it.
            ThisApplyBindings();
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SBPortlet_PropertyChanged);
            // PortletVisible starts false, so the element is placed directly in baseControl with
            // no frame, the same layout the handler's false branch produces.
            baseControl.Content = this.targetElement;
            // Raising this once runs the handler's style branch, which applies the "Default" style
            // to the portlet at creation without going through the setter.
            NotifyPropertyChanged("PortletStyleName");
        }

        #region Apply Bindings Method

        /// <summary>
        /// Re-runs the base class bindings first and then reattaches the portlet bindings on top of
        /// them.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
            // Only the wrapped element's Width and Height bindings are cleared; the portlet's own
            // properties are simply bound again below.
            BindingOperations.ClearBinding(targetElement, FrameworkElement.WidthProperty);
            BindingOperations.ClearBinding(targetElement, FrameworkElement.HeightProperty);

            // Each call ties a portlet property to the named property on this object; the names
            // are plain strings, so renaming a property means updating the string here and in its
            // setter's NotifyPropertyChanged call.
            DsnBinding.SetBinding(cPortlet, HeaderedContentControl.HeaderProperty, this, "PortletTitle");
            // This binding only covers the portlet's Visibility; the change of parent that
            // actually shows or hides the frame happens in SBPortlet_PropertyChanged.
            DsnBinding.SetBinding(cPortlet, uPortlet.VisibilityProperty, this, "PortletVisible");

            DsnBinding.SetBinding(cPortlet, uPortlet.BackgroundProperty, this, "PortletBackground");
            DsnBinding.SetBinding(cPortlet, uPortlet.BorderBrushProperty, this, "PortletBorderBrush");
            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderForegroundProperty, this, "PortletHeaderForeground");
            DsnBinding.SetBinding(cPortlet, uPortlet.PaddingProperty, this, "PortletPadding");
            DsnBinding.SetBinding(cPortlet, uPortlet.BorderThicknessProperty, this, "PortletBorderThickness");

            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderBackgroundProperty, this, "PortletHeaderBackground");
            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderVerticalAlignmentProperty, this, "PortletHeaderVerticalAlignment");
            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderHorizontalAlignmentProperty, this, "PortletHeaderHorizontalAlignment");
            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderPaddingProperty, this, "PortletHeaderPadding");

            DsnBinding.SetBinding(cPortlet, uPortlet.HeaderFontSetProperty, this, "PortletHeaderFontSet");

            DsnBinding.SetBinding(cPortlet, uPortlet.CornerRadiusProperty, this, "PortletCornerRadius");
        }

        #endregion

        /// <summary>
        /// Reacts to only two property names; every other notification is handled solely by the
        /// bindings.
        /// </summary>
        void SBPortlet_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PortletVisible"))
            {
                // Example: setting true gives baseControl → cPortlet → targetElement, and setting
                // false gives baseControl → targetElement with the portlet detached. Setters do
                // not compare old and new values, so assigning the same value runs the swap again.
                if (PortletVisible)
                {
                    // A WPF element can have only one logical parent, so baseControl must release
                    // its current content before cPortlet takes targetElement, and only then can
                    // cPortlet itself become baseControl's content.
                    baseControl.Content = null;
                    cPortlet.Content = targetElement;
                    baseControl.Content = cPortlet;
                }
                else
                {
                    // Reverse order for the same parent rule: the portlet lets go of the element
                    // first, and then baseControl can host it directly.
                    cPortlet.Content = null;
                    baseControl.Content = targetElement;
                }
            }
            else if (e.PropertyName.Equals("PortletStyleName"))
            {
                // Passes the portlet's runtime type name and the chosen style name to the style
                // lookup, so a subclass of uPortlet uses its own type name.
                ElementStyleResource.BindStyleByResource(cPortlet, cPortlet, cPortlet.GetType().Name, PortletStyleName);
            }
        }

        #region Props
        /// <summary>
        /// Every property below follows one pattern: the getter reads the struct, and the setter
        /// writes the struct and then raises PropertyChanged under the property's own name, which
        /// the bindings and the handler depend on.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBPortlet))]
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_Style")]
        [PropertyOrderAttribute(0)]
        [System.ComponentModel.DisplayName("Style")]
        public string PortletStyleName
        {
            get { return variables.PortletStyleName; }
            set
            {
                this.variables.PortletStyleName = value;
                this.NotifyPropertyChanged("PortletStyleName");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_Visible")]
        [System.ComponentModel.DisplayName("Visible")]
		[PropertyOrder(1)]
        public bool PortletVisible
        {
            get { return variables.PortletVisible; }
            set
            {
                this.variables.PortletVisible = value;
                this.NotifyPropertyChanged("PortletVisible");
            }
        }

        /// <summary>
        /// The validation string on this property limits the title to 100 characters; the value is
        /// bound to the portlet's header.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_Title")]
        [System.ComponentModel.DisplayName("Title")]
		[PropertyOrder(2)]
        [ValidationAttribute("MaxLen=100")]
        public string PortletTitle
        {
            get { return variables.PortletTitle; }
            set
            {
                this.variables.PortletTitle = value;
                this.NotifyPropertyChanged("PortletTitle");
            }
        }

        /// <summary>
        /// Brush properties start with whatever brush the portlet had when this object was built.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_BgColor")]
        [System.ComponentModel.DisplayName("Background")]
        [PropertyOrder(3)]
        public Brush PortletBackground
        {
            get { return variables.PortletBackground; }
            set
            {
                this.variables.PortletBackground = value;
                this.NotifyPropertyChanged("PortletBackground");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_BdrColor")]
        [System.ComponentModel.DisplayName("BorderBrush")]
        [PropertyOrder(4)]
        public Brush PortletBorderBrush
        {
            get { return variables.PortletBorderBrush; }
            set
            {
                this.variables.PortletBorderBrush = value;
                this.NotifyPropertyChanged("PortletBorderBrush");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_FgColor")]
        [System.ComponentModel.DisplayName("Foreground")]
        [PropertyOrder(5)]
        public Brush PortletHeaderForeground
        {
            get { return variables.PortletHeaderForeground; }
            set
            {
                this.variables.PortletHeaderForeground = value;
                this.NotifyPropertyChanged("PortletHeaderForeground");
            }
        }


        /// <summary>
        /// Thickness properties carry a 0–4095 validation range on each side; the setter itself
        /// performs no clamping.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_BdrPadding")]
        [System.ComponentModel.DisplayName("Padding")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        [PropertyOrder(6)]
        public Thickness PortletPadding
        {
            get { return variables.PortletPadding; }
            set
            {
                this.variables.PortletPadding = value;
                this.NotifyPropertyChanged("PortletPadding");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_BdrThick")]
        [System.ComponentModel.DisplayName("BorderThickness")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        [PropertyOrder(7)]
        public Thickness PortletBorderThickness
        {
            get { return variables.PortletBorderThickness; }
            set
            {
                this.variables.PortletBorderThickness = value;
                this.NotifyPropertyChanged("PortletBorderThickness");
            }
        }

        /// <summary>
        /// Kept as a Thickness even though it is bound to a corner radius, with a narrower 0–1080
        /// range; it starts at 8 on every side, not at the portlet's value.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_CornerRadius")]
        [System.ComponentModel.DisplayName("CornerRadius")]
        [ValidationAttribute("MinValue=0;MaxValue=1080")]
        [PropertyOrder(8)]
        public Thickness PortletCornerRadius
        {
            get { return variables.PortletCornerRadius; }
            set
            {
                this.variables.PortletCornerRadius = value;
                this.NotifyPropertyChanged("PortletCornerRadius");
            }
        }

        /// <summary>
        /// PropertyOrder jumps to 100 so that header settings sort after the 0–8 body settings in
        /// the grid.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_HdrBgColor")]
        [System.ComponentModel.DisplayName("HeaderBackground")]
        [PropertyOrder(100)]
        public Brush PortletHeaderBackground
        {
            get { return variables.PortletHeaderBackground; }
            set
            {
                this.variables.PortletHeaderBackground = value;
                this.NotifyPropertyChanged("PortletHeaderBackground");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_HdrVCalign")]
        [System.ComponentModel.DisplayName("HeaderVerticalAlignment")]
        [PropertyOrder(101)]
        public VerticalAlignment PortletHeaderVerticalAlignment
        {
            get { return variables.PortletHeaderVerticalAlignment; }
            set
            {
                this.variables.PortletHeaderVerticalAlignment = value;
                this.NotifyPropertyChanged("PortletHeaderVerticalAlignment");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_HdrHCalign")]
        [System.ComponentModel.DisplayName("HeaderHorizontalAlignment")]
        [PropertyOrder(102)]
        public HorizontalAlignment PortletHeaderHorizontalAlignment
        {
            get { return variables.PortletHeaderHorizontalAlignment; }
            set
            {
                this.variables.PortletHeaderHorizontalAlignment = value;
                this.NotifyPropertyChanged("PortletHeaderHorizontalAlignment");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_HdrPadding")]
        [System.ComponentModel.DisplayName("HeaderPadding")]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        [PropertyOrder(103)]
        public Thickness PortletHeaderPadding
        {
            get { return variables.PortletHeaderPadding; }
            set
            {
                this.variables.PortletHeaderPadding = value;
                this.NotifyPropertyChanged("PortletHeaderPadding");
            }
        }

        /// <summary>
        /// Order 200 places the header font after every other portlet property; this is the only
        /// property without a DisplayName attribute.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Portlet")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Portlet_HdrFontFamily")]
        [PropertyOrder(200)]
        public FontSet PortletHeaderFontSet
        {
            get
            {
                return variables.PortletHeaderFontSet;
            }
            set
            {
                variables.PortletHeaderFontSet = value;
                NotifyPropertyChanged("PortletHeaderFontSet");
            }
        }

        #endregion

        /// <summary>
        /// Backing store for every grid property, kept as one value-type record so the constructor
        /// can seed all of them from the portlet in one step.
        /// </summary>
        private struct Variables
        {
            internal string PortletStyleName;
            internal bool PortletVisible;
            internal string PortletTitle;
            internal Brush PortletBackground;
            internal Brush PortletBorderBrush;
            internal Brush PortletHeaderForeground;
            internal Thickness PortletPadding;
            internal Thickness PortletBorderThickness;
            internal Brush PortletHeaderBackground;
            internal VerticalAlignment PortletHeaderVerticalAlignment;
            internal HorizontalAlignment PortletHeaderHorizontalAlignment;
            internal Thickness PortletHeaderPadding;
            internal FontSet PortletHeaderFontSet;
            internal Thickness PortletCornerRadius;

            /// <summary>
            /// Reads the portlet only once, at construction; later changes made to the portlet by
            /// other code are not copied back into these fields.
            /// </summary>
            public Variables(uPortlet cPortlet)
            {
                PortletStyleName = "Default";
                // Starting as not visible matches the constructor, which puts targetElement
                // straight into baseControl.
                PortletVisible = false;
                // A null title leaves the bound portlet header empty until a title is entered.
                PortletTitle = null;
                PortletBackground = cPortlet.Background;
                PortletBorderBrush = cPortlet.BorderBrush;
                PortletHeaderForeground = cPortlet.HeaderForeground;


                PortletPadding = cPortlet.Padding;
                PortletBorderThickness = cPortlet.BorderThickness;
                PortletHeaderBackground = cPortlet.HeaderBackground;
                PortletHeaderVerticalAlignment = cPortlet.HeaderVerticalAlignment;
                PortletHeaderHorizontalAlignment = cPortlet.HeaderHorizontalAlignment;
                PortletHeaderPadding = cPortlet.HeaderPadding;
                PortletHeaderFontSet = cPortlet.HeaderFontSet;
                // The only appearance value not copied from the portlet: it is fixed at 8 on every
                // side.
                PortletCornerRadius = new Thickness(8);
            }
        }
    }
}

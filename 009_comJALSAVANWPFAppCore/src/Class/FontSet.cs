/*
 * Holds a font description as dependency properties so that it can drive the fonts of other
 * elements. SetBindings binds an element's five font properties to this object, using the Control
 * properties for controls and the TextElement attached properties for anything else, so later
 * changes here reach those elements. SetFont copies in the other direction, from a control into
 * this object. The static Clone copies font values directly between two controls without any
 * binding. OnPropertyChanged keeps FontSize between 1 and 3150.
 */
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class FontSet : DependencyObject
    {
        public FontSet()
        {
        }
        /// <summary>
        /// Formats the family and size, followed by the weight and style when they are not normal,
        /// e.g. bold Arial at 14 gives Arial (14/Bold).
        /// </summary>
        public override string ToString()
        {
            string fontStyle = "";
            if (FontWeight != FontWeights.Normal)
                fontStyle += string.Format("/{0}", FontWeight);
            if (FontStyle != FontStyles.Normal)
                fontStyle += string.Format("/{0}", FontStyle);
            return string.Format("{0} ({1}{2})", FontFamily, FontSize, fontStyle);
        }
        /// <summary>
        /// A size outside the range is replaced by the nearest limit, and base is skipped for the
        /// rejected value; SetCurrentValue raises a new change that then passes through normally.
        /// E.g. 0.5 becomes 1 and 4000 becomes 3150.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == FontSizeProperty)
            {
                double currSize = TypeHelper.c.Dbl(e.NewValue);
                if (currSize < 1) { SetCurrentValue(FontSizeProperty, 1d); return; }
                else if (currSize > 3150) { SetCurrentValue(FontSizeProperty, 3150d); return; }
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// The defaults are Arial at size 12 with normal stretch, style and weight.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.Register(
          "FontFamily", typeof(FontFamily), typeof(FontSet), new UIPropertyMetadata(new FontFamily("Arial"))
          );
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register(
            "FontSize", typeof(double), typeof(FontSet), new UIPropertyMetadata(12.0)
          );
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public static readonly DependencyProperty FontStretchProperty = DependencyProperty.Register(
            "FontStretch", typeof(System.Windows.FontStretch), typeof(FontSet), new UIPropertyMetadata(FontStretches.Normal)
          );
        public System.Windows.FontStretch FontStretch
        {
            get { return (System.Windows.FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.Register(
            "FontStyle", typeof(System.Windows.FontStyle), typeof(FontSet), new UIPropertyMetadata(FontStyles.Normal)
          );
        public System.Windows.FontStyle FontStyle
        {
            get { return (System.Windows.FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.Register(
            "FontWeight", typeof(System.Windows.FontWeight), typeof(FontSet), new UIPropertyMetadata(FontWeights.Normal)
          );
        public System.Windows.FontWeight FontWeight
        {
            get { return (System.Windows.FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        /// <summary>
        /// Copies the current font values only when both elements are Controls; otherwise it does
        /// nothing.
        /// </summary>
        public static void Clone(FrameworkElement from, FrameworkElement to)
        {
            if (!(from is Control) || !(to is Control))
                return;
            ((Control)to).FontFamily    = ((Control)from).FontFamily;
            ((Control)to).FontSize      = ((Control)from).FontSize;
            ((Control)to).FontStretch   = ((Control)from).FontStretch;
            ((Control)to).FontStyle     = ((Control)from).FontStyle;
            ((Control)to).FontWeight    = ((Control)from).FontWeight;
        }
        /// <summary>
        /// Every binding uses this object as its source, so changing a property here updates each
        /// bound element; a null element is ignored.
        /// </summary>
        public void SetBindings(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null)
                return;

            if (frameworkElement is Control)
            {
                BindingOperations.SetBinding(frameworkElement, Control.FontFamilyProperty, new Binding() { Path = new PropertyPath(FontFamilyProperty), Source = this });
                BindingOperations.SetBinding(frameworkElement, Control.FontSizeProperty, new Binding() { Path = new PropertyPath(FontSizeProperty), Source = this });
                BindingOperations.SetBinding(frameworkElement, Control.FontStretchProperty, new Binding() { Path = new PropertyPath(FontStretchProperty), Source = this });
                BindingOperations.SetBinding(frameworkElement, Control.FontStyleProperty, new Binding() { Path = new PropertyPath(FontStyleProperty), Source = this });
                BindingOperations.SetBinding(frameworkElement, Control.FontWeightProperty, new Binding() { Path = new PropertyPath(FontWeightProperty), Source = this });
                return;
            }
            // Elements that are not Controls, such as TextBlock, get the TextElement attached
            // properties, which TextBlock uses as its own font properties.
            BindingOperations.SetBinding(frameworkElement, TextElement.FontFamilyProperty, new Binding() { Path = new PropertyPath(FontFamilyProperty), Source = this });
            BindingOperations.SetBinding(frameworkElement, TextElement.FontSizeProperty, new Binding() { Path = new PropertyPath(FontSizeProperty), Source = this });
            BindingOperations.SetBinding(frameworkElement, TextElement.FontStretchProperty, new Binding() { Path = new PropertyPath(FontStretchProperty), Source = this });
            BindingOperations.SetBinding(frameworkElement, TextElement.FontStyleProperty, new Binding() { Path = new PropertyPath(FontStyleProperty), Source = this });
            BindingOperations.SetBinding(frameworkElement, TextElement.FontWeightProperty, new Binding() { Path = new PropertyPath(FontWeightProperty), Source = this });
        }
        /// <summary>
        /// The FontSize assigned here goes through the same clamp to 1..3150.
        /// </summary>
        public void SetFont(Control control)
        {
            this.FontFamily    = control.FontFamily;
            this.FontSize      = control.FontSize;
            this.FontStretch   = control.FontStretch;
            this.FontStyle     = control.FontStyle;
            this.FontWeight    = control.FontWeight;
        }
        /// <summary>
        /// Static form of SetBindings on the given FontSet.
        /// </summary>
        public static void SetBinding(FontSet fontSet, FrameworkElement frameworkElement)
        {
            fontSet.SetBindings(frameworkElement);
        }
    }
}

/*
 * Defines uPortlet, a GroupBox with dependency properties for styling its header and rounding its
 * corners, and SBPortlet, which derives from it without adding members. The static constructor
 * makes a style keyed by the uPortlet type its default style instead of GroupBox's. Each instance
 * also sets its own header font. The media and ticker elements each create one SBPortlet and pass
 * it to their settings objects.
 */
using com.JALSAVAN.WPF.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Windows.Documents;
using System.Windows.Markup;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.Biz;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 포틀릿 입니다.
    /// </summary>
    public class uPortlet : GroupBox
    {
        #region DependencyProperty

        /// <summary>
        /// Defaults to null, so the header has no background brush unless a style or local value
        /// provides one; HeaderForeground below behaves the same way.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(uPortlet), new PropertyMetadata(null));

        /// <summary>
        /// Both header alignments default to Center. These are plain dependency properties with no
        /// change callbacks, so any visible effect depends on the template binding them.
        /// </summary>
        public static readonly DependencyProperty HeaderVerticalAlignmentProperty = DependencyProperty.Register("HeaderVerticalAlignment", typeof(VerticalAlignment), typeof(uPortlet), new PropertyMetadata(VerticalAlignment.Center));

        public static readonly DependencyProperty HeaderHorizontalAlignmentProperty = DependencyProperty.Register("HeaderHorizontalAlignment", typeof(HorizontalAlignment), typeof(uPortlet), new PropertyMetadata(HorizontalAlignment.Center));

        /// <summary>
        /// The default Thickness() is zero on all four sides, as is the default CornerRadius()
        /// further down.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty = DependencyProperty.Register("HeaderPadding", typeof(Thickness), typeof(uPortlet), new PropertyMetadata(new Thickness()));

        public static readonly DependencyProperty HeaderForegroundProperty = DependencyProperty.Register("HeaderForeground", typeof(Brush), typeof(uPortlet), new PropertyMetadata(null));

        /// <summary>
        /// Null by default in the metadata; the constructor replaces it with a new FontSet for each
        /// instance.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSetProperty = DependencyProperty.Register("HeaderFontSet", typeof(FontSet), typeof(uPortlet), new PropertyMetadata(null));

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(uPortlet), new UIPropertyMetadata(new CornerRadius()));

        static uPortlet()
        {
            // Without this override the control would keep GroupBox's default style. SBPortlet
            // does not override it again, so it gets the same uPortlet default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uPortlet), new FrameworkPropertyMetadata(typeof(uPortlet)));
        }

        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        public VerticalAlignment HeaderVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(HeaderVerticalAlignmentProperty); }
            set { SetValue(HeaderVerticalAlignmentProperty, value); }
        }

        public HorizontalAlignment HeaderHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(HeaderHorizontalAlignmentProperty); }
            set { SetValue(HeaderHorizontalAlignmentProperty, value); }
        }

        public Thickness HeaderPadding
        {
            get { return (Thickness)GetValue(HeaderPaddingProperty); }
            set { SetValue(HeaderPaddingProperty, value); }
        }

        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        public FontSet HeaderFontSet
        {
            get { return (FontSet)GetValue(HeaderFontSetProperty); }
            set { SetValue(HeaderFontSetProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        #endregion

        #region Constructors

        public uPortlet()
        {
            // Sets a local value of size 20 and bold weight. Local values take precedence over
            // style setters, so a style cannot change HeaderFontSet unless this value is cleared
            // or replaced.
            HeaderFontSet = new FontSet() { FontSize = 20, FontWeight = FontWeights.Bold };
        }

        #endregion
    }

    /// <summary>
    /// portlet 부모클래스
    /// </summary>
    public class SBPortlet : uPortlet
    {
    }
}

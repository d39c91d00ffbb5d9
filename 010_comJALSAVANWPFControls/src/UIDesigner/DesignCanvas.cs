/*
 * Base canvas for the designer whose background is either a brush or an image. Whenever
 * BackgroundColor or BackgroundImage changes, OnPropertyChanged picks the shared image brush if an
 * image is set and the color brush otherwise. The image reaches that brush through a binding made
 * in the constructor, not by direct assignment.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// 디자이너에 사용하는 캔버스의 기본 클래스입니다.
    /// </summary>
    public abstract class DesignCanvas : Canvas
    {
        public static readonly DependencyProperty BackgroundColorProperty =
        DependencyProperty.Register("BackgroundColor", typeof(Brush), typeof(DesignCanvas), new FrameworkPropertyMetadata(null));
        //백그라운드 이미지
        public static readonly DependencyProperty BackgroundImageProperty =
        DependencyProperty.Register("BackgroundImage", typeof(ImageSource), typeof(DesignCanvas), new FrameworkPropertyMetadata(null));


        public Brush BackgroundColor
        {
            get { return (Brush)GetValue(BackgroundColorProperty); }
            set { this.SetValue(BackgroundColorProperty, value); }
        }
        public ImageSource BackgroundImage
        {
            get { return (ImageSource)this.GetValue(BackgroundImageProperty); }
            set { this.SetValue(BackgroundImageProperty, value); }
        }
        public ImageBrush PART_ImageBrush { get; set; }
        public DesignCanvas()
        {
            this.SnapsToDevicePixels = true;
            // One ImageBrush is created per canvas and reused. Its ImageSource follows
            // BackgroundImage through the binding below, so OnPropertyChanged only has to choose
            // which brush to assign.
            PART_ImageBrush = new ImageBrush();

            BindingOperations.SetBinding(PART_ImageBrush, ImageBrush.ImageSourceProperty,
            new Binding("BackgroundImage") { Source = this, Mode = BindingMode.TwoWay });
        }
        /// <summary>
        /// 속성 변경시
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Example: with BackgroundColor red and BackgroundImage null, Background becomes red.
            // Setting an image then swaps in the image brush, while BackgroundColor keeps red for
            // when the image is cleared.
            if (e.Property == DesignCanvas.BackgroundColorProperty || e.Property == DesignCanvas.BackgroundImageProperty)
            {
                if (this.BackgroundImage == null)
                {
                    this.Background = this.BackgroundColor;
                }
                else
                {
                    // Low-quality bitmap scaling is applied to the image brush each time it is
                    // chosen as the background.
                    RenderOptions.SetBitmapScalingMode(this.PART_ImageBrush, BitmapScalingMode.LowQuality);
                    this.Background = PART_ImageBrush;
                }
            }
        }

    }
}

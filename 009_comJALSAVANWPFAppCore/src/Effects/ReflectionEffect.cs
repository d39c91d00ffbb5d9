using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace com.JALSAVAN.WPF.AppCore.Effects
{
    /// <summary>
    /// Reflection of the element below itself (centre, height and the angles of the left and
    /// right edges). The compiled pixel shader (ReflectionEffect.ps) is not in the repository:
    /// PixelShader stays unset, so the element is drawn without the reflection.
    /// </summary>
    public class ReflectionEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(ReflectionEffect), 0);
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0.5d, PixelShaderConstantCallback(0)));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0.5d, PixelShaderConstantCallback(1)));
        public static readonly DependencyProperty LeftAngleProperty = DependencyProperty.Register("LeftAngle", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d, PixelShaderConstantCallback(2)));
        public static readonly DependencyProperty RightAngleProperty = DependencyProperty.Register("RightAngle", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d, PixelShaderConstantCallback(3)));
        public static readonly DependencyProperty InputHeightProperty = DependencyProperty.Register("InputHeight", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d, PixelShaderConstantCallback(4)));

        public ReflectionEffect()
        {
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(CenterXProperty);
            UpdateShaderValue(HeightProperty);
            UpdateShaderValue(LeftAngleProperty);
            UpdateShaderValue(RightAngleProperty);
            UpdateShaderValue(InputHeightProperty);
        }

        public Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        public double CenterX
        {
            get { return (double)GetValue(CenterXProperty); }
            set { SetValue(CenterXProperty, value); }
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public double LeftAngle
        {
            get { return (double)GetValue(LeftAngleProperty); }
            set { SetValue(LeftAngleProperty, value); }
        }

        public double RightAngle
        {
            get { return (double)GetValue(RightAngleProperty); }
            set { SetValue(RightAngleProperty, value); }
        }

        public double InputHeight
        {
            get { return (double)GetValue(InputHeightProperty); }
            set { SetValue(InputHeightProperty, value); }
        }
    }
}

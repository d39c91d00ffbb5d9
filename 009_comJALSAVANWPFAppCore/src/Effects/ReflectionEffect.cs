using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace com.JALSAVAN.WPF.AppCore.Effects
{
    /// <summary>
    /// Reflection of the element below itself (centre, height and the angles of the left and
    /// right edges). The compiled reflection shader (ReflectionEffect.ps) is not in the
    /// repository: a pass-through ps_2_0 shader stands in for it, so the element is drawn as it
    /// is, without the reflection.
    /// </summary>
    public class ReflectionEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(ReflectionEffect), 0);
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0.5d));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0.5d));
        public static readonly DependencyProperty LeftAngleProperty = DependencyProperty.Register("LeftAngle", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d));
        public static readonly DependencyProperty RightAngleProperty = DependencyProperty.Register("RightAngle", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d));
        public static readonly DependencyProperty InputHeightProperty = DependencyProperty.Register("InputHeight", typeof(double), typeof(ReflectionEffect), new UIPropertyMetadata(0d));

        /// <summary>
        /// ps_2_0: dcl t0.xy; dcl_2d s0; texld r0, t0, s0; mov oC0, r0.
        /// </summary>
        private static readonly uint[] _PASS_THROUGH_SHADER =
        {
            0xFFFF0200,
            0x0200001F, 0x80000000, 0xB0030000,
            0x0200001F, 0x90000000, 0xA00F0800,
            0x03000042, 0x800F0000, 0xB0E40000, 0xA0E40800,
            0x02000001, 0x800F0800, 0x80E40000,
            0x0000FFFF
        };

        public ReflectionEffect()
        {
            byte[] bytecode = new byte[_PASS_THROUGH_SHADER.Length * 4];
            Buffer.BlockCopy(_PASS_THROUGH_SHADER, 0, bytecode, 0, bytecode.Length);
            PixelShader shader = new PixelShader();
            shader.SetStreamSource(new MemoryStream(bytecode));
            PixelShader = shader;

            UpdateShaderValue(InputProperty);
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
    }
}

/*
 * Exposes a ReflectionEffect's centre offset, height ratio and left and right edge angles as
 * change-notifying properties for a property grid. BindingEffect records the effect's current
 * values in a private struct and binds the four editable effect properties to this object, so each
 * setter updates the struct, notifies, and the effect follows. It also binds the effect's input
 * height to the element's ActualHeight, so the effect tracks the element's rendered height without
 * going through this object.
 */
using com.JALSAVAN.WPF.AppCore.Attributes;
using System.Windows;
using System.Windows.Media.Effects;
using com.JALSAVAN.WPF.AppCore.Effects;
using System.Windows.Data;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// Reflection 反射特效
    /// </summary>
    public class ReflectionEffectProperty : EffectPropertyBase
    {
        /// <summary>
        /// Backing store for the four editable values; the input height is not stored here because
        /// it comes straight from the element.
        /// </summary>
        struct Variables
        {
            /// <summary>
            /// 控件的缩放原始点的相对中心点X位移
            /// </summary>
            internal double CenterX;
            /// <summary>
            /// 反射的高度比例
            /// </summary>
            internal double Height;
            /// <summary>
            /// 左边缘的线性旋转角度
            /// </summary>
            internal double LeftAngle;
            /// <summary>
            /// 右边缘的线性旋转角度
            /// </summary>
            internal double RightAngle;


            /// <summary>
            /// Copies the effect's current settings so binding does not reset them to zero.
            /// </summary>
            public Variables(ReflectionEffect reflectionEffect)
            {
                CenterX = reflectionEffect.CenterX;
                Height = reflectionEffect.Height;
                LeftAngle = reflectionEffect.LeftAngle;
                RightAngle = reflectionEffect.RightAngle;
            }
        }
        private Variables variables;

        #region ctor
        public ReflectionEffectProperty()
        {

        }
        #endregion

        #region Override Mehtod
        public override void BindingEffect(FrameworkElement element, Effect effect)
        {
            // Must run first: it sets this.element, which the InputHeight binding below uses as
            // its source.
            base.BindingEffect(element, effect);
            // Requires a ReflectionEffect; for any other effect the cast yields null and the
            // Variables constructor throws.
            var reflectionEffect = effect as ReflectionEffect;
            this.effect = reflectionEffect;
            variables = new Variables(reflectionEffect);
            // Source is the element, not this object: whenever the element is laid out at a new
            // height, for example from 200 to 300, the effect's InputHeight follows without any
            // setter here running.
            BindingOperations.SetBinding(reflectionEffect, ReflectionEffect.InputHeightProperty, new Binding() { Path = new PropertyPath("ActualHeight"), Source = this.element });
            // These four bindings read the struct filled on the line above, so the effect starts
            // with its own previous values.
            BindingOperations.SetBinding(reflectionEffect, ReflectionEffect.CenterXProperty, new Binding() { Path = new PropertyPath("CenterX"), Source = this });
            BindingOperations.SetBinding(reflectionEffect, ReflectionEffect.HeightProperty, new Binding() { Path = new PropertyPath("Height"), Source = this });
            BindingOperations.SetBinding(reflectionEffect, ReflectionEffect.LeftAngleProperty, new Binding() { Path = new PropertyPath("LeftAngle"), Source = this });
            BindingOperations.SetBinding(reflectionEffect, ReflectionEffect.RightAngleProperty, new Binding() { Path = new PropertyPath("RightAngle"), Source = this });
        }
        #endregion
        #region Properties
        /// <summary>
        /// 表示控件的缩放原始点的相对中心点X位移
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_CenterX")]
        [PropertyOrder(0)]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 1, 1)]
        public double CenterX
        {
            get
            {
                return variables.CenterX;
            }
            set
            {
                variables.CenterX = value;
                // The notified name must match the binding path "CenterX" for the effect to
                // receive the new value.
                NotifyPropertyChanged("CenterX");
            }
        }

        /// <summary>
        /// 反射的高度比例
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_Height")]
        [PropertyOrder(1)]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 1, 1)]
        public double Height
        {
            get
            {
                return variables.Height;
            }
            set
            {
                variables.Height = value;
                NotifyPropertyChanged("Height");
            }
        }

        /// <summary>
        /// 左边缘的线性旋转角度
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_LeftAngle")]
        [PropertyOrder(3)]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 90, 1)]
        public double LeftAngle
        {
            get
            {
                return variables.LeftAngle;
            }
            set
            {
                // NumberRange(0, 90, 1) above describes the edit range; the setter stores any
                // value unchanged.
                variables.LeftAngle = value;
                NotifyPropertyChanged("LeftAngle");
            }
        }

        /// <summary>
        /// 右边缘的线性旋转角度
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_RightAngle")]
        [PropertyOrder(4)]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 90, 1)]
        public double RightAngle
        {
            get
            {
                return variables.RightAngle;
            }
            set
            {
                variables.RightAngle = value;
                NotifyPropertyChanged("RightAngle");
            }
        }
        #endregion
    }
}

/*
 * Base for the per-effect property objects, plus the factory that applies an effect to a designer
 * element. SetEffect reads the chosen EffectType from a DsnProperty and builds a new effect. When
 * the type changed, it also builds a new matching property object and stores it back on the
 * DsnProperty. It then calls BindingEffect, which subclasses override to snapshot and bind the
 * effect, and finally assigns the effect to the element. GetEffect and GetInstance map the same
 * three EffectType values and return null for any other.
 */
using System;
using System.ComponentModel;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Media.Effects;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// 特效属性基类
    /// </summary>
    public abstract class EffectPropertyBase : NotifyDependencyObject, IDsnCustomProperty, IDisposable
    {
        #region Variables
        /// <summary>
        /// Set by BindingEffect; ReflectionEffectProperty reads element to bind the effect's input
        /// height.
        /// </summary>
        public FrameworkElement element;
        public Effect effect;
        #endregion

        #region ctor
        public EffectPropertyBase()
        {

        }
        #endregion

        #region Public Method
        public virtual void BindingEffect(FrameworkElement element, Effect effect)
        {
            this.element = element;
            this.effect = effect;
        }
        #endregion

        #region Properties
        [Browsable(false)]
        public EffectType EffectType { get; set; }
        #endregion

        #region Methods

        public void Dispose()
        {
        }

        /// <summary>
        /// 为控件指定特效
        /// </summary>
        /// <param name="DsnProperty">控件的设计属性</param>
        /// <param name="effectProperty">特效属性集合</param>
        public static void SetEffect(DsnProperty DsnProperty, EffectPropertyBase effectProperty)
        {
            var element = DsnProperty.element;
            var effectType = DsnProperty.Effect;
            // A fresh effect instance is created on every call, even when the type is unchanged;
            // null for an unmapped type.
            var effect = GetEffect(effectType);
            //当特效类型不一而参数为null，或一致但不是需要的类型时，创建新实例
            if (effectProperty == null || effectProperty.EffectType != effectType)
            {
                // For example, switching from BlurEffect to DropShadowEffect discards the old blur
                // property object and its values; an unmapped type (GetInstance null) removes the
                // effect from the element and the DsnProperty.
                effectProperty = GetInstance(effectType);
                if (effectProperty == null)
                {
                    element.Effect = null;
                    //取消特效时移除
                    if (DsnProperty.EffectProperty != null)
                    {
                        DsnProperty.EffectProperty = null;
                    }
                    return;
                }
                else
                {
                    effectProperty.EffectType = effectType;
                    DsnProperty.EffectProperty = effectProperty;
                }
            }
            else
            {
                //同类型的属性则进行属性复制
                TypeHelper.PropertyInfo.Copy(effectProperty, effect);
            }
            // Must follow any property copy, because overrides of BindingEffect read the effect's
            // current values into their backing fields.
            effectProperty.BindingEffect(element as FrameworkElement, effect);
            // Assigned last, so the element receives an effect whose properties are already bound.
            element.Effect = effect;
        }

        /// <summary>
        /// 根据枚举获取实例，不存在则返回null
        /// </summary>
        /// <param name="effectType"></param>
        /// <returns></returns>
        private static Effect GetEffect(EffectType effectType)
        {
            // Keep in step with GetInstance: SetEffect passes the effect made here to the property
            // object made there, whose BindingEffect casts it to the matching effect type.
            if (effectType == EffectType.BlurEffect)
            {
                return new System.Windows.Media.Effects.BlurEffect();
            }
            else if (effectType == EffectType.DropShadowEffect)
            {
                return new System.Windows.Media.Effects.DropShadowEffect();
            }
            else if (effectType == EffectType.Reflection)
            {
                return new com.JALSAVAN.WPF.AppCore.Effects.ReflectionEffect();
            }
            else
            {
                return null;
            }
        }

        public static EffectPropertyBase GetInstance(EffectType effectType)
        {
            if (effectType == EffectType.BlurEffect)
            {
                return new BlurEffectProperty();
            }
            else if (effectType == EffectType.DropShadowEffect)
            {
                return new DropShadowEffectProperty();
            }
            else if (effectType == EffectType.Reflection)
            {
                return new ReflectionEffectProperty();
            }
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Shows the effect type name, for example "DropShadowEffect".
        /// </summary>
        public override string ToString()
        {
            return this.EffectType.ToString();
        }
    }
}

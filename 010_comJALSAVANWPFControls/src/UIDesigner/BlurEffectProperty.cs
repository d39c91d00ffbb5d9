/*
 * Exposes a BlurEffect's kernel type and radius as change-notifying properties for a property
 * grid. BindingEffect copies the effect's current values into a private struct, then binds the
 * effect's dependency properties to this object. After that, a setter updates the struct and
 * raises a change notification, and the binding carries the new value to the effect. Before
 * BindingEffect runs, the getters return the struct's default values.
 */
using com.JALSAVAN.WPF.AppCore.Attributes;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Data;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// 模糊特效属性
    /// </summary>
    public class BlurEffectProperty : EffectPropertyBase
    {
        /// <summary>
        /// Backing store for the bindable properties, filled from the effect in BindingEffect.
        /// </summary>
        struct Variables
        {
            /// <summary>
            /// 内核类型
            /// </summary>
            internal KernelType KernelType;
            /// <summary>
            /// 模糊半径
            /// </summary>
            internal double Radius;

            public Variables(BlurEffect blurEffect)
            {
                KernelType = blurEffect.KernelType;
                Radius = blurEffect.Radius;
            }
        }
        private Variables variables;

        #region ctor
        public BlurEffectProperty()
        {

        }
        #endregion

        #region Override Method
        public override void BindingEffect(FrameworkElement element, Effect effect)
        {
            base.BindingEffect(element, effect);
            // The effect passed in must be a BlurEffect; otherwise the cast yields null and
            // building Variables from it throws a NullReferenceException.
            var blurEffect = effect as BlurEffect;
            this.effect = blurEffect;
            // The snapshot has to come before the bindings: each binding reads its source at once,
            // so without it the effect's radius and kernel type would be overwritten by the struct
            // defaults (radius 0).
            variables = new Variables(blurEffect);
            BindingOperations.SetBinding(blurEffect, BlurEffect.KernelTypeProperty, new Binding() { Path = new PropertyPath("KernelType"), Source = this });
            BindingOperations.SetBinding(blurEffect, BlurEffect.RadiusProperty, new Binding() { Path = new PropertyPath("Radius"), Source = this });
        }
        #endregion

        #region Properties
        /// <summary>
        /// 内核类型
        /// </summary>
        [PropertyOrder(0)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_Blur_KernelType")]
        public KernelType KernelType
        {
            get
            {
                return variables.KernelType;
            }
            set
            {
                variables.KernelType = value;
                // The name passed here must equal the binding path set in BindingEffect, or the
                // effect is not refreshed.
                NotifyPropertyChanged("KernelType");
            }
        }

        /// <summary>
        /// 模糊半径
        /// </summary>
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_Blur_Radius")]
        [Validation("MinValue=0;MaxValue=1080")]
        public double Radius
        {
            get
            {
                return variables.Radius;
            }
            set
            {
                variables.Radius = value;
                NotifyPropertyChanged("Radius");
            }
        }
        #endregion
    }
}

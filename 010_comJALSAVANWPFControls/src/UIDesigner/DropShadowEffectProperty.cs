/*
 * Exposes a DropShadowEffect's blur radius, colour, direction, opacity and shadow depth as
 * change-notifying properties for a property grid. BindingEffect first records the effect's
 * current values in a private struct, then binds each of the five effect properties to the
 * same-named property here. After that, a setter stores the value, raises a notification with the
 * property name, and the binding passes it to the effect, so the grid edits the shadow live. The
 * getters return struct defaults until BindingEffect has run.
 */
using System.Windows;
using System.Windows.Media.Effects;
using com.JALSAVAN.WPF.AppCore.Attributes;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// 投射阴影特效
    /// </summary>
    public class DropShadowEffectProperty : EffectPropertyBase
    {
        /// <summary>
        /// Backing values for the five editable properties; a value type, so each instance of this
        /// class holds its own copy.
        /// </summary>
        struct Variables
        {
            /// <summary>
            /// 阴影模糊半径
            /// </summary>
            internal double BlurRadius;
            /// <summary>
            /// 阴影颜色
            /// </summary>
            internal Color Color;
            /// <summary>
            /// 阴影投射方向
            /// </summary>
            internal double Direction;
            /// <summary>
            /// 阴影透明度
            /// </summary>
            internal double Opacity;
            /// <summary>
            /// 阴影投射距离
            /// </summary>
            internal double ShadowDepth;

            /// <summary>
            /// Reads every shadow setting from the given effect, so an effect that already has
            /// settings keeps them once it is bound.
            /// </summary>
            public Variables(DropShadowEffect dropShadowEffect)
            {
                BlurRadius = dropShadowEffect.BlurRadius;
                Color = dropShadowEffect.Color;
                Direction = dropShadowEffect.Direction;
                Opacity = dropShadowEffect.Opacity;
                ShadowDepth = dropShadowEffect.ShadowDepth;
            }
        }
        private Variables variables;

        #region ctor
        public DropShadowEffectProperty()
        {

        }
        #endregion

        #region Override Mehtod
        public override void BindingEffect(FrameworkElement element, Effect effect)
        {
            base.BindingEffect(element, effect);
            // Requires a DropShadowEffect; any other effect type makes the cast null and the
            // Variables constructor below throws.
            var dropShadowEffect = effect as DropShadowEffect;            
            this.effect = dropShadowEffect;
            // Taken before the bindings, because SetBinding reads this object's properties at once
            // and would otherwise push default values (for example Opacity 0 and a fully
            // transparent black colour) onto the effect.
            variables = new Variables(dropShadowEffect);
            // Each path names a property of this class; renaming one of those properties without
            // changing its path string breaks that binding without any exception.
            BindingOperations.SetBinding(dropShadowEffect, DropShadowEffect.BlurRadiusProperty, new Binding() { Path = new PropertyPath("BlurRadius"), Source = this });
            BindingOperations.SetBinding(dropShadowEffect, DropShadowEffect.ColorProperty, new Binding() { Path = new PropertyPath("Color"), Source = this });
            BindingOperations.SetBinding(dropShadowEffect, DropShadowEffect.DirectionProperty, new Binding() { Path = new PropertyPath("Direction"), Source = this });
            BindingOperations.SetBinding(dropShadowEffect, DropShadowEffect.OpacityProperty, new Binding() { Path = new PropertyPath("Opacity"), Source = this });
            BindingOperations.SetBinding(dropShadowEffect, DropShadowEffect.ShadowDepthProperty, new Binding() { Path = new PropertyPath("ShadowDepth"), Source = this });            
        }
        #endregion

        #region Properties
        /// <summary>
        /// 阴影的模糊半径
        /// </summary>
        [PropertyOrder(0)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_BlurRadius")]
        public double BlurRadius
        {
            get
            {
                return variables.BlurRadius;
            }
            set
            {
                variables.BlurRadius = value;
                NotifyPropertyChanged("BlurRadius");
            }
        }

        /// <summary>
        /// 阴影颜色
        /// </summary>
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Color")]
        public Color Color
        {
            get
            {
                return variables.Color;
            }
            set
            {
                variables.Color = value;
                NotifyPropertyChanged("Color");
            }
        }

        /// <summary>
        /// 阴影投射方向
        /// </summary>
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Direction")]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 360, 1)]
        public double Direction
        {
            get
            {
                return variables.Direction;
            }
            // Range limits come only from the attributes above; the setter stores any value it
            // receives unchanged.
            set
            {
                variables.Direction = value;
                NotifyPropertyChanged("Direction");
            }
        }

        /// <summary>
        /// 阴影的透明度
        /// </summary>
        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Opacity")]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 1, 0.1)]
        public double Opacity
        {
            get
            {
                return variables.Opacity;
            }
            set
            {
                variables.Opacity = value;
                NotifyPropertyChanged("Opacity");
            }
        }

        /// <summary>
        /// 阴影投射距离
        /// </summary>
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_ShadowDepth")]
        [Validation("MinValue=0;MaxValue=1080")]
        public double ShadowDepth
        {
            get
            {
                return variables.ShadowDepth;
            }
            // The Validation attribute's rule string is split into "MinValue=0" and
            // "MaxValue=1080"; the setter performs no check of its own.
            set
            {
                variables.ShadowDepth = value;
                NotifyPropertyChanged("ShadowDepth");
            }
        }
        #endregion
    }
}

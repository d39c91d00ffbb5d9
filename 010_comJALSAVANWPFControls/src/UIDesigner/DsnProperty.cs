/*
 * Holds the design-time, editable state of one WPF element in a private value-type store and
 * exposes it as annotated properties for a property grid. Each setter writes the store and raises
 * change notification. The element's own dependency properties are bound two-way to these
 * properties through DsnBinding, so edits flow in both directions. The constructor copies the
 * element's current look into the store, binds once, rebinds after Loaded, and reads the element's
 * ZIndex later through the dispatcher. Changes to Effect or EffectProperty are routed through this
 * object's own PropertyChanged handler to EffectPropertyBase.SetEffect. The Save/Load methods copy
 * size and location into public fields and write them back later.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Attributes;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// Subclasses add their own settings and should call base.ApplyBindings when they override it.
    /// </summary>
    public abstract class DsnProperty : NotifyDependencyObject, IDsnProperty, IDisposable
    {
        /// <summary>
        /// These four fields start at 0 and are filled only by SaveUnitValueOfSize and
        /// SaveUnitValueOfLocation. They are separate from variables._Width and the related fields.
        /// </summary>
        public double _Width;
        public double _Height;
        public double _Left;
        public double _Top;
        [Browsable(false)]
        public UIElement element { get; set; }
        /// <summary>
        /// element must be assigned first, because the store, the bindings and the event hookups
        /// all read it.
        /// </summary>
        public DsnProperty(FrameworkElement el)
        {
            element = el;
            element.SnapsToDevicePixels = true;

            // Subscribing to its own PropertyChanged is what turns Effect and EffectProperty
            // changes into calls to EffectPropertyBase.SetEffect.
            PropertyChanged += new PropertyChangedEventHandler(DsnProperty_PropertyChanged);
            ((Control)element).Loaded += new RoutedEventHandler(DsnProperty_Loaded);

            // The store is filled before binding because the first transfer of a two-way binding
            // goes from source to target. Copied values such as Margin and Opacity therefore keep
            // the element as it was. Width, Height, Left and Top start as NaN, which WPF treats as
            // auto or unset.
            variables = new Variables(el);
            // The non-virtual version is used here, so no subclass override runs before the
            // subclass constructor body has run.
            ThisApplyBindings(); //保证最基础的绑定能够生效
            // The read is queued at Input priority, so it runs after the current dispatcher work
            // has finished. The value it finds is then written back through the ZIndex setter,
            // which the binding pushes to the element.
            el.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
                 new System.Threading.ThreadStart(() =>
                 {
                     ZIndex = Panel.GetZIndex(el);
                 }));
        }

        #region IDisposable Members

        /// <summary>
        /// Group children are removed first. Resetting Effect raises the handler with the old
        /// EffectProperty, and clearing EffectProperty raises it again with null, so SetEffect runs
        /// twice. Only then is the general recursive dispose done.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.element is GroupElement)
            {
                (this.element as GroupElement).RemoveAll(true);
            }
            if (Effect != EffectType.Nothing)
            {
                Effect = EffectType.Nothing;
                EffectProperty = null;
            }
            DisposeHelper.RecursiveDispose(this);
        }

        #endregion
          
        /// <summary>
        /// A struct held in a field: the property setters change variables.X in place. That works
        /// only because variables is a field; if it were a property, each change would land on a
        /// copy. Subclasses declare their own private Variables as a separate store.
        /// </summary>
        private struct Variables
        {
            //variables.xxxx 非WPF显示用Property的备份
            public Variables(FrameworkElement el)
            {
                // The underscore fields hold the last fixed size or position, so that
                // double.MaxValue can restore it. The plain fields hold the current value, where
                // NaN means auto.
                _Width = double.NaN;
                _Height = double.NaN;
                _Left = double.NaN;
                _Top = double.NaN;

                Mode = DsnElementMode.Design;
                Width = double.NaN;
                Height = double.NaN;
                Left = double.NaN;
                Top = double.NaN;
                ZIndex = 0;

                Margin = el.Margin;
                Opacity = el.Opacity;

                // Only a Control is read for brushes, padding, border and fonts. Any other element
                // gets fixed defaults and a null FontSet.
                if (el is Control)
                {
                    Control control = el as Control;
                    Background = control.Background;
                    BorderBrush = control.BorderBrush;
                    Foreground = control.Foreground;
                    Padding = control.Padding;
                    BorderThickness = control.BorderThickness;
                    FontSet = new FontSet();
                    FontSet.FontFamily = ((Control)el).FontFamily;
                    FontSet.FontSize = ((Control)el).FontSize;
                    FontSet.FontStretch = ((Control)el).FontStretch;
                    FontSet.FontStyle = ((Control)el).FontStyle;
                    FontSet.FontWeight = ((Control)el).FontWeight;
                }
                else
                {
                    Background = null;
                    BorderBrush = null;
                    Foreground = new SolidColorBrush(Colors.Black);
                    Padding = new Thickness(0);
                    BorderThickness = new Thickness(1);
                    FontSet = null;
                }

                // The alignments are not read from the element, so the first binding pass
                // overwrites its alignments with Stretch for the element and Center for its
                // content.
                VerticalAlignment = VerticalAlignment.Stretch;
                HorizontalAlignment = HorizontalAlignment.Stretch;
                VerticalContentAlignment = VerticalAlignment.Center;
                HorizontalContentAlignment = HorizontalAlignment.Center;

                Effect = EffectType.Nothing;
                EffectProperty = null;

                RotateAngle = 0;
                ScaleX = 1;
                ScaleY = 1;
            }

            //以下是FrameworkElement的WAP的基础属性，
            //由于WPF与其他通用属性冲突（尤其是长宽部份），用variables.xxxx的形式保存长宽属性。
            internal double _Width;
            internal double _Height;
            internal double _Left;
            internal double _Top;

            internal DsnElementMode Mode;
            internal double Width;
            internal double Height;
            internal double Left;
            internal double Top;
            internal int ZIndex;
            internal Brush Background;
            internal Brush BorderBrush;
            internal Brush Foreground;
            internal Thickness Margin;
            internal Thickness Padding;
            internal Thickness BorderThickness;
            internal double Opacity;
            internal VerticalAlignment VerticalAlignment;
            internal HorizontalAlignment HorizontalAlignment;
            internal VerticalAlignment VerticalContentAlignment;
            internal HorizontalAlignment HorizontalContentAlignment;
            internal FontSet FontSet;
            internal EffectType Effect;
            internal EffectPropertyBase EffectProperty;
            //RenderTransform的属性
            internal double RotateAngle;
            internal double ScaleX;
            internal double ScaleY;

            //子类专用参数放到子类的Variables
        }
        /// <summary>
        /// This is the single backing store behind every property of this class.
        /// </summary>
        private Variables variables;

        //自身控件的绑定设定
        private void DsnProperty_Loaded(object sender, RoutedEventArgs e)
        {
            //初始绑定设定完成后退载
            ((Control)this.element).Loaded -= DsnProperty_Loaded;
            //确保它在加载后再绑定: 此时Width/Height有固定值，而不是根据父容器自动伸缩适合的值
            ApplyBindings();
        }
        /// <summary>
        /// 子类重载时记得调用父类的ApplyBindings()
        /// </summary>
        public virtual void ApplyBindings()
        {
            // Derived classes extend this, while construction uses the private version directly.
            ThisApplyBindings();
        }
        /// <summary>
        /// Each SetBinding call replaces whatever binding the target property had, so running this
        /// again after Loaded rebinds without stacking. A new TransformGroup is also built on every
        /// run, replacing the element's RenderTransform.
        /// </summary>
        private void ThisApplyBindings()
        {
            //变形
            DsnBinding.SetBinding(element, FrameworkElement.WidthProperty, this, "Width");
            DsnBinding.SetBinding(element, FrameworkElement.HeightProperty, this, "Height");
            // Canvas.Left and Canvas.Top are attached properties, so they affect placement only
            // when the parent is a Canvas.
            DsnBinding.SetBinding(element, Canvas.LeftProperty, this, "Left");
            DsnBinding.SetBinding(element, Canvas.TopProperty, this, "Top");
            DsnBinding.SetBinding(element, Panel.ZIndexProperty, this, "ZIndex");

            //属性
            DsnBinding.SetBinding(element, Control.BackgroundProperty, this, "Background");
            DsnBinding.SetBinding(element, Control.BorderBrushProperty, this, "BorderBrush");
            DsnBinding.SetBinding(element, Control.ForegroundProperty, this, "Foreground");
            DsnBinding.SetBinding(element, FrameworkElement.MarginProperty, this, "Margin");
            DsnBinding.SetBinding(element, Control.PaddingProperty, this, "Padding");
            DsnBinding.SetBinding(element, Control.BorderThicknessProperty, this, "BorderThickness");
            DsnBinding.SetBinding(element, Control.OpacityProperty, this, "Opacity");
            DsnBinding.SetBinding(element, FrameworkElement.VerticalAlignmentProperty, this, "VerticalAlignment");
            DsnBinding.SetBinding(element, FrameworkElement.HorizontalAlignmentProperty, this, "HorizontalAlignment");
            DsnBinding.SetBinding(element, Control.HorizontalContentAlignmentProperty, this, "HorizontalContentAlignment");
            DsnBinding.SetBinding(element, Control.VerticalContentAlignmentProperty, this, "VerticalContentAlignment");

            DsnBinding.SetBinding(element, Control.HorizontalContentAlignmentProperty, this, "HorizontalContentAlignment");

            // For the font bindings the source is the current FontSet object and the path is a
            // DependencyProperty rather than a string. They stay tied to this FontSet instance
            // until the FontSet setter rebinds them.
            DsnBinding.SetBinding(element, Control.FontFamilyProperty, this.FontSet, FontSet.FontFamilyProperty);
            DsnBinding.SetBinding(element, Control.FontSizeProperty, this.FontSet, FontSet.FontSizeProperty);
            DsnBinding.SetBinding(element, Control.FontStretchProperty, this.FontSet, FontSet.FontStretchProperty);
            DsnBinding.SetBinding(element, Control.FontStyleProperty, this.FontSet, FontSet.FontStyleProperty);
            DsnBinding.SetBinding(element, Control.FontWeightProperty, this.FontSet, FontSet.FontWeightProperty);

            //RenderTransform的设定
            ScaleTransform trans_scale = new ScaleTransform();
            SkewTransform trans_scew = new SkewTransform();
            RotateTransform trans_rotate = new RotateTransform();
            TranslateTransform trans_translate = new TranslateTransform();
            TransformGroup tg = new TransformGroup();
            tg.Children.Add(trans_scale);
            tg.Children.Add(trans_scew);
            tg.Children.Add(trans_rotate);
            tg.Children.Add(trans_translate);
            element.RenderTransform = tg;
            element.RenderTransformOrigin = new Point(0.5, 0.5);

            DsnBinding.SetBinding(trans_rotate, RotateTransform.AngleProperty, this, "RotateAngle");
            DsnBinding.SetBinding(trans_scale, ScaleTransform.ScaleXProperty, this, "ScaleX");
            DsnBinding.SetBinding(trans_scale, ScaleTransform.ScaleYProperty, this, "ScaleY");
        }

        /// <summary>
        /// Both property names lead to the same call, which always uses the current EffectProperty.
        /// </summary>
        private void DsnProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Effect"))
            {
                EffectPropertyBase.SetEffect(this, EffectProperty);
            }
            else if (e.PropertyName.Equals("EffectProperty"))
            {
                EffectPropertyBase.SetEffect(this, EffectProperty);
            }
        }

        //WPF标准属性，可以直接拿来绑定
        [Browsable(false)]
        public string ToolName { get; set; }
        /// <summary>
        /// Mode raises notification only when the value really changes.
        /// </summary>
        [Browsable(false)]
        public DsnElementMode Mode { get { return variables.Mode; } set { if (variables.Mode == value) return; variables.Mode = value; NotifyPropertyChanged("Mode"); } }

        #region Dsn_LayOut

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(0)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Width")]
        [Validation("MinValue=1;MaxValue=4096;NaN")]
        public double Width
        {
            get { return variables.Width; }
            // A value of 0 becomes NaN, meaning auto width. double.MaxValue restores the last
            // fixed width, and any other non-NaN value is remembered as that width. Example:
            // setting 120 stores 120 in both fields. Setting 0 then gives NaN while _Width stays
            // 120, and setting MaxValue afterward gives 120 again.
            set
            {
                if (value == 0)
                {
                    value = double.NaN;
                }
                else if (value == double.MaxValue)
                {
                    value = variables._Width;
                }

                if (!double.IsNaN(value)) variables._Width = value;
                variables.Width = value;
                NotifyPropertyChanged("Width");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Height")]
        [Validation("MinValue=1;MaxValue=2160;NaN")]
        public double Height
        {
            get { return variables.Height; }
            // Same rules as Width: 0 means auto, double.MaxValue restores the last fixed height,
            // and other values are remembered.
            set
            {
                if (value == 0)
                {
                    value = double.NaN;
                }
                else if (value == double.MaxValue)
                {
                    value = variables._Height;
                }

                if (!double.IsNaN(value)) variables._Height = value;
                variables.Height = value;
                NotifyPropertyChanged("Height");
            }
        }

        /// <summary>
        /// The setter keeps NaN but truncates other values toward zero. For example, 12.7 becomes
        /// 12 and -3.5 becomes -3.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Left")]
        [Validation("MinValue=-4095;MaxValue=4095")]
        public double Left { get { return variables.Left; } set { variables.Left = double.IsNaN(value) ? value : (int)value; NotifyPropertyChanged("Left"); } }

        /// <summary>
        /// Top is handled like Left: NaN is kept, and any other value is cut to a whole number.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Top")]
        [Validation("MinValue=-2159;MaxValue=2159")]
        public double Top { get { return variables.Top; } set { variables.Top = double.IsNaN(value) ? value : (int)value; NotifyPropertyChanged("Top"); } }

        /// <summary>
        /// Unlike Mode, this setter raises notification even when the value is unchanged.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Zindex")]
        [Validation("MinValue=-1000;MaxValue=1000")]
        public int ZIndex { get { return variables.ZIndex; } set { variables.ZIndex = value; NotifyPropertyChanged("ZIndex"); } }

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(5)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Valign")]
        public VerticalAlignment VerticalAlignment { get { return variables.VerticalAlignment; } set { variables.VerticalAlignment = value; NotifyPropertyChanged("VerticalAlignment"); } }

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(6)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_Halign")]
        public HorizontalAlignment HorizontalAlignment { get { return variables.HorizontalAlignment; } set { variables.HorizontalAlignment = value; NotifyPropertyChanged("HorizontalAlignment"); } }

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(7)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_VCalign")]
        public VerticalAlignment VerticalContentAlignment { get { return variables.VerticalContentAlignment; } set { variables.VerticalContentAlignment = value; NotifyPropertyChanged("VerticalContentAlignment"); } }

        [CategoryLoc("Manager_Property_Element_Title_Layout")]
        [PropertyOrder(8)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Layout_HCalign")]
        public HorizontalAlignment HorizontalContentAlignment { get { return variables.HorizontalContentAlignment; } set { variables.HorizontalContentAlignment = value; NotifyPropertyChanged("HorizontalContentAlignment"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(0)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_BgColor")]
        public Brush Background { get { return variables.Background; } set { variables.Background = value; NotifyPropertyChanged("Background"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_BdrColor")]
        public Brush BorderBrush { get { return variables.BorderBrush; } set { variables.BorderBrush = value; NotifyPropertyChanged("BorderBrush"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_FgColor")]
        public Brush Foreground { get { return variables.Foreground; } set { variables.Foreground = value; NotifyPropertyChanged("Foreground"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Margin")]
        [Validation("MinValue=0;MaxValue=4095")]
        public Thickness Margin { get { return variables.Margin; } set { variables.Margin = value; NotifyPropertyChanged("Margin"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_BdrPadding")]
        [Validation("MinValue=0;MaxValue=4095")]
        public Thickness Padding { get { return variables.Padding; } set { variables.Padding = value; NotifyPropertyChanged("Padding"); } }

        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(5)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_BdrThick")]
        [Validation("MinValue=0;MaxValue=4095")]
        public Thickness BorderThickness { get { return variables.BorderThickness; } set { variables.BorderThickness = value; NotifyPropertyChanged("BorderThickness"); } }

        /// <summary>
        /// The grid shows this as a slider from 0 to 1 in steps of 0.1.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(6)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Opacity")]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 1, 0.1)]
        public double Opacity { get { return variables.Opacity; } set { variables.Opacity = value; NotifyPropertyChanged("Opacity"); } }

        /// <summary>
        /// Setting this triggers DsnProperty_PropertyChanged, which reapplies the effect.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(7)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_Effect")]
        public EffectType Effect { get { return variables.Effect; } set { variables.Effect = value; NotifyPropertyChanged("Effect"); } }

        /// <summary>
        /// The expandable converter lets the grid show the effect's own settings as nested rows.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [PropertyOrder(8)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Appear_EffectProperties")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PropertyEditor(typeof(PropertyEditors.SubProperiesSettings))]
        public EffectPropertyBase EffectProperty { get { return variables.EffectProperty; } set { variables.EffectProperty = value; NotifyPropertyChanged("EffectProperty"); } }

        #endregion

        #region Dsn_Font

        [CategoryLoc("Manager_Property_Element_Title_Font")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Font_Family")]
        public virtual FontSet FontSet
        {
            get
            {
                return variables.FontSet;
            }
            // The existing font bindings point at the old FontSet instance. The setter therefore
            // rebinds all five font properties to the new instance before notifying.
            set
            {
                variables.FontSet = value;
                DsnBinding.SetBinding(element, Control.FontFamilyProperty, this.FontSet, FontSet.FontFamilyProperty);
                DsnBinding.SetBinding(element, Control.FontSizeProperty, this.FontSet, FontSet.FontSizeProperty);
                DsnBinding.SetBinding(element, Control.FontStretchProperty, this.FontSet, FontSet.FontStretchProperty);
                DsnBinding.SetBinding(element, Control.FontStyleProperty, this.FontSet, FontSet.FontStyleProperty);
                DsnBinding.SetBinding(element, Control.FontWeightProperty, this.FontSet, FontSet.FontWeightProperty);
                NotifyPropertyChanged("FontSet");
            }
        }

        #endregion

        #region Dsn_Transform

        /// <summary>
        /// The slider covers 0 to 360 degrees in steps of 1, and the value drives the bound
        /// RotateTransform.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Transform")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Trans_Rotate")]
        [PropertyEditor(typeof(PropertyEditors.SliderEditor))]
        [NumberRange(0, 360, 1)]
        public double RotateAngle
        {
            get
            {
                return variables.RotateAngle;
            }
            set
            {
                variables.RotateAngle = value;
                NotifyPropertyChanged("RotateAngle");
            }
        }

        /// <summary>
        /// Negative values mirror the element around its center, since ScaleX feeds the bound
        /// ScaleTransform.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Transform")]
        [PropertyOrder(10)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Trans_ScaleX")]
        [Validation("MinValue=-100;MaxValue=100")]
        public double ScaleX
        {
            get
            {
                return variables.ScaleX;
            }
            set
            {
                variables.ScaleX = value;
                NotifyPropertyChanged("ScaleX");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Transform")]
        [PropertyOrder(11)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Trans_ScaleY")]
        [Validation("MinValue=-100;MaxValue=100")]
        public double ScaleY
        {
            get
            {
                return variables.ScaleY;
            }
            set
            {
                variables.ScaleY = value;
                NotifyPropertyChanged("ScaleY");
            }
        }

        #endregion



        /// <summary>
        /// The name is taken from the runtime type, as the part after the first underscore. For
        /// example, Dsn_GroupElement gives "GroupElement" and A_B_C gives "B_C". A name without an
        /// underscore is returned whole.
        /// </summary>
        public virtual string GetPropertyName()
        {
            string className = this.GetType().Name;
            int index = className.IndexOf("_");
            if (index >= 0)
            {
                return className.Substring(index + 1);
            }
            return className;
        }


        /// <summary>
        /// ActualWidth and ActualHeight are the rendered size, so an auto-sized element also yields
        /// numbers. Before layout they are 0.
        /// </summary>
        public virtual void SaveUnitValueOfSize()
        {
            _Width = ((FrameworkElement)element).ActualWidth;
            _Height = ((FrameworkElement)element).ActualHeight;
        }

        /// <summary>
        /// Location is read from the properties, so it can be NaN.
        /// </summary>
        public virtual void SaveUnitValueOfLocation()
        {
            _Left = Left;
            _Top = Top;
        }

        /// <summary>
        /// The write goes through the setters, so a saved 0, for instance from saving before
        /// layout, becomes NaN, meaning auto.
        /// </summary>
        public virtual void LoadUnitValueOfSize()
        {
            Width = _Width;
            Height = _Height;
        }

        /// <summary>
        /// Writing through the setters keeps NaN as it is and truncates other values to whole
        /// numbers.
        /// </summary>
        public virtual void LoadUnitValueOfLocation()
        {
            Left = _Left;
            Top = _Top;
        }

    }
}

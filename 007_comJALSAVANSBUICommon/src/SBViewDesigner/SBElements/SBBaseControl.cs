/*
 * Base control for SB elements: a ContentControl that carries state and alert-appearance
 * dependency properties plus a design property object in DsnProperty. A change to IsAlert raises
 * AlertChanged. A change to State is pushed to every child of a panel and then into the property
 * object's SetSBState, which starts or stops its workers. BasePropertyClone copies layout, brush
 * and font values from an inner element onto this control. BasePropertyBinding then binds the
 * inner control's brushes and alignment to the DataContext property object and its fonts to this
 * control. As SBGroupUniformGrid does, a derived constructor sets DsnProperty and DataContext
 * before it calls BasePropertyBinding.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.ElementWorker;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Data;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.Controls.Class;
using System.Windows.Threading;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Biz;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 모든 SB의 Element 클래스는 이 클래스를 상속 받는다.
    /// </summary>
    public abstract class SBBaseControl : ContentControl, ISBControl
    {
        #region Alert 발생을 위한 Event

        /// <summary>
        /// 모든 실시간 SB Control들에게 Alert이 발생하였다는 것을 알리기 위해 사용한다.
        /// </summary>
        /// <param name="sender">보낸 대상</param>
        /// <param name="IsAlert">Alert의 상태</param>
        /// <param name="soundFilePath">Alert 발생시 사운드의 Full Path</param>
        public delegate void AlertChangedHandler(object sender, bool IsAlert, string soundFilePath);
        /// <summary>
        /// Backing delegate for AlertChanged. The custom accessors update it without locks.
        /// </summary>
        private AlertChangedHandler AlertChangedEvent;
        public event AlertChangedHandler AlertChanged
        {
            // Reads the current list, builds the combined list, and swaps it in only if the field
            // still holds what was read. If another thread changed it in between, CompareExchange
            // returns that newer list and the loop retries from it.
            add
            {
                AlertChangedHandler newDelegate = AlertChangedEvent;
                AlertChangedHandler oldDelegate;
                do
                {
                    oldDelegate = newDelegate;
                    AlertChangedHandler combined = (AlertChangedHandler)Delegate.Combine(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange<AlertChangedHandler>(ref AlertChangedEvent, combined, oldDelegate);
                } while (newDelegate != oldDelegate);
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not in the
            // list leaves the list as it was.
            remove
            {
                AlertChangedHandler newDelegate = AlertChangedEvent;
                AlertChangedHandler oldDelegate;
                do
                {
                    oldDelegate = newDelegate;
                    AlertChangedHandler combined = (AlertChangedHandler)Delegate.Remove(oldDelegate, value);
                    newDelegate = System.Threading.Interlocked.CompareExchange<AlertChangedHandler>(ref AlertChangedEvent, combined, oldDelegate);
                } while (newDelegate != oldDelegate);
            }
        }
        #endregion Alert 발생을 위한 Event

        #region DependencyProperty

        /// <summary>
        /// ISBControl에 구현되어 있는 대로 SB Control의 상태를 나타낸다.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(SBState), typeof(SBBaseControl),
            new PropertyMetadata(SBState.Enabled));

        /// <summary>
        /// SB Control의 Alert 상태를 나타낸다.
        /// </summary>
        public static readonly DependencyProperty IsAlertProperty =
            DependencyProperty.Register("IsAlert", typeof(bool), typeof(SBBaseControl),
            new PropertyMetadata(false));

        /// <summary>
        /// SB Control의 Alert Effect의 표시 상태를 제어한다.
        /// </summary>
        public static readonly DependencyProperty IsAlertVisibleProperty =
            DependencyProperty.Register("IsAlertVisible", typeof(bool), typeof(SBBaseControl),
            new PropertyMetadata(true));

        /// <summary>
        /// ISBControl에 구현되어 있는 대로 SB Control의 Alert Effect의 Display Method를 나타낸다.
        /// </summary>
        public static readonly DependencyProperty DisplayMethodProperty =
            DependencyProperty.Register("DisplayMethod", typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.emDisplayMethod), typeof(SBBaseControl),
            new PropertyMetadata(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.emDisplayMethod.GradientEllipse));

        /// <summary>
        /// ISBControl에 구현되어 있는 대로 SB Control의 Alert Effect의 색상을 나타낸다.
        /// </summary>
        public static readonly DependencyProperty AlertEffectColorProperty =
            DependencyProperty.Register("AlertEffectColor", typeof(Color), typeof(SBBaseControl),
            new UIPropertyMetadata(Colors.Red));

        /// <summary>
        /// ISBControl에 구현되어 있는 대로 AlertRectangle의 CornerRadius를 나타낸다.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(SBBaseControl),
            new UIPropertyMetadata());

        #endregion DependencyProperty

        #region constructor and (Dispose) and static Constructor

        /// <summary>
        /// Makes the theme's default style lookup use SBBaseControl's key for this type and any
        /// derived type that does not override the key itself.
        /// </summary>
        static SBBaseControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SBBaseControl),
                new FrameworkPropertyMetadata(typeof(SBBaseControl)));
        }

        public SBBaseControl()
            : base()
        {
        }


        /// <summary>
        /// Empty here. Derived controls override it, free their own parts and then call base.
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion constructor and (Dispose) and static Constructor

        #region Property Wrapper and ISBControl Member

        /// <summary>
        /// Must be set by the derived constructor before State changes or ApplyBindings, because
        /// both use it without a null check.
        /// </summary>
        public IDsnProperty DsnProperty { get; set; }

        /// <summary>
        /// Gives null when the property object does not implement ISBControlProperty.
        /// </summary>
        public virtual ISBControlProperty DsnPropertyEx
        {
            get
            {
                return (DsnProperty as ISBControlProperty);
            }
        }

        /// <summary>
        /// SB Control의 상태를 나타낸다.
        /// </summary>
        public SBState State
        {
            get { return (SBState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// SB Control의 Alert 상태를 나타낸다.
        /// </summary>
        public bool IsAlert
        {
            get { return (bool)GetValue(IsAlertProperty); }
            set { SetValue(IsAlertProperty, value); }
        }

        /// <summary>
        /// SB Control의 Alert Effect를 Visible할지를 나타낸다.
        /// </summary>
        public bool IsAlertVisible
        {
            get { return (bool)GetValue(IsAlertVisibleProperty); }
            set { SetValue(IsAlertVisibleProperty, value); }
        }

        /// <summary>
        /// SB Control의 Alert Effect의 Display Method를 나타낸다.
        /// </summary>
        public com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.emDisplayMethod DisplayMethod
        {
            get { return (com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.emDisplayMethod)GetValue(DisplayMethodProperty); }
            set { SetValue(DisplayMethodProperty, value); }
        }

        /// <summary>
        /// SB Control의 Alert Effect의 색상을 나타낸다.
        /// </summary>
        public Color AlertEffectColor
        {
            get { return (Color)GetValue(AlertEffectColorProperty); }
            set { SetValue(AlertEffectColorProperty, value); }
        }

        /// <summary>
        /// SB Control의 AlertRectangle의 CornerRadius를 나타낸다.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// The base handler runs first, then the SB-specific reactions for IsAlert and State.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == IsAlertProperty)
            {
                // Listeners get the new alert state and a null sound path.
                if (this.AlertChangedEvent != null)
                {
                    this.AlertChangedEvent(this, IsAlert, null);
                }
            }
            else if (e.Property == StateProperty)
            {
                // Setting each child's State runs that child's own OnPropertyChanged, so nested
                // panels pass the state all the way down. WPF raises this only when the value
                // really changes, so setting Enabled again does not restart workers.
                if (this is IDsnPanel)
                {
                    foreach (var el in ((IDsnPanel)this).GetAllElements())
                    {
                        ((ISBControl)el).State = State;
                    }
                }
                ((SBControlProperty)DsnPropertyEx).SetSBState(State);
            }
        }
        #endregion Property Wrapper and ISBControl Member

        /// <summary>
        /// Passes through to the property object, which must already be set.
        /// </summary>
        public void ApplyBindings()
        {
            DsnProperty.ApplyBindings();
        }

        /// <summary>
        /// Copies current values as local values onto this control. Brush, padding, border and font
        /// values are copied only when the source is a Control.
        /// </summary>
        public void BasePropertyClone(FrameworkElement targetElement)
        {
            this.SetValue(FrameworkElement.MarginProperty, targetElement.Margin);
            this.SetValue(UIElement.OpacityProperty, targetElement.Opacity);
            this.SetValue(FrameworkElement.VerticalAlignmentProperty, targetElement.VerticalAlignment);
            this.SetValue(FrameworkElement.HorizontalAlignmentProperty, targetElement.HorizontalAlignment);

            if (targetElement is Control)
            {
                var targetControl = targetElement as Control;

                this.SetValue(Control.BackgroundProperty, targetControl.Background);
                this.SetValue(Control.BorderBrushProperty, targetControl.BorderBrush);
                this.SetValue(Control.ForegroundProperty, targetControl.Foreground);
                this.SetValue(Control.PaddingProperty, targetControl.Padding);
                this.SetValue(Control.BorderThicknessProperty, targetControl.BorderThickness);

                //특정 FontFamily를 마지막에 바인딩 하기 때문에 스타일을 줄 수 없는 상황.
                this.SetValue(Control.FontFamilyProperty, targetControl.FontFamily);
                this.SetValue(Control.FontSizeProperty, targetControl.FontSize);
                this.SetValue(Control.FontStretchProperty, targetControl.FontStretch);
                this.SetValue(Control.FontStyleProperty, targetControl.FontStyle);
                this.SetValue(Control.FontWeightProperty, targetControl.FontWeight);

                this.SetValue(Control.VerticalContentAlignmentProperty, targetControl.VerticalContentAlignment);
                this.SetValue(Control.HorizontalContentAlignmentProperty, targetControl.HorizontalContentAlignment);
            }
        }

        /// <summary>
        /// DataContext must already hold the property object, because the brush bindings use it as
        /// their source.
        /// </summary>
        public void BasePropertyBinding(FrameworkElement targetElement)
        {
            var BaseProperty = (this.DataContext as DsnProperty);

            // Cloning first gives this control the inner element's values before the bindings are
            // made.
            this.BasePropertyClone(targetElement);

            if (targetElement is Control)
            {
                var targetControl = targetElement as Control;
                // The inner control's brushes, padding and alignment follow same-named properties
                // on the property object.
                DsnBinding.SetBinding(targetControl, Control.BackgroundProperty, BaseProperty, "Background");
                DsnBinding.SetBinding(targetControl, Control.BorderBrushProperty, BaseProperty, "BorderBrush");
                DsnBinding.SetBinding(targetControl, Control.BorderThicknessProperty, BaseProperty, "BorderThickness");
                DsnBinding.SetBinding(targetControl, Control.PaddingProperty, BaseProperty, "Padding");
                DsnBinding.SetBinding(targetControl, Control.ForegroundProperty, BaseProperty, "Foreground");
                DsnBinding.SetBinding(targetControl, Control.VerticalContentAlignmentProperty, BaseProperty, "VerticalContentAlignment");
                DsnBinding.SetBinding(targetControl, Control.HorizontalContentAlignmentProperty, BaseProperty, "HorizontalContentAlignment");
                //Stype 속성으로도 남기고 싶었으나 현재 데이터바인딩으로 되어 있기 때문에 스타일로 등록시에 제거한다.
                BindingOperations.ClearBinding(this, Control.BackgroundProperty);
                BindingOperations.ClearBinding(this, Control.BorderBrushProperty);
                BindingOperations.ClearBinding(this, Control.BorderThicknessProperty);
                BindingOperations.ClearBinding(this, Control.PaddingProperty);
                BindingOperations.ClearBinding(this, Control.ForegroundProperty);
                BindingOperations.ClearBinding(this, Control.VerticalContentAlignmentProperty);
                BindingOperations.ClearBinding(this, Control.HorizontalContentAlignmentProperty);
                //특정 FontFamily를 마지막에 바인딩 하기 때문에 스타일을 줄 수 없는 상황.
                DsnBinding.SetBinding(targetControl, Control.FontFamilyProperty, this, Control.FontFamilyProperty);
                // The inner control's font size, stretch, style and weight follow this control, so
                // fonts set on the outer control reach the inner one.
                DsnBinding.SetBinding(targetControl, Control.FontSizeProperty, this, Control.FontSizeProperty);
                DsnBinding.SetBinding(targetControl, Control.FontStretchProperty, this, Control.FontStretchProperty);
                DsnBinding.SetBinding(targetControl, Control.FontStyleProperty, this, Control.FontStyleProperty);
                DsnBinding.SetBinding(targetControl, Control.FontWeightProperty, this, Control.FontWeightProperty);
            }
        }

    }
}

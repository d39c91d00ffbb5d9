/*
 * Keeps its child at natural size in OverflowUniform mode and switches to uniform scaling only
 * while the child is larger than its parent in either dimension. The parent is captured on the
 * first render in that mode; after that, the parent's SizeChanged and changes in the child's
 * desired size rerun the check. For a parent of 300×200 and a child of 400×150, the width
 * overflows and Stretch becomes Uniform. If the parent then grows to 500×200, Stretch returns to
 * None.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uViewbox : Viewbox
    {
        /// <summary>
        /// Stretch 처리 
        /// </summary>
        public enum emStretchMode
        {
            /// <summary>
            /// 일반적인 처리
            /// </summary>
            Default,
            /// <summary>
            /// 오버플로우가 과될 시 Uniform처리
            /// </summary>
            OverflowUniform
        }

        public static readonly DependencyProperty StretchModeProperty
            = DependencyProperty.Register("StretchMode", typeof(emStretchMode), typeof(uViewbox), new UIPropertyMetadata(emStretchMode.Default));

        public emStretchMode StretchMode
        {
            get { return (emStretchMode)GetValue(StretchModeProperty); }
            set { SetValue(StretchModeProperty, value); }
        }

        /// <summary>
        /// 프로퍼티가 변경되었을 시 처리하는 방식으로 처리
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Both modes start unscaled; OverflowUniform changes Stretch only later, through
            // CheckStretchByStretchMode.
            if (e.Property == StretchModeProperty)
            {
                if (this.StretchMode == emStretchMode.Default)
                {
                    this.Stretch = Stretch.None;
                }
                else if (this.StretchMode == emStretchMode.OverflowUniform)
                {
                    this.Stretch = Stretch.None;
                }
            }
        }

        /// <summary>
        /// The parent compared against the child; it stays null until the first render in
        /// OverflowUniform mode, and the null test attaches the handler only once.
        /// </summary>
        FrameworkElement cParent;
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);            
            
            if (cParent == null && this.StretchMode == emStretchMode.OverflowUniform)
            {
                cParent = Parent as FrameworkElement;
                cParent.SizeChanged += new SizeChangedEventHandler(cParent_SizeChanged);
            }
        }

        void cParent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CheckStretchByStretchMode();
        }

        protected override void OnChildDesiredSizeChanged(UIElement child)
        {
            base.OnChildDesiredSizeChanged(child);
            CheckStretchByStretchMode();
        }

        /// <summary>
        /// 스트레치 모드에 따른 Stretch 체크
        /// </summary>
        private void CheckStretchByStretchMode()
        {
            if (this.StretchMode != emStretchMode.OverflowUniform)
            {
                return;
            }

            FrameworkElement eChild = Child as FrameworkElement;

            if (eChild == null || cParent == null)
            {
                return;
            }

            // Compares the actual laid-out sizes; equal sizes count as fitting.
            if (cParent.ActualWidth < eChild.ActualWidth || cParent.ActualHeight < eChild.ActualHeight)
            {
                this.Stretch = Stretch.Uniform;
            }
            else
            {
                this.Stretch = Stretch.None;
            }
        }
    }
}

/*
 * Lets a user drag out a rectangle or a straight line over a parent element and reports the
 * finished shape. The constructor hooks the parent's preview left-down, preview mouse-up and
 * mouse-move events. The down handler records the start point. The move handler captures the mouse
 * once the drag passes the system drag distance, then resizes a translucent preview shape. The up
 * handler hides the preview and raises RectDrawComplate or LineDrawComplate with snapped
 * coordinates, or raises SelectPoint when no capture was taken. Mode chooses the shape, and
 * setting it cancels any drag in progress.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Shapes;

    using System.Windows.Media;
    using System.Windows.Input;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.Controls.Controls;
    /// <summary>
    /// 绘制矩形和连线的画布
    /// </summary>
    public class MotionCanvas : Canvas
    {


        /// <summary>
        /// Bubbling routed event, so any ancestor of the canvas can listen for a finished rectangle
        /// through AddHandler without holding a reference to this instance.
        /// </summary>
        public static readonly RoutedEvent RectDrawComplateEvent =
        EventManager.RegisterRoutedEvent("RectDrawComplate", RoutingStrategy.Bubble,
        typeof(RectDrawComplateEventHandler), typeof(MotionCanvas));

        /// <summary>
        /// Same pattern for a finished line; handlers receive LineDrawComplateEventArgs.
        /// </summary>
        public static readonly RoutedEvent LineDrawComplateEvent =
EventManager.RegisterRoutedEvent("LineDrawComplate", RoutingStrategy.Bubble,
typeof(LineDrawComplateEventHandler), typeof(MotionCanvas));

        public delegate void RectDrawComplateEventHandler(object sender, RectDrawComplateEventArgs e);

        public delegate void LineDrawComplateEventHandler(object sender, LineDrawComplateEventArgs e);

        /// <summary>
        /// The wrapper stores handlers in the routed event system rather than in a delegate field,
        /// so they run when RaiseEvent is called with RectDrawComplateEvent.
        /// </summary>
        public event RectDrawComplateEventHandler RectDrawComplate
        {
            add { AddHandler(RectDrawComplateEvent, value); }
            remove { RemoveHandler(RectDrawComplateEvent, value); }
        }

        public event LineDrawComplateEventHandler LineDrawComplate
        {
            add { AddHandler(LineDrawComplateEvent, value); }
            remove { RemoveHandler(LineDrawComplateEvent, value); }
        }

        /// <summary>
        /// SelectPointEventHandler
        /// </summary>
        /// <param name="point"></param>
        public delegate void SelectPointHandler(Point point);
        
        /// <summary>
        /// SelectPoint
        /// </summary>
        public event SelectPointHandler SelectPoint;
        /// <summary>
        /// RectDrawComplateEventArgs
        /// </summary>
        public class RectDrawComplateEventArgs : RoutedEventArgs
        {
            public RectDrawComplateEventArgs()
                : base()
            { }
            public RectDrawComplateEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }

            /// <summary>
            /// 画布坐标点
            /// </summary>
            public Point CanvasPoint { get; set; }

            /// <summary>
            /// 矩形大小
            /// </summary>
            public Size RectSize { get; set; }
        }

        public class LineDrawComplateEventArgs : RoutedEventArgs
        {
            public LineDrawComplateEventArgs()
                : base()
            { }
            public LineDrawComplateEventArgs(RoutedEvent routedEvent)
                : base(routedEvent)
            { }

            /// <summary>
            /// 画布坐标点
            /// </summary>
            public Point CanvasPoint { get; set; }

            /// <summary>
            /// 开始点
            /// </summary>
            public Point StartPoint { get; set; }


            /// <summary>
            /// 结束点
            /// </summary>
            public Point EndPoint { get; set; }


        }
        /// <summary>
        /// 创建一个实例对象
        /// </summary>
        /// <param name="parentEl">父级元素</param>
        /// <returns></returns>
        public static MotionCanvas GetInstance(FrameworkElement parentEl)
        {
            // The parent must be non-null, because the constructor subscribes to its mouse events;
            // adding the returned canvas to a panel is left to the caller.
            return new MotionCanvas(parentEl);
        }
        #region conditions

        /// <summary>
        /// 矩形状态
        /// </summary>
        private Rectangle RectVisual;

        /// <summary>
        /// 超链接状态
        /// </summary>
        private Line LineVisual;

        /// <summary>
        /// 父级鼠标操作状态
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// 父级鼠标点击点
        /// </summary>
        private Point mouseDownPos;

        /// <summary>
        /// _Mode
        /// </summary>
        private emMode _Mode;

        /// <summary>
        /// 操作模式
        /// </summary>
        public enum emMode
        {
            /// <summary>
            /// 无操作
            /// </summary>
            None,

            /// <summary>
            /// 矩形
            /// </summary>
            Rect,

            /// <summary>
            /// 超链接
            /// </summary>
            Line
        }

        /// <summary>
        /// 操作模式
        /// </summary>
        public emMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;

                // Switching mode drops any drag under way. The pressed flag and capture are
                // cleared and both previews are hidden, so the up handler returns early and no
                // completion event is raised for that drag.
                mouseDown = false;
                if (IsMouseCaptured)
                    ReleaseMouseCapture();

                if (RectVisual.Visibility != Visibility.Collapsed)
                    RectVisual.Visibility = Visibility.Collapsed;


                if (LineVisual.Visibility != Visibility.Collapsed)
                    LineVisual.Visibility = Visibility.Collapsed;
            }
        }

        #endregion
        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="parentEl"></param>
        public MotionCanvas(FrameworkElement parentEl)
        {
            // A null background leaves empty canvas areas out of WPF hit testing, so clicks reach
            // elements underneath; input is read from the parent's events instead of the canvas's
            // own.
            Background = null;


            // One preview shape of each kind is created here and reused by every drag; only its
            // position, size and visibility change afterwards.
            RectVisual = new Rectangle
            {
                Stroke = new SolidColorBrush(Colors.DimGray),
                Fill = new SolidColorBrush(Colors.Gray),
                StrokeThickness = 2,
                Opacity = 0.3
            };
            Children.Add(RectVisual);


            LineVisual = new Line()
            {
                Stroke = new SolidColorBrush(Colors.DimGray),
                StrokeThickness = 2,
                Opacity = 0.3,
            };
            Children.Add(LineVisual);

            // Preview events tunnel from the root toward the target, so the parent sees the press
            // before its children handle it.
            parentEl.PreviewMouseLeftButtonDown += parentEl_MouseLeftButtonDown;
            parentEl.PreviewMouseUp += parentEl_MouseLeftButtonUp;
            parentEl.MouseMove += parentEl_MouseMove;
        }


        /// <summary>
        /// 左键按下开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parentEl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // In None mode the press is ignored, so mouseDown stays false and neither a drawing
            // nor a SelectPoint follows on release.
            if (Mode == emMode.None)
                return;

            mouseDown = true;

            // The position is taken relative to this canvas, so it can be used directly with
            // Canvas.Left and Canvas.Top.
            mouseDownPos = e.GetPosition(this);
        }

        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parentEl_MouseMove(object sender, MouseEventArgs e)
        {

            if (!mouseDown || Mode == emMode.None)
                return;


            Point pos = e.GetPosition(this);

            Vector diff = mouseDownPos - pos;

            //如果鼠标没有抓获并且拖拉了一定的距离
            if (!IsMouseCaptured)
            {
                if (e.LeftButton == MouseButtonState.Pressed &&
                    Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {

                    //抓获
                    CaptureMouse();

                    // Capture is taken only once per drag. From then on the preview starts at the
                    // press point with zero size, so it does not show the extent left from the
                    // previous drag.
                    if (Mode == emMode.Rect)
                    {
                        SetLeft(RectVisual, mouseDownPos.X);
                        SetTop(RectVisual, mouseDownPos.Y);
                        RectVisual.Width = 0;
                        RectVisual.Height = 0;
                        RectVisual.Visibility = Visibility.Visible;
                    }

                    else if (Mode == emMode.Line)
                    {
                        SetLeft(LineVisual, mouseDownPos.X);
                        SetTop(LineVisual, mouseDownPos.Y);
                        LineVisual.X1 = 0;
                        LineVisual.Y1 = 0;
                        LineVisual.X2 = 0;
                        LineVisual.Y2 = 0;
                        LineVisual.Visibility = Visibility.Visible;
                    }
                }
            }

            // The left edge and width come from whichever X is smaller. Pressing at (100,50) and
            // moving to (60,80) gives Left 60 and Width 40, and the Y block below gives Top 50 and
            // Height 30, so dragging in any direction keeps the sizes non-negative.
            if (Mode == emMode.Rect)
                //更新矩形信息
                if (mouseDownPos.X < pos.X)
                {
                    SetLeft(RectVisual, mouseDownPos.X);
                    RectVisual.Width = pos.X - mouseDownPos.X;
                }
                else
                {
                    SetLeft(RectVisual, pos.X);
                    RectVisual.Width = mouseDownPos.X - pos.X;
                }

            if (Mode == emMode.Rect)
                if (mouseDownPos.Y < pos.Y)
                {
                    SetTop(RectVisual, mouseDownPos.Y);
                    RectVisual.Height = pos.Y - mouseDownPos.Y;
                }
                else
                {
                    SetTop(RectVisual, pos.Y);
                    RectVisual.Height = mouseDownPos.Y - pos.Y;
                }


            // The line sits at the press point and X1,Y1 stay 0, so X2,Y2 hold the pointer offset.
            // Pressing at (10,20) with the pointer at (50,5) gives X2 40 and Y2 -15.
            if (Mode == emMode.Line)
            {
                //更新线条信息
                Point p2 = e.GetPosition(this);
                LineVisual.X2 = p2.X - mouseDownPos.X;
                LineVisual.Y2 = p2.Y - mouseDownPos.Y;
            }
        }

        /// <summary>
        /// 左键按下结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parentEl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release with no press recorded by the down handler is ignored.
            if (!mouseDown)
                return;

            mouseDown = false;

            if (Mode == emMode.None)
                return;


            // Capture means the pointer moved past the drag threshold, so the gesture is a
            // drawing; without capture it was a plain click, handled in the else branch.
            if (IsMouseCaptured)
            {
                if (!IsMouseCaptured)
                    return;

                ReleaseMouseCapture();

                if (Mode == emMode.Rect)
                {
                    RectVisual.Visibility = Visibility.Collapsed;

                    // Position and size are read from the hidden preview, passed through
                    // UIDesignerHelper.SnapToGrid, and then raised from this canvas so the event
                    // bubbles to its ancestors.
                    var rdc = new RectDrawComplateEventArgs(RectDrawComplateEvent);
                    rdc.CanvasPoint = new Point(UIDesignerHelper.SnapToGrid(GetLeft(RectVisual)), UIDesignerHelper.SnapToGrid(GetTop(RectVisual)));
                    rdc.RectSize = new Size(UIDesignerHelper.SnapToGrid(RectVisual.Width), UIDesignerHelper.SnapToGrid(RectVisual.Height));
                    RaiseEvent(rdc);
                }

                else if (Mode == emMode.Line)
                {
                    LineVisual.Visibility = Visibility.Collapsed;

                    var ldc = new LineDrawComplateEventArgs(LineDrawComplateEvent);
                    // CanvasPoint is the line's anchor at the press point. StartPoint comes from
                    // X1,Y1, which are 0 before snapping, and EndPoint from the offset, so both
                    // are relative to CanvasPoint.
                    ldc.CanvasPoint = new Point(UIDesignerHelper.SnapToGrid(GetLeft(LineVisual)), UIDesignerHelper.SnapToGrid(GetTop(LineVisual)));
                    ldc.StartPoint = new Point(UIDesignerHelper.SnapToGrid(LineVisual.X1), UIDesignerHelper.SnapToGrid(LineVisual.Y1));
                    ldc.EndPoint = new Point(UIDesignerHelper.SnapToGrid(LineVisual.X2), UIDesignerHelper.SnapToGrid(LineVisual.Y2));
                    RaiseEvent(ldc);
                }
            }
            else
            {
                // SelectPoint is a plain CLR event. It is invoked only when a handler is attached
                // and carries the release position in canvas coordinates.
                if (SelectPoint != null)
                {
                    SelectPoint(e.GetPosition(this));
                }
            }

        }
    }
}

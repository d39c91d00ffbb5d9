/*
 * Draws an interactive direction arrow for a linear gradient and lets the user edit its
 * StartPoint, EndPoint and GradientStops with the mouse and the Delete key. The arrow, its end
 * handles and one circular marker per stop are DrawingVisual children. ArrangeOverride redraws
 * them along a local x axis from 0 to the arrow's pixel length L. A rotate-then-translate
 * RenderTransform then lays that axis onto the real start-to-end line. Mouse-down hit tests these
 * visuals and records what was grabbed in GestureInfo, mouse-move edits that part, and mouse-up
 * clears it. Replacing the GradientStops property rebuilds the stop visuals, and changing
 * SelectedGradientStop redraws the old and new markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public class GradientDirectionControl : FrameworkElement
    {
        public const int VK_CONTROL = 0x11;
        public const int VK_MENU = 0x12;
        /// <summary>
        /// GetKeyState sets the high bit 0x8000 while the key is down; VK_MENU is the Win32 code
        /// for Alt.
        /// </summary>
        private const int KEY_PRESSED = 0x8000;

        [DllImport("user32.dll")]
        static extern int GetKeyState(int nVirtKey); 
        
        public Point StartPoint 
        {
            get { return (Point)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); } 
        }
        /// <summary>
        /// Stored as fractions of the control's size, so the default (1,1) is the bottom-right
        /// corner; AffectsArrange reruns ArrangeOverride, which redraws and repositions the arrow.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register("StartPoint", typeof(Point), typeof(GradientDirectionControl), new FrameworkPropertyMetadata(new Point(1, 1), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public Point EndPoint 
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); } 
        }
        /// <summary>
        /// The default (0,1) is the bottom-left corner, so the initial arrow runs right to left
        /// along the bottom edge.
        /// </summary>
        public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register("EndPoint", typeof(Point), typeof(GradientDirectionControl), new FrameworkPropertyMetadata(new Point(0, 1), FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public GradientStopCollection GradientStops 
        {
            get { return (GradientStopCollection)GetValue(GradientStopsProperty); }
            set { SetValue(GradientStopsProperty, value); }        
        }
        /// <summary>
        /// Only assigning a new collection reaches OnPropertyChanged and rebuilds the markers;
        /// editing the existing collection in place does not.
        /// </summary>
        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register("GradientStops", typeof(GradientStopCollection), typeof(GradientDirectionControl), new UIPropertyMetadata(null));

        public GradientStop SelectedGradientStop
        {
            get { return (GradientStop)GetValue(SelectedGradientStopProperty); }
            set { SetValue(SelectedGradientStopProperty, value); }
        }
        public static readonly DependencyProperty SelectedGradientStopProperty = DependencyProperty.Register("SelectedGradientStop", typeof(GradientStop), typeof(GradientDirectionControl), new UIPropertyMetadata(null));
       
        protected DrawingVisual HeaderVisual { get; set; }
        protected DrawingVisual BodyVisual { get; set; }
        protected DrawingVisual TailVisual { get; set; }
        
        private VisualCollection Children { get; set; }
        /// <summary>
        /// Maps each stop to its marker so a hit visual can be traced back to its stop and a single
        /// marker can be redrawn.
        /// </summary>
        private Dictionary<GradientStop, DrawingVisual> GradientStopVisuals { get; set; }
    
        private Point ActualStartPoint 
        {
            // Converts fractions to pixels, e.g. StartPoint (0.5,1) on a 200x100 control gives
            // (100,100).
            get { return new Point(StartPoint.X * ActualWidth, StartPoint.Y * ActualHeight); }
        }
        
        private Point ActualEndPoint 
        {
            get { return new Point(EndPoint.X * ActualWidth, EndPoint.Y * ActualHeight); }
        }

        /// <summary>
        /// Set to null on mouse-up, and OnPreviewMouseMove drags only while it is non-null.
        /// </summary>
        private MouseGestureInfo GestureInfo = new MouseGestureInfo();

        public GradientDirectionControl()
        {
            InitializeVisuals();   
            // Lets the control take keyboard focus after a click, so the Delete key reaches the
            // key handler.
            this.Focusable = true;
            PreviewKeyUp += new System.Windows.Input.KeyEventHandler(GradientDirectionControl_KeyUp);
            KeyUp += new System.Windows.Input.KeyEventHandler(GradientDirectionControl_KeyUp);
        }

        void GradientDirectionControl_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Delete))
            {
                // Deletes the currently selected stop from the collection.
                GradientStops.Remove(SelectedGradientStop);
            }
        }

        protected void InitializeVisuals()
        {
            GradientStopVisuals = new Dictionary<GradientStop, DrawingVisual>();
            
            BodyVisual = new DrawingVisual();
            HeaderVisual = new DrawingVisual();
            DrawingContext HeaderVisualContext = HeaderVisual.RenderOpen();
            // A 10x10 triangle pointing left, used as the grab handle for StartPoint.
            HeaderVisualContext.DrawGeometry(Brushes.Black, null, Geometry.Parse("M0,5 10,0 10,10z"));
            HeaderVisualContext.Close();
            
            TailVisual = new DrawingVisual();
            HeaderVisualContext = TailVisual.RenderOpen();
            // A 15x10 notched shape, used as the grab handle for EndPoint.
            HeaderVisualContext.DrawGeometry(Brushes.Black, null, Geometry.Parse("M0,5 5,0 15,0 10,5 15,10 5,10z"));
            HeaderVisualContext.Close();
            
            // Insertion order sets drawing order: body first, then the handles, and the stop
            // markers added later are drawn on top.
            Children = new VisualCollection(this);
            Children.Add(BodyVisual);
            Children.Add(HeaderVisual);
            Children.Add(TailVisual);
        }

       

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == GradientStopsProperty)
            {
                // The old markers belong to the previous collection, so the markers are rebuilt
                // and then re-laid out along the arrow.
                InvalidateGradientStops();
                this.InvalidateArrange();
            }
            else if (e.Property == SelectedGradientStopProperty)
            {
                GradientStop OldGS = e.OldValue as GradientStop;
                GradientStop NewGS = e.NewValue as GradientStop;
                // Both markers are redrawn, so the highlight leaves the old stop and moves to the
                // new one.
                if (OldGS != null && GradientStopVisuals.ContainsKey(OldGS))
                    SetGradientStopVisual(GradientStopVisuals[OldGS], OldGS);
                if (NewGS != null && GradientStopVisuals.ContainsKey(NewGS))
                    SetGradientStopVisual(GradientStopVisuals[NewGS], NewGS);
            }
        }

        public void InvalidateGradientStops()
        {
            // Detaches the previous markers from the visual tree before the map is cleared, so no
            // stale markers stay drawn.
            foreach (KeyValuePair<GradientStop, DrawingVisual> KV in GradientStopVisuals)
                Children.Remove(KV.Value);

            GradientStopVisuals.Clear();
            DrawingVisual TempVisual;
            foreach (GradientStop GS in GradientStops)
            {
                TempVisual = CreateGradientStopVisual(GS);
                GradientStopVisuals[GS] = TempVisual;
                Children.Add(TempVisual);
            }
        }

        protected virtual DrawingVisual CreateGradientStopVisual(GradientStop GradientStop)
        {
            DrawingVisual DV = new DrawingVisual();
            SetGradientStopVisual(DV, GradientStop);
            return DV;
        }

        /// <summary>
        /// Markers are drawn centred on (0,0), and ArrangeChildren places them through Offset.
        /// </summary>
        protected virtual void SetGradientStopVisual(DrawingVisual GradientStopVisual, GradientStop GradientStop)
        {
            if (GradientStopVisual == null || GradientStop == null)
                return;
            DrawingContext DrawingContextTemp = GradientStopVisual.RenderOpen();
            // The selected stop gets a larger marker, radius 11 with a 3 px white ring, instead of
            // radius 8 with a 2 px ring.
            if (SelectedGradientStop == GradientStop)
            {
                DrawingContextTemp.DrawEllipse(Brushes.Black, null, new Point(), 11, 11);
                DrawingContextTemp.DrawEllipse(new SolidColorBrush(GradientStop.Color), new Pen(Brushes.White, 3), new Point(), 8, 8);
            }
            else
            {
                DrawingContextTemp.DrawEllipse(Brushes.Black, null, new Point(), 8, 8);
                DrawingContextTemp.DrawEllipse(new SolidColorBrush(GradientStop.Color), new Pen(Brushes.White, 2), new Point(), 6, 6);
            }
            DrawingContextTemp.Close();
        }

        /// <summary>
        /// Expects CurrentPoint in the control's local, rotated space, where x runs along the arrow
        /// from 0 at the start to L at the end.
        /// </summary>
        protected virtual GradientStop CreateGradientStopFromPoint(Point CurrentPoint)
        {
            Point EndPointTemp = ActualEndPoint;
            double L = Math.Sqrt(Math.Pow(EndPointTemp.X - ActualStartPoint.X, 2) + Math.Pow(ActualEndPoint.Y - ActualStartPoint.Y, 2));
            // Position along the arrow, clamped to 0..1; e.g. x=50 with L=200 gives 0.25.
            double CoefCurrent = Math.Min(Math.Max(CurrentPoint.X / L, 0), 1);
            double CoefMin = double.MinValue;
            double CoefMax = double.MaxValue;
            double CoefMinBorder = double.MaxValue;
            double CoefMaxBorder = double.MinValue;
            Color MinBorderColor = new Color();
            Color MaxBorderColor = new Color();
            Color MinColor = new Color();
            Color MaxColor = new Color();
            
            

            // One pass finds the nearest stop at or below the offset, the nearest at or above it,
            // and the lowest and highest stops overall.
            foreach (GradientStop GS in GradientStops)
            {
                if (GS.Offset <= CoefCurrent && CoefMin < GS.Offset)
                {
                    MinColor = GS.Color;
                    CoefMin = GS.Offset;
                }
                if (GS.Offset >= CoefCurrent && CoefMax > GS.Offset)
                {
                    MaxColor = GS.Color;
                    CoefMax = GS.Offset;
                }
                if (GS.Offset < CoefMinBorder)
                {
                    MinBorderColor = GS.Color;
                    CoefMinBorder = GS.Offset;
                }
                if (GS.Offset > CoefMaxBorder)
                {
                    MaxBorderColor = GS.Color;
                    CoefMaxBorder = GS.Offset;
                }
            }

            // With no stop on one side, the outermost stop is used instead, e.g. a click beyond
            // the last stop pairs that stop with itself.
            if (CoefMax == double.MaxValue)
                MaxColor = MaxBorderColor;
            if (CoefMin == double.MinValue)
                MinColor = MinBorderColor;

            {
                // Averages the two neighbouring colours channel by channel, whatever the offset
                // between them; red (255,255,0,0) and blue (255,0,0,255) give (255,127,0,127) by
                // integer division.
                Color SelectedColor = Color.FromArgb(Convert.ToByte((MinColor.A + MaxColor.A) / 2),
                                                     Convert.ToByte((MinColor.R + MaxColor.R) / 2),
                                                     Convert.ToByte((MinColor.G + MaxColor.G) / 2),
                                                     Convert.ToByte((MinColor.B + MaxColor.B) / 2));
                return new GradientStop(SelectedColor, CoefCurrent);
            }
        }

        

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Children.Count > 0)
                ArrangeChildren(finalSize.Width, finalSize.Height);
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// The parameters shadow ActualWidth and ActualHeight, so layout uses the arranged size
        /// rather than the previous one.
        /// </summary>
        protected virtual void ArrangeChildren(double ActualWidth, double ActualHeight)
        {
            Point StartPointTemp = new Point(StartPoint.X * ActualWidth, StartPoint.Y * ActualHeight);
            Point EndPointTemp = new Point(EndPoint.X * ActualWidth, EndPoint.Y * ActualHeight);
            double L = Math.Sqrt(Math.Pow(EndPointTemp.X - StartPointTemp.X, 2) + Math.Pow(EndPointTemp.Y - StartPointTemp.Y, 2));
            // Angle of the start-to-end line in degrees, e.g. start (0,50) and end (200,50) give
            // L=200 and angle 0.
            double Angle = Math.Atan2(EndPointTemp.Y - StartPointTemp.Y, EndPointTemp.X - StartPointTemp.X) * (180 / Math.PI);
            
            DrawingContext BodyVisualContext = BodyVisual.RenderOpen();
            // A transparent 10 px tall rectangle widens the body's hit area beyond the thin lines,
            // running from just before the header to past the tail.
            Point TopLeft = new Point(-(HeaderVisual.ContentBounds.Width * 1.2), -5);
            Point BottomRight = new Point(L + TailVisual.ContentBounds.Width, 5);
            BodyVisualContext.DrawRectangle(Brushes.Transparent, null, new Rect(TopLeft, BottomRight));
            BodyVisualContext.DrawLine(new Pen(Brushes.Black, 1.5), new Point(-(HeaderVisual.ContentBounds.Width * 1.2), 0), new Point(L + TailVisual.ContentBounds.Width, 0));
            BodyVisualContext.DrawLine(new Pen(Brushes.White, 1.5), new Point(-(HeaderVisual.ContentBounds.Width * 1.2), 1.5), new Point(L + TailVisual.ContentBounds.Width, 1.5));
            BodyVisualContext.Close();

            // The header is placed left of the origin and the tail past L, both centred vertically
            // on the axis.
            HeaderVisual.Offset = new Vector(-(HeaderVisual.ContentBounds.Width * 2), -(HeaderVisual.ContentBounds.Height * 0.5));
            TailVisual.Offset = new Vector(L + (TailVisual.ContentBounds.Width * 0.5), -(TailVisual.ContentBounds.Height * 0.5));

            // Each marker sits at the stop's offset times L, e.g. offset 0.25 with L=200 is at
            // x=50.
            foreach (KeyValuePair<GradientStop, DrawingVisual> KV in GradientStopVisuals)
                KV.Value.Offset = new Vector(L * KV.Key.Offset, 0);
            
            // The rotation is applied first, around the origin, and the translation second, so
            // local (0,0) lands on the start point and local x follows the arrow.
            TranslateTransform TT = new TranslateTransform(StartPointTemp.X, StartPointTemp.Y);
            RotateTransform RT = new RotateTransform(Angle, 0, 0);
            TransformGroup TG = new TransformGroup();
            TG.Children.Add(RT);
            TG.Children.Add(TT);
            this.RenderTransform = TG;
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // A frozen collection cannot be changed, so a copy is made; assigning it also rebuilds
            // the markers.
            if (GradientStops.IsFrozen)
                GradientStops = GradientStops.Clone();
            Visual DownVisual = null;
            GestureInfo = new MouseGestureInfo();
            GestureInfo.StartPoint = StartPoint;
            GestureInfo.EndPoint = EndPoint;
            GestureInfo.ParentPosition = e.GetPosition(Parent as FrameworkElement);
            GestureInfo.Position = e.GetPosition(this);
            // Positions read with GetPosition(this) are in the rotated local space, which
            // CreateGradientStopFromPoint and the hit test both expect.
            GestureInfo.Part = HitTestParts(e.GetPosition(this), out DownVisual);
            if (GestureInfo.Part == ControlParts.GradientStop)
            {
                KeyValuePair<GradientStop, DrawingVisual> KV = GradientStopVisuals.FirstOrDefault(KVTmp => KVTmp.Value == DownVisual);
                if (KV.Key != null)
                {
                    GestureInfo.GradientStop = KV.Key;

                    // Removing and re-adding moves the grabbed stop to the end of the collection.
                    GradientStops.Remove(KV.Key);
                    GradientStops.Add(KV.Key);
                }
            }
            else if (GestureInfo.Part == ControlParts.Body)
            {
                // Clicking the bare line inserts a stop with the blended colour there, and the
                // same gesture goes on dragging it as if a stop had been grabbed.
                GradientStop NewGradientStop = CreateGradientStopFromPoint(GestureInfo.Position);
                GradientStops.Add(NewGradientStop);
                GestureInfo.Part = ControlParts.GradientStop;
                GestureInfo.GradientStop = NewGradientStop;
            }

            // Set to null when the handles or nothing were hit, which clears the selection.
            SelectedGradientStop = GestureInfo.GradientStop;
            // Capture keeps move events coming while the pointer leaves the control during a drag.
            CaptureMouse();
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            ReleaseMouseCapture();
            GestureInfo = null;
            Focus();
            // Focus is taken after the click, so a following Delete key removes the selected stop.
            Keyboard.Focus(this);
        }

        public bool ProcessingSnap(FrameworkElement Parent, ref Point Point)
        {
            const double Snap = 0.05;
            // Values within 0.05 of a multiple of 0.5 snap to it; e.g. 0.52 becomes 0.5, and 0.47
            // gives 0.5-0.47=0.03 and also becomes 0.5.
            if ((Point.X % 0.5) < Snap)
            {
                Point.X = Point.X - (Point.X % 0.5);
            }
            else if (0.5 - (Point.X % 0.5) < Snap)
            {
                Point.X = Point.X + 0.5 - (Point.X % 0.5);
            }
            
            if ((Point.Y % 0.5) < Snap)
            {
                Point.Y = Point.Y - (Point.Y % 0.5);
            }
            else if (0.5 - (Point.Y % 0.5) < Snap)
            {
                Point.Y = Point.Y + 0.5 - (Point.Y % 0.5);
            }

            return true;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (e.LeftButton == MouseButtonState.Pressed && GestureInfo != null && GestureInfo.Part != ControlParts.None)
            {
                FrameworkElement ParentElement = Parent as FrameworkElement;
                Point CurrentPoint = e.GetPosition(ParentElement);
                // The mouse position as fractions of the parent's size, the same units as
                // StartPoint and EndPoint.
                Point ActualMousePosition = new Point(CurrentPoint.X / ParentElement.ActualWidth, CurrentPoint.Y / ParentElement.ActualHeight);

                // Snapping applies unless Alt is held down.
                if ((GetKeyState(VK_MENU) & KEY_PRESSED) == 0)
                {
                    ProcessingSnap(ParentElement, ref ActualMousePosition);
                }
                if (GestureInfo.Part == ControlParts.GradientStop)
                {
                    Point EndPointTemp = ActualEndPoint;
                    double L = Math.Sqrt(Math.Pow(EndPointTemp.X - ActualStartPoint.X, 2) + Math.Pow(ActualEndPoint.Y - ActualStartPoint.Y, 2));
                    Point DestinationPoint = new Point(CurrentPoint.X / ParentElement.ActualWidth, CurrentPoint.Y / ParentElement.ActualHeight);
                    // Perpendicular distance from the pointer to the arrow line in fraction units,
                    // scaled by the pixel length L.
                    double DistanceDestinationPointToGradientStop = GetLineToPointDistance(StartPoint, EndPoint, DestinationPoint) * L;
                    // Dragging far from the line removes the stop, and coming back within 100 adds
                    // it again; the gap between 100 and 150 keeps it from toggling at one
                    // boundary.
                    if (DistanceDestinationPointToGradientStop > 150)
                        GradientStops.Remove(GestureInfo.GradientStop);
                    else
                        if (!GradientStopVisuals.ContainsKey(GestureInfo.GradientStop) && DistanceDestinationPointToGradientStop < 100)
                        {
                            GradientStops.Add(GestureInfo.GradientStop);
                        }
                    Point CurrentPointTemp = e.GetPosition(this);
                    // The offset comes from the local x along the arrow over L and is clamped to
                    // 0..1, so the stop keeps moving even while removed.
                    GestureInfo.GradientStop.Offset = Math.Min(Math.Max(CurrentPointTemp.X / L, 0), 1);
                }
                else if (GestureInfo.Part == ControlParts.Header)
                {
                    // Dragging the header moves StartPoint to the snapped pointer position,
                    // clamped to the 0..1 range.
                    StartPoint = new Point(Math.Min(Math.Max(ActualMousePosition.X, 0), 1), Math.Min(Math.Max(ActualMousePosition.Y, 0), 1));
                }
                else if (GestureInfo.Part == ControlParts.Tail)
                {
                    EndPoint = new Point(Math.Min(Math.Max(ActualMousePosition.X, 0), 1), Math.Min(Math.Max(ActualMousePosition.Y, 0), 1));
                }
            }
        }

        public double GetLineToPointDistance(Point StartPoint, Point EndPoint, Point DestinationPoint)
        {
            double CoefA = EndPoint.Y - StartPoint.Y;
            double CoefB = StartPoint.X - EndPoint.X;
            double CoefC = EndPoint.X * StartPoint.Y - StartPoint.X * EndPoint.Y;

            // Line through the two points as Ax+By+C=0, distance |Ax+By+C|/sqrt(A²+B²); start
            // (0,0), end (1,0) and point (0.5,0.3) give 0.3.
            return Math.Abs(CoefA * DestinationPoint.X + CoefB * DestinationPoint.Y + CoefC) / Math.Sqrt(Math.Pow(CoefA, 2) + Math.Pow(CoefB, 2));
        }

        protected ControlParts HitTestParts(Point CurrentPoint, out Visual VisualHit)
        {
            object Result = null;
            VisualTreeHelper.HitTest(this, null,
                                              new HitTestResultCallback((HitTestResult) =>
                                              {
                                                  Result = HitTestResult.VisualHit;
                                                  // Stops at the first visual reported, which for a
                                                  // point hit test is the topmost, so a marker wins
                                                  // over the body drawn beneath it.
                                                  return HitTestResultBehavior.Stop;
                                              }),
                                              new PointHitTestParameters(CurrentPoint));
            VisualHit = Result as Visual;
            if (Result == HeaderVisual)
                return ControlParts.Header;
            if (Result == BodyVisual)
                return ControlParts.Body;
            if (Result == TailVisual)
                return ControlParts.Tail;
            // Any other DrawingVisual child can only be a stop marker.
            if (Result is DrawingVisual)
                return ControlParts.GradientStop;
            return ControlParts.None;
        }

        /// <summary>
        /// Snapshot of one mouse-down-to-up gesture: which part was grabbed and which stop is being
        /// dragged.
        /// </summary>
        protected class MouseGestureInfo
        {
            public Point ParentPosition { get; set; }
            public Point Position { get; set; }
            public Point StartPoint { get; set; }
            public Point EndPoint { get; set; }
            public ControlParts Part { get; set; }
            public GradientStop GradientStop { get; set; }

            public MouseGestureInfo()
            {

            }
        }

        protected enum ControlParts
        {
            None,
            Header,
            Body,
            Tail,
            GradientStop
        }

        /// <summary>
        /// Exposes Children to WPF so the visuals are rendered and can be hit tested.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return Children.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return Children[index];
        }
    }
}

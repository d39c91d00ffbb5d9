using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Ticker: shows its items one after another, each moving across the area in Direction within
    /// Seconds. With no items it moves its Content text; stopped, it shows Content as it is.
    /// Template parts (Themes/Generic.xaml): PART_Content (ContentPresenter), PART_Text (TextBlock
    /// in a Canvas).
    /// </summary>
    public class uTicker : ContentControl
    {
        #region Event

        public delegate void DisplayChangedHandler(uTicker sender, int displayIndex, string display);

        /// <summary>
        /// Raised each time another item starts to move (index -1: the Content text).
        /// </summary>
        public event DisplayChangedHandler DisplayChanged;

        #endregion

        #region DependencyProperty

        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(TickerDirection), typeof(uTicker), new UIPropertyMetadata(TickerDirection.RightToLeft));

        public static readonly DependencyProperty SecondsProperty = DependencyProperty.Register("Seconds", typeof(int), typeof(uTicker), new UIPropertyMetadata(10));

        #endregion

        #region Members

        private const string _PART_CONTENT = "PART_Content";
        private const string _PART_TEXT = "PART_Text";

        private FrameworkElement PART_Content;
        private TextBlock PART_Text;
        private TranslateTransform textTransform = new TranslateTransform();
        private AnimationClock animationClock;
        private bool isRunning;
        private int displayIndex = -1;

        #endregion

        static uTicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uTicker), new FrameworkPropertyMetadata(typeof(uTicker)));
        }

        #region Property Wrapper

        public TickerDirection Direction
        {
            get { return (TickerDirection)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        /// <summary>
        /// Seconds one item takes to cross the area.
        /// </summary>
        public int Seconds
        {
            get { return (int)GetValue(SecondsProperty); }
            set { SetValue(SecondsProperty, value); }
        }

        /// <summary>
        /// Items being shown.
        /// </summary>
        public ObservableCollection<uTickerItem> Items { get; set; }

        /// <summary>
        /// Items that replace Items once every current item has been shown.
        /// </summary>
        public ObservableCollection<uTickerItem> NextItems { get; set; }

        /// <summary>
        /// Set false by the elements in Design mode, where the ticker is not started.
        /// </summary>
        public bool IsAnimationEnabled { get; set; }

        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_Content = GetTemplateChild(_PART_CONTENT) as FrameworkElement;
            PART_Text = GetTemplateChild(_PART_TEXT) as TextBlock;
            if (PART_Text != null) PART_Text.RenderTransform = textTransform;

            if (isRunning) ShowNext();
        }

        #region Start / Stop

        public void Start()
        {
            if (isRunning) return;
            isRunning = true;
            displayIndex = -1;
            if (PART_Content != null) PART_Content.Visibility = Visibility.Collapsed;
            ShowNext();
        }

        public void Stop()
        {
            isRunning = false;
            StopMoving();
            if (PART_Text != null) PART_Text.Text = null;
            if (PART_Content != null) PART_Content.Visibility = Visibility.Visible;
        }

        private void StopMoving()
        {
            if (animationClock != null)
            {
                animationClock.Completed -= animationClock_Completed;
                animationClock.Controller.Stop();
                animationClock = null;
            }
            textTransform.ApplyAnimationClock(TranslateTransform.XProperty, null);
            textTransform.ApplyAnimationClock(TranslateTransform.YProperty, null);
        }

        #endregion

        #region Display

        /// <summary>
        /// Shows the next item; at the end of Items the NextItems (if any) become the Items and
        /// the ticker starts again from the first one.
        /// </summary>
        private void ShowNext()
        {
            if (!isRunning || PART_Text == null) return;
            StopMoving();

            if (Items == null || displayIndex + 1 >= Items.Count)
            {
                if (NextItems != null)
                {
                    Items = NextItems;
                    NextItems = null;
                }
                displayIndex = -1;
            }

            string display;
            if (Items != null && Items.Count > 0)
            {
                displayIndex++;
                uTickerItem item = Items[displayIndex];
                display = item.Text;
                PART_Text.Foreground = item.Brush ?? Foreground;
            }
            else
            {
                display = Content == null ? null : Content.ToString();
                PART_Text.Foreground = Foreground;
            }
            PART_Text.Text = display;

            if (DisplayChanged != null) DisplayChanged(this, displayIndex, display);

            Move();
        }

        /// <summary>
        /// Moves the text from one side of the area to the other within Seconds.
        /// </summary>
        private void Move()
        {
            TimeSpan duration = TimeSpan.FromSeconds(Math.Max(1, Seconds));

            PART_Text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Size text = PART_Text.DesiredSize;
            double width = ActualWidth, height = ActualHeight;

            bool horizontal = Direction == TickerDirection.LeftToRight || Direction == TickerDirection.RightToLeft;
            Canvas.SetTop(PART_Text, horizontal ? Math.Max(0, (height - text.Height) / 2) : 0);
            Canvas.SetLeft(PART_Text, horizontal ? 0 : Math.Max(0, (width - text.Width) / 2));

            DoubleAnimation animation;
            switch (Direction)
            {
                case TickerDirection.LeftToRight: animation = new DoubleAnimation(-text.Width, width, duration); break;
                case TickerDirection.TopToBottom: animation = new DoubleAnimation(-text.Height, height, duration); break;
                case TickerDirection.BottomToTop: animation = new DoubleAnimation(height, -text.Height, duration); break;
                default: animation = new DoubleAnimation(width, -text.Width, duration); break;
            }

            animationClock = animation.CreateClock();
            animationClock.Completed += animationClock_Completed;
            textTransform.ApplyAnimationClock(horizontal ? TranslateTransform.XProperty : TranslateTransform.YProperty, animationClock);
        }

        private void animationClock_Completed(object sender, EventArgs e)
        {
            ShowNext();
        }

        #endregion
    }
}

/*
 * A templated integer spinner: Value is kept between Minimum and Maximum, the template's Up and
 * Down buttons step it by one, and the template's text box gets three TextBoxBehavior settings.
 * The default style key points to this class, so its template comes from the theme style for this
 * type, and OnApplyTemplate wires the named parts once that template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Behaviors;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.WPF.AppCore.Controls {
    /// <summary>
    /// 簡易特化之 IntegerUpDwon
    /// </summary>
    public class uIntegerUpDown : Control, IAutoBinding {

        TextBox PART_TextBox { get; set; }

        Button PART_Up { get; set; }

        Button PART_Down { get; set; }

        #region  *** 當前值 ***
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
                "Value", typeof(int), typeof(uIntegerUpDown), new UIPropertyMetadata(0, Value_PropertyChanged));

        public int Value {
            get { return ( int )this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Clamps by writing the bound back, which calls this handler again with an in-range value.
        /// Example: Minimum 0 and Value 0, Down sets -1, the handler resets it to 0. Changing
        /// Minimum or Maximum alone does not clamp an existing Value.
        /// </summary>
        static void Value_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            var udControl = obj as uIntegerUpDown;
            if (( int )e.NewValue < udControl.Minimum) {
                udControl.SetValue(e.Property, udControl.Minimum);
            } else if (( int )e.NewValue > udControl.Maximum) {
                udControl.SetValue(e.Property, udControl.Maximum);
            }
        }
        #endregion

        #region    *** 最小值 ***
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
                            "Minimum", typeof(int), typeof(uIntegerUpDown), new UIPropertyMetadata(int.MinValue));

        public int Minimum {
            get { return ( int )this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }
        #endregion

        #region 最大值
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
                           "Maximum", typeof(int), typeof(uIntegerUpDown), new UIPropertyMetadata(int.MaxValue));

        public int Maximum {
            get { return ( int )this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }
        #endregion

        /// <summary>
        /// Exposes ValueProperty to callers that work through IAutoBinding.
        /// </summary>
        public DependencyProperty GetValueProperty() {
            return ValueProperty;
        }

        static uIntegerUpDown() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uIntegerUpDown), new FrameworkPropertyMetadata(typeof(uIntegerUpDown)));

        }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // The template must supply all three named parts; a missing button leaves its property
            // null and the handler wiring below throws.
            PART_TextBox = this.GetTemplateChild("PART_TextBox") as TextBox;
            PART_Up = this.GetTemplateChild("PART_Up") as Button;
            PART_Down = this.GetTemplateChild("PART_Down") as Button;

            PART_Up.Click += (a, b) => {
                Value += 1;
            };
            PART_Down.Click += (a, b) => {
                Value -= 1;
            };

            TextBoxBehavior.SetOnlyNumber(PART_TextBox, true);
            TextBoxBehavior.SetSelectAllTextOnFocus(PART_TextBox, true);
            TextBoxBehavior.SetUpdateSourceByReturn(PART_TextBox, true);
        }
    }
}

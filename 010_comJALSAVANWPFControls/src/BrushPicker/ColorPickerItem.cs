/*
 * A control that holds a color and lets the user edit it on mouse-up, either in a popup with a
 * ColorPicker and an OK/Cancel footer or in a modal window. SelectedColor is bound to the inner
 * picker's SelectedColor, so edits in the popup reach it while the user works. When the popup
 * opens, the current color is saved in OldColor. Cancel, or any close without Save, writes
 * OldColor back into the picker. OnPropertyChanged copies SelectedColor into EditValue and
 * SelectedColorString, and copies EditValue back into SelectedColor.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public class ColorPickerItem : Control
    {
        /// <summary>
        /// Chooses what a mouse-up does: None does nothing, Popup opens the in-place popup, and
        /// PopupWindow opens a modal window.
        /// </summary>
        public enum emSelecterType
        {
            None = 0, //无
            Popup = 1, //以下拉框
            PopupWindow = 2 //以窗体
        }
        static ColorPickerItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPickerItem), new FrameworkPropertyMetadata(typeof(ColorPickerItem)));
        }

        /// <summary>
        /// Defaults to DimGray and binds two-way by default, so the constructor's binding to the
        /// inner picker carries changes in both directions.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
                    DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPickerItem),
        new FrameworkPropertyMetadata(Colors.DimGray, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Filled by OnPropertyChanged each time SelectedColor changes, so it stays null until the
        /// first change.
        /// </summary>
        public static readonly DependencyProperty SelectedColorStringProperty =
                    DependencyProperty.Register("SelectedColorString", typeof(string), typeof(ColorPickerItem),
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty EditValueProperty =
                DependencyProperty.Register("EditValue", typeof(Color), typeof(ColorPickerItem),
                    new UIPropertyMetadata());

        public static readonly DependencyProperty IsEditingProperty =
                DependencyProperty.Register("IsEditing", typeof(bool), typeof(ColorPickerItem),
                    new UIPropertyMetadata(false));

        public emSelecterType SelecterType { get; set; }
        public ColorPicker PART_ColorPicker { get; set; }
        private Popup PART_Popup { get; set; }
        public ColorPickerItem()
        {
            // Popup is the default mode, so a new instance opens the in-place popup unless the
            // caller changes SelecterType.
            SelecterType = emSelecterType.Popup;
            PART_ColorPicker = new ColorPicker();
            uViewFooter footer = new uViewFooter() { Mode = uViewFooter.emMode.OkCancel };
            footer.ButtonClick += footer_ButtonClick;
            footer.DataContext = this;

            StackPanel tmpSPPopupContent = new StackPanel();
            tmpSPPopupContent.Margin = new Thickness(4, 0, 4, 4);
            tmpSPPopupContent.Children.Add(PART_ColorPicker);
            tmpSPPopupContent.Children.Add(footer);
            Border tmpDockPopupContent = new Border();
            tmpDockPopupContent.Child = tmpSPPopupContent;
            // Both resource lookups use the current application's resources, and the as casts give
            // null when a key is missing or is not a Brush.
            tmpDockPopupContent.Background = System.Windows.Application.Current.Resources["ControlBackground"] as Brush;
            tmpDockPopupContent.BorderBrush = System.Windows.Application.Current.Resources["ControlBorder"] as Brush;
            tmpDockPopupContent.BorderThickness = new Thickness(1);
            PART_Popup = new Popup();
            PART_Popup.Child = tmpDockPopupContent;
            PART_Popup.PlacementTarget = this;
            PART_Popup.StaysOpen = false;

            // Resetting ButtonState here stops a Save left over from an earlier session from
            // keeping an edit that was not saved this time.
            PART_Popup.Opened += (c, d) =>
            {
                IsEditing = true;
                OldColor = UIHelper.CloneParse(SelectedColor);
                footer.ButtonState = default(uViewFooter.emButton);
            };
            // StaysOpen is false, so a click outside also lands here. Unless ButtonState is Save,
            // the Close path runs and OldColor is restored.
            PART_Popup.Closed += (c, d) =>
            {
                IsEditing = false;
                if (footer.ButtonState == uViewFooter.emButton.Save) return;
                footer_ButtonClick(uViewFooter.emButton.Close);
            };

            MouseUp += ColorPickerItem_MouseUp;
            // Seeds the picker with this control's default before binding, so the binding's first
            // transfer from the picker keeps DimGray.
            PART_ColorPicker.SetValue(ColorPicker.SelectedColorProperty, SelectedColor);
            SetBinding(SelectedColorProperty, new Binding()
            {
                Path = new PropertyPath(ColorPicker.SelectedColorProperty),
                Source = PART_ColorPicker
            });
        }


        void ColorPickerItem_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (SelecterType == emSelecterType.Popup)
            {
                // Starts the edit from the current color.
                PART_ColorPicker.SetValue(ColorPicker.SelectedColorProperty, SelectedColor);
                PART_Popup.IsOpen = true;
                return;
            }
            if (SelecterType == emSelecterType.PopupWindow)
            {
                // The window path does not use the shared popup. It reads the result only when the
                // dialog returns true.
                PopupColorPicker tmpPopup = new PopupColorPicker();
                tmpPopup.InitParameters(SelectedColor);

                winWindow winWin = new winWindow(tmpPopup, winWindow.emWindowMode.OkCancel);

                if (winWin.ShowDialog())
                {
                    // Takes the first entry of absAppInfo.tmpVariables.Values as the chosen color.
                    SelectedColor = absAppInfo.tmpVariables.Values[0];
                }
            }
        }

        /// <summary>
        /// Save only closes the popup and keeps the picker's color. Any other button writes
        /// OldColor into the picker, and the binding carries it back to SelectedColor.
        /// </summary>
        void footer_ButtonClick(uViewFooter.emButton button)
        {
            if (button == uViewFooter.emButton.Save)
            {
                PART_Popup.IsOpen = false;
                return;
            }
            else
            {
                PART_ColorPicker.SetValue(ColorPicker.SelectedColorProperty, OldColor);
                PART_Popup.IsOpen = false;
            }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }


        public string SelectedColorString
        {
            get { return (string)GetValue(SelectedColorStringProperty); }
            set { SetValue(SelectedColorStringProperty, value); }
        }

        public Color EditValue
        {
            get { return (Color)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        /// <summary>
        /// 用于取消的时候用
        /// </summary>
        public Color OldColor { get; set; }

        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            set { SetValue(IsEditingProperty, value); }
        }


        /// <summary>
        /// The two branches sync without looping: setting SelectedColor to X sets EditValue to X,
        /// which sets SelectedColor to X again, and an equal value raises no further change.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == SelectedColorProperty)
            {
                SetValue(EditValueProperty, SelectedColor);
                // Color.ToString gives the #AARRGGBB form, for example "#FF696969" for DimGray.
                SetValue(SelectedColorStringProperty, SelectedColor.ToString());
                return;
            }
            if (e.Property == EditValueProperty)
            {
                SetValue(SelectedColorProperty, EditValue);
            }
        }
    }
}

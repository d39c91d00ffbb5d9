using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// Footer with a confirm and a cancel button. With ButtonState OKCancel the buttons report
    /// OK/Cancel, otherwise Save/Close; after a click ButtonState holds the button pressed.
    /// </summary>
    public class uViewFooter : ContentControl
    {
        public enum emMode { OkCancel }
        public enum emButton { None, OK, Cancel, Save, Close, OKCancel }

        public delegate void ButtonClickHandler(emButton button);
        public event ButtonClickHandler ButtonClick;

        public uViewFooter()
        {
            Button btnOK = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(4), IsDefault = true };
            Button btnCancel = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(4), IsCancel = true };
            btnOK.Click += (s, e) => Raise(ButtonState == emButton.OKCancel ? emButton.OK : emButton.Save);
            btnCancel.Click += (s, e) => Raise(ButtonState == emButton.OKCancel ? emButton.Cancel : emButton.Close);

            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            panel.Children.Add(btnOK);
            panel.Children.Add(btnCancel);
            Content = panel;
        }

        public emMode Mode { get; set; }

        public emButton ButtonState { get; set; }

        private void Raise(emButton button)
        {
            ButtonState = button;
            if (ButtonClick != null) ButtonClick(button);
        }
    }
}

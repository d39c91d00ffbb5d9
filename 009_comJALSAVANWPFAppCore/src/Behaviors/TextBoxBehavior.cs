/*
 * Attached bool properties that give a TextBox three opt-in behaviours: select all text on focus,
 * push the Text binding to its source on Enter, and block non-numeric keys. Each property's change
 * callback subscribes its handlers when the value becomes true and removes them when it becomes
 * false, so turning a behaviour off leaves no handler behind. The handlers are static, share no
 * state and read everything from the sender or event args.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Behaviors
{
    /// <summary>
    /// Class:		TextBoxBehavior
    /// Description:	
    /// TextBox의 Behavior 정의
    /// </summary>
    public class TextBoxBehavior
    {
        #region Public Method


        #region "SelectAllTextOnFocus"

        /// <summary>
        /// The default of false means no handlers are attached until XAML or code sets this to
        /// true.
        /// </summary>
        public static readonly DependencyProperty SelectAllTextOnFocusProperty =
            DependencyProperty.RegisterAttached("SelectAllTextOnFocus",
                typeof(bool), typeof(TextBoxBehavior),
                new UIPropertyMetadata(false, OnSelectAllTextOnFocusChanged));

        public static void SetSelectAllTextOnFocus(TextBox textBox, bool value)
        {
            textBox.SetValue(
                TextBoxBehavior.SelectAllTextOnFocusProperty,
                value);
        }

        private static void OnSelectAllTextOnFocusChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if (textBox == null)
                return;

            if (!(e.NewValue is bool))
                return;

            if ((bool)e.NewValue)
            {
                // The two handlers work as a pair. A click on an unfocused box is swallowed and
                // turned into a plain Focus() call, so the mouse never places the caret and the
                // selection made in GotFocus survives.
                textBox.GotFocus += SelectAll;
                textBox.PreviewMouseDown += IgnoreMouseButton;
            }
            else
            {
                textBox.GotFocus -= SelectAll;
                textBox.PreviewMouseDown -= IgnoreMouseButton;
            }
        }

        private static void SelectAll(object sender, RoutedEventArgs e)
        {
            // GotFocus is a routed event, so the element that actually took focus is read from
            // OriginalSource rather than sender; anything that is not a TextBox is ignored.
            TextBox textBox = e.OriginalSource as TextBox;
            if (textBox == null)
                return;

            textBox.SelectAll();
        }

        private static void IgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Once the box has keyboard focus, clicks pass through normally so the user can place
            // the caret or drag a selection.
            if (textBox == null || textBox.IsKeyboardFocusWithin)
                return;

            // Marking the press handled keeps the TextBox's own mouse handling from running on
            // this first click.
            e.Handled = true;
            textBox.Focus();
        }

        #endregion

        #region "UpdateSourceByReturn"

        public static readonly DependencyProperty UpdateSourceByReturnProperty =
            DependencyProperty.RegisterAttached("UpdateSourceByReturn",
                typeof(bool), typeof(TextBoxBehavior),
                new UIPropertyMetadata(false, UpdateSourceByReturnOnChanged));

        public static void SetUpdateSourceByReturn(TextBox textBox, bool value)
        {
            textBox.SetValue(
                TextBoxBehavior.UpdateSourceByReturnProperty,
                value);
        }

        private static void UpdateSourceByReturnOnChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if (textBox == null)
                return;

            if (!(e.NewValue is bool))
                return;

            if ((bool)e.NewValue)
            {
                textBox.KeyUp += UpdateSourceByReturn;
            }
            else
            {
                textBox.KeyUp -= UpdateSourceByReturn;
            }
        }

        private static void UpdateSourceByReturn(object sender, KeyEventArgs e)
        {
            //UpdateSourceTrigger="Default" 를 사용하면 TextProperty가 에러인경우 value가 update되지 않고 ReUpdate를 하게 되면 원래의 값으로 변경되고, EnterKey를 Process되지 않아 TextChage Event가 예측할 수 없음

            if (e.Key == Key.Return)
            {
                // This is null when Text has no binding, and then Enter does nothing here;
                // otherwise the current text is written to the source explicitly, whatever the
                // binding's UpdateSourceTrigger is.
                BindingExpression textProperty = BindingOperations.GetBindingExpression(sender as DependencyObject, TextBox.TextProperty);
                if (textProperty != null)
                    textProperty.UpdateSource();
            }
        }

        #endregion

        #region "OnlyNumber"
        public static readonly DependencyProperty OnlyNumberProperty =
                DependencyProperty.RegisterAttached("OnlyNumber",
                    typeof(bool), typeof(TextBoxBehavior),
                    new UIPropertyMetadata(false, OnOnlyNumberChanged));

        public static void SetOnlyNumber(TextBox textBox, bool value)
        {
            textBox.SetValue(TextBoxBehavior.OnlyNumberProperty, value);
        }

        private static void OnOnlyNumberChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if (textBox == null)
                return;

            if (!(e.NewValue is bool))
                return;

            if ((bool)e.NewValue)
            {
                // PreviewKeyDown tunnels before the TextBox processes the key, so handling it here
                // stops the key from being typed.
                textBox.PreviewKeyDown += textBox_PreviewKeyDown;
            }
            else
            {
                textBox.PreviewKeyDown -= textBox_PreviewKeyDown;
            }
        }

        private static void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ignores keys whose original source is some other element inside the box.
            if (!sender.Equals(e.OriginalSource))
                return;

            // IME composition, Tab focus moves and Enter always pass, so Enter still reaches
            // UpdateSourceByReturn when both behaviours are on.
            if (e.Key == Key.ImeProcessed ||
                e.Key == Key.Tab ||
                e.Key == Key.Return)
                return;

            // Any other key that TypeHelper.IsNumericKey rejects is marked handled and never
            // reaches the TextBox.
            if (!TypeHelper.IsNumericKey(e.Key))
            {
                e.Handled = true;
            }
        }
        #endregion


        #endregion
    }
}

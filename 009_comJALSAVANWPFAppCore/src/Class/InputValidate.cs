/*
 * Stops a TextBox from taking text that would not match a regex pattern. The pattern is set in the
 * attached Regex property. OnRegexChanged attaches two handlers to the box, one for typed
 * characters and one for pasted text. Both handlers call IsValid, which builds the text the box
 * would hold after the input and tests it against the pattern.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Input filter of a TextBox: text that would no longer match the pattern is refused while
    /// typing or pasting (attached property Regex).
    /// </summary>
    public static class InputValidate
    {
        /// <summary>
        /// The default is null, so no filter is active until a pattern is set. Each change calls
        /// OnRegexChanged.
        /// </summary>
        public static readonly DependencyProperty RegexProperty =
            DependencyProperty.RegisterAttached("Regex", typeof(string), typeof(InputValidate), new PropertyMetadata(null, OnRegexChanged));

        public static string GetRegex(DependencyObject obj)
        {
            return (string)obj.GetValue(RegexProperty);
        }

        public static void SetRegex(DependencyObject obj, string value)
        {
            obj.SetValue(RegexProperty, value);
        }

        /// <summary>
        /// Handlers are removed before they are added again, so changing the pattern never attaches
        /// them twice. Setting null only detaches them. An empty string still attaches them, and
        /// IsValid then accepts all input. Elements that are not a TextBox are ignored.
        /// </summary>
        private static void OnRegexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if (textBox == null) return;
            textBox.PreviewTextInput -= TextBox_PreviewTextInput;
            DataObject.RemovePastingHandler(textBox, TextBox_Pasting);
            if (e.NewValue == null) return;
            textBox.PreviewTextInput += TextBox_PreviewTextInput;
            DataObject.AddPastingHandler(textBox, TextBox_Pasting);
        }

        private static bool IsValid(TextBox textBox, string input)
        {
            string pattern = GetRegex(textBox);
            if (string.IsNullOrEmpty(pattern)) return true;
            // The input replaces the current selection. Example: with Text "12", SelectionStart 1,
            // SelectionLength 1 and input "9", the result is "19".
            string text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, input);
            // Regex.IsMatch succeeds on a match anywhere in the text, so the pattern must be
            // anchored (as "^\d*$") to judge the whole text.
            return Regex.IsMatch(text, pattern);
        }

        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!IsValid((TextBox)sender, e.Text)) e.Handled = true;
        }

        private static void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(typeof(string)) as string;
            // The paste is also cancelled when the clipboard data holds no string.
            if (text == null || !IsValid((TextBox)sender, text)) e.CancelCommand();
        }
    }
}

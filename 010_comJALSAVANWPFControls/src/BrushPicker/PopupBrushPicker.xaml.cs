/*
 * A dialog view for picking a brush. InitParameters loads a clone of the caller's brush, so edits
 * leave the original untouched. After loading, it answers cmdOK with a true result carrying the
 * selected brush, and cmdCancel with false.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// PopupBrushPicker.xaml 的交互逻辑
    /// </summary>
    public partial class PopupBrushPicker : View
    {
        public PopupBrushPicker()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            InItLoaded += PopupBrushPicker_InItLoaded;
        }

        public override void InitParameters(params object[] parameters)
        {
            // A first parameter that is null or not a Brush leaves the picker with no brush, and
            // an empty array throws.
            var tmpBrush = parameters[0] as Brush;
            cBrushPicker.SelectedBrush = tmpBrush?.Clone();
        }

        private void PopupBrushPicker_InItLoaded(View view, ViewHandler cViewHandler)
        {
            // Commands are subscribed only once the view handler is passed in on load.
            cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Names are compared case-sensitively, and any other command is ignored.
            if (cb.Name.Equals("cmdOK"))
            {
                cViewHandler.DialogResult(true, cBrushPicker.SelectedBrush);
                return;
            }
            if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
                return;
            }
        }
    }
}

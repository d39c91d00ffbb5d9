/*
 * Dialog view for choosing one color: the caller's first parameter seeds the embedded picker, and
 * once loaded the view answers its handler's commands, closing with the chosen color on cmdOK or
 * with a false result on cmdCancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// Interaction logic for PopupColorPicker.xaml
    /// Params
    /// 0 Color
    /// </summary>
    public partial class PopupColorPicker : View
    {
        public PopupColorPicker()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            // Command wiring waits for InItLoaded because that event supplies the view handler the
            // commands arrive through.
            this.InItLoaded += new InItLoadedHandler(PopupColorPicker_InItLoaded);
        }

        public override void InitParameters(params object[] parameters)
        {
            // An empty parameter array or a first parameter that is not a Color makes this line
            // throw.
            System.Windows.Media.Color c = (System.Windows.Media.Color)parameters[0];
            cColorPicker.SelectedColor = c;
        }

        void PopupColorPicker_InItLoaded(View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new com.JALSAVAN.WPF.AppCore.Class.ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }

        void cViewHandler_ExecuteCommand(com.JALSAVAN.WPF.AppCore.Class.ModelBase mb, com.JALSAVAN.WPF.AppCore.Class.CommandBase cb, object parameter)
        {
            // Command names other than these two are ignored.
            if (cb.Name.Equals("cmdOK"))
            {
                this.cViewHandler.DialogResult(true, this.cColorPicker.SelectedColor);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }
    }
}

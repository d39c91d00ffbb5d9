/*
 * Provides window-chrome commands: minimize, maximize toggle and close act on the window given to
 * the constructor. Each CommandBase is created with a name, and the model's ExecuteCommand handler
 * dispatches on that name.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Models
{
    public class ModelWindowTooltab : ModelBase
    {
        private Window window;

        public CommandBase cmdMinimize { get; set; }
        public CommandBase cmdMaximize { get; set; }
        public CommandBase cmdClose { get; set; }

        

        public ModelWindowTooltab( Window win )
        {
            window = win;

            cmdMinimize = new CommandBase(this, "cmdMinimize");
            cmdMaximize = new CommandBase(this, "cmdMaximize");
            cmdClose = new CommandBase(this, "cmdClose");

            this.ExecuteCommand += new ExecuteCommandHandler(ModelWindowTooltab_ExecuteCommand);
        }

        void ModelWindowTooltab_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Name == "cmdMinimize")
            {
                window.WindowState = System.Windows.WindowState.Minimized;
            }
            else if (cb.Name == "cmdMaximize")
            {
                // Maximized returns to Normal; any other state, Minimized included, becomes
                // Maximized.
                window.WindowState = window.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            }
            else if (cb.Name == "cmdClose")
            {
                window.Close();
            }
        }
    }
}

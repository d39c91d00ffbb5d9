/*
 * Dialog view that shows a visual beside a property grid for editing an object, then returns the
 * result. InitParameters fills both parts. The InItLoaded handler subscribes to the view handler's
 * commands, and cmdOK or cmdCancel closes the dialog through DialogResult.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.Controls;

    public partial class ViewSubPropertySettings : View
    {
        public ViewSubPropertySettings() : base()
        {
            this.InitializeComponent();
            this.InitThis();
        }

        /// <summary>
        /// Both references are cleared before base disposal, so the view stops holding the visual
        /// and the edited object.
        /// </summary>
        public override void Dispose()
        {
            this.ElementVisual.Visual = null;
            cPropertyGrid.SelectedObject = null;
            base.Dispose();
        }
        private class ThisModel : ModelBase
        {
            public ThisModel()
                : base()
            {
            }

        }

        private ThisModel thisModel
        {
            get
            {
                return (ThisModel)this.Model;
            }
        }

        private void InitThis()
        {
            this.Model = new ThisModel();

            this.InItLoaded += new View.InItLoadedHandler(ViewSubPropertySettings_InItLoaded);
        }


        void ViewSubPropertySettings_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            // The command subscription waits for InItLoaded, which supplies the view handler.
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }

        /// <summary>
        /// Expects at least three items, otherwise an IndexOutOfRangeException is thrown. Index 1
        /// is shown only if it is a Visual, since the as cast yields null otherwise, and index 2
        /// becomes the grid's selected object.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            object oType = parameters[0];

            object oVisual = parameters[1];

            object oSelectObject = parameters[2];

            ElementVisual.Visual = oVisual as Visual;
            this.cPropertyGrid.SelectedObject = oSelectObject;
        }

        void cViewHandler_ExecuteCommand(com.JALSAVAN.WPF.AppCore.Class.ModelBase mb, com.JALSAVAN.WPF.AppCore.Class.CommandBase cb, object parameter)
        {
            // OK returns true with the grid's current selected object and Cancel returns false;
            // other command names are ignored.
            if (cb.Name.Equals("cmdOK"))
            {
                base.cViewHandler.DialogResult(true, cPropertyGrid.SelectedObject);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                base.cViewHandler.DialogResult(false);
            }
        }

    }
}

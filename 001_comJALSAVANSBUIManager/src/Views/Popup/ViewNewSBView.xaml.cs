/*
 * Popup that collects a name, description, width and height for a new designer view, then opens
 * the view editor with those values. On load the size fields default to the primary screen's width
 * and height. On OK the input is validated first, the editor is created, and its designer's view
 * object receives the entered values before the popup closes with true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Views.SBView;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    public partial class ViewNewSBView : View
    {
        public ViewNewSBView()
        {
            this.InitializeComponent();

            this.InitThis();            
        }

        private void InitThis()
        {
            this.Model = new ThisModel();

            this.InItLoaded += new InItLoadedHandler(ViewNewSBView_InItLoaded);
        }

        private void ViewNewSBView_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            // Default size is the full primary screen, for example 1920 by 1080 on such a display.
            cViewHandler["Width"] = SystemParameters.PrimaryScreenWidth;
            cViewHandler["Height"] = SystemParameters.PrimaryScreenHeight;
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // Validation failure leaves the popup open without creating an editor.
                if (!this.cViewHandler.ValidateData(true).IsSuccess)
                {
                    return;
                }

                // The editor is created before the values are copied, because the SB_View being
                // set belongs to its designer.
                ViewSBViewEdit svwEdit = PrjActions.ViewEdit(null, true);
                SB_View cSBView = svwEdit.sbDesignerView.DsnPropertyEx;
                cSBView.Name = this.cViewHandler.Str("ViewName");
                cSBView.Description = this.cViewHandler.Str("Description");
                cSBView.Width = this.cViewHandler.Dbl("Width");
                cSBView.Height = this.cViewHandler.Dbl("Height");

                this.cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }

        private ThisModel thisModel
        {
            get
            {
                return (ThisModel)this.Model;
            }
        }

        private class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }
        }
    }
}

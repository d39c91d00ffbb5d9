/*
 * Shows the signed-in user's views in a list box and loads the selected one into a designer
 * through a ModelSBViewEdit. All wiring waits for InItLoaded, because that is when the ViewHandler
 * is handed in. The Clear command tears down both the model and the designer, then rebuilds the
 * designer's controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Manager.Models;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.UI.Manager
{
    public partial class ViewDisposeTest : View
    {
        public ModelSBViewEdit sbViewModel;

        public ViewDisposeTest()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            // Setup is deferred to this handler because the ViewHandler needed for command routing
            // only arrives with InItLoaded.
            InItLoaded += new View.InItLoadedHandler(ViewDisposeTest_InItLoaded);
        }

        private void ViewDisposeTest_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            sbViewModel = new ModelSBViewEdit();
            // Binds the model to the designer control, so a later LoadView renders into
            // sbDesignerView.
            sbViewModel.SetDesignerView(sbDesignerView);

            System.Data.DataTable dataTable = SBDataContext.GetUserViewList(LoginManager.UserID);
            // Rows show the "Name" column and carry the "ID" column as value; that ID string is
            // what the selection handler passes to LoadView.
            cListBox.FillSelector(dataTable.ToIpList("Name", "ID"));
            cListBox.SelectionChanged += new SelectionChangedEventHandler(cListBox_SelectionChanged);
        }

        private void cListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            sbViewModel.LoadView(cListBox.GetIpValue().ToString());
        }

        public override void InitParameters(params object[] parameters)
        {

        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                this.cViewHandler.ValidateData(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
            }
            else if (cb.Name.Equals("cmdClear"))
            {
                // The model is disposed before the designer. The designer is then disposed and
                // re-initialized, so the same control instance is ready for the next selection.
                sbViewModel.Dispose();

                sbDesignerView.Dispose();
                sbDesignerView.InitControls();
            }
        }
    }
}

/*
 * Preview page that shows a saved view in display mode. InitParameters stores the view ID in a
 * minimal model, and the loaded handler then asks cSBViewer to load that view.
 */
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBView
{
    /// <summary>
    /// Interaction logic for ViewSBViewPreview.xaml
    /// </summary>
    public partial class ViewSBViewPreview : View
    {
        public ViewSBViewPreview()
        {
            InitializeComponent();
            InitThis();
        }
        private void InitThis()
        {
            this.Model = new ThisModel();
            this.InItLoaded += new InItLoadedHandler(ViewSBViewPreview_InItLoaded);
        }
        void ViewSBViewPreview_InItLoaded(View view, ViewHandler cViewHandler)
        {
                // Loading is queued at Input priority, which ranks below layout and render. It
                // therefore runs after the page's pending layout and render work rather than
                // inside the loaded callback.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(
                delegate
                {
                    cSBViewer.LoadView(thisModel.ViewID,com.JALSAVAN.WPF.Controls.UIDesigner.DsnElementMode.Show);
                }));
            
        }
        public override void InitParameters(params object[] parameters)
        {
            thisModel.ViewID = parameters[0] as string;
        }
        private ThisModel thisModel { get { return ((ThisModel)this.Model); } } 
        #region ThisModel Model

        /// <summary>
        /// Holds only the view ID between InitParameters and the deferred load.
        /// </summary>
        private class ThisModel : ModelBase
        {
            #region Properties
            public string ViewID { get; set; }
            #endregion

            public ThisModel()
            {

            }
        }
        #endregion
    }
}

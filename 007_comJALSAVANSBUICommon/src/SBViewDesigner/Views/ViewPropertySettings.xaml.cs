/*
 * Dialog view that shows a property grid for one object and reports the user's choice.
 * InitParameters puts the first parameter into the grid. Once InItLoaded supplies the view
 * handler, its commands are watched: cmdOK closes with true and the object in the grid, and
 * cmdCancel closes with false.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Views
{
	public partial class ViewPropertySettings : View
	{
        #region << 共用过程 >>
           
        public ViewPropertySettings()
		{
			this.InitializeComponent();
            this.InitThis();
		}

        public override void Dispose()
        {
            // The grid's selection is cleared before base disposal, so the grid no longer refers
            // to the element it was editing.
            cPropertyGrid.SelectedObject = null;
            base.Dispose();
        }

        #endregion

        #region << 界面逻辑 >>

        private ThisModel thisModel { get { return (ThisModel)Model; } }

        #endregion

        #region << 静态过程 >>

        private class ThisModel : ModelBase
        {
            public ThisModel() { }
        }

        private void InitThis()
        {
            Model = new ThisModel();
            // Command handling is attached only when InItLoaded provides the view handler, so
            // commands cannot be handled before that point.
            InItLoaded += new InItLoadedHandler(ViewPropertySettings_InItLoaded);
        }
        private void ViewPropertySettings_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }
        public override void InitParameters(params object[] parameters)
        {
            // Only the first parameter is read. An empty parameter array throws an index exception
            // here.
            object sbElement = parameters[0];

            cPropertyGrid.SelectedObject = sbElement;
        }
        #endregion


        #region << 命令过程 >>
        /// <summary>
        /// Commands are matched by name, and any name other than cmdOK or cmdCancel is ignored.
        /// </summary>
        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // Returns the object currently in the grid. The grid edits properties of that
                // object directly, so the caller gets the edited object back.
                cViewHandler.DialogResult(true, cPropertyGrid.SelectedObject);
                return;
            }
            if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
                return;
            }
        }
        #endregion
    }
}

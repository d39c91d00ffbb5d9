/*
 * Test view that, once loaded, lists the current user's views by name and loads the selected one
 * into the embedded viewer in Show mode. Toolbar commands either validate the handler's data or
 * close the view currently shown.
 */
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Viewer
{
	/// <summary>
	/// 元件說明
	/// </summary>
	public partial class ViewDisposeTest : View
	{
		#region -----═════════════  属性与字段  ══════════════-----

		#endregion

		#region -----═════════════  建构与销毁  ══════════════-----
		public ViewDisposeTest()
		{
			InitializeComponent();
			InitThis();
		}
		private void InitThis()
		{
			InItLoaded += ViewDisposeTest_InItLoaded;
		}
		private void ViewDisposeTest_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
			var dt = SBDataContext.GetUserViewList(LoginManager.UserID);
			// Items display the Name column and carry the ID column as their value, which the
			// selection handler reads back as the view ID.
			cListBox.FillSelector(dt.ToIpList("Name", "ID"));
			// Subscribed only after filling, so a selection change raised while the list is filled
			// does not load a view.
			cListBox.SelectionChanged += cListBox_SelectionChanged;
		}
		public override void Dispose()
		{
			base.Dispose();
		}
		void cListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			string viewID = cListBox.GetIpValue().ToString();
			cSBViewer.LoadView(viewID, DsnElementMode.Show);
		}
		#endregion

		#region -----═════════════  滙出属性与方法  ══════════════-----

		public override void InitParameters(params object[] parameters)
		{

		}

		#endregion

		#region -----═════════════  事件  ══════════════-----


		private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
				cViewHandler.ValidateData(true);
			}
			else if (cb.Name.Equals("cmdCancel"))
			{

			}
			else if (cb.Name.Equals("cmdClear"))
			{
				// cmdClear closes the loaded view, while cmdCancel does nothing.
				cSBViewer.CurrentViewClose();
			}
		}
		#endregion

		#region -----═════════════  实作函式  ══════════════-----

		#endregion
	}
}

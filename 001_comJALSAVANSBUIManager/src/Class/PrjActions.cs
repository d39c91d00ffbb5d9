/*
 * Static helpers that open, save, preview, share and copy views. Most helpers build a view through
 * PrjFactory and host it in a winWindow. ViewEdit keeps one edit tab in the shared tabbed view: it
 * reuses and reloads that tab, or creates it. ViewSaveAs reads the name and description chosen in
 * its dialog, clones the source view's config under a new ID, copies the thumbnail, creates the
 * config on the server, and then calls ViewEdit so an open edit tab shows the copy.
 */
using System;
using System.Data;

using com.JALSAVAN.WPF.AppCore.Controls;
using static com.JALSAVAN.WPF.AppCore.Controls.uTabbedView;
using com.JALSAVAN.WPF.AppCore.Class;

using com.JALSAVAN.SB.UI.Manager.Views.SBView;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Image;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;

namespace com.JALSAVAN.SB.UI.Manager.Class {
	public static class PrjActions {
		/// <summary>
		/// The edit tab is found by the ViewSBViewEdit type name. When none exists, a new view is
		/// built, loaded with viewID and added as a tab. Otherwise the existing view is reused and
		/// its tab is selected. The wait indicator opened here is closed after either branch.
		/// </summary>
		public static ViewSBViewEdit ViewEdit(string viewID, bool IsNewView = false) {
			int nWait = WaitHelper.WaitStart("View Loading...");
			ViewSBViewEdit vse = null;

			ViewItemModel vim = AppInfo.cTabbedView.GetViewItemModel(typeof(ViewSBViewEdit).Name);
			if(vim == null) {
				vse = PrjFactory.View(PrjFactory.emView.ViewSBViewEdit) as ViewSBViewEdit;
				vse.LoadView(viewID);

				AppInfo.cTabbedView.AddView(vse);
			}
			else {
				vse = vim.View as ViewSBViewEdit;
				// A null viewID always reloads the tab. An ID equal to the one already shown skips
				// LoadView, so the tab keeps its current state.
				if(viewID == null || !viewID.Equals(vse.modelSBViewEdit.ViewID))
					vse.LoadView(viewID);
				AppInfo.cTabbedView.SelectedItem = vim;
			}

			WaitHelper.WaitEnd(nWait);
			return vse;
		}
		public static void ViewSave(ViewSBViewEdit viewSBViewEdit) {
			// A null editor makes this a no-op, so callers may pass an edit view that is not open.
			if(viewSBViewEdit == null)
				return;

			viewSBViewEdit.ActCmdSave();
		}
		public static void ViewShared(string viewID) {
			// The sharing settings view is shown modally for the given view ID.
			View view = PrjFactory.View(PrjFactory.emView.ViewSBViewSharedSetting, viewID);
			winWindow winWin = new winWindow(view);
			winWin.ShowDialog();
		}
		public static void ViewPreview(ViewSBViewEdit viewSBViewEdit) {
			viewSBViewEdit.ActCmdPreview();
		}
		public static void ViewPreview(string viewID) {
			View view = PrjFactory.View(PrjFactory.emView.ViewSBViewPreview, viewID);
			winWindow winWin = new winWindow(view);
			// Unlike the sharing window, the preview window is opened with transparency turned
			// off.
			winWin.AllowsTransparency = false;
			winWin.ShowDialog();
		}
		public static void ViewPrint(string viewID) {
			WindowsHelper.MsgBox준비중();
		}
		public static void ViewPreviewData(string datasetID) {
			// Fetches preview data for the dataset, passing 0 as the second argument, and shows it
			// with the DataTable overload.
			ViewPreviewData(SBDataContext.GetPreviewDataByDatasetID(datasetID, 0));
		}
		public static void ViewPreviewData(DataTable dataTable) {
			com.JALSAVAN.WPF.Infragistics.Views.ViewDataTableViewer view = new WPF.Infragistics.Views.ViewDataTableViewer();
			view.InitParameters("Preview Data", dataTable);

			winWindow winWin = new winWindow(view);
			// Show is non-modal, so this returns at once and several data previews can stay open
			// together.
			winWin.Show();
		}
		public static bool ViewSaveAs(string viewID) {
			bool bResult = false;

			DataRow drConfig = SBDataContext.GetConfigDataRow(CONFIG_TYPE.View, viewID);
			// The save-as dialog is seeded with the source view's current Name and Description
			// from its config row.
			View view = PrjFactory.View(PrjFactory.emView.ViewSaveAsSBView, DataHelper.Str(drConfig, "Name"), DataHelper.Str(drConfig, "Description"));
			winWindow winWin = new winWindow(view);
			// Nothing is copied unless the dialog returns true, and in that case the result stays
			// false.
			if(winWin.ShowDialog())
			{
				int nWait = WaitHelper.WaitStart();
				try
				{
					// The save-as dialog hands the chosen name and description back through the
					// shared temporary variables, in that order, not through a return value.
					string Name = TypeHelper.Str(absAppInfo.tmpVariables.Values[0]);
					string Desc = TypeHelper.Str(absAppInfo.tmpVariables.Values[1]);

					com.JALSAVAN.SB.Biz.Config.View vConfig = (SBDataContext.GetConfig(CONFIG_TYPE.View, viewID)) as com.JALSAVAN.SB.Biz.Config.View;
					// If the stored config is missing or is not a View config, nothing is saved
					// and false is returned.
					if(vConfig == null)
						bResult = false;
					else {
						com.JALSAVAN.SB.Biz.Config.View vConfigNew = new com.JALSAVAN.SB.Biz.Config.View();
						vConfigNew.Name = Name;
						vConfigNew.Description = Desc;
						vConfigNew.Creator = LoginData.UserID;
						vConfigNew.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

						// View복사
						vConfigNew.Properties = vConfig.Properties;
						// The properties taken from the source are then given the new view's ID,
						// Name and Description, so they describe the copy.
						vConfigNew.Properties.Set("ID", vConfigNew.ID);
						vConfigNew.Properties.Set("Name", vConfigNew.Name);
						vConfigNew.Properties.Set("Description", vConfigNew.Description);
						vConfigNew.Elements = vConfig.Elements;
						vConfigNew.ElementGroups = vConfig.ElementGroups;

						// 이미지 복사
						string strThumbnailPathSrc = ImageManager.LocalPath + @"ViewThumb\" + vConfig.ID + ".png";
						string strThumbnailPathDst = ImageManager.LocalPath + @"ViewThumb\" + vConfigNew.ID + ".png";
						FileHelper.FileCopy(strThumbnailPathSrc, strThumbnailPathDst);
						SBDataContext.SaveImage(ImageHelper.IMAGE_TYPE.ViewThumb, null, strThumbnailPathDst);

						// 복사한 View Config정보를 서버에 저장
						bResult = SBDataContext.CreateConfig(CONFIG_TYPE.View, vConfigNew);

						// View 수정창이 오픈중이라면 새 View정보 로딩
						if(bResult && AppInfo.cTabbedView.GetViewItemModel(typeof(ViewSBViewEdit).Name) != null)
							ViewEdit(vConfigNew.ID, false);
					}
				}
				catch(Exception ex) {
					// An exception is shown to the user. bResult keeps its last value, so if the
					// failure comes after CreateConfig returned true, for example inside ViewEdit,
					// the method still returns true.
					WindowsHelper.MsgExceptionCatch(ex);
				}
				finally
				{
					// The finally block closes the wait indicator on success and on failure.
					WaitHelper.WaitEnd(nWait);
				}
			}

			return bResult;
		}
	}
}

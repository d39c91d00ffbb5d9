/*
 * Dialog that configures automatic view switching. The left list shows each of the logged-in
 * user's views with a thumbnail, and the right list holds the ordered views to cycle through. Both
 * lists and the interval are filled from the stored switch-view config when the private model is
 * built. Views reach the right list by double-click or by a copy drag, can be reordered by a move
 * drag or removed, and OK saves the interval and the ordered view IDs.
 */
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Viewer.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace com.JALSAVAN.SB.UI.Viewer.Views
{
	/// <summary>
	/// 元件說明
	/// </summary>
	public partial class ViewAutoShowSetting : View
	{
		#region -----═════════════  属性与字段  ══════════════-----
		private ThisModel thisModel { get { return (ThisModel)Model; } }
		#endregion

		#region -----═════════════  建构与销毁  ══════════════-----
		public ViewAutoShowSetting()
		{
			InitializeComponent();
			InitThis();
		}

		private void InitThis()
		{
			Model = new ThisModel();
			cListBoxViewList.FillSelector(thisModel.IpViewList);
			cListBoxSettingViews.FillSelector(thisModel.IpSettingViews);

			cListBoxViewList.SelectedItemDoubleClick += cListBoxViewList_SelectedItemDoubleClick;
			cListBoxSettingViews.RemoveItem += cListBoxSettingViews_RemoveItem;
			cListBoxSettingViews.Drop += cListBoxSettingViews_Drop;

			InItLoaded += ViewAutoShowSetting_InItLoaded;
		}

		private void ViewAutoShowSetting_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
			if (thisModel.Interval > 0)
			{// 負值或0時不帶入
				cViewHandler["Interval"] = thisModel.Interval;
			}
		}

		private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
				ActCmdOK();
			}
			else if (cb.Name.Equals("cmdCancel"))
			{
				cViewHandler.DialogResult(false);
			}
		}



		#endregion

		#region -----═════════════  滙出属性与方法  ══════════════-----

		#endregion

		#region -----═════════════  事件  ══════════════-----
		private void cListBoxViewList_SelectedItemDoubleClick(uListBox sender, object SelectedItem)
		{
			// The limit is checked first, so once AppInfo.MAXViewHistoryCount items are present
			// even a duplicate gets the limit message.
			if (thisModel.IpSettingViews.Count >= AppInfo.MAXViewHistoryCount)
			{
				string msg = string.Format(Lang.Common_Popup_NotAdd_Desc, AppInfo.MAXViewHistoryCount);
				WindowsHelper.MsgBox(Lang.Common_Popup_NotAdd_Msg, msg);
				return;
			}

			IpWithImage ip = SelectedItem as IpWithImage;
			if (ip == null) { return; }

			int count = thisModel.IpSettingViews.Where(p => p.Value.Equals(ip.Value)).Count();
			if (count > 0) // 已存在不可加入
			{
				WindowsHelper.MsgBox(Lang.Common_Popup_Exist_Msg);
				return;
			}

			// Adds a fresh copy so the setting list holds its own item objects, separate from
			// those in the view list.
			thisModel.IpSettingViews.Add(new IpWithImage(ip.Display, ip.Value, ip.ImageSource));
		}

		private void ViewsListBoxItemLoaded(object sender, RoutedEventArgs e)
		{
			ListBoxItem item = sender as ListBoxItem;
			// Detaches itself first because Loaded can fire again when an item re-enters the
			// visual tree, so a reloaded item does not get a second UIDrag.
			item.Loaded -= ViewsListBoxItemLoaded;
			// View-list items start drags with the Copy effect, which the setting list's drop
			// handler treats as an add.
			new UIDrag(item, item.DataContext, false, false, DragDropEffects.Copy);
		}

		private void cListBoxSettingViews_RemoveItem(uListBox sender, object SelectedItem)
		{
			thisModel.IpSettingViews.Remove(SelectedItem as ItemPairs);
		}

		private void cListBoxSettingViews_Drop(object sender, DragEventArgs e)
		{
			FrameworkElement targetItem = e.OriginalSource as FrameworkElement;
			// When the drop lands outside an item, the data context is not an IpWithImage and
			// targetData is null.
			IpWithImage targetData = targetItem.DataContext as IpWithImage;
			IpWithImage sourceData = e.Data.GetData(typeof(IpWithImage)) as IpWithImage;
			// A Copy drop comes from the view list: it passes the limit and duplicate checks,
			// appends a copy and, if it was dropped on an item, reorders relative to that item
			// through Move. A Move drop comes from the setting list's own items and only reorders.
			if (e.AllowedEffects == DragDropEffects.Copy)
			{
				if (thisModel.IpSettingViews.Count >= AppInfo.MAXViewHistoryCount)
				{
					string msg = string.Format(Lang.Common_Popup_NotAdd_Desc, AppInfo.MAXViewHistoryCount);
					WindowsHelper.MsgBox(Lang.Common_Popup_NotAdd_Msg, msg);
					return;
				}

				// 排除重複項目
				foreach (ItemPairs temp in thisModel.IpSettingViews)
				{
					// Unlike a double-click, a duplicate drop is ignored without a message.
					if (temp.Value.Equals(sourceData.Value)) { return; } // 已存在不可加入
				}
				// 處理複製
				sourceData = new IpWithImage(sourceData.Display, sourceData.Value, sourceData.ImageSource);
				thisModel.IpSettingViews.Add(sourceData);
				if (targetData != null)
				{
					thisModel.IpSettingViews.Move(targetData, sourceData); // 重新排序
				}
			}
			else if (e.AllowedEffects == DragDropEffects.Move)
			{
				// 處理移動
				thisModel.IpSettingViews.Move(targetData, sourceData); // 重新排序
			}
		}

		private void SettingViewsListBoxItemLoaded(object sender, RoutedEventArgs e)
		{
			ListBoxItem item = sender as ListBoxItem;
			item.Loaded -= SettingViewsListBoxItemLoaded;
			item.AllowDrop = true;
			// Setting items are both drop targets and Move drag sources, which lets the list be
			// reordered by dragging.
			new UIDrag(item, item.DataContext, true, false, DragDropEffects.Move);

			item.DragEnter += (s, args) =>
			{
				item = s as ListBoxItem;
				Border border = item.GetChildByName("PART_Border") as Border;
				// A 3-pixel left border marks the item being dragged over; leaving or dropping
				// resets it to zero.
				border.BorderThickness = new Thickness(3, 0, 0, 0);
			};
			item.DragLeave += (s, args) =>
			{
				item = s as ListBoxItem;
				Border border = item.GetChildByName("PART_Border") as Border;
				border.BorderThickness = new Thickness(0);
			};
			item.Drop += (s, args) =>
			{
				item = s as ListBoxItem;
				Border border = item.GetChildByName("PART_Border") as Border;
				border.BorderThickness = new Thickness(0);
			};
		}

		#endregion

		#region -----═════════════  实作函式  ══════════════-----

		// 確定
		private void ActCmdOK()
		{
			// === handle ===
			// 更新間隔時間
			thisModel.Interval = cViewHandler.Int("Interval");

			// 加入設定檔中
			bool isSuccess = SBDataContext.SetSwitchViewConfig(
				thisModel.Interval, thisModel.IpSettingViews.Select(p => p.Value.ToString()));

			// 關閉視窗
			if (!isSuccess) { return; }
			// Reached only when SetSwitchViewConfig succeeds after saving the field's interval and
			// the view IDs in list order; on failure the dialog stays open.
			cViewHandler.DialogResult(true);
		}
		#endregion

		#region -----═════════════  内部使用类别  ══════════════-----
		class ThisModel : ModelBase, IFMenuCommand
		{
			#region -----═════════════  建构与销毁  ══════════════-----
			public ThisModel()
			{
				IpViewList = new IpList();
				IpSettingViews = new IpList();
				// The view list must load first, because LoadSettingViews looks up each configured
				// view in it.
				this.LoadSBViewList();
				this.LoadSettingViews();
			}


			private void LoadSBViewList()
			{
				IpViewList.Clear();
				DataTable dt = SBDataContext.GetUserViewList(LoginData.UserID);
				foreach (DataRow row in dt.Rows)
				{
					var ip = new IpWithImage();
					ip.Display = row.Str("Name");
					ip.Value = row.Str("ID");

					// The thumbnail path is LocalPath, then ViewThumb\, then the view ID and .png,
					// so ID 12 gives ViewThumb\12.png under LocalPath.
					string pt = ImageManager.LocalPath + @"ViewThumb\" + row.Str("ID") + ".png";
					ip.ImageSource = pt.PathToImageSource(true);

					IpViewList.Add(ip);
				}
			}

			private void LoadSettingViews()
			{
				IpSettingViews.Clear();

				// 取得設定檔
				SwitchViews config = SBDataContext.GetSwitchViewConfig();
				// With no config the setting list stays empty and Interval keeps its default of 0.
				if (config.IsNullEmpty()) { return; }

				// config
				this.Interval = TypeHelper.c.Int(config.Interval, 0);
				foreach (var item in config.Items)
				{
					SwitchView sv = item.Value as SwitchView;
					IEnumerable<ItemPairs> ips = IpViewList.Where(p => p.Value.Equals(sv.View));
					// Configured views missing from the user's view list are dropped, and matches
					// are copied, so the two lists never share item objects.
					if (ips.Count() >= 1)
					{
						IpWithImage ip = ips.First() as IpWithImage;
						IpSettingViews.Add(new IpWithImage(ip.Display, ip.Value, ip.ImageSource));
					}
				}
			}


			#endregion

			#region -----═════════════  滙出属性与方法  ══════════════-----
			public IpList IpViewList { get; set; }

			public IpList IpSettingViews { get; set; }

			public int Interval { get; set; }

			#endregion
			#region -----═════════════  选单官能  ══════════════-----

			public FMenuItems MenuItems { get; set; }

			#endregion
		}
		#endregion
	}
}

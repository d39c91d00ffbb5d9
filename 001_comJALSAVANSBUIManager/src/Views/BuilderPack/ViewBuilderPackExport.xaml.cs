/*
 * Shows an export dialog in which the user picks configuration items and images and writes them to
 * a .bpk file. When the view loads, it hooks the command handler, creates the helper that holds
 * the picks, and fills the grid with the helper's category table plus a Select button column. Each
 * Select button opens a picker that matches its row's Type. Items confirmed there are read from
 * the shared tmpVariables slot, added to the helper, and the grid is reloaded. OK exports once the
 * helper reports something to export, and Cancel closes the dialog with false.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Infragistics.Windows.DataPresenter;
using Microsoft.Win32;

using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.Interface;


namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
	/// <summary>
	/// ViewBuilderPackExport.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ViewBuilderPackExport : View
	{
		#region Member
		/// <summary>
		/// Holds the picks gathered over every Select click, and it is what Export writes out. It
		/// is created in the loaded handler, so nothing may use it before the view loads.
		/// </summary>
		BuilderPackHelper		builderPackHelper;
		#endregion


		#region Constructor
		public ViewBuilderPackExport()
		{
			InitializeComponent();
			// Only registers the loaded handler; the helper and the grid are set up later, when
			// the view loads.
			InitThis();
		}
		#endregion



		#region Init ( Load / Set )
		void InitThis()
		{
			// view
			InItLoaded += new InItLoadedHandler(ViewBuilderPackExport_InItLoaded);
		}

		void ViewBuilderPackExport_InItLoaded(View view, ViewHandler cViewHandler)
		{
			// command
			cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

			// Must exist before LoadMainGridData runs, because that method reads the helper's
			// category table.
			builderPackHelper = new BuilderPackHelper();

			LoadMainGridData();
		}

		/// <summary>
		/// Ignores any parameters passed in.
		/// </summary>
		public override void InitParameters(params object[] parameters)
		{

		}
		#endregion




		#region cViewHandler Events ( KeyDown, ExecuteCommand, DialogResult )
		void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			// Dispatches on the command's name string; any other name does nothing.
			if (cb.Name.Equals("cmdOK"))				SaveBuilderPack();
			else if (cb.Name.Equals("cmdCancel"))		this.cViewHandler.DialogResult(false);
		}
		#endregion




		void btnSelect_Click(object sender, RoutedEventArgs e)
		{
			// The button sits inside a grid cell, so this climbs the visual tree to its record
			// presenter to find and select the clicked row.
			Infragistics.Windows.DataPresenter.DataRecordPresenter dr = Infragistics.Windows.Utilities.GetAncestorFromType(sender as System.Windows.DependencyObject, typeof(Infragistics.Windows.DataPresenter.DataRecordPresenter), false) as Infragistics.Windows.DataPresenter.DataRecordPresenter;
			dr.Record.IsSelected = true;

			// The record's index is used as a row index into the DataTable, which assumes the grid
			// shows rows in table order.
			int     index	= dr.Record.Index;
			string	type	= cDataGrid.DataTable.Rows[index]["Type"].ToString();
			
			if(type.Equals("Image") == false)
			{
				// Any Type other than "Image" must be a CONFIG_TYPE member name, or Enum.Parse
				// throws ArgumentException.
				CONFIG_TYPE		config_type = (CONFIG_TYPE)Enum.Parse(typeof(CONFIG_TYPE), type);
				View			view		= null;
				winWindow		window		= null;

				switch(config_type)
				{
					// View and Template rows open their own picker views with extra arguments;
					// every other config type opens the generic item picker.
					case CONFIG_TYPE.View :		view	= PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectView, builderPackHelper.GetConfigItemTableWithDB(config_type), true, "");			break;
					case CONFIG_TYPE.Template :	view	= PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectTemplate, builderPackHelper.GetConfigItemTableWithDB(config_type), builderPackHelper.Clone());					break;
					default :					view	= PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectItem, builderPackHelper.GetConfigItemTableWithDB(config_type));																break;
				}

				window	= new winWindow(view, winWindow.emWindowMode.OkCancel);

				if(window.ShowDialog() == true)
				{
					// The picker leaves its result in the first slot of the shared tmpVariables,
					// so it must be read right after the dialog closes with OK.
					List<ConfigItem> l_data = absAppInfo.tmpVariables.Values[0] as List<ConfigItem>;
                    if (l_data.Count > 0)
                    {
                        // Adds only a non-empty selection, then reloads the grid from the helper's
                        // updated category table.
                        builderPackHelper.AddConfig(config_type, l_data, true);
                        LoadMainGridData();
                    }
				}
			}
			else
			{
				// Image rows list local images of the Common type for the user's image theme
				// instead of querying stored config items.
				List<ImageListItem> l_Image = builderPackHelper.GetImageListWithLocal(ImageHelper.IMAGE_TYPE.Common.ToString(), ImageHelper.userImageTheme);
				View				view	= PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectImage, l_Image, true, "");
				winWindow			window	= new winWindow(view, winWindow.emWindowMode.OkCancel);
				if(window.ShowDialog() == true)
				{
					List<ImageListItem> l_data = absAppInfo.tmpVariables.Values[0] as List<ImageListItem>;
					if(l_data.Count > 0)
					{
                        builderPackHelper.AddImage(l_data, true);
						LoadMainGridData();
					}
				}
			}
		}

		void LoadMainGridData()
		{
			// Runs on load and after each added selection; every call binds a fresh table and adds
			// a new Select field styled with the EditButton resource.
			cDataGrid.DataTable = builderPackHelper.GetCategoryListTable();
			Style style = Resources["EditButton"] as Style;

			Field field = new Field();
			field.Name		= "Select";
			field.Tag		= "Select";
			field.Settings.CellValuePresenterStyle = style;

			cDataGrid.Current.FieldLayout.Fields.Add(field);
		}

        void SaveBuilderPack()
        {
            // Exports only when the helper reports that something can be exported; otherwise it
            // warns that nothing is selected.
            if (builderPackHelper.ChekcEnableExport())
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter              = "BuilderPack (*.bpk)|*.bpk";
                sfd.RestoreDirectory    = true;
                sfd.DefaultExt          = "bpk";

                if (sfd.ShowDialog() == true)
                {
                    // The wait indicator covers only the Export call.
                    int  nWait  = WaitHelper.WaitStart(Lang.Common_Status_Working, false);

                    builderPackHelper.Export(sfd.FileName);

                    WaitHelper.WaitEnd(nWait);

                    // Closes with true only after the user acknowledges the completion box with
                    // OK.
                    if (WindowsHelper.MsgBox(Lang.Common_Popup_Completed_Msg, messageBoxButton: MessageBoxButton.OK, messageBoxImage: MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                        this.cViewHandler.DialogResult(true);
                }
            }
            else
                WindowsHelper.MsgBox(Lang.Common_Popup_NotSelect, messageBoxButton: MessageBoxButton.OK, messageBoxImage: MessageBoxImage.Exclamation);
        }
	}
}

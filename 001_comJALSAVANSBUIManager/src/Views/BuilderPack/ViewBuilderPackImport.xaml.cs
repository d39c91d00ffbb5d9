/*
 * Dialog view that imports a builder pack file. Browsing picks a .bpk file, and the helper imports
 * it at once. The grid then shows the pack's category list with a Select button on each row.
 * Select opens a selection popup for that row's category and writes the choice back to the helper.
 * OK runs SaveBuilderPack, which checks that something is selected and runs the import; on success
 * it closes the dialog and raises a View change when the pack contains views.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows;
using Infragistics.Windows.DataPresenter;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.Framework.Utility;
using FileHelper = com.JALSAVAN.Framework.Utility.FileHelper;

using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Class;

using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using Microsoft.Win32;
using System;

namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
    /// <summary>
    /// ViewBuilderPackImport.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewBuilderPackImport : View
    {
        /// <summary>
        /// Holds the imported pack and the selection state shared by browsing, selecting and
        /// saving; it is created in the InItLoaded handler.
        /// </summary>
        BuilderPackHelper builderPackHelper;
        string builderPackFilepath;

        /// <summary>
        /// Only hooks InItLoaded; the helper does not exist until that event runs.
        /// </summary>
        public ViewBuilderPackImport()
        {
            InitializeComponent();
            InitThis();
        }
       
        private void InitThis()
        {
            // 이벤트 연결
            this.InItLoaded += new InItLoadedHandler(ViewBuilderPackImport_InItLoaded);
        }

        /// <summary>
        /// Attaches the command handler and creates a new helper each time this runs.
        /// </summary>
        private void ViewBuilderPackImport_InItLoaded(View view, ViewHandler cViewHandler)
        {
            // ViewHandler 에 액션 정의
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            builderPackHelper = new BuilderPackHelper();
        }

        public override void InitParameters(params object[] parameters)
        {
        }

        /// <summary>
        /// cmdOK does not close the dialog by itself; it closes only on a successful save. Other
        /// command names are ignored.
        /// </summary>
        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                SaveBuilderPack();
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                // 부모창 <AppBase> 에 결과 응답(DialogResult)
                this.cViewHandler.DialogResult(false);
            }
        }

        #region "File"
        private void btBrowseFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "BuilderPack (*.bpk)|*.bpk";
            fileDialog.RestoreDirectory = true;
            fileDialog.DefaultExt = "bpk";
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == true)
            {
                builderPackFilepath = fileDialog.FileName;
                lblFilename.Content = FileHelper.GetFileName(builderPackFilepath);

                // The pack is imported as soon as a file is chosen, before OK. The grid is then
                // rebuilt from the helper.
                builderPackHelper.Import(builderPackFilepath);
                LoadMainGridData();
            }
        }
        #endregion

        #region "Detail"
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // Select버튼의 클릭 시 해당 행을 선택해 줌.
            var recordPresenter = Utilities.GetAncestorFromType(sender as DependencyObject, typeof(DataRecordPresenter), false) as DataRecordPresenter;
            recordPresenter.Record.IsSelected = true;

            // 선택된 Record를 파악함.
            int recordSelectedPosition = recordPresenter.Record.Index;

            // Uses the record's index as the row index of cDataGrid.DataTable, so the grid's
            // record order must match the table's row order.
            string CategoryType = cDataGrid.DataTable.Rows[recordSelectedPosition]["Type"].ToString();

            // "Image" rows go to the image popup. Any other Type text must exactly match a
            // CONFIG_TYPE member name, since Enum.Parse is case-sensitive here and throws for an
            // unknown name.
            if (!CategoryType.Equals("Image"))
            {
                CONFIG_TYPE categoryType = (CONFIG_TYPE)Enum.Parse(typeof(CONFIG_TYPE), CategoryType);
                View view = null;
                winWindow winWindow = null;
                switch (categoryType)
                {
                    case CONFIG_TYPE.View:
                        // View selection also gets the helper's temporary directory path.
                        view = PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectView, builderPackHelper.GetConfigItemTable(categoryType), false, builderPackHelper.TempDirPath);
                        break;
                    case CONFIG_TYPE.Template:
                        // Template selection gets a clone of the helper so the popup works on its
                        // own copy.
                        view = PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectTemplate, builderPackHelper.GetConfigItemTable(categoryType), builderPackHelper.Clone());
                        break;
                    default:
                        view = PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectItem, builderPackHelper.GetConfigItemTable(categoryType));
                        break;
                }

                winWindow = new winWindow(view, winWindow.emWindowMode.OkCancel);

                // Cancel leaves the helper's selection for this category unchanged.
                if (winWindow.ShowDialog())
                {
                    // The selection popup returns the chosen items as the first entry of
                    // absAppInfo.tmpVariables.Values.
                    List<ConfigItem> result = ((object[])(absAppInfo.tmpVariables.Values))[0] as List<ConfigItem>;

                    // The returned list becomes this category's selection, and the grid is
                    // reloaded to show it.
                    builderPackHelper.SetConfigSelected(categoryType, result);

                    LoadMainGridData();
                }
            }
            else
            {
                // Images use their own list and popup, with the helper's temporary directory path.
                List<ImageListItem> imageList = builderPackHelper.GetImageList();

                View view = PrjFactory.View(PrjFactory.emView.ViewBuilderPackSelectImage, imageList, false, builderPackHelper.TempDirPath);
                winWindow winWindow = new winWindow(view, winWindow.emWindowMode.OkCancel);

                if (winWindow.ShowDialog())
                {
                    List<ImageListItem> result = ((object[])(absAppInfo.tmpVariables.Values))[0] as List<ImageListItem>;

                    builderPackHelper.SetImageSelected(result);

                    LoadMainGridData();
                }
            }
        } 
        #endregion

        #region "Common"
        /// <summary>
        /// Replaces the grid's table with the helper's category list and adds a Select field styled
        /// with the EditButton resource; it runs after every import and every selection change.
        /// </summary>
        private void LoadMainGridData()
        {
            cDataGrid.DataTable = builderPackHelper.GetCategoryListTable();

            // 특정 컬럼에 버튼 삽입
            Style s = this.Resources["EditButton"] as Style;

            Field cF = new Field();
            cF.Name = "Select";
            cF.Tag = "Select";
            cF.Settings.CellValuePresenterStyle = s;
            this.cDataGrid.Current.FieldLayout.Fields.Add(cF);
        }
        #endregion

        #region "Save"
        // 저장 메서드 
        private void SaveBuilderPack()
        {
            // The session number from WaitStart is passed to WaitEnd at the end, whatever the
            // import result.
            int currSession = WaitHelper.WaitStart(Lang.Common_Status_Working);
            
            // When this check fails, nothing is imported and a not-selected message is shown.
            if (builderPackHelper.ChekcEnableExport())
            {
                // A true ReturnCode means success; otherwise ReturnValue is shown as the error
                // message.
                ReturnDataCommon returnData = builderPackHelper.ImportExecute();

                if (returnData.ReturnCode)
                {
                    // The dialog closes only after OK is clicked on the completion message.
                    if (WindowsHelper.MsgBox(Lang.Common_Popup_Completed_Msg, null, MessageBoxButton.OK, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                    {
                        // 성공했을 시 해당 창을 닫음.
                        this.cViewHandler.DialogResult(true);

                        // 새로운 뷰(섹션)가 생성되었을 때 DataContextObserver 이벤트 발생.
                        if (builderPackHelper.BuilderPackObject.Views.Count > 0)
                        {
                            SBDataContext.sbDataContextObserver.RaiseEvent(CONFIG_TYPE.View);
                        }
                    }
                }
                else
                {
                    WindowsHelper.MsgBox(returnData.ReturnValue, null, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                WindowsHelper.MsgBox(Lang.Common_Popup_NotSelect, null, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            WaitHelper.WaitEnd(currSession);
        }

        
        #endregion
    }
}

/*
 * Shows a checkable list of views built from a caller's DataTable and returns the checked ones as
 * ConfigItem objects when the dialog is confirmed. InitParameters takes the table, an export flag
 * and a temp directory path, then rebuilds the list in the nested model. The loaded handler wires
 * the OK/Cancel and check-box events and binds the list box to that model's collection. A
 * "SelectAll" check box sets every item's IsChecked, and the item class raises a change
 * notification so the bound check boxes follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.UI.Common.Model;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Windows.Controls;
using System.Data;

namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
    public partial class ViewBuilderPackSelectView : View
    {
        /// <summary>
        /// Starts true, so the list box selection is cleared on load unless InitParameters passes
        /// false.
        /// </summary>
        private bool isExport = true;

        public ViewBuilderPackSelectView()
        {
            this.InitializeComponent();

            this.InitThis();
        }

        private void InitThis()
        {
            this.Model = new ThisModel();

            // The remaining wiring waits for InItLoaded because that is where the ViewHandler
            // becomes available.
            this.InItLoaded += new InItLoadedHandler(ViewBuilderPackSelectView_InItLoaded);
        }

        private void ViewBuilderPackSelectView_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            cViewHandler.cABControls.CheckChanged += new ABControls.CheckChangedHandler(cABControls_CheckChanged);

            // Binds whatever SBViewListItems holds at this moment; items added later by
            // LoadSBViewList appear because the collection is observable.
            this.cListBox.FillSelector(this.thisModel.SBViewListItems);

            if (this.isExport)
            {
                this.cListBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Expects three positional parameters: a DataTable, a boxed bool and an object whose
        /// ToString() gives the temp directory. A missing or non-bool second value makes the cast
        /// throw. LoadSBViewList runs last because it reads all three values.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            this.thisModel.ViewTable = parameters[0] as DataTable;
            this.isExport = (bool)parameters[1];
            this.thisModel.IsExport = this.isExport;
            this.thisModel.TempDirPath = parameters[2].ToString();

            this.thisModel.LoadSBViewList();
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                List<ConfigItem> listConfigItems = new List<ConfigItem>();
                // Only items whose IsChecked is true are returned, in their list order.
                SBViewListItem[] listCheckedItem = this.thisModel.SBViewListItems.Where(p => p.IsChecked).ToArray();

                if (listCheckedItem.Length > 0)
                {
                    ConfigItem cConfigItem;

                    foreach (SBViewListItem svItem in listCheckedItem)
                    {
                        cConfigItem = new ConfigItem();
                        cConfigItem.ID = svItem.ViewID;
                        cConfigItem.Name = svItem.ViewName;
                        cConfigItem.Description = svItem.Description;
                        cConfigItem.Version = svItem.Version;        

                        listConfigItems.Add(cConfigItem);
                    }
                }

                // The result is always passed with OK, so nothing checked gives an empty list
                // rather than null.
                this.cViewHandler.DialogResult(true, listConfigItems);

            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }

        private void cABControls_CheckChanged(ABControls abControls, ABControl abControl, string key, bool IsChecked)
        {
            if (key.Equals("SelectAll"))
            {
                // With no table loaded there are no items to toggle, so the handler returns early.
                if (this.thisModel.ViewTable == null)
                {
                    return;
                }

                foreach (SBViewListItem svItem in this.thisModel.SBViewListItems)
                {
                    // Each setter raises IsChecked change notification, so one SelectAll click
                    // updates every row's check box.
                    svItem.IsChecked = IsChecked;
                }
            }
        }

        private ThisModel thisModel
        {
            get
            {
                return (ThisModel)this.Model;
            }
        }

        /// <summary>
        /// Holds the dialog's inputs and the list items built from them; the view reaches it
        /// through the thisModel cast.
        /// </summary>
        private class ThisModel : ModelBase, IFMenuCommand
        {               
            public FMenuItems MenuItems { get; set; }

            public bool IsExport { get; set; }

            public string TempDirPath { get; set; }


            public ThisModel()
            {
                this.SBViewListItems = new System.Collections.ObjectModel.ObservableCollection<SBViewListItem>();               
            }


            /// <summary>
            /// Rebuilds the list from scratch, one item per ViewTable row and in row order, so
            /// calling it twice does not duplicate entries. A null ViewTable throws here.
            /// </summary>
            public void LoadSBViewList()
            {
                this.SBViewListItems.Clear();
                SBViewListItem cSBViewListItem;
                string strThumbnailImageFilepath;

                foreach (DataRow dr in this.ViewTable.Rows)
                {
                    cSBViewListItem = new SBViewListItem();
                    // Loads the view's stored configuration by ID, and ViewID is then set from the
                    // same row's ID.
                    cSBViewListItem.LoadConfigSimple(DataHelper.Str(dr,"ID"));
                    // The row's "Selected" column gives the initial check state; Convert.ToBoolean
                    // throws on DBNull, so the column must hold a value in every row.
                    cSBViewListItem.IsChecked = Convert.ToBoolean(dr["Selected"]);
                    cSBViewListItem.ViewID = DataHelper.Str(dr, "ID");
                    
                    
                    // Only imports have thumbnails on disk, laid out as
                    // TempDirPath\ViewThumb\<ID>.png; for example, ID 7 maps to
                    // ...\ViewThumb\7.png.
                    if (!this.IsExport)
                    {
                        strThumbnailImageFilepath = this.TempDirPath + "\\" + ImageHelper.IMAGE_TYPE.ViewThumb.ToString() + "\\" + DataHelper.Str(dr, "ID") + ".png";
                        cSBViewListItem.ThumbnailImage = ConvertHelper.PathToImageSource(strThumbnailImageFilepath, true);
                    }

                    this.SBViewListItems.Add(cSBViewListItem);
                }
            }
           

            public DataTable ViewTable { get; set; }

            public System.Collections.ObjectModel.ObservableCollection<SBViewListItem> SBViewListItems { get; set; }
        }

        /// <summary>
        /// A view list entry with an added check state that can be bound two-way from the list box.
        /// </summary>
        public class SBViewListItem : ModelSBView
        {
            public bool IsChecked 
            {
                get { return this.variables.IsChecked; }
                set { this.variables.IsChecked = value; this.NotifyPropertyChanged("IsChecked"); }
            }

            private Variables variables;

            struct Variables
            {
                public bool IsChecked;
            }
        }
    }
}

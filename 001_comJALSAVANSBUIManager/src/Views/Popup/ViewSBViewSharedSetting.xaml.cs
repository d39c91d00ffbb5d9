/*
 * Popup that edits which users may see a given view. The private model loads a tree of groups,
 * their member nodes and their checked flags from SBDataContext.GetUserTreeWithView, and it
 * reloads whenever viewID is set. It reads the everyone flag separately, from the row whose NodeID
 * is 90. InitParameters supplies the view ID and binds the tree, and on load the ADMIN group is
 * checked and its tree item disabled. OK saves either node 90 alone or the selected items through
 * SetViewMapByView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Collections.ObjectModel;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Data;
using com.JALSAVAN.SB.UI.Common.Class;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    /// <summary>
    /// Interaction logic for ViewSBViewSharedSetting.xaml
    /// </summary>
    public partial class ViewSBViewSharedSetting : View
    {
        #region Model
        private class ThisModel : ModelBase, IFMenuCommand
        {
            #region Private Properties
            /// <summary>
            /// Backing storage for the two properties below; their setters add the side effects.
            /// </summary>
            private struct Variables
            {
                internal string viewID;
                internal bool IsEveryone;
            }
            #endregion

            #region Interface Properties
            public FMenuItems MenuItems { get; set; }
            #endregion

            #region Private Variables
            private Variables variables = new Variables();

            #endregion

            #region Public Properties
            public bool IsEveryone
            {
                get { return this.variables.IsEveryone; }
                set { this.variables.IsEveryone = value; NotifyPropertyChanged("IsEveryone"); }
            }
           
            public IpList IpUserList { get; set; }

            public string viewID
            {
                get { return this.variables.viewID; }
                // Setting the view ID immediately reloads the user tree for that view.
                set { this.variables.viewID = value; LoadUserList();}
            }


            #endregion

            public ThisModel()
            {
                this.IpUserList = new IpList();
                // This first load runs with viewID still unset. The load for a real view happens
                // when InitParameters assigns viewID.
                LoadUserList();
            }

            public void LoadUserList()
            {
                this.IpUserList.Clear();
                
                DataTable tt = SBDataContext.GetUserTreeWithView(this.viewID);
                // One parent item is built for each distinct GroupID/GroupTitle pair, and the rows
                // that share its GroupID become its children.
                foreach (DataRow row in DataHelper.DistinctToTable(tt, new string[] { "GroupID", "GroupTitle" }).Rows)
                {
                    // The EVERYONE role group is left out of the tree; its state is shown through
                    // IsEveryone instead.
                    if (row["GroupID"].Equals(((int)com.JALSAVAN.SB.Common.CodeLib.USER_ROLE.EVERYONE).ToString()) == false)
                    {
                        IpWithChildImage iwc = new IpWithChildImage(DataHelper.Str(row, "GroupTitle"), DataHelper.Str(row, "GroupID"));
                        foreach (DataRow urow in tt.Select("GroupID='" + DataHelper.Str(row, "GroupID") + "'"))
                        {
                            IpWithImage iw = new IpWithImage(DataHelper.Str(urow, "NodeTitle"), DataHelper.Str(urow, "NodeID"));
                            iw.IsSelected = DataHelper.Bool(urow, "IsChecked");
                            iwc.AddChild(iw);
                        }
                        this.IpUserList.Add(iwc);
                    }
                }
                // NodeID 90 is the same ID that OK writes when the everyone option is chosen, so
                // this flag reflects the saved state.
                DataRow everyone = DataHelper.SelectRow(tt, "NodeID='" + 90.ToString() + "'");
                this.IsEveryone = DataHelper.Bool(everyone, "IsChecked");
                
            }
        }
        #endregion
        public ViewSBViewSharedSetting()
        {
            InitializeComponent();
            InitThis();
        }
        private void InitThis()
        {
            this.Model = new ThisModel();
            this.InItLoaded += new InItLoadedHandler(ViewSBViewSharedSetting_InItLoaded);
        }


        void ViewSBViewSharedSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            // Only the top-level group items are searched, matched on the ADMIN role value.
            // SingleOrDefault throws if more than one item matches.
            var me = this.thisModel.IpUserList.Where(p => p.Value.Equals(((int)com.JALSAVAN.SB.Common.CodeLib.USER_ROLE.ADMIN).ToString())).SingleOrDefault();

            if (me != null)
            {
                me.IsSelected = true;
                TreeViewItem tvi =  this.cTreeView.ItemContainerGenerator.ContainerFromItem(me) as TreeViewItem;
                // Disabling the container stops the user from unchecking the admin group.
                tvi.IsEnabled = false;
            }
        }

        public override void InitParameters(params object[] parameters)
        {
            // A non-string first parameter yields a null view ID through the as cast.
            this.thisModel.viewID = parameters[0] as string;
            // The tree is bound after the reload that assigning viewID triggers, so it shows the
            // list for this view.
            this.cTreeView.ItemsSource = this.thisModel.IpUserList;
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                if (this.rdoEveryone.IsChecked.Value)
                {
                    // Choosing everyone replaces the whole mapping with the single ID 90 and
                    // ignores any checked users.
                    SBDataContext.SetViewMapByView(this.thisModel.viewID, new string[] { 90.ToString() });
                }
                else
                {
                    // Otherwise the view is mapped to the values of every item that
                    // GetSelectedItems returns from the tree.
                    Collection<ItemPairs> selectedUsers = this.thisModel.IpUserList.GetSelectedItems();
                    IEnumerable<string> users = from n in selectedUsers
                                                select n.Value as string;
                    SBDataContext.SetViewMapByView(this.thisModel.viewID, users);
                }
                this.cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }
        private ThisModel thisModel { get { return ((ThisModel)this.Model); } }
    }
}

/*
 * Shows the views available to the logged-in user as a checklist and pre-checks those already
 * mapped to the user passed in. On OK it stores the checked view IDs as that user's view mapping.
 * The model loads the list when it is constructed, so setting UserID through InitParameters only
 * marks entries as checked. Views of the target user that are not in the logged-in user's list are
 * not shown.
 */
using System;
using System.Data;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Model;
using System.Collections.ObjectModel;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    public partial class ViewUserSBViewSharedSetting : View
    {

        public ViewUserSBViewSharedSetting()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            Model = new ThisModel();
            InItLoaded += new InItLoadedHandler(ViewUserSBViewSharedSetting_InItLoaded);
        }

        void ViewUserSBViewSharedSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            cListBox.FillSelector(thisModel.SBViewListItems);
        }

        public override void InitParameters(params object[] parameters)
        {
            // Setting UserID also runs LoadUserList, which checks the matching entries.
            thisModel.UserID = parameters[0] as string;
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // The query is lazy and runs when SetViewMapByUser enumerates it, reading the
                // check states at that moment.
                var checkedList = from p in thisModel.SBViewListItems where p.IsChecked==true select p.ID;

                SBDataContext.SetViewMapByUser(thisModel.UserID, checkedList);
                cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }

        ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }

        private class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }
            struct Variables
            {
                internal string UserID;
            }

            Variables variables = new Variables();

            public ThisModel()
            {
                SBViewListItems = new ObservableCollection<SBViewListItem>();
                LoadSBViewList();
            }

            public void LoadSBViewList()
            {
                SBViewListItems.Clear();

                // The list comes from the logged-in user's views, not from UserID.
                DataTable userViewListDt = SBDataContext.GetUserViewList(SB.Common.LoginData.UserID);

                SBViewListItem tempItem;


                foreach (DataRow dr in userViewListDt.Rows)
                {
                    tempItem = new SBViewListItem();
                    // Each row's ID is used to load that view's settings into a new entry.
                    tempItem.LoadConfigSimple(dr.Str("ID"));
                    SBViewListItems.Add(tempItem);
                }

            }

            public string UserID
            {
                get { return variables.UserID; }
                set
                {
                    variables.UserID = value;
                    LoadUserList();
                }
            }

            public ObservableCollection<SBViewListItem> SBViewListItems { get; set; }

            /// <summary>
            /// Only marks matches as checked and never unchecks an entry, so setting UserID again
            /// adds to the earlier checks.
            /// </summary>
            private void LoadUserList()
            {

                DataTable userViewListDt = SBDataContext.GetUserViewList(UserID);


                foreach (DataRow dr in userViewListDt.Rows)
                {
                    var item = SBViewListItems.Where(p => p.ID.Equals(dr.Str("ID"))).FirstOrDefault();
                    if (item != null)
                    {
                        item.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// List entry for one view, adding a check state to the view's data.
        /// </summary>
        public class SBViewListItem : ModelSBView
        {
            struct Variables
            {
                internal bool IsChecked;
            }

            Variables variables = new Variables();

            public SBViewListItem()
            {
            }

            public bool IsChecked
            {
                get { return variables.IsChecked; }
                set
                {
                    variables.IsChecked = value;
                    // Raised so that bindings on IsChecked see changes made from code, such as
                    // those in LoadUserList.
                    NotifyPropertyChanged("IsChecked");
                }
            }

           
        }
    }
}

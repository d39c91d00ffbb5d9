/*
 * Popup for naming a template, adding a description and tags, and for saving over an existing
 * template when a name is reused. InitParameters may pass a template ID; when it does, the loaded
 * handler binds that template's data, remembers its name and loads its tags. Picking a name from
 * the combo box fills in the description and tags of the template that has that name. On OK, a new
 * or changed name that already exists is overwritten only after the user confirms, and the popup
 * returns name, description and tags.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using System.Data;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.UI.Common.Language;

namespace com.JALSAVAN.SB.UI.Manager.Views.Template
{
    public partial class ViewTemplateInformation : View
    {
        /// <summary>
        /// Null means no template was loaded for editing; OK uses it to check whether the name
        /// changed.
        /// </summary>
        private string templateOldName;

        public ViewTemplateInformation()
        {
            this.InitializeComponent();

            this.InitThis();
        }

        private void InitThis()
        {
            this.Model = new ThisModel();

            this.InItLoaded += new InItLoadedHandler(ViewTemplateInformation_InItLoaded);
        }

        public override void InitParameters(params object[] parameters)
        {
            this.thisModel.TemplateID = TypeHelper.c.Str(parameters[0]);
        }

        private void ViewTemplateInformation_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);

            DataTable cDataTableTag = SBDataContext.GetTagSourceGroup(CONFIG_TYPE.Template);
            ((uListTextBox)cViewHandler.GetElement("Tags")).ListSource = cDataTableTag.ToIpList("Name");

            // A null TemplateID means a new template; the fields then start empty.
            if (thisModel.TemplateID != null)
            {
                com.JALSAVAN.SB.Biz.Config.Template cConfig = SBDataContext.GetConfig(CONFIG_TYPE.Template, thisModel.TemplateID) as com.JALSAVAN.SB.Biz.Config.Template;                
                cViewHandler.cABControls.BindData(cConfig);
                this.templateOldName = cConfig.Name;

                string strTagList = SBDataContext.GetTagListByObject(CONFIG_TYPE.Template, thisModel.TemplateID);
                // The stored tag list is a comma-separated string, for example "a,b" becomes two
                // list entries.
                cViewHandler["Tags"] = TypeHelper.SplitDiv(strTagList, ",").ToIpList();
            }

            DataTable cDataTableAll = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Template);
            // Duplicate names are removed and then sorted, so each name appears once in the combo
            // box.
            DataTable cDataTable = DataHelper.DistinctToTable(cDataTableAll, "Name");
            cViewHandler.FillSelector("Name", cDataTable.Select(null, "Name").ToIpList("Name"));

            if (this.templateOldName == null)
            {
                ((ComboBox)cViewHandler.GetElement("Name")).SelectedIndex = -1;
            }
            else
            {
                this.txbName.SelectByIpDisplay(this.templateOldName);
            }
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                if (!this.cViewHandler.ValidateData(true).IsSuccess)
                {
                    return;
                }

                // The duplicate-name check only runs for a new template or when the name differs
                // from the loaded one, so saving under the unchanged name asks nothing.
                if (thisModel.TemplateID == null || (thisModel.TemplateID != null && !this.cViewHandler.Str("Name").Equals(this.templateOldName)))
                {
                    if (ConfigDBManager.IsContainObjectByName(CONFIG_TYPE.Template, this.cViewHandler.Str("Name")))
                    {
                        if (WindowsHelper.MsgBox(Lang.Common_Popup_IgnoreWrite, null, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        {
                            return;
                        }

                        // Single quotes are doubled for the DataTable.Select filter; for example
                        // O'Hara becomes Name='O''Hara'. The first matching row's template is
                        // removed before saving.
                        string templateID = DataHelper.Str(SBDataContext.GetConfigDataTable(CONFIG_TYPE.Template).Select("Name='" + this.cViewHandler.Str("Name").Replace("'", "''") + "'")[0], "ID");
                        SBDataContext.RemoveConfig(CONFIG_TYPE.Template, templateID, false);
                    }
                }

                // Validation runs again after a possible removal, and a failure here keeps the
                // popup open.
                if (!this.cViewHandler.ValidateData(false).IsSuccess)
                {
                    return;
                }

                // Tags are returned as held by the control, not joined into a string.
                this.cViewHandler.DialogResult(true, this.cViewHandler.Str("Name"), this.cViewHandler.Str("Description"), this.cViewHandler["Tags"]);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }

        private void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            if (key.Equals("Name"))
            {
                // A negative index means the selection was cleared, so all fields are emptied.
                if (selectedIndex < 0)
                {
                    abControls.ClearData();
                    return;
                }

                // The selected value is the template name, which is mapped back to an ID with the
                // same quote escaping used on OK.
                string templateId = DataHelper.Str(SBDataContext.GetConfigDataTable(CONFIG_TYPE.Template).Select("Name='" + value.ToString().Replace("'", "''") + "'")[0], "ID");
                DataRow cDataRow = SBDataContext.GetConfigDataRow(CONFIG_TYPE.Template, templateId);
                abControls["Description"] = DataHelper.Str(cDataRow, "Description");

                string strTagList = SBDataContext.GetTagListByObject(CONFIG_TYPE.Template, templateId);
                abControls["Tags"] = TypeHelper.SplitDiv(strTagList, ",").ToIpList();   
            }
        }

        #region ThisModel

        private ThisModel thisModel
        {
            get
            {
                return (ThisModel)this.Model;
            }
        }

        /// <summary>
        /// Holds only the optional template ID passed in through InitParameters.
        /// </summary>
        private class ThisModel : ModelBase
        {
            public FMenuItems MenuItems { get; set; }

            public ThisModel()
            {
            }

            public string TemplateID { get; set; }
        }

        #endregion
    }
}

/*
 * A WPF dialog view that creates or edits an adapter configuration of type DBMS, WEB or SNMP. The
 * constructor builds the model and one control group per section and starts in Add mode;
 * InitParameters switches to Modify mode with an adapter ID. When the view loads, the selectors
 * are filled and, in Modify mode, the stored adapter row is bound to the controls. On OK, the view
 * fills placeholder values for an internal DBMS, validates the common group plus the group for the
 * chosen type, then creates or updates the config and closes with its ID. The model's Test menu
 * command runs a DBMS or web connection test from the current field values.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.WPF.AppCore.Interface;

#endregion

namespace com.JALSAVAN.SB.UI.Manager.Views.Adapter
{
    /// <summary>
    /// ViewAdapterSetting.xaml 에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewAdapterSetting : View
    {
        /// <summary>
        /// The common fields live in abAdapter; each of the three detail groups is validated only
        /// when the adapter type matches it.
        /// </summary>
        private ABControls abAdapter;
        private ABControls abDetailDBMS;
        private ABControls abDetailWEB;
        private ABControls abDetailSNMP;

        public ViewAdapterSetting()
        {
            InitializeComponent();
            // InitThis runs after InitializeComponent because it wraps the named grids, which must
            // already exist.
            InitThis();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        private ThisModel thisModel
        {
            // The cast holds because InitThis assigns a ThisModel before anything reads this
            // property.
            get { return (ThisModel)Model; }
        }

        private void InitThis()
        {
            Model = new ThisModel();
            // This subscription is how the Test menu item, created inside ThisModel, reaches
            // ActCmdConnectionTest.
            Model.ExecuteCommand += Model_ExecuteCommand;

            abAdapter = new ABControls(GridAdapter);
            abDetailDBMS = new ABControls(GridDetailDBMS);
            abDetailWEB = new ABControls(GridDetailWEB);
            abDetailSNMP = new ABControls(GridDetailSNMP);

            // Handlers and data that need cViewHandler are set up in the loaded callback rather
            // than here.
            InItLoaded += ViewAdapterSetting_InItLoaded;

            // Add is the default; InitParameters overrides it, and BindData reads the mode when
            // the view loads.
            thisModel.Mode = ThisModel.emMode.Add;
        }

        public override void InitParameters(params object[] parameters)
        {
            // With no parameters the view stays in Add mode. A non-string first parameter still
            // switches to Modify but leaves AdapterID null.
            if (parameters.Length < 1) return;
            thisModel.AdapterID = parameters[0] as string;
            thisModel.Mode = ThisModel.emMode.Modify;
        }

        private void ViewAdapterSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.cABControls.SelectionChanged += cABControls_SelectionChanged;
            cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;

            // The DBMS list is fetched separately so that it can be filtered before it fills the
            // selector.
            List<CodeItem> dbmsCodeList = SBDataContext.GetCodeList("DBMS_TYPE");

            //UI에서는 Internal 제거
            foreach (var codeitem in dbmsCodeList.ToArray())
            {
                // The loop walks a copy made by ToArray, so removing from the list does not break
                // the enumeration. Only the first INTERNAL entry is removed.
                if (codeitem.Value.Equals("INTERNAL"))
                {
                    dbmsCodeList.Remove(codeitem);
                    break;
                }
            }

            cViewHandler.FillSelector("AdapterType", SBDataContext.ToIpList(SBDataContext.GetCodeList("ADAPTER_TYPE")));
            cViewHandler.FillSelector("DBMSType", SBDataContext.ToIpList(dbmsCodeList));
            cViewHandler.FillSelector("WEBType", SBDataContext.ToIpList(SBDataContext.GetCodeList("WEB_TYPE")));
            cViewHandler.FillSelector("SnmpVersion", SBDataContext.ToIpList(SBDataContext.GetCodeList("SNMP_VERSION")));

            BindData();
        }

        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Only the connection-test command is handled here; other model commands are ignored.
            if (cb.Equals(thisModel.cmdConnectionTest))
                ActCmdConnectionTest();
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Commands are matched by name. Cancel closes the dialog with a false result and saves
            // nothing.
            if (cb.Name.Equals("cmdOK"))
                ActCmdOK();
            else if (cb.Name.Equals("cmdCancel"))
                cViewHandler.DialogResult(false);
        }
        private void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            if (key.Equals("AdapterType"))
            {
                // A null selection is stored as an empty string.
                thisModel.AdapterType = TypeHelper.c.Str(value, "");
                return;
            }

            if (key.Equals("DBMSType"))
            {
                // Internal을 선택할 경우 DB설정에 대한 정보는 내부에서 알아서 처리한다.
                thisModel.DBMSType = TypeHelper.c.Str(value, "");
                // The group is toggled only while the adapter type is DBMS and a DBMS type is
                // selected. Changing the adapter type alone leaves the group as it was.
                if ("DBMS".Equals(thisModel.AdapterType) && cViewHandler.Str("DBMSType") != null)
                {
                    if (cViewHandler.Str("DBMSType").Equals("INTERNAL"))
                    {
                        GrpDBMSInfo.Visibility = Visibility.Collapsed;
                        GrpDBMSInfo.IsEnabled = false;
                    }
                    else
                    {
                        GrpDBMSInfo.Visibility = Visibility.Visible;
                        GrpDBMSInfo.IsEnabled = true;
                    }
                }
            }
        }

        private void InitControlsData()
        {
            // 초기화 할 것이 없음.
        }

        private void BindData()
        {
            InitControlsData();

            // 수정모드인 경우 Config에서 Adapter 정보를 조회하여 바인딩한다.
            if (thisModel.Mode == ThisModel.emMode.Modify)
            {
                // A null dataset, no tables or no rows leaves the controls unbound. Only the first
                // row is used.
                var cds = SBDataContext.GetDataSetOfConfigObject(CONFIG_TYPE.Adapter, thisModel.AdapterID);
                if (cds != null && cds.Tables.Count > 0 && cds.Tables[0].Rows.Count > 0)
                {
                    cViewHandler.cABControls.BindData(cds.Tables[0].Rows[0]);
                }
            }
        }

        private bool ValidateData()
        {
            // With no adapter type selected, only the common fields are validated, and their
            // NotNull rule on the adapter type shows the message.
            ADAPTER_TYPE adapterType;
            // An adapter type string that is not a member of ADAPTER_TYPE behaves like no
            // selection: only the common fields are checked.
            bool hasAdapterType = Enum.TryParse(cViewHandler.Str("AdapterType"), out adapterType);
            var retVal = new ValidReturnDataSet();

            retVal.Add(abAdapter.ValidateData());

            // For example, "WEB" adds the WEB group's results to the common results; SNMP adds its
            // own group, and any other member adds nothing.
            if (hasAdapterType)
            switch (adapterType)
            {
                case ADAPTER_TYPE.DBMS:
                    retVal.Add(abDetailDBMS.ValidateData());
                    break;
                case ADAPTER_TYPE.WEB:
                    retVal.Add(abDetailWEB.ValidateData());
                    break;
                case ADAPTER_TYPE.SNMP:
                    retVal.Add(abDetailSNMP.ValidateData());
                    break;
            }

            // Messages from all the checked groups are shown together in one box.
            if (!retVal.IsSuccess)
                WindowsHelper.MsgBox(Lang.Common_Label_WrongValue, retVal.GetMessages(), MessageBoxButton.OK);

            return retVal.IsSuccess;
        }

        private void ActCmdOK()
        {
            // Adapter 종류가 DBMS 및 Internal 구분
            if (ADAPTER_TYPE.DBMS.ToString().Equals(cViewHandler.Str("AdapterType")) && "INTERNAL".Equals(cViewHandler.Str("DBMSType")))
            {
                // For an internal DBMS these placeholder values fill the host, port, database and
                // login fields before ValidateData runs; Port becomes "-1".
                cViewHandler.cABControls.SetValue("Host", "n/a");
                cViewHandler.cABControls.SetValue("Port", "-1");
                cViewHandler.cABControls.SetValue("Database", "PUBLIC");
                cViewHandler.cABControls.SetValue("LoginID", "n/a");
                cViewHandler.cABControls.SetValue("LoginPW", "n/a");
            }

            // On failure the dialog stays open, and the placeholder values already set remain in
            // the controls.
            if (!ValidateData()) return;

            IConfigItem cfg = null;
            if (thisModel.Mode == ThisModel.emMode.Add)
            {
                // Add mode starts from a new config from the factory. Modify mode loads the stored
                // config by AdapterID and overwrites it with the control values.
                cfg = SBDataHelper.Factory.GetConfig(CONFIG_TYPE.Adapter);
                SBDataHelper.SetConfigByABControls(ref cfg, cViewHandler.cABControls);

                ((Biz.Config.Adapter)cfg).Name = cViewHandler.cABControls.Str("Name");
                ((Biz.Config.Adapter)cfg).Description = cViewHandler.cABControls.Str("Description");

                SBDataContext.CreateConfig(CONFIG_TYPE.Adapter, cfg);
            }
            else
            {
                cfg = SBDataContext.GetConfig(CONFIG_TYPE.Adapter, thisModel.AdapterID);
                SBDataHelper.SetConfigByABControls(ref cfg, cViewHandler.cABControls);

                ((Biz.Config.Adapter)cfg).Name = cViewHandler.cABControls.Str("Name");
                ((Biz.Config.Adapter)cfg).Description = cViewHandler.cABControls.Str("Description");

                SBDataContext.UpdateConfig(CONFIG_TYPE.Adapter, cfg);
            }

            // The dialog closes with a true result and the config ID for the caller.
            cViewHandler.DialogResult(true, cfg.ID);
        }

        private void ActCmdConnectionTest()
        {
            ADAPTER_TYPE adapterType;
            // Only DBMS and WEB adapters can be tested. For SNMP, any other type or none
            // chosen yet the Test command does nothing.
            if (!Enum.TryParse(cViewHandler.Str("AdapterType"), out adapterType)) return;
            // DBMS tests read seven fields from the controls; WEB tests read only the web type and
            // Url. The test results are handled inside the SBDataContext calls.
            switch (adapterType)
            {
                case ADAPTER_TYPE.DBMS:
                    string var_DBMSType = cViewHandler.Str("DBMSType");
                    string var_Host = cViewHandler.Str("Host");
                    string var_Port = cViewHandler.Str("Port");
                    string var_Database = cViewHandler.Str("Database");
                    string var_DatabaseServer = cViewHandler.Str("DatabaseServer");
                    string var_LoginID = cViewHandler.Str("LoginID");
                    string var_LoginPW = cViewHandler.Str("LoginPW");
                    SBDataContext.TestDBConnection(var_DBMSType, var_Host, var_Port, var_Database, var_DatabaseServer, var_LoginID, var_LoginPW);
                    break;
                case ADAPTER_TYPE.WEB:
                    string var_WebType = cViewHandler.Str("WEBType");
                    string var_Url = cViewHandler.Str("Url");
                    SBDataContext.TestWebConnection(var_WebType, var_Url);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// ThisModel holds the Add/Modify mode, the target AdapterID, the selected adapter and DBMS
        /// types, and a menu that carries the Test command.
        /// </summary>
        private class ThisModel : ModelBase, IFMenuCommand
        {
            /// <summary>
            /// This is the backing store for the two notifying properties.
            /// </summary>
            private struct Variables
            {
                internal string AdapterType;
                internal string DBMSType;
            }

            public enum emMode
            {
                Add,
                Modify
            }

            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdConnectionTest { get; set; }

            private Variables variables = new Variables();

            public ThisModel()
            {
                // Model_ExecuteCommand matches this command by instance, not by its name string.
                cmdConnectionTest = new CommandBase(this, "cmdConnectionTest");
                MenuItems = new FMenuItems();

                MenuItems.AddMenuItem(Lang.Common_Button_Test, cmdConnectionTest);
            }

            public string AdapterType
            {
                get { return variables.AdapterType; }
                // The setter raises the change notification on every assignment, even when the
                // value does not change.
                set
                {
                    variables.AdapterType = value;
                    NotifyPropertyChanged("AdapterType");
                }
            }

            public string DBMSType
            {
                get { return variables.DBMSType; }
                set
                {
                    variables.DBMSType = value;
                    NotifyPropertyChanged("DBMSType");
                }
            }

            /// <summary>
            /// Only InitParameters sets this; in Add mode it stays null.
            /// </summary>
            public string AdapterID { get; set; }

            public emMode Mode { get; set; }
        }
    }
}

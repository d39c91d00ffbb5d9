/*
 * Options dialog for language, logging and auto-login. When loaded, it fills the language combo
 * from LangManager and copies the current settings into the controls. cmdOK applies the language
 * at once, writes the three settings as "True"/"False" strings, saves them, shows a confirmation
 * and closes with a true result. cmdCancel closes with false, leaving the settings untouched.
 * ThisModel supplies the model for the view.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using Microsoft.Win32;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;

namespace com.JALSAVAN.SB.UI.Viewer.Views
{
    /// <summary>
    /// Interaction logic for ViewOption.xaml
    /// </summary>
    public partial class ViewOption : View
    {
        public ViewOption()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            // The model is assigned before its command handler is attached.
            Model = new ThisModel();
            Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);

            // Handler wiring waits for InItLoaded because only then is the ViewHandler available.
            InItLoaded += new InItLoadedHandler(ViewOption_InItLoaded);
        }

        void ViewOption_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            this.cbLanguage.FillSelector(com.JALSAVAN.SB.UI.Common.Language.LangManager.LangaugeList.ToIpList("Name", "Code"));                                

            // If the stored code matches no item, the combo is left with no selection.
            cbLanguage.SelectedValue = BackAppManager.GetInstance().SettingManager.GetValue("Language");
            // Equals("True") is case-sensitive, so any other stored text, such as "true", reads as
            // disabled. The paired radio buttons always show opposite states.
            rdLogEnable.IsChecked = BackAppManager.GetInstance().SettingManager.GetValue("Log.LogEnable").Equals("True");
            rdLogDisable.IsChecked = !rdLogEnable.IsChecked;
            rdAutologinYes.IsChecked = BackAppManager.GetInstance().SettingManager.GetValue("User.Save").Equals("True");
            rdAutologinNo.IsChecked = !rdAutologinYes.IsChecked;
        }

        public override void InitParameters(params object[] parameters)
        {
            
        }

        #region VIew Custom Events
        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // When no language is selected, the language setting is left as it was, but the
                // log and auto-login settings are still written.
                if (cbLanguage.SelectedValue != null)
                {
                    com.JALSAVAN.SB.UI.Common.Language.LangManager.SetLanguage(cbLanguage.SelectedValue.ToString());
                    BackAppManager.GetInstance().SettingManager.SetValue("Language", cbLanguage.SelectedValue.ToString());
                }
                // GetValueOrDefault is false for null, so "True" is written only when the button
                // is actually checked.
                BackAppManager.GetInstance().SettingManager.SetValue("Log.LogEnable", (rdLogEnable.IsChecked.GetValueOrDefault() && rdLogEnable.IsChecked.HasValue) ? "True" : "False");
                BackAppManager.GetInstance().SettingManager.SetValue("User.Save", (rdAutologinYes.IsChecked.GetValueOrDefault() && rdAutologinYes.IsChecked.HasValue) ? "True" : "False");
                // Save runs once, after all three SetValue calls, so they persist together.
                BackAppManager.GetInstance().SettingManager.Save();
                WindowsHelper.MsgBox(com.JALSAVAN.SB.UI.Common.Language.Lang.Common_Popup_Save_Msg, com.JALSAVAN.SB.UI.Common.Language.Lang.Common_Popup_Save_Desc);
                // The result passes through the ViewHandler, which the view's host receives.
                cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
                cViewHandler.DialogResult(false);       
        }        

        void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {            
        }
        #endregion

        #region Private Property
        /// <summary>
        /// The cast throws if Model is ever replaced by an object of another type.
        /// </summary>
        ThisModel thisModel
        {
            get
            {
                return (ThisModel)Model;
            }
        }
        #endregion          

        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
        }

        class ThisModel : ModelBase
        {
            public CommandBase cmdVlcPathBrowse
            {
                get;
                set;
            }

            public ThisModel()
            {
                cmdVlcPathBrowse = new CommandBase(this, "cmdVlcPathBrowse");               
            }
        }     
    }
}

/*
 * Turns user interactions on designer-built elements into the actions configured for them.
 * ActAction reads the sender's DataContext as ISBControlProperty and asks its action configuration
 * for the actions bound to a trigger name. It passes each action to RunAction, which picks one
 * handler from the ActionType string. Handlers read settings from action.Properties and expand
 * macros in URLs and commands. They then open a browser, raise a VIEW_LINK event, show a data
 * viewer window or run a command. GetSBElementEvents and GetDatasetActionEvent report which
 * trigger names an element offers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Data;
using System.Diagnostics;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.Infragistics.Views;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using static com.JALSAVAN.WPF.AppCore.Class.slnEventManager;
using com.JALSAVAN.WPF.Controls.ExtWebBrowser;
using com.JALSAVAN.Framework.Net;
using com.JALSAVAN.SB.Biz.Com;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Views;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

namespace com.JALSAVAN.SB.UI.Common.Class_SB
{
    /// <summary>
    /// Holds no state; every member works only on the arguments passed in.
    /// </summary>
    public static class SBActionHelper
    {
        /// <summary>
        /// Every element gets Click and DoubleClick, and grids (uDataGrid or uEventDataGrid) also
        /// get RowDoubleClick, so a grid yields three entries and any other element two. A new
        /// collection is built on each call.
        /// </summary>
        public static Collection<SBElementEvent> GetSBElementEvents(FrameworkElement frameworkElement)
        {
            Collection<SBElementEvent> sbElementEvents = new Collection<SBElementEvent>();
            sbElementEvents.Add(new SBElementEvent() { Name = "Click" });
            sbElementEvents.Add(new SBElementEvent() { Name = "DoubleClick" });

            if (frameworkElement is uDataGrid || frameworkElement is uEventDataGrid)
            {
                sbElementEvents.Add(new SBElementEvent() { Name = "RowDoubleClick" });
            }

            return sbElementEvents;
        }

        /// <summary>
        /// Grids get the row trigger name and any other element gets null, so callers must handle a
        /// null result.
        /// </summary>
        public static string GetDatasetActionEvent(FrameworkElement frameworkElement)
        {            
            if (frameworkElement is uDataGrid || frameworkElement is uEventDataGrid)
            {
                return "RowDoubleClick";
            }
            return null;
        }

        public static void ActAction(object sender, string triggerName)
        {
            // The sender is cast to FrameworkElement to reach its DataContext. Nothing runs unless
            // that context holds control properties with an action configuration.
            if (sender == null) return;

            ISBControlProperty sbProperty = (sender as FrameworkElement).DataContext as ISBControlProperty;

            if (sbProperty == null) return;

            SBPropertyAction sbAction = sbProperty.Action;

            if (sbAction == null) return;


            // Actions matching the trigger run one after another, in the order GetAction returns
            // them.
            foreach (SBAction action in sbAction.GetAction(triggerName))
            {
                RunAction(sbProperty, action);
            }
            
        }

        public static void RunAction(ISBControlProperty sbProperty, SBAction action)
        {
            // Disabled actions stop here, so IsUse is checked on every path that goes through
            // RunAction. ActionType matching is exact and case-sensitive, and an unknown type does
            // nothing.
            if (!action.IsUse) return;

            if (action.ActionType == "URL_LINK")
            {
                ActAction_UrlLink(sbProperty, action);
            }
            else if (action.ActionType == "VIEW_LINK")
            {
                ActAction_ViewLink(sbProperty, action);
            }
            else if (action.ActionType == "SHOW_DATA")
            {
                ActAction_ShowData(sbProperty, action);
            }
            else if (action.ActionType == "SHOW_EVENT")
            {
                ActAction_ShowEvent(sbProperty, action);
            }
            else if (action.ActionType == "SHOW_ANOTHER_DATA")
            {
                ActAction_ShowAnotherData(sbProperty, action);
            }
            else if (action.ActionType == "RUN_CMD")
            {
                ActAction_RunCmd(sbProperty, action);
            }
        }

        
        private static void ActAction_UrlLink(ISBControlProperty sbProperty, SBAction action)
        {
            // A missing UrlLink setting becomes an empty string through Str("").
            string url = action.Properties.Get("UrlLink").Str("");

            // Macros expand in a fixed order: system variables, then element values, then values
            // from the selected row. Row values come from a uDataGrid target or the inner
            // PART_DataGrid of a uEventDataGrid, and other targets skip that step.
            url = MacroManager.GetReplaceSystemVariable(url);
            url = MacroManager.GetReplaceElementValue(url, sbProperty);
            if (sbProperty.TargetElement is uDataGrid)
                url = MacroManager.GetReplaceDataValue(url, (sbProperty.TargetElement as uDataGrid).SelectedDataRow);
            else if (sbProperty.TargetElement is uEventDataGrid)
                url = MacroManager.GetReplaceDataValue(url, (sbProperty.TargetElement as uEventDataGrid).PART_DataGrid.SelectedDataRow);
            
            // If expansion leaves nothing, no URL is opened.
            if (url.IsNullEmpty()) return;

            if (url != null && url.ToLower().IndexOf("http") == -1) url = "http://" + url;

            // DisplayType chooses the target, and a value other than the three checked ones does
            // nothing.
            if (action.Properties != null)
            {
                if ("DisplayTypeBase".Equals(action.Properties.Get("DisplayType")))
                {
                    // UseShellExecute hands the URL to the shell, which opens it with the system's
                    // default handler.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
                }                
                else if ("DisplayTypePopup".Equals(action.Properties.Get("DisplayType")))
                {
                    // Opens the URL inside an in-app browser control hosted in a new non-modal
                    // window, keyed by the action's Key.
                    ViewWebBrowser ctrl = new ViewWebBrowser();
                    ctrl.InitParameters("WebBrowser", url, action.Key);
                    winWindow view = new winWindow(ctrl, winWindow.emWindowMode.Normal);
                    view.Show();
                }
                else if ("DisplayTypeBackground".Equals(action.Properties.Get("DisplayType")))
                {
                    // The result of the GET request is not used here; the user only sees the start
                    // message.
                    Framework.Net.WebHelper.RequestGET(url);
                    WindowsHelper.MsgBox(Lang.Common_Popup_Start_Action);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
            }
        }

        private static void ActAction_ViewLink(ISBControlProperty sbProperty, SBAction action)
        {
            string viewID = action.Properties.Get("ViewID").Str("");

            if (viewID == null) return;

            // Base and Popup raise the same VIEW_LINK event and differ only in the flag passed
            // with the view ID: false for Base, true for Popup.
            if (action.Properties != null)
            {
                if ("DisplayTypeBase".Equals(action.Properties.Get("DisplayType")))
                {
                    // The event is raised only when a View config exists for the ID, so an unknown
                    // ID is ignored without any message.
                    if(SBDataContext.HasConfig(CONFIG_TYPE.View, viewID))
                        slnEvent.RaiseEvent(new slnEventArgs("VIEW_LINK"), new object[]{viewID, false});
                }
                else if ("DisplayTypePopup".Equals(action.Properties.Get("DisplayType")))
                {
                    if (SBDataContext.HasConfig(CONFIG_TYPE.View, viewID))
                        slnEvent.RaiseEvent(new slnEventArgs("VIEW_LINK"), new object[] { viewID, true });
                }
            }
            else
            {
                if (SBDataContext.HasConfig(CONFIG_TYPE.View, viewID))
                    slnEvent.RaiseEvent(new slnEventArgs("VIEW_LINK"), new object[] { viewID, false });
            }
        }

        private static void ActAction_ShowData(ISBControlProperty sbProperty, SBAction action)
        {
            // Without a data binding there is nothing to load.
            if (sbProperty.Data == null) return;

            // Loads rows for the element's own dataset binding. Each call opens a separate viewer
            // window.
            DataTable dataTable = DataManager.GetElementData(sbProperty.Data.DatasetID, sbProperty.Data);

            ViewDataTableViewer ctrl = new ViewDataTableViewer();
            ctrl.InitParameters("DataViewer", dataTable, sbProperty.Data.DatasetID);
            if (action.Properties != null)
            {
                // Only the value DisplayOrientationV changes the layout, setting the viewer to
                // Horizontal; any other value keeps the viewer's default.
                if ("DisplayOrientationV".Equals(action.Properties.Get("DisplayOrientation")))
                {
                    ctrl.ViewOrientation = System.Windows.Controls.Orientation.Horizontal;
                }
            }
            winWindow view = new winWindow(ctrl, winWindow.emWindowMode.Normal);
            view.Show();
        }

        private static void ActAction_ShowEvent(ISBControlProperty sbProperty, SBAction action)
        {
            // Works like ShowData but uses the Event binding and the event viewer, and has no
            // orientation option.
            if (sbProperty.Event == null) return;

            DataTable dataTable = DataManager.GetElementData(sbProperty.Event.DatasetID, sbProperty.Event);

            ViewEventDataTableViewer ctrl = new ViewEventDataTableViewer();
            ctrl.InitParameters("EventDataViewer", dataTable, sbProperty.Event.DatasetID);
            winWindow view = new winWindow(ctrl, winWindow.emWindowMode.Normal);
            view.Show();
        }

        private static void ActAction_ShowAnotherData(ISBControlProperty sbProperty, SBAction action)
        {
            // The dataset comes from the action itself rather than the clicked element, so it can
            // show data unrelated to that element.
            SBPropertyData sbData = action.GetSBData();

            if (sbData == null) return;

            DataTable dataTable = DataManager.GetElementData(sbData.DatasetID, sbData);

            ViewDataTableViewer ctrl = new ViewDataTableViewer();
            ctrl.InitParameters("DataViewer", dataTable, sbData.DatasetID);
            if (action.Properties != null)
            {
                if ("DisplayOrientationV".Equals(action.Properties.Get("DisplayOrientation")))
                {
                    ctrl.ViewOrientation = System.Windows.Controls.Orientation.Horizontal;
                }
            }
            winWindow view = new winWindow(ctrl, winWindow.emWindowMode.Normal);
            view.Show();
        }

        private static void ActAction_RunCmd(ISBControlProperty sbProperty, SBAction action)
        {
            string cmd = action.Properties.Get("cmd").Str("");

            // Macros expand in the same order and with the same grid-row rules as in
            // ActAction_UrlLink.
            cmd = MacroManager.GetReplaceSystemVariable(cmd);
            cmd = MacroManager.GetReplaceElementValue(cmd, sbProperty);
            if (sbProperty.TargetElement is uDataGrid)
                cmd = MacroManager.GetReplaceDataValue(cmd, (sbProperty.TargetElement as uDataGrid).SelectedDataRow);
            else if (sbProperty.TargetElement is uEventDataGrid)
                cmd = MacroManager.GetReplaceDataValue(cmd, (sbProperty.TargetElement as uEventDataGrid).PART_DataGrid.SelectedDataRow);

            if (cmd.IsNullEmpty()) return;

            // The value ExecuteLocationClient runs the command locally. Any other value, including
            // a missing one, sends it to the server.
            if ("ExecuteLocationClient".Equals(action.Properties.Get("ExecuteLocation")))
            {
                ProcessHelper.ExcuteCommand(cmd);
            }
            else
            {
                ComHelper.ExecuteServerCommand(cmd);
            }
            // The same start message appears whichever path ran.
            WindowsHelper.MsgBox(Lang.Common_Popup_Start_Action);
            
        }
    }

    /// <summary>
    /// Carries one trigger name offered by GetSBElementEvents.
    /// </summary>
    public class SBElementEvent
    {
        public string Name { get; set; }

        public SBElementEvent()
        {
        }
    }
}

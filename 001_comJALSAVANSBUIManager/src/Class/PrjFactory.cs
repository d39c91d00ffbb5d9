/*
 * Creates the manager's views from an enum key and supplies a shared tag context-menu model.
 * PrjFactory.View maps each emView member to a new instance of its View class, then hands any
 * extra arguments to that view's InitParameters, so callers open a screen by key and pass its
 * identifiers in one call; ViewDatasetDetail uses it to open ViewDatasetSetting with a dataset ID.
 * Command.Tag builds a fresh CommandTag whose four commands and menu items are all created
 * together in its constructor, ready to be bound as a menu through IFMenuCommand.
 */
using System.Windows;

using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;


using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Views.SBView;
using com.JALSAVAN.SB.UI.Manager.Views.Popup;
using com.JALSAVAN.SB.UI.Manager.Views.Adapter;
using com.JALSAVAN.SB.UI.Manager.Views.DataSet;
using com.JALSAVAN.SB.UI.Manager.Views.Admin;
using com.JALSAVAN.SB.UI.Manager.Views.BuilderPack;
using com.JALSAVAN.SB.UI.Manager.Views.Template;
using com.JALSAVAN.SB.UI.Manager.Views.QueryBrowser;
using com.JALSAVAN.SB.UI.Manager.Views.InternalData;
using com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor;

namespace com.JALSAVAN.SB.UI.Manager.Class
{
    public static class PrjFactory
    {
        /// <summary>
        /// Keys accepted by View. Every member has its own case in the switch there, so a new
        /// member also needs a new case, otherwise View reaches the default branch and returns
        /// null.
        /// </summary>
        public enum emView
        {
            ViewSBViewList,
            ViewSBViewEdit,
            ViewSBViewPreview,
            ViewSBViewSharedSetting,
            ViewNewSBView,
            ViewSaveAsSBView,
            ViewAdapterMain,
            ViewDatasetMain,
            ViewDatasetSetting,
            ViewDatasetDetail,
            ViewAdapterSetting,
            ViewUserMain,
            ViewUserDetail,
            ViewUserSetting,
            ViewUserSBViewSharedSetting,
            ViewTemplateMain,
            ViewOption,
            ViewInternalDataMain,
            ViewInternalDataSetting,
            ViewBuilderPackImport,
            ViewBuilderPackExport,
            ViewBuilderPackSelectItem,
            ViewBuilderPackSelectView,
            ViewBuilderPackSelectTemplate,
            ViewBuilderPackSelectImage,
            /// <summary>
            /// Unlike the other keys this one has no View prefix; the switch maps it to
            /// QueryBrowserMain.
            /// </summary>
            QueryBrowser,
            ViewLicenseManagement,
            ViewLicenseSetKey,
            ViewLicenseRequestKey,
            ViewElementActionSetting,
            ViewElementDataSetting,
            ViewElementEventSetting,
            ViewImageSelector,
            ViewUploadImage,
        }
        /// <summary>
        /// Returns a new, unshared view instance on each call. Parameters are forwarded as given,
        /// so their count and order must match what the chosen view's InitParameters reads; for
        /// example, ViewDatasetDetail expects the adapter ID and then the dataset ID.
        /// </summary>
        public static View View(emView emView, params object[] parameters)
        {
            View cView = null;

            // Each case only constructs the view, and some classes differ from the key name:
            // ViewInternalDataMain creates InternalDataMain and ViewInternalDataSetting creates
            // InternalDataSetting.
            switch (emView)
            {
                case emView.ViewSBViewList: cView = new ViewSBViewList(); break;
                case emView.ViewSBViewEdit: cView = new ViewSBViewEdit(); break;
                case emView.ViewSBViewPreview: cView = new ViewSBViewPreview(); break;
                case emView.ViewSBViewSharedSetting: cView = new ViewSBViewSharedSetting(); break;
                case emView.ViewNewSBView: cView = new ViewNewSBView(); break;
                case emView.ViewSaveAsSBView: cView = new ViewSaveAsSBView(); break;
                case emView.ViewAdapterMain: cView = new ViewAdapterMain(); break;
                case emView.ViewDatasetMain: cView = new ViewDatasetMain(); break;
                case emView.ViewDatasetSetting: cView = new ViewDatasetSetting(); break;
                case emView.ViewDatasetDetail: cView = new ViewDatasetDetail(); break;
                case emView.ViewAdapterSetting: cView = new ViewAdapterSetting(); break;
                case emView.ViewUserMain: cView = new ViewUserMain(); break;
                case emView.ViewUserDetail: cView = new ViewUserDetail(); break;
                case emView.ViewUserSetting: cView = new ViewUserSetting(); break;
                case emView.ViewUserSBViewSharedSetting: cView = new ViewUserSBViewSharedSetting(); break;
                case emView.ViewBuilderPackImport: cView = new ViewBuilderPackImport(); break;
                case emView.ViewBuilderPackExport: cView = new ViewBuilderPackExport(); break;
                case emView.ViewBuilderPackSelectItem: cView = new ViewBuilderPackSelectItem(); break;
                case emView.ViewBuilderPackSelectView: cView = new ViewBuilderPackSelectView(); break;
                case emView.ViewBuilderPackSelectTemplate: cView = new ViewBuilderPackSelectTemplate(); break;
                case emView.ViewBuilderPackSelectImage: cView = new ViewBuilderPackSelectImage(); break;
                case emView.QueryBrowser: cView = new QueryBrowserMain(); break;
                case emView.ViewTemplateMain: cView = new ViewTemplateMain(); break;
                case emView.ViewOption: cView = new ViewOption(); break;
                case emView.ViewInternalDataMain: cView = new InternalDataMain(); break;
                case emView.ViewInternalDataSetting: cView = new InternalDataSetting(); break;
                case emView.ViewLicenseManagement: cView = new ViewLicenseManagement(); break;
                case emView.ViewLicenseSetKey: cView = new ViewLicenseSetKey(); break;
                case emView.ViewLicenseRequestKey: cView = new ViewLicenseRequestKey(); break;
                case emView.ViewElementActionSetting: cView = new ViewElementActionSetting(); break;
                case emView.ViewElementDataSetting: cView = new ViewElementDataSetting(); break;
                case emView.ViewElementEventSetting: cView = new ViewElementEventSetting(); break;
                case emView.ViewImageSelector: cView = new ViewImageSelector(); break;
                case emView.ViewUploadImage: cView = new ViewUploadImage(); break;
                // Reached only by a value outside the named members, such as an integer cast to
                // emView. It calls WindowsHelper.MsgBox개발참조 with null and returns null before
                // InitParameters, so the caller gets null instead of a view.
                default: WindowsHelper.MsgBox개발참조(null);
                    return null;
            }

            // With no extra arguments, params yields an empty array and InitParameters is skipped,
            // so the view keeps its defaults. View(emView.ViewDatasetSetting, id) instead calls
            // InitParameters with a one-element array holding id.
            if (parameters.Length > 0)
            {
                cView.InitParameters(parameters);
            }
            return cView;
        }

        /// <summary>
        /// Holds menu-command models that are not tied to a single view.
        /// </summary>
        public static class Command
        {
            /// <summary>
            /// IFMenuCommand 태그
            /// </summary>
            public static CommandTag Tag()
            {
                // A new CommandTag is built on every call, so each caller gets its own commands
                // and menu items rather than a shared instance.
                return new CommandTag();
            }

            /// <summary>
            /// IFMenuCommand 태그
            /// </summary>
            public class CommandTag : ModelBase, IFMenuCommand
            {
                /// <summary>
                /// Filled once by the constructor. Items appear in insertion order: add, modify,
                /// delete, refresh.
                /// </summary>
                public FMenuItems MenuItems { get; set; }

                /// <summary>
                /// Each command is created with this model as its owner and with a string equal to
                /// its own property name.
                /// </summary>
                public CommandBase cmdTagAdd { get; set; }
                public CommandBase cmdTagModify { get; set; }
                public CommandBase cmdTagRemove { get; set; }
                public CommandBase cmdTagRefresh { get; set; }

                public CommandTag()
                {
                    // The commands must exist before MenuItems is filled, because each AddMenuItem
                    // call takes a command instance; adding the items first would attach null
                    // commands.
                    cmdTagAdd = new CommandBase(this, "cmdTagAdd");
                    cmdTagModify = new CommandBase(this, "cmdTagModify");
                    cmdTagRemove = new CommandBase(this, "cmdTagRemove");
                    cmdTagRefresh = new CommandBase(this, "cmdTagRefresh");

                    MenuItems = new FMenuItems();
                    // The add, modify and delete entries share the tag.png icon, and only refresh
                    // uses common_refresh.png. Labels come from the Lang resources.
                    MenuItems.AddMenuItem(Lang.Common_CtxMenu_TagAdd, cmdTagAdd, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png"), true);
                    MenuItems.AddMenuItem(Lang.Common_CtxMenu_TagModify, cmdTagModify, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png"), true);
                    MenuItems.AddMenuItem(Lang.Common_CtxMenu_TagDelete, cmdTagRemove, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png"), true);
                    MenuItems.AddMenuItem(Lang.Common_CtxMenu_Refresh, cmdTagRefresh, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png"), true);
                }
            }
        }
    }
}

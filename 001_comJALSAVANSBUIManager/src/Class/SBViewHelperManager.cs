/*
 * Opens modal OK/Cancel dialogs for editing element properties and template information, then
 * passes back or stores what the user entered. ShowViewDialogEditor chooses a dialog from the
 * editor argument, hands it items from a two-item array, and on OK reads the result from the first
 * slot of the shared absAppInfo.tmpVariables.Values. The template methods read name, description
 * and tags from slots 0, 1 and 2 of that same store once the dialog closes with OK. The code
 * relies on each dialog having filled those slots before closing.
 */
using System;
using System.Windows;

using System.Linq;
using System.Windows.Media.Animation;
using System.Data;
using System.Windows.Controls;
using System.Windows.Automation;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

//Framework
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Manager.Views.Template;
using com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor;
using com.JALSAVAN.WPF.AppCore;
using System.Windows.Media.Imaging;
using com.JALSAVAN.SB.UI.Common.Class;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.UI.Manager.Class
{
    public static class SBViewHelperManager
    {
        #region -----------------------ViewDialogEditor--------------------------
        /// <summary>
        /// Returns true only when a recognised editor's dialog is confirmed, and leaves returnValue
        /// unchanged otherwise. An unrecognised editor opens no dialog and returns false. The value
        /// argument is indexed as an object[] of at least two items, so a null or shorter array
        /// throws.
        /// </summary>
        public static bool ShowViewDialogEditor(object  editor, object value, ref object returnValue)
        {
           bool ret = false;
            // Each branch accepts either an editor instance or the editor's Type object itself.
            if ((editor is ViewDialogEditorImageSelector) || editor as Type == typeof(ViewDialogEditorImageSelector))
            {
                var valueArray = value as object[];
                var oriValue = valueArray[0];//可能是Array<BitmapImage>,可能是Array<SBState> 
                var avlValue = valueArray[1];

                var view = PrjFactory.View(PrjFactory.emView.ViewImageSelector, valueArray) as ViewImageSelector;
                var window = new winWindow(view, winWindow.emWindowMode.OkCancel);
                
                //persist options
                if (window.ShowDialog())
                {
                    // The chosen image comes back as a string in the first slot of the shared
                    // store and is passed back as is.
                    var ret_img = (absAppInfo.tmpVariables.Values as object[])[0] as string;
                    returnValue = ret_img;
                    // The last pick is stored per element type, so for an array the type of its
                    // first non-null item is used, or the array's element type if it has none.
                    var first = oriValue is System.Array ? ((System.Array)oriValue).Cast<object>().FirstOrDefault(x => x != null) : oriValue;
                    // For example, a BitmapImage[] whose items are all null gives "BitmapImage"
                    // through GetElementType, while a value that is not an array uses its own type
                    // name.
                    var type = first != null ? first.GetType().Name : oriValue.GetType().GetElementType().Name;
                    // The pick is saved with the "LastSelectedImage" name and the type name, so
                    // picks made for different element types are kept apart.
                    absAppInfo.user.Config.SaveValue(ret_img.ToString(), "LastSelectedImage", type);
                    ret = true;
                }
            }
            else if((editor is ViewDialogEditorAction) || editor as Type == typeof(ViewDialogEditorAction))
            {
                var valueArray = value as object[];
                var obj = valueArray[0];
                var tempalteId = valueArray[1];//templateID ,可能为null
                // Unlike the data and event branches, an array value is not refused here and goes
                // to the dialog as is.
                var view = PrjFactory.View(PrjFactory.emView.ViewElementActionSetting,new object[]{obj,tempalteId}) as ViewElementActionSetting;
                var window = new winWindow(view, winWindow.emWindowMode.OkCancel);
                if (window.ShowDialog())
                {
                    // If the slot holds another type, returnValue becomes null while the method
                    // still returns true.
                    returnValue = (absAppInfo.tmpVariables.Values as object[])[0] as SBPropertyAction;
                    ret = true;
                }
            }
            else if((editor is ViewDialogEditorData) || editor as Type == typeof(ViewDialogEditorData))
            {
                var valueArray = value as object[];
                var obj = valueArray[0];
                var templateId = valueArray[1];
                
                // An array value is refused: no dialog opens, false is returned and returnValue is
                // left unchanged.
                if (obj is System.Array)
                {
                    return false;
                }
                var view = PrjFactory.View(PrjFactory.emView.ViewElementDataSetting, new object[] { obj ,templateId }) as ViewElementDataSetting;
                var window = new winWindow(view, winWindow.emWindowMode.OkCancel);
                if (window.ShowDialog())
                {
                    returnValue = (absAppInfo.tmpVariables.Values as object[])[0] as SBPropertyData;
                    ret = true;
                }
            }
            else if ((editor is ViewDialogEditorEvent) || editor as Type == typeof(ViewDialogEditorEvent))
            {
                var valueArray = value as object[];
                var obj = valueArray[0];
                var templateId = valueArray[1];
                // As with data editing, an array value is refused without opening a dialog.
                if (obj is System.Array)
                {
                    return false;
                }
                var view = PrjFactory.View(PrjFactory.emView.ViewElementEventSetting,new object[]{ obj,templateId}) as ViewElementEventSetting;
                var window = new winWindow(view, winWindow.emWindowMode.OkCancel);
                if (window.ShowDialog())
                {
                    returnValue = (absAppInfo.tmpVariables.Values as object[])[0] as SBPropertyEvent;
                    ret = true;
                }
            }

            return ret;
        }
        #endregion
        #region 模板
        /// <summary>
        /// Edits an existing template. Cancelling returns before anything is loaded or written.
        /// </summary>
        public static void TemplateModify(string templateID)
        {

            ViewTemplateInformation view = new ViewTemplateInformation();
            // Unlike TemplateCreate, the view is given the template ID before it is shown.
            view.InitParameters(templateID);
            winWindow window = new winWindow(view, winWindow.emWindowMode.OkCancel);
            if (!window.ShowDialog())
            {
                return;
            }
            // The stored template is fetched only after OK, and its name and description are then
            // overwritten from slots 0 and 1.
            com.JALSAVAN.SB.Biz.Config.Template template = SBDataContext.GetConfig(CONFIG_TYPE.Template, templateID) as com.JALSAVAN.SB.Biz.Config.Template;
            template.Name = absAppInfo.tmpVariables.Values[0];
            template.Description = absAppInfo.tmpVariables.Values[1];
            SBDataContext.UpdateConfig(CONFIG_TYPE.Template, template);
            var tags = absAppInfo.tmpVariables.Values[2];
            // When slot 2 is null, UpdateTags is skipped and only the name and description are
            // saved.
            if (tags != null)
            {
                SBDataContext.UpdateTags(CONFIG_TYPE.Template, ItemPairsExtension.CastDisplay(tags), template.ID);

            }

        }

        /// <summary>
        /// The caller's config object is changed in place and then created, so after OK the caller
        /// sees the entered name and description.
        /// </summary>
        public static void TemplateCreate(com.JALSAVAN.SB.Biz.Config.Template templateConfig)
        {
            ViewTemplateInformation view = new ViewTemplateInformation();
            winWindow window = new winWindow(view, winWindow.emWindowMode.OkCancel);
            if (!window.ShowDialog())
            {
                return;
            }
            templateConfig.Name = absAppInfo.tmpVariables.Values[0];
            templateConfig.Description = absAppInfo.tmpVariables.Values[1];
            SBDataContext.CreateConfig(CONFIG_TYPE.Template, templateConfig);

            // Tags are linked through templateConfig.ID and written only after CreateConfig has
            // run; a null slot 2 creates none.
            var tags = absAppInfo.tmpVariables.Values[2];
            if (tags != null)
            {
                SBDataContext.CreateTags(CONFIG_TYPE.Template, ItemPairsExtension.CastDisplay(tags), templateConfig.ID);

            }
            
        }

        #endregion
    }
}

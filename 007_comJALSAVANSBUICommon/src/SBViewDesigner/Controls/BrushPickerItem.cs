/*
 * Extends the brush picker property-grid item so that its image-path dialog is served by an
 * application event. After the template is applied, the item waits for the inner picker's first
 * Loaded event and only then hooks the dialog callback. The callback sends the edited component
 * and its current image to the "BrushPickerImagePathDialog" event. It saves the chosen path in
 * user settings as the last selected image for that component's class, then turns it into a local
 * path.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Class;
using static com.JALSAVAN.WPF.AppCore.Class.slnEventManager;
using com.JALSAVAN.WPF.Controls.BrushPicker;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
    /// <summary>
    /// BrushPickerItem
    /// </summary>
    public class BrushPickerItem : com.JALSAVAN.WPF.Controls.BrushPicker.BrushPickerItem
    {
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.PART_BrushPicker.Loaded += PART_BrushPicker_Loaded;
        }

        private void PART_BrushPicker_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooking itself keeps later Loaded events from subscribing the dialog handler a
            // second time.
            this.PART_BrushPicker.Loaded -= PART_BrushPicker_Loaded;

            this.PART_BrushPicker.ImagePathDialogEventEvent += PART_BrushPicker_ImagePathDialogEventEvent;
        }

        bool PART_BrushPicker_ImagePathDialogEventEvent(object sender, ref string filePath)
        {
            PropertyItemValue item = (sender as BrushPicker).DataContext as PropertyItemValue;
            var component = item.ParentProperty.Component;

            string selectedImage = null;
            if (item.Value is string)
            {
                selectedImage = item.Value.ToString();
            }

            object[] args = new object[] { component, selectedImage };

            bool fileRemote = false;

            // fileRemote and filePath are boxed into the argument array, so a handler can't change
            // these locals; the chosen path arrives only through result.Value, and a false return
            // leaves filePath as it was.
            ResultSet result = slnEvent.RaiseEvent(new slnEventArgs("BrushPickerImagePathDialog"), new object[] { fileRemote, args,  filePath });
            if (result != null && result.Success)
            {
                filePath = result.Value.ToString();

                string className;
                if (component is System.Array)
                {
                    // For a multi-selection the first non-null component's type names the saved
                    // setting, or the array's element type if it has none.
                    var first = (component as System.Array).Cast<object>().FirstOrDefault(x => x != null);
                    className = first != null ? first.GetType().Name : component.GetType().GetElementType().Name;
                }
                else
                {
                    className = component.GetType().Name;
                }
                absAppInfo.user.Config.SaveValue(filePath, new string[] { "LastSelectedImage", className });

                // fileRemote is still false here, so a result of "a.png" becomes
                // ImageManager.LocalPath followed by "Common\\a.png".
                if (fileRemote == false)
                {
                    filePath = ImageManager.LocalPath + "Common\\" + filePath;
                }
                return true;
            }
            return false;
        }
    }
}

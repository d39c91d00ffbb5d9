/*
 * An image picker dialog: it lists image categories in a Category selector and that category's
 * images in a list box, and on OK returns "Category\Filename" through the dialog result. ThisModel
 * loads the full Common image list and the category list once, then filters images by category on
 * each selection. The starting category comes from the passed-in value or from a per-property
 * cache read through cViewHandler.Load, and OK writes the chosen category back to that cache. The
 * zoom slider value is saved per category when the category changes and when the view closes.
 * Uploading adds images and the Delete key removes the selected one, each followed by a full
 * reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor
{
    /// <summary>
    /// Interaction logic for ViewImageSelector.xaml
    /// </summary>
    public partial class ViewImageSelector : View
    {
        /// <summary>
        /// The category to select on load. Each category selection overwrites it with the displayed
        /// name.
        /// </summary>
        string defaultCategory;

        /// <summary>
        /// Set only when InitParameters gets an SBControlProperty and the initial value has no
        /// category prefix. It keys the last-used-category cache that ActCmdOK writes.
        /// </summary>
        string propertyName;

        public ViewImageSelector()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            this.Model = new ThisModel();
            this.InItLoaded += new View.InItLoadedHandler(ViewImageSelector_InItLoaded);
        }

        public override bool CheckClose()
        {
            // Stores the slider value under ZoomValue for the current category, so the next
            // opening of that category restores it.
            this.cViewHandler.Save(zoomSlider.Value.ToString(), "ZoomValue", this.cViewHandler["Category"]);
            return base.CheckClose();
        }

        void ViewImageSelector_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);

            // The list box shows IpCategoryImages, which LoadCategoryImages later refills in place
            // for each selected category.
            cViewHandler.FillSelector("Category", this.thisModel.IpCategory);
            cListBoxImage.FillSelector(this.thisModel.IpCategoryImages);


            this.cListBoxImage.SelectedItemDoubleClick += new uListBox.SelectedItemDoubleClickHandler(cListBoxImage_SelectedItemDoubleClick);
            this.cListBoxImage.KeyUp += new System.Windows.Input.KeyEventHandler(cListBoxImage_KeyUp);

            // With no preset category the first one is selected. Either selection goes through
            // cABControls_SelectionChanged, which loads that category's images and zoom.
            if (defaultCategory == null)
                {this.cViewHandler.GetElement("Category").SelectedFirstItem();}
            else
                {this.cViewHandler.GetElement("Category").SelectByIpDisplay(defaultCategory);}
        }

        public override void InitParameters(params object[] parameters)
        {
            SBControlProperty cSBControlProperty = parameters[0] as SBControlProperty;
            string initValue = parameters[1].Str();
            
            // A backslash at position 0, or none at all, skips this branch. Returning here leaves
            // propertyName unset, so OK will not update the category cache.
            if (initValue.IndexOf(@"\") > 0)
            {
                // Keeps the text before the first backslash, e.g. "Icons\save.png" gives "Icons".
                defaultCategory =  initValue.Substring(0, initValue.IndexOf(@"\"));
                return;
            }
            
            if (cSBControlProperty != null)
            {
                propertyName = cSBControlProperty.GetPropertyName();
                // Load with a null default yields null when nothing is cached, and the load
                // handler then selects the first category.
                defaultCategory = this.cViewHandler.Load(null, "Category", propertyName);           
            }
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            { ActCmdOK(); return; }

            if (cb.Name.Equals("cmdCancel"))
            { this.cViewHandler.DialogResult(false); return; }

            if (cb.Name.Equals("cmdImageUpload"))
            { ActCmdImageUpload(); return; }

           

        }

        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            
            if (key.Equals("Category"))
            {
                // A negative index means nothing is selected, and it is ignored.
                if (selectedIndex < 0) return; 

                if (display != defaultCategory)
                    defaultCategory = display;

                this.thisModel.LoadCategoryImages(value as string);

                // preCategory is null on the first selection, so nothing is saved then. Otherwise
                // the previous category's zoom is stored before the slider takes the new one.
                if (preCategory != null)
                    this.cViewHandler.Save(zoomSlider.Value.ToString(), "ZoomValue", preCategory);

                // A category without a saved zoom gets "1", and Dbl(1) also falls back to 1 if the
                // stored text is not a number.
                this.zoomSlider.Value = this.cViewHandler.Load("1", "ZoomValue", display).Dbl(1);
                preCategory = display;
            }
            
        }

        /// <summary>
        /// The category the slider's current value belongs to, used to save its zoom before
        /// switching.
        /// </summary>
        string preCategory;
        

        #region ListBoxImage

        void cListBoxImage_SelectedItemDoubleClick(uListBox sender, object SelectedItem)
        {
            ActCmdOK();
        }

        void cListBoxImage_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
                ActcmdRemove();
        }

        #endregion

        #region Action

        void ActCmdOK()
        {
            // This is the ImageListItem passed as the value when LoadCategoryImages built the
            // list. It is null when nothing is selected.
            object tObj = this.cListBoxImage.GetIpValue();

            if (tObj == null)
            {
                WindowsHelper.MsgBox(Lang.Common_Popup_NotSelect);
                return;
            }

            ImageListItem listImage = (ImageListItem)tObj;
            // For example, Category "Icons" and Filename "save.png" give "Icons\save.png", the
            // same form InitParameters splits at the backslash.
            string value = listImage.Category + @"\" + listImage.Filename;
            
            //cache
            if (!propertyName.IsNullEmpty())
                this.cViewHandler.Save(listImage.Category, "Category", propertyName);

            this.cViewHandler.DialogResult(true, value);
        }

        private void ActCmdImageUpload()
        {
           View _view  = PrjFactory.View(PrjFactory.emView.ViewUploadImage);          
            // The upload view gets the current category as its starting value.
            _view.InitParameters(this.cViewHandler.Str("Category"));

            winWindow _windows = new winWindow(_view, winWindow.emWindowMode.OkCancel); ;
            if (_windows.ShowDialog())
            {
                // The upload results are read by position from absAppInfo.tmpVariables: the first
                // value is the category and the second is the file name.
                string resultCategory = absAppInfo.tmpVariables.Values.ToArray()[0] as string;
                string resultFileName = absAppInfo.tmpVariables.Values.ToArray()[1] as string;
                SBDataContext.SaveImage(ImageHelper.IMAGE_TYPE.Common, resultCategory, resultFileName);
                ActRefresh(null, resultCategory);
            }
        }

        void ActcmdRemove()
        {
            if(WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, null, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                string category = this.cViewHandler.Str("Category");
                // The image is deleted by the list box's display text, which LoadCategoryImages
                // set to the file name.
                SBDataContext.DeleteImage(ImageHelper.IMAGE_TYPE.Common, category, this.cListBoxImage.GetIpDisplay());
                ActRefresh(null, category);
            }
        }

        void ActRefresh(string theme, string category)
        {
            this.thisModel.LoadImages();
            this.thisModel.LoadCategoryList();
            this.thisModel.LoadCategoryImages(category);
            this.cViewHandler["Category"] = category;
        }
        #endregion

        ThisModel thisModel
        { get { return (ThisModel)this.Model; } }

        #region ThisModel
        class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }

            public ThisModel()
            {
                // Both lists are created once and later refilled in place with Reload, or with
                // Clear and Add, rather than replaced.
                this.IpCategory = new IpList();
                this.IpCategoryImages = new IpList();
                LoadImages();
                LoadCategoryList();
            }

            public IpList IpCategory { get; set; }
            public IpList IpCategoryImages { get; set; }

            public List<ImageListItem> images { get; set; }

            public void LoadImages()
            {
                this.images = SBDataContext.GetImageList(ImageHelper.IMAGE_TYPE.Common);
            }

            public void LoadCategoryList()
            {
                List<string> categorys = SBDataContext.GetCategoryList(ImageHelper.IMAGE_TYPE.Common, ImageHelper.userImageTheme);
                this.IpCategory.Reload(categorys.ToIpList());
            }

            public void LoadCategoryImages(string category)
            {
                this.IpCategoryImages.Clear();
                // The match uses case-sensitive Equals, so a null or unknown category leaves the
                // list empty.
                foreach (ImageListItem item in this.images.Where(p => p.Category.Equals(category)))
                    this.IpCategoryImages.Add(new IpWithImage(item.Filename, item, ConvertHelper.PathToImageSource(item.Filepath)));
            }


        }
        #endregion
    }

}

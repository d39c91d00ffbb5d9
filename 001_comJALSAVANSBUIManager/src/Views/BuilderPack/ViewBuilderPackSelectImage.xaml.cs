/*
 * Lets the user pick images that are grouped by category, and returns the picked items as the
 * dialog result. InitParameters hands the item list to the private model, which builds one list of
 * selectable image entries per category. Choosing a category fills the list box with that
 * category's entries and restores a zoom value stored for that category. Per-image checkboxes, row
 * clicks and a Select All box all change the same IsSelected flags. IsAllSelectionMode is turned
 * off around code-driven updates of Select All, so that its handler does not rewrite the whole
 * category. OK gathers the selected entries across every category.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.ComponentModel;

namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
    public partial class ViewBuilderPackSelectImage : View
    {
        /// <summary>
        /// Item list passed in through InitParameters; ActRefresh rebuilds the model from it.
        /// </summary>
        List<ImageListItem> imageList;
        string defaultCategory;
        /// <summary>
        /// Display text of the category shown last, used as the key for saving its zoom value when
        /// the category changes.
        /// </summary>
        string preCategory;

        bool isExport = true;
        public ViewBuilderPackSelectImage()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            Model = new ThisModel();
            InItLoaded += new InItLoadedHandler(ViewBuilderPackSelectImage_InItLoaded);
        }

        public override bool CheckClose()
        {
            // Stores the zoom under the category selected at close, so reopening that category
            // restores it.
            cViewHandler.Save(zoomSlider.Value.ToString(), "ZoomValue", cViewHandler["Category"]);

            return base.CheckClose();
        }

        void ViewBuilderPackSelectImage_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);
            cViewHandler.cABControls.CheckChanged += new ABControls.CheckChangedHandler(cABControls_CheckChanged);

            cListBoxImage.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(cListBoxImage_PreviewMouseUp);

            // IpCategory is only created in the model's Init, which InitParameters calls.
            cViewHandler.FillSelector("Category", thisModel.IpCategory);
          
        }

        public override void        InitParameters(params object[] parameters)
        {
            // Expects three parameters: the image items, a bool export flag and the temporary
            // directory path. A missing parameter or a non-bool second value throws.
            imageList = parameters[0] as List<ImageListItem>;
            isExport = (bool)parameters[1];
            thisModel.IsExport = isExport;
            thisModel.TempDirPath = parameters[2].ToString();
            thisModel.Init(imageList);
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                ActCmdOK();
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }

        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value,int selectedIndex)
        {
            if (key.Equals("Category"))
            {
                thisModel.selectedCategory = value as string;

                if (!display.Equals(defaultCategory))
                {
                    defaultCategory = display;
                }

                CategoryImageList ci = thisModel.GetCategoryImages(thisModel.selectedCategory);

                cListBoxImage.FillSelector(ci.Images);

                // ImageListItem.Selected is kept in step with the checkbox state, so ticks stay
                // when the category is shown again.
                foreach (IpWithImage item in ci.Images)
                {
                    ((ImageListItem)item.Value).Selected = item.IsSelected;
                }

                // The flag is cleared while Select All is set from code, so
                // cABControls_CheckChanged ignores the change instead of rewriting every image in
                // the category to match it.
                thisModel.IsAllSelectionMode = false;
                ChkSelectAll.IsChecked = ci.IsAllSelected;
                thisModel.IsAllSelectionMode = true;

                if (preCategory != null)
                {
                    // The zoom of the category being left is saved under its display text before
                    // the new category's value is loaded.
                    cViewHandler.Save(zoomSlider.Value.ToString(), "ZoomValue", preCategory);
                }

                // A missing or unparsable saved value falls back to a zoom of 1.
                zoomSlider.Value = TypeHelper.c.Dbl(cViewHandler.Load("1", "ZoomValue", display), 1.0);

                preCategory = display;
            }
        }

        void cABControls_CheckChanged(ABControls abControls, ABControl abControl, string key, bool IsChecked)
        {
            // Only acts while IsAllSelectionMode is on, so it handles user clicks on Select All;
            // the code paths that set the box clear the flag first.
            if(key.Equals("SelectAll") && thisModel.IsAllSelectionMode)
            {
                if (thisModel.ImageListItems == null)
                {
                    return;
                }

                // Both the source items and their list entries are updated, so the choice survives
                // later category switches and ActCmdOK.
                foreach(var image in thisModel.ImageListItems)
                {
                    if (image.Category.Equals(Convert.ToString(abControls["Category"])))
                    {
                        image.Selected = IsChecked;
                    }
                }

                var ci = thisModel.GetCategoryImages(thisModel.selectedCategory);

                foreach (IpWithImage item in ci.Images)
                {
                    item.IsSelected = IsChecked;
                }
            }
        }

        void cListBoxImage_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A click on the checkbox itself already toggles it; toggling here as well would undo
            // that click.
            if (e.OriginalSource is System.Windows.Controls.CheckBox)
            {
                return;
            }

            // Null when the click lands outside any item, such as empty space in the list box.
            var itemContainer = cListBoxImage.ContainerFromElement(e.OriginalSource as System.Windows.DependencyObject) as System.Windows.Controls.ListBoxItem;

            if (itemContainer != null)
            {
                // Clicking anywhere on the item row except its checkbox toggles the bound
                // IpWithImage.IsSelected, so the checkbox changes with this click.
                var ip = itemContainer.Content as IpWithImage;
                ip.IsSelected = !ip.IsSelected;
            }
        }
        

        void ImageChecked_Changed(object sender, System.Windows.RoutedEventArgs e)
        {
            // Rechecks the whole category: for example, with 3 of 3 entries checked Select All
            // becomes checked, and with 2 of 3 it becomes unchecked.
            CategoryImageList ci = thisModel.GetCategoryImages(thisModel.selectedCategory);
            

            thisModel.IsAllSelectionMode = false;
            ChkSelectAll.IsChecked = ci.IsAllSelected;
            thisModel.IsAllSelectionMode = true;
        }

        void ImageChecked_UnChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only Select All is cleared; the other images keep their checks because the handler
            // is told to ignore this change.
            thisModel.IsAllSelectionMode = false;
            if (ChkSelectAll.IsChecked==true)
            {
                ChkSelectAll.IsChecked = false;
            }
            thisModel.IsAllSelectionMode = true;
        }

        private void ActCmdOK()
        {
            // Entries from all categories are collected, not just the shown one. For example, 2
            // checked in category A and 1 in B give a list of 3 items.
            List<ImageListItem> ImageListItems = new List<ImageListItem>();
            foreach (var category in thisModel.ImageAllList.Keys)
            {
                foreach (var item in thisModel.ImageAllList[category])
                {
                    if (item.IsSelected)
                    {
                        ((ImageListItem)item.Value).Selected = true;
                        ImageListItems.Add((ImageListItem)item.Value);
                    }
                }
            }

            cViewHandler.DialogResult(true, ImageListItems);
        }

        private void ActRefresh(string category)
        {
            // Rebuilds every category's entries from the stored item list, then sets the Category
            // selector to the given value.
            thisModel.LoadAllImageList(imageList);
            cViewHandler["Category"] = category;
        }

        ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }

        private class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }

            public ThisModel()
            {
                // Starts on so that user clicks on Select All take effect.
                IsAllSelectionMode = true;
            }

            public bool IsAllSelectionMode { get; set; }

            public bool IsExport { get; set; }

            public string TempDirPath { get; set; }

            public List<ImageListItem> ImageListItems { get; set; }

            public IpList IpCategory { get; set; }

            public string selectedCategory { get; set; }

            public Dictionary<string, IpList> ImageAllList { get; set; }

            public void Init(List<ImageListItem> imageListItems)
            {
                ImageListItems = imageListItems;
                IpCategory = new IpList();
                ImageAllList = new Dictionary<string, IpList>();
                LoadAllImageList(imageListItems);
            }

            public void LoadAllImageList(List<ImageListItem> imageListItems)
            {
                // Does nothing before Init has assigned the item list.
                if (ImageListItems == null)
                {
                    return;
                }

                ImageAllList.Clear();

                List<string> categories = new List<string>();

                // Category names come from ImageListItems, one per distinct name in order of first
                // appearance, while the entries below come from the argument list.
                var groups = ImageListItems.GroupBy(item => item.Category).Select(grp => new { CategoryName = grp.Key });

                foreach (var group in groups)
                {
                    categories.Add(group.CategoryName);
                }

                IpCategory.Reload(categories.ToIpList());

                string filepath;
                IpWithImage ip;

                foreach (string category in categories)
                {
                    IpList images = new IpList();

                    foreach (ImageListItem image in imageListItems.Where(p => p.Category.Equals(category)))
                    {
                        filepath = image.Filepath;
                        // Each entry shows the file name, carries the source item as its value and
                        // loads its picture from the file path; its check state starts from the
                        // item's Selected flag.
                        ip = new IpWithImage(image.Filename, image, ConvertHelper.PathToImageSource(filepath, false));
                        ip.IsSelected = image.Selected;
                        images.Add(ip);
                    }

                    // Add would throw on a duplicate key, but the category names here are distinct
                    // because they come from grouping.
                    ImageAllList.Add(category, images);
                }
            }

            public CategoryImageList GetCategoryImages(string category)
            {
                // Stays true for a category with no entries; a category missing from ImageAllList
                // throws KeyNotFoundException.
                bool isAllSelected = true;

                foreach (IpWithImage item in ImageAllList[category])
                {
                    if (!item.IsSelected)
                    {
                        isAllSelected = false;
                        break;
                    }
                }

                return new CategoryImageList(ImageAllList[category], isAllSelected);
            }
        }
    }

    /// <summary>
    /// Pairs a category's entries with whether all of them are selected, as computed by
    /// GetCategoryImages.
    /// </summary>
    public class CategoryImageList
    {
        public CategoryImageList(IpList images, bool isAllSelected)
        {
            Images = images;
            IsAllSelected = isAllSelected;
        }

        public IpList Images { get; set; }
        public bool IsAllSelected { get; set; }
    }

}

/*
 * Gives the UI static access to a local image store whose DataSet, folder and list file live in
 * ImageHelper. Syncing loads images type by type through BackAppManager. Saving and deleting
 * settle the category or file path and then hand off to ImageHelper. The list methods query the
 * Image table of the shared DataSet and turn rows into ImageListItem objects with full file paths.
 * Every query reads ImageHelper.DB when it is called, so setting DB changes the results of all
 * later calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Image;

namespace com.JALSAVAN.SB.UI.Common
{
    /// <summary>
    /// 이미지 저장소 관리
    /// </summary>
    public class ImageManager
    {
        /// <summary>
        /// Setting this replaces the DataSet that every list method below reads; a null value makes
        /// each of them return an empty result.
        /// </summary>
        public static DataSet DB
        {
            get { return ImageHelper.DB; }
            set { ImageHelper.DB = value; }
        }

        public static string LocalPath
        {
            get { return ImageHelper.LocalPath; }
        }

        public static string LocalListFile
        {
            get { return ImageHelper.LocalListFile; }
        }

        /// <summary>
        /// Walks every name of the IMAGE_TYPE enum and loads each type through the string overload;
        /// enum names are never null, so this never loops back here.
        /// </summary>
        public static void SyncImage()
        {
            foreach (string imageType in Enum.GetNames(typeof(ImageHelper.IMAGE_TYPE)))
            {
                SyncImage(imageType);
            }
        }

        /// <summary>
        /// A null type means all types and defers to the parameterless overload; any other string
        /// goes to LoadImage unchecked.
        /// </summary>
        public static void SyncImage(string imageType)
        {
            if (imageType == null)
            {
                SyncImage();
                return;
            }

            BackAppManager.GetInstance().LoadImage(imageType);
        }

        public static void SaveImage(string imageType, string imageCategory, string filepath)
        {
            // Background images always use their type name as the category, whatever category was
            // passed in (IMAGE_TYPE has no Background member; the name is kept as written).
            if (imageType.Equals("Background"))
                imageCategory = imageType;

            ImageHelper.SaveImage(imageType, imageCategory, filepath);
        }

        public static void DeleteImage(string imageType, string imageCategory, string filename)
        {
            string filepath = null;

            // A null category becomes empty. A Common path then has an empty folder segment, for
            // example "Common\\\\a.png".
            if (imageCategory == null)
                imageCategory = "";

            // Only Common images are stored in a category subfolder.
            if (imageType.Equals(ImageHelper.IMAGE_TYPE.Common.ToString()))
                filepath = ImageHelper.LocalPath + imageType + "\\" + imageCategory + "\\" + filename;
            else
                filepath = ImageHelper.LocalPath + imageType + "\\" + filename;

            // The path is built by plain concatenation with no separator added after LocalPath;
            // with LocalPath L, type Theme and filename a.png it is L followed by Theme\a.png.
            ImageHelper.DeleteImage(imageType, imageCategory, filepath);
        }

        /// <summary>
        /// Builds a dictionary keyed by theme name from rows whose Type is Theme; paths always
        /// point into the Theme folder, with no category subfolder. Dictionary.Add throws
        /// ArgumentException if two Theme rows share a theme name, and a null DB or an empty first
        /// table yields an empty dictionary.
        /// </summary>
        public static Dictionary<string, ImageListItem> GetThemeList()
        {
            Dictionary<string, ImageListItem> themeList = new Dictionary<string, ImageListItem>();

            if (ImageHelper.DB != null && ImageHelper.DB.Tables[0].Rows.Count > 0)
            {
                var rows = ImageHelper.DB.Tables["Image"].AsEnumerable()
                    .Where(row => row.Field<string>("Type").Equals(ImageHelper.IMAGE_TYPE.Theme.ToString()));

                foreach (DataRow row in rows)
                {
                    ImageListItem item = new ImageListItem();
                    item.Type = row["Type"].ToString();
                    item.Theme = row["Theme"].ToString();
                    item.Category = row["Category"].ToString();
                    item.Filename = row["Filename"].ToString();
                    item.Filepath = ImageHelper.LocalPath + ImageHelper.IMAGE_TYPE.Theme.ToString() + "\\" + row["Filename"].ToString();
                    themeList.Add(row["Theme"].ToString(), item);
                }
            }

            return themeList;
        }

        /// <summary>
        /// Uses the same row filter as GetThemeList but keeps only the names, in table order;
        /// duplicate names are kept, not rejected.
        /// </summary>
        public static List<string> GetThemeNameList()
        {
            List<string> themeNames = new List<string>();

            if (ImageHelper.DB != null && ImageHelper.DB.Tables[0].Rows.Count > 0)
            {
                var rows = ImageHelper.DB.Tables["Image"].AsEnumerable()
                    .Where(row => row.Field<string>("Type").Equals(ImageHelper.IMAGE_TYPE.Theme.ToString()));

                foreach (DataRow row in rows)
                {
                    themeNames.Add(row["Theme"].ToString());
                }
            }

            return themeNames;
        }

        /// <summary>
        /// Lists each Category of a type once, in order of first appearance, and a null theme
        /// matches every theme. For rows (Common, A, Icons), (Common, B, Icons) and (Common, A,
        /// Menu), theme null or A gives Icons, Menu, and theme B gives only Icons.
        /// </summary>
        public static List<string> GetCategoryList(string imageType, string imageTheme)
        {
            List<string> categoryList = new List<string>();

            if (ImageHelper.DB == null)
                return categoryList;

            var categories = ImageHelper.DB.Tables["Image"].AsEnumerable()
                .Where(row => row.Field<string>("Type").Equals(imageType) && (imageTheme == null || row.Field<string>("Theme").Equals(imageTheme)))
                .GroupBy(row => row.Field<string>("Category"))
                .Select(grp => new { CategoryName = grp.Key });

            foreach (var category in categories)
            {
                categoryList.Add(category.CategoryName);
            }

            return categoryList;
        }

        public static List<ImageListItem> GetImageList(string imageType)
        {
            return GetImageList(imageType, null);
        }

        public static List<ImageListItem> GetImageList(string imageType, string imageTheme)
        {
            List<ImageListItem> imageList = new List<ImageListItem>();

            if (ImageHelper.DB != null && ImageHelper.DB.Tables[0].Rows.Count > 0)
            {
                var rows = ImageHelper.DB.Tables["Image"].AsEnumerable()
                    .Where(row => row.Field<string>("Type").Equals(imageType) && (imageTheme == null || row.Field<string>("Theme").Equals(imageTheme)));

                foreach (DataRow row in rows)
                {
                    ImageListItem item = new ImageListItem();
                    item.Type = row["Type"].ToString();
                    item.Theme = row["Theme"].ToString();
                    item.Category = row["Category"].ToString();
                    item.Filename = row["Filename"].ToString();

                    // Common rows get Category as a subfolder, for example L followed by
                    // Common\Icons\a.png, matching the layout DeleteImage builds; other types sit
                    // directly under the type folder.
                    if (imageType.Equals(ImageHelper.IMAGE_TYPE.Common.ToString()))
                        item.Filepath = ImageHelper.LocalPath + imageType + "\\" + row["Category"].ToString() + "\\" + row["Filename"].ToString();
                    else
                        item.Filepath = ImageHelper.LocalPath + imageType + "\\" + row["Filename"].ToString();

                    imageList.Add(item);
                }
            }

            return imageList;
        }
    }
}

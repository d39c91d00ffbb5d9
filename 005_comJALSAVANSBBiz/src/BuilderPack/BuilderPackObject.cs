/*
 * Holds the five keyed collections of a builder pack (adapters, datasets, templates and views as
 * ConfigItem values, images as ImageItem values) and turns them into DataTables and image lists
 * for display. Values are stored as object and cast when read, so each dictionary must hold only
 * the type its readers expect. GetConfigList maps a CONFIG_TYPE to one of the four config
 * dictionaries, and the counting and table methods go through it; images are handled by their own
 * methods. GetConfigItemTableWithDB builds on GetConfigItemTable, left-joining server rows from
 * DBHelper against the pack's items to mark which are included. Most builders catch every
 * exception and return null, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.ConfigDB;

namespace com.JALSAVAN.SB.Biz.BuilderPack
{
    /// <summary>
    /// Created only inside this assembly through the internal constructor, so every instance starts
    /// with five empty, non-null dictionaries.
    /// </summary>
    public class BuilderPackObject : XmlObjectBase, IDisposable
    {
        /// <summary>
        /// All five dictionaries start empty rather than null, so the readers below can call Count
        /// without a null check.
        /// </summary>
        internal BuilderPackObject()
        {
            Adapters = new Dictionary<string, object>();
            Datasets = new Dictionary<string, object>();
            Templates = new Dictionary<string, object>();
            Views = new Dictionary<string, object>();
            Images = new Dictionary<string, object>();
        }
        /// <summary>
        /// Each dictionary is cleared before it is nulled, so any other holder of the same
        /// instance, such as a caller of GetConfigList, also sees it empty; a Clone is unaffected
        /// because it owns separate dictionaries. A second call does nothing, since every step
        /// checks for null first. The items themselves are not disposed.
        /// </summary>
        public void Dispose()
        {
            if (Adapters != null)
            {
                Adapters.Clear();
            }
            Adapters = null;
            if (Datasets != null)
            {
                Datasets.Clear();
            }
            Datasets = null;
            if (Templates != null)
            {
                Templates.Clear();
            }
            Templates = null;
            if (Views != null)
            {
                Views.Clear();
            }
            Views = null;
            if (Images != null)
            {
                Images.Clear();
            }
            Images = null;
        }
        /// <summary>
        /// Adapters, Datasets, Templates and Views values are cast to ConfigItem by the readers,
        /// and Images values to ImageItem; any other value type makes those readers fail. The
        /// setters are public, so a caller can replace or null a dictionary.
        /// </summary>
        public Dictionary<string, object> Adapters { get; set; }
        public Dictionary<string, object> Datasets { get; set; }
        public Dictionary<string, object> Templates { get; set; }
        public Dictionary<string, object> Views { get; set; }
        public Dictionary<string, object> Images { get; set; }

        /// <summary>
        /// Shallow copy: new dictionaries hold the same item objects, so setting Selected on an
        /// item in the clone also changes the original, while adding or removing keys does not. If
        /// any dictionary is null, for example after Dispose, the Dictionary copy constructor
        /// throws ArgumentNullException.
        /// </summary>
        public BuilderPackObject Clone()
        {
            BuilderPackObject builderPackObject = new BuilderPackObject() 
            {
                Adapters = new Dictionary<string, object>(Adapters),
                Datasets = new Dictionary<string, object>(Datasets),
                Templates = new Dictionary<string, object>(Templates),
                Views = new Dictionary<string, object>(Views),
                Images = new Dictionary<string, object>(Images)
            };
            return builderPackObject;
        }
        #region
        /// <summary>
        /// 檔案簡易資料
        /// </summary>
        internal DataTable GetCategoryListTable()
        {
            // Builds one row per entry of BuilderPackHelper._ConfigTypes, in that order, followed
            // by one "Image" row. Count holds the number of selected items as a string; for
            // example, Views holding items with Selected "1", "0" and "1" gives a View row with
            // Count "2".
            DataTable table = null;
            try
            {
                table = new DataTable();
                table.Columns.Add("Type", typeof(string));
                table.Columns.Add("Count", typeof(string));
                table.Columns.Add("ID", typeof(string));

                // Every type listed in _ConfigTypes has to be one GetConfigList maps; for any
                // other type it returns null, Count throws, and the whole method returns null.
                foreach (CONFIG_TYPE configType in BuilderPackHelper._ConfigTypes)
                {
                    this.SetCategoryListTableItem(table, configType);
                }
                // The image row is added last and counted from Images directly, since
                // GetConfigList has no image case.
                this.SetImageListTableItem(table);

            }
            catch
            {
                table = null;
            }
            return table;
        }
        /// <summary>
        /// 檔案簡易資料 項目
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="configType">CONFIG_TYPE</param>
        private void SetCategoryListTableItem(DataTable dt, CONFIG_TYPE configType)
        {
            // Only a Selected value equal to "1" counts; a null Selected throws, which
            // GetCategoryListTable turns into a null table. Type and ID are both the enum name, so
            // ID can be passed back as the CONFIG_TYPE name.
            int Count = 0;
            if (this.GetConfigList(configType).Count > 0)
            {
                foreach (string key in this.GetConfigList(configType).Keys)
                {
                    if (((ConfigItem)this.GetConfigList(configType)[key]).Selected.Equals("1"))
                    {
                        Count++;
                    }
                }
            }
            DataRow row = dt.NewRow();
            row["Type"] = configType.ToString();
            row["Count"] = Count.ToString();
            row["ID"] = configType.ToString();
            dt.Rows.Add(row);
        }
        /// <summary>
        /// 檔案簡易資料 項目
        /// </summary>
        /// <param name="dt">DataTable</param>
        private void SetImageListTableItem(DataTable dt)
        {
            // Same counting rule as SetCategoryListTableItem, applied to the ImageItem values in
            // Images, with the fixed label "Image" as Type and ID.
            int Count = 0;
            if (this.Images.Count > 0)
            {
                foreach (string key in this.Images.Keys)
                {
                    if (((ImageItem)this.Images[key]).Selected.Equals("1"))
                    {
                        Count++;
                    }
                }
            }
            DataRow row = dt.NewRow();
            row["Type"] = "Image";
            row["Count"] = Count.ToString();
            row["ID"] = "Image";
            dt.Rows.Add(row);
        }
        /// <summary>
        /// 檔案清單
        /// </summary>
        internal DataTable GetConfigItemTable(CONFIG_TYPE configType)
        {
            // Lists every item of the chosen type in dictionary enumeration order, selected or
            // not, with Selected turned into a bool. An empty dictionary gives an empty table; an
            // unmapped type or a bad cast gives null.
            DataTable table = null;
            Dictionary<string, object> list = null;
            try
            {
                table = new DataTable();
                table.Columns.Add("Selected", typeof(bool));
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("Description", typeof(string));
                table.Columns.Add("ID", typeof(string));
                table.Columns.Add("Version", typeof(string));
                list = this.GetConfigList(configType);
                if (list.Count > 0)
                {
                    foreach (string key in list.Keys)
                    {
                        DataRow row = table.NewRow();
                        ConfigItem item = (ConfigItem)list[key];

                        // Any value other than "1", such as "0" or an empty string, becomes false;
                        // a null value throws and the table becomes null.
                        row["Selected"] = item.Selected.Equals("1") ? true : false;
                        row["Name"] = item.Name;
                        row["Description"] = item.Description;
                        row["ID"] = item.ID;
                        row["Version"] = item.Version;
                        table.Rows.Add(row);
                    }
                }
            }
            catch
            {
                table = null;
            }
            return table;
        }
        /// <summary>
        /// 檔案清單
        /// </summary>
        internal DataTable GetConfigItemTableWithDB(CONFIG_TYPE configType)
        {
            // Rows come from the server-side table, not from the pack: each server row is marked
            // Selected when the pack holds an item with the same ID, whatever that item's own
            // Selected flag. Pack items with no matching server row are dropped, and the result is
            // sorted by Name. For example, server IDs A and B with a pack holding only B give rows
            // A false and B true.
            DataTable dataList = null;
            DataTable dataInClient = null;//客戶端 內部變數
            DataTable dataInServer = null;//伺服器端 Config檔
            try
            {
                dataList = new DataTable();
                dataList.Columns.Add("Selected", typeof(bool));
                dataList.Columns.Add("Name", typeof(string));
                dataList.Columns.Add("Description", typeof(string));
                dataList.Columns.Add("ID", typeof(string));
                dataList.Columns.Add("Version", typeof(string));
                // If the client table comes back null, the AsEnumerable call on it throws and the
                // method returns null.
                dataInClient = this.GetConfigItemTable(configType);
                if (configType == CONFIG_TYPE.View)
                {
                    // Views are read from a per-user list keyed by LoginData.UserID instead of the
                    // shared DBHelper.DB table.
                    dataInServer = DBHelper.GetUserViewList(LoginData.UserID);
                    // The group join with DefaultIfEmpty is a left outer join: a server row with
                    // no client match still yields one row, with i null and so Selected false. If
                    // two pack items share an ID, that server row appears once per match.
                    var dataRows = from row1 in dataInServer.AsEnumerable()
                                   join row2 in dataInClient.AsEnumerable()
                                   on row1.Field<string>("ID") equals row2.Field<string>("ID")
                                   into JoinData
                                   from i in JoinData.DefaultIfEmpty()
                                   orderby row1.Field<string>("Name")
                                   select new object[] 
                                       { 
                                           (i != null ) ? true :false,
                                           row1.Field<string>("Name"),
                                           row1.Field<string>("Description"),
                                           row1.Field<string>("ID") ,
                                           row1.Field<string>("Version") 
                                       };
                    // Each object array lines up with the columns built above (Selected, Name,
                    // Description, ID, Version), which is why it can be passed straight to
                    // Rows.Add.
                    if (dataRows.Count() > 0)
                    {
                        foreach (object[] row in dataRows.ToArray())
                        {
                            dataList.Rows.Add(row);
                        }
                    }
                }
                else if (configType == CONFIG_TYPE.Adapter)
                {
                    // Leaves out only adapters whose AdapterType is "DBMS" and whose DBMSType is
                    // "INTERNAL". A "DBMS" row with any other DBMSType is kept, and a non-DBMS row
                    // is kept whatever its DBMSType. A null AdapterType makes Equals throw, and
                    // the method returns null.
                    var dataRows = from row1 in DBHelper.DB.Tables[configType.ToString()].AsEnumerable().Where(row1=>!row1.Field<string>("AdapterType").Equals("DBMS") || (row1.Field<string>("AdapterType").Equals("DBMS") && !row1.Field<string>("DBMSType").Equals("INTERNAL")))
                                   join row2 in dataInClient.AsEnumerable()
                                   on row1.Field<string>("ID") equals row2.Field<string>("ID")
                                   into JoinData
                                   from i in JoinData.DefaultIfEmpty()
                                   orderby row1.Field<string>("Name")
                                   select new object[] 
                                       { 
                                           (i != null ) ? true :false,
                                           row1.Field<string>("Name"),
                                           row1.Field<string>("Description"),
                                           row1.Field<string>("ID") ,
                                           row1.Field<string>("Version") 
                                       };
                    if (dataRows.Count() > 0)
                    {
                        foreach (object[] row in dataRows.ToArray())
                        {
                            dataList.Rows.Add(row);
                        }
                    }
                }
                else
                {
                    // Dataset and Template rows come from the DBHelper.DB table named after the
                    // enum value, so that table must exist with ID, Name, Description and Version
                    // columns.
                    var dataRows = from row1 in DBHelper.DB.Tables[configType.ToString()].AsEnumerable()
                                   join row2 in dataInClient.AsEnumerable()
                                   on row1.Field<string>("ID") equals row2.Field<string>("ID")
                                   into JoinData
                                   from i in JoinData.DefaultIfEmpty()
                                   orderby row1.Field<string>("Name")
                                   select new object[] 
                                       { 
                                           (i != null ) ? true :false,
                                           row1.Field<string>("Name"),
                                           row1.Field<string>("Description"),
                                           row1.Field<string>("ID") ,
                                           row1.Field<string>("Version") 
                                       };
                    if (dataRows.Count() > 0)
                    {
                        foreach (object[] row in dataRows.ToArray())
                        {
                            dataList.Rows.Add(row);
                        }
                    }
                }
            }
            catch
            {
                dataList = null;
            }
            finally
            {
                // Only local references are released here; dataList is still returned or stays
                // null from the catch.
                dataInServer = null;
                dataInClient = null;
            }
            return dataList;
        }
        /// <summary>
        /// 清單
        /// </summary>
        internal Dictionary<string, object> GetConfigList(CONFIG_TYPE configType)
        {
            // Returns the live dictionary, not a copy, so changes by a caller change the pack. Any
            // other CONFIG_TYPE yields null, and Images cannot be reached through this method.
            Dictionary<string, object> list = null;
            switch (configType)
            {
                case CONFIG_TYPE.Adapter:
                    list = this.Adapters;
                    break;
                case CONFIG_TYPE.Dataset:
                    list = this.Datasets;
                    break;
                case CONFIG_TYPE.Template:
                    list = this.Templates;
                    break;
                case CONFIG_TYPE.View:
                    list = this.Views;
                    break;
                default:
                    break;
            }
            return list;
        }
        /// <summary>
        /// 圖檔清單
        /// </summary>
        internal List<ImageListItem> GetImageList(string tmpDirPath)
        {
            // Returns null, not an empty list, when Images is empty or any step fails. Filepath is
            // tmpDirPath, Type, Category and Filename joined by backslashes; for example, "tmp",
            // "Common", "Icons" and "a.png" give "tmp\Common\Icons\a.png".
            List<ImageListItem> list = null;
            try
            {
                if (this.Images.Count > 0)
                {
                    list = new List<ImageListItem>();
                    foreach (string key in this.Images.Keys)
                    {
                        ImageItem item = (ImageItem)this.Images[key];
                        ImageListItem imgItem = new ImageListItem();
                        imgItem.Type = item.imageType;
                        imgItem.Theme = item.Theme;
                        imgItem.Category = item.Category;
                        imgItem.Filename = item.Filename;
                        imgItem.Filepath = tmpDirPath + "\\" + imgItem.Type + "\\" + imgItem.Category + "\\" + imgItem.Filename;
                        imgItem.Selected = item.Selected.Equals("1") ? true : false;
                        list.Add(imgItem);
                    }
                }
            }
            catch
            {
                list = null;
            }
            return list;
        }
        /// <summary>
        /// Lists local images of one Type from the "Image" table of ImageHelper.DB, limited to one
        /// Theme unless imageTheme is null, then marks entries whose filename matches a pack image.
        /// The result is an empty list when the image DB is missing or its first table is empty,
        /// and null when any step throws.
        /// </summary>
        internal List<ImageListItem> GetImageListWithLocal(string imageType, string imageTheme)
        {
            List<ImageListItem> list;
            EnumerableRowCollection<DataRow> erc = null;
            ImageListItem item1 = null;
            ImageListItem item2 = null;
            list = new List<ImageListItem>();
            try
            {
                if (ImageHelper.DB != null && ImageHelper.DB.Tables[0].Rows.Count > 0)
                {
                    erc = ImageHelper.DB.Tables["Image"].AsEnumerable()
                          .Where(row => row.Field<string>("Type").Equals(imageType) &&
                                       (imageTheme == null || row.Field<string>("Theme").Equals(imageTheme)));
                    foreach (DataRow dr in erc)
                    {
                        // Only the Common type keeps the Category folder in the path; other types
                        // sit directly under their type folder. LocalPath is joined with no
                        // separator, so it must end with one: for example, LocalPath "L\", type
                        // "Common", category "Icons" and file "a.png" give "L\Common\Icons\a.png".
                        if (imageType.Equals(ImageHelper.IMAGE_TYPE.Common.ToString()))
                        {
                            item1 = new ImageListItem();
                            item1.Type = dr["Type"].ToString();
                            item1.Theme = dr["Theme"].ToString();
                            item1.Category = dr["Category"].ToString();
                            item1.Filename = dr["Filename"].ToString();
                            item1.Filepath = ImageHelper.LocalPath + imageType + "\\" + dr["Category"].ToString() + "\\" + dr["Filename"].ToString();
                            list.Add(item1);
                        }
                        else
                        {
                            item2 = new ImageListItem();
                            item2.Type = dr["Type"].ToString();
                            item2.Theme = dr["Theme"].ToString();
                            item2.Category = dr["Category"].ToString();
                            item2.Filename = dr["Filename"].ToString();
                            item2.Filepath = ImageHelper.LocalPath + imageType + "\\" + dr["Filename"].ToString();
                            list.Add(item2);
                        }
                    }
                    // Matching is by filename alone, ignoring type, category and the pack item's
                    // own Selected flag, so two local rows with the same filename in different
                    // categories are both marked. A value that is not an ImageItem becomes null
                    // through the as cast, reading its Filename throws, and the method returns
                    // null.
                    if (this.Images != null && this.Images.Count > 0)
                    {
                        foreach (string key in this.Images.Keys)
                        {
                            ImageItem item = this.Images[key] as ImageItem;
                            foreach (ImageListItem listItem in list.Where(p=>p.Filename.Equals(item.Filename)))
                            {
                                listItem.Selected = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                list = null;
            }
            return list;
        }
        #endregion

    }

    /// <summary>
    /// One adapter, dataset, template or view entry of a pack. Selected is a string in which "1"
    /// means included; both constructors set it to "1", and the constructors never set Data.
    /// </summary>
    public class ConfigItem
    {
        public ConfigItem()
        {
            Selected = "1";
        }
        public ConfigItem(string ID, string Name, string Description, string Version)
        {
            this.ID = ID;
            this.Name = Name;
            this.Description = Description;
            this.Version = Version;
            Selected = "1";
        }
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string Data { get; set; }
        public string Selected { get; set; }
    }
}

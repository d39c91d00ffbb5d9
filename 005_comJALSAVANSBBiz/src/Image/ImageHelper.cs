/*
 * Static store for images kept locally per server and mirrored to the server. Init builds the
 * folder tree for each image type and each IMAGE_CATEGORY code, then loads an XML list of known
 * images into a one-table DataSet. SaveImage copies a file into that tree, uploads it and adds a
 * row, while DeleteImage deletes on the server first and only then locally. The DB methods change
 * only the in-memory table until DBSave writes it out. The sync-time helpers keep per-server keys
 * in BackAppManager's SettingManager, which GetServerUpdatedImageList uses when asking the server
 * for recent changes.
 */
using System;
using System.Linq;
using System.Data;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.Framework.Utility;
using System.IO;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Image
{
    public class ImageHelper
    {
        #region Enum
        /// <summary>
        /// The names serve as folder names under LocalPath and as the type strings that are stored
        /// in rows and sent to the server.
        /// </summary>
        public enum IMAGE_TYPE
        {
            Theme,
            Common,
            ViewThumb,
        }
        #endregion

        #region Members
        /// <summary>
        /// Starts as the default shown, then Init replaces it with the LocalImage.UserImageTitle
        /// preference. SaveImage sends it as the theme for every upload and stores it in the added
        /// row.
        /// </summary>
        public static string userImageTheme = "User image";
        private static object lockObject = new object();
        #endregion

        #region Properties Memeber
        /// <summary>
        /// Set by BackAppManager before Init and ending in a backslash, which every path built here
        /// relies on, as in &lt;LocalPath&gt;Common\&lt;category&gt;\.
        /// </summary>
        public static string LocalPath { get; internal set; }
        public static string LocalListFile { get; internal set; }

        /// <summary>
        /// Holds one table, Image, which is reached as Tables[0]. All five columns are strings, and
        /// ModifiedDate is in yyyyMMddHHmmss form.
        /// </summary>
        public static DataSet DB { get; set; }
        public static string UserImageTheme
        {
            get
            {
                return userImageTheme;
            }
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Requires LocalPath and BackAppManager's PreferenceManager to be ready. The schema is
        /// built before DBLoad so that ReadXml fills these columns. If the list file is missing,
        /// the table stays empty.
        /// </summary>
        public static void Init()
        {
            if (!Directory.Exists(ImageHelper.LocalPath))
                Directory.CreateDirectory(ImageHelper.LocalPath);

            // Load Folder For Local Image
            foreach (string type in Enum.GetNames(typeof(IMAGE_TYPE)))
            {
                if (!Directory.Exists(ImageHelper.LocalPath + type + "\\"))
                    Directory.CreateDirectory(ImageHelper.LocalPath + type + "\\");
            }

            // Load Common Image
            foreach (CodeItem codeItem in CodeManager.GetCodeList("IMAGE_CATEGORY"))
            {
                if (!Directory.Exists(ImageHelper.LocalPath + IMAGE_TYPE.Common.ToString() + "\\" + codeItem.Value + "\\"))
                    Directory.CreateDirectory(ImageHelper.LocalPath + IMAGE_TYPE.Common.ToString() + "\\" + codeItem.Value + "\\");
            }

            // No separator is added here, because the trailing backslash of LocalPath supplies it.
            LocalListFile = LocalPath + BackAppManager.GetInstance().PreferenceManager.GetValue("LocalImage.LocalImageListFile").ToString();
            userImageTheme = BackAppManager.GetInstance().PreferenceManager.GetValue("LocalImage.UserImageTitle").ToString();

            DB = new DataSet("Images");
            DataTable dt = new DataTable("Image");
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Theme", typeof(string));
            dt.Columns.Add("Category", typeof(string));
            dt.Columns.Add("Filename", typeof(string));
            dt.Columns.Add("ModifiedDate", typeof(string));
            DB.Tables.Add(dt);
            
            DBLoad();
        }

        public static void SaveImage(string imageType, string imageCategory, string filepath)
        {
            string srcFileName = null;
            string destFilePath = null;
            string destFileName = null;

            try
            {
                srcFileName = Path.GetFileName(filepath);

                if (imageType.Equals(IMAGE_TYPE.Common.ToString()))
                {
                    destFilePath = ImageHelper.LocalPath + imageType + "\\" + imageCategory + "\\" + srcFileName;
                }
                else
                {
                    destFilePath = ImageHelper.LocalPath + imageType + "\\" + srcFileName;
                }
                // Rebuilds the path from FileHelper.GetDirectoryFullPath of the candidate path
                // plus the source file name.
                destFilePath = FileHelper.GetDirectoryFullPath(destFilePath) + "\\" + srcFileName;
                // ViewThumb keeps the source name, and the copy overwrites any file already there.
                // Other types take the name that FileHelper.GetUniqueFilename returns, and that
                // name is what gets uploaded and recorded.
                if (!imageType.Equals(IMAGE_TYPE.ViewThumb.ToString()))
                {
                    destFilePath = FileHelper.GetUniqueFilename(destFilePath);
                }

                destFileName = Path.GetFileName(destFilePath);

                FileHelper.CopyFile(filepath, destFilePath, true);
                // Type, user theme and category travel as query parameters. The row added next
                // uses the local clock as its modified time.
                ComHelper.UploadFile(
                    ComHelper.PathImageUpload + "?type=" + imageType + "&theme=" + userImageTheme + "&category=" + imageCategory,
                    destFilePath);

                DBAddImage(imageType, userImageTheme, imageCategory, destFileName, DateTime.Now);
            }
            catch(Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        public static void DeleteImage(string imageType, string imageCategory, string filepath)
        {
            string filename = Path.GetFileName(filepath);

            try
            {
                // The category and the file name go to the server as one argument; for example,
                // Icons and a.png become "Icons,a.png".
                ReturnData rd = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.IMAGE, null, ComHelper.REQUEST_METHOD.DELETE, imageType, imageCategory + "," + filename, true);

                // Only a true ReturnCode removes the row and the local file. Otherwise the
                // server's ReturnValue is logged and nothing changes locally.
                if (rd.ReturnCode)
                {
                    DBDeleteImage(imageType, imageCategory, filename);
                    if (File.Exists(filepath))
                        File.Delete(filepath);
                }
                else
                {
                    LogManager.WriteError(rd.ReturnValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        /// <summary>
        /// When the list file exists but cannot be read, every image type's last sync time is set
        /// back to 2013-01-01 00:00:00, so the next list request reaches back to that time. This
        /// path writes settings, so CurrentServerNamePath must already be set.
        /// </summary>
        internal static void DBLoad()
        {
            try
            {
                if (File.Exists(LocalListFile))
                    DB.ReadXml(LocalListFile);
            }
            catch
            {
                foreach (string type in Enum.GetNames(typeof(IMAGE_TYPE)))
                {
                    DateTime dt = System.Convert.ToDateTime("2013-01-01 00:00:00");
                    SetLastSyncDatetime(type, dt.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
        }
        /// <summary>
        /// Writes the whole DataSet. Add, update and delete change only memory until this runs.
        /// </summary>
        internal static void DBSave()
        {
            DB.WriteXml(LocalListFile);
        }

        /// <summary>
        /// Appends a row without checking for an existing one with the same file, type and
        /// category.
        /// </summary>
        internal static void DBAddImage(string imageType, string imageTheme, string imageCategory, string filename, DateTime modifiedDate)
        {
            DataRow dr = DB.Tables[0].NewRow();
            dr["Type"] = imageType;
            dr["Theme"] = imageTheme;
            dr["Category"] = imageCategory;
            dr["Filename"] = filename;
            dr["ModifiedDate"] = modifiedDate.ToString("yyyyMMddHHmmss");
            DB.Tables[0].Rows.Add(dr);
        }

        /// <summary>
        /// A row matches only when Filename and Type equal the arguments and either the type is
        /// ViewThumb, or it is Common and Theme also matches; rows of other types never match. Only
        /// the first match receives the new time.
        /// </summary>
        internal static void DBUpdateImage(string imageType, string imageTheme, string imageCategory, string filename, DateTime modifiedDate)
        {
            var rows = DB.Tables[0].AsEnumerable().Where(row =>
                {
                    if (row.Field<string>("Filename") == filename)
                    {
                        if (imageType.Equals(IMAGE_TYPE.ViewThumb.ToString()) ||
                            (imageType.Equals(IMAGE_TYPE.Common.ToString()) && row.Field<string>("Theme") == imageTheme))
                        {
                            return row.Field<string>("Type") == imageType;
                        }
                    }
                    return false;
                });

            if (rows.Count<DataRow>() > 0)
                rows.First()["ModifiedDate"] = modifiedDate.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Same matching as DBUpdateImage, except that Common rows are compared on Category instead
        /// of Theme, and every match is deleted. The matches are copied with ToList first, because
        /// Delete can take a newly added row out of the table at once, which would change the table
        /// during enumeration.
        /// </summary>
        internal static void DBDeleteImage(string imageType, string imageCategory, string filename)
        {
            var rows = DB.Tables[0].AsEnumerable().Where(row =>
            {
                if (row.Field<string>("Filename") == filename)
                {
                    if (imageType.Equals(IMAGE_TYPE.ViewThumb.ToString()) ||
                        (imageType.Equals(IMAGE_TYPE.Common.ToString()) && row.Field<string>("Category") == imageCategory))
                    {
                        return row.Field<string>("Type") == imageType;
                    }
                }
                return false;
            });
            if (rows.Count<DataRow>() > 0)
            {
                foreach (DataRow row in rows.ToList<DataRow>())
                    row.Delete();
            }
        }

        /// <summary>
        /// Reads this type's stored time, such as 2012-01-01 12:00:00, moves it back by
        /// ImageSynchronizer._SYNC_INTERVAL_GAP seconds, and sends it as yyyyMMddHHmmss; with a gap
        /// of 40 that gives 20120101115920. The reply XML becomes a new DataSet. A failed reply or
        /// any exception is logged and returns null.
        /// </summary>
        internal static DataSet GetServerUpdatedImageList(string imageType)
        {
            DataSet ds = null;
            try
            {
                DateTime lastDt = DateTime.Parse(GetLastSyncDatetime(imageType));
                lastDt = lastDt.AddSeconds(ImageSynchronizer._SYNC_INTERVAL_GAP * -1);
                ReturnData rd = ComHelper.ExecuteConfigCommand(
                    ComHelper.REQUEST_FUNCTION.IMAGE,
                    null,
                    ComHelper.REQUEST_METHOD.LIST,
                    imageType,
                    lastDt.ToString("yyyyMMddHHmmss"),
                    true);

                if (rd.ReturnCode && rd.ReturnValue != null)
                {
                    using (StringReader reader = new StringReader(rd.ReturnValue))
                    {
                        ds = new DataSet();
                        ds.ReadXml(reader);
                    }
                }
                else
                {
                    ds = null;
                    LogManager.WriteError(rd.ReturnValue);
                }

            }
            catch (Exception ex)
            {
                ds = null;
                LogManager.WriteError(ex.ToString());
            }
            return ds;
        }

        /// <summary>
        /// Calls ToString on the stored value, so the key must already exist; BackAppManager seeds
        /// it for the three image types.
        /// </summary>
        internal static string GetLastSyncDatetime(string imageType)
        {
            return BackAppManager.GetInstance().SettingManager.GetValue("SERVER." + BackAppManager.GetInstance().CurrentServerNamePath + ".ImageSyncLastTime." + imageType).ToString();
        }

        /// <summary>
        /// Saves the settings file immediately after each change, so the new time survives a
        /// restart.
        /// </summary>
        internal static void SetLastSyncDatetime(string imageType, string serverTime)
        {
            BackAppManager.GetInstance().SettingManager.SetValue("SERVER." + BackAppManager.GetInstance().CurrentServerNamePath + ".ImageSyncLastTime." + imageType, serverTime);
            BackAppManager.GetInstance().SettingManager.Save();
        }

        #endregion
    }
}

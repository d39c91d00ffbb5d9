/*
 * Keeps a local image store in step with the server. For each image type it fetches the server's
 * list of updated images, records new or changed entries in ImageHelper.DB and downloads their
 * files. It then stores the server time as that type's last sync time and saves the DB. Init runs
 * one blocking pass over all types before starting the background worker, whose ThreadMethod
 * repeats the pass asynchronously while ComHelper reports a connection. LoadImage syncs a single
 * type on demand.
 */
using System;
using System.Linq;
using System.Data;
using System.Globalization;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Worker;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.Biz.Image
{
    class ImageSynchronizer : BackgroundStaticWorker
    {
        /// <summary>
        /// Static and shared across instances; each constructor overwrites it with twice the worker
        /// interval, giving 20 for the interval of 10 set below.
        /// </summary>
        public static int _SYNC_INTERVAL_GAP = 20;

        public ImageSynchronizer()
            : base()
        {
            base.Interval = 10;
            _SYNC_INTERVAL_GAP = base.Interval * 2;
        }

        public void Init()
        {
            try
            {
                // The first pass is synchronous so images are fetched before the periodic thread
                // starts. Start is still reached if a type fails, because SyncImage catches and
                // logs its own exceptions.
                SyncImage(false);
                base.Start();
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
        }

        public void LoadImage(string imageType)
        {
            SyncImage(imageType);
        }
        
        protected override void ThreadMethod()
        {
            // Ticks while disconnected do nothing, and every type's last sync time stays as it
            // was.
            if (ComHelper.IsConnected)
            {
                SyncImage(true);
            }
        }

        private void SyncImage(bool isAsync = true)
        {
            // Each name of ImageHelper.IMAGE_TYPE is passed as a string, one server request per
            // type.
            foreach (string imageType in Enum.GetNames(typeof(ImageHelper.IMAGE_TYPE)))
            {
                SyncImage(imageType, isAsync);
            }
        }

        private void SyncImage(string imageType, bool isAsync = true)
        {
            DataSet dsRemoteImageList = null;
            string remoteServerImageFile = null;
            string lastImageSyncDatetime = null;

            try
            {
                // A null list means nothing is done for this type, not even updating its last sync
                // time.
                dsRemoteImageList = ImageHelper.GetServerUpdatedImageList(imageType);

                if (dsRemoteImageList != null)
                {
                    lastImageSyncDatetime = dsRemoteImageList.Tables["ServerTimes"].Rows[0]["ServerTime"].ToString();
                    // The server time arrives as yyyyMMddHHmmss and is kept in yyyy-MM-dd HH:mm:ss
                    // form. Any other layout makes ParseExact throw, which is caught below before
                    // anything is written for this type.
                    lastImageSyncDatetime = DateTime.ParseExact(lastImageSyncDatetime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");

                    // DataTableCollection returns null for a missing table name, so a list without
                    // an Image table skips the loop but still advances the sync time.
                    if (dsRemoteImageList.Tables["Image"] != null && dsRemoteImageList.Tables["Image"].Rows.Count > 0)
                    {
                        for (int row = 0; row < dsRemoteImageList.Tables["Image"].Rows.Count; row++)
                        {
                            // A local entry matches on Type and Filename together; Theme and
                            // Category are not part of the key.
                            var rows = from image in ImageHelper.DB.Tables["Image"].AsEnumerable()
                                       where image.Field<string>("Type") == dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString()
                                          && image.Field<string>("Filename") == dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString()
                                       select image;

                            if (rows.Count() > 0)
                            {
                                // ModifiedDate values are compared as strings. An equal value
                                // counts as current, so both the DB write and the download are
                                // skipped for this row.
                                if (rows.FirstOrDefault()["ModifiedDate"].ToString().Equals(dsRemoteImageList.Tables["Image"].Rows[row]["ModifiedDate"].ToString()))
                                {
                                    continue;
                                }
                                else
                                {
                                    ImageHelper.DBUpdateImage(dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Theme"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Category"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString(), DateTime.ParseExact(dsRemoteImageList.Tables["Image"].Rows[row]["ModifiedDate"].ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                                }
                            }
                            else
                            {
                                // An unknown Type and Filename pair is added to the DB and then
                                // downloaded the same way as an updated one.
                                ImageHelper.DBAddImage(dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Theme"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Category"].ToString(), dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString(), DateTime.ParseExact(dsRemoteImageList.Tables["Image"].Rows[row]["ModifiedDate"].ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                            }

                            // Common images keep a Category subfolder both locally and on the
                            // server; other types sit directly under their type folder. Local
                            // paths use backslashes and remote paths forward slashes.
                            if (dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString().Equals(ImageHelper.IMAGE_TYPE.Common.ToString()))
                            {
                                remoteServerImageFile = ImageHelper.LocalPath + dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString() + @"\" + dsRemoteImageList.Tables["Image"].Rows[row]["Category"].ToString() + @"\" + dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString();

                                ComHelper.DownloadFile(ComHelper.PathImage + @"/" + dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString() + @"/" + dsRemoteImageList.Tables["Image"].Rows[row]["Category"].ToString() + @"/" + dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString(), remoteServerImageFile, isAsync);
                            }
                            else
                            {
                                remoteServerImageFile = ImageHelper.LocalPath + dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString() + @"\" + dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString();
                                ComHelper.DownloadFile(ComHelper.PathImage + @"/" + dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString() + @"/" + dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString(), ImageHelper.LocalPath + dsRemoteImageList.Tables["Image"].Rows[row]["Type"].ToString() + @"\" + dsRemoteImageList.Tables["Image"].Rows[row]["Filename"].ToString(), isAsync);
                            }

                        }
                    }

                    // Reached only when every row was handled without an exception; a failure
                    // mid-loop leaves the old sync time and skips DBSave.
                    ImageHelper.SetLastSyncDatetime(imageType, lastImageSyncDatetime);
                    ImageHelper.DBSave();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                // The server list is disposed whether or not the pass succeeded.
                if (dsRemoteImageList != null)
                {
                    dsRemoteImageList.Dispose();
                }

                dsRemoteImageList = null;
            }
        }
    }
}

/*
 * Exports photos from a device's albums into one folder per album under a local target path.
 * ProcessDataSource counts the photos and applies a free-use quota that it reads from, and writes
 * back to, a config file beside the executable. It then builds two index-aligned lists of device
 * source paths and local destination paths, reports the totals to the callback, and hands both
 * lists to the photo manager while a PhotoExportMessage relays export events. SetCallback must be
 * called before Process because the callback is used without a null check. StopExportPhotos only
 * prevents an export that has not begun yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Common.Helper;
using CYSAREX.Common.Log;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Service.Data;

namespace CYSAREX.Service.Process
{
    public class PhotoExportProcessor : AbstractDeviceDataSourceProcessor
    {
        private string deviceId;
        /// <summary>
        /// Root folder for the export; GetAlbumPath places every album folder beneath it.
        /// </summary>
        private string path;
        private IPhotoManager photoManager;
        private IEventAggregator eventAggregator;
        private IPhotoExportProcessCallback callback;
        /// <summary>
        /// Set by StopExportPhotos and read only once, just before the export starts.
        /// </summary>
        public bool IsStop { get; private set; }
        private ApplicationContext _application;

        public PhotoExportProcessor(ApplicationContext application, String deviceId, String path) : base(application)
        {
            this._application = application;
            this.deviceId = deviceId;
            this.path = path;
            this.photoManager = application.GetSystemContext().GetPhotoManager();
            this.eventAggregator = application.GetEventAggregator();
        }

        public PhotoExportProcessor SetCallback(IPhotoExportProcessCallback callback)
        {
            this.callback = callback;
            return this;
        }
        
        protected override int ProcessDataSource(IDataSource dataSource)
        {
            int result = CODE_SUCCESS;
            int total = 0;
            int currentAmount = 0;
            ulong totalSize = 0;

            List<String> importPhotoList = new List<String>();
            List<string> tempPhotoList = new List<string> ();

            this.callback.OnPhotoExportCalculateStarted();

            //获取资料源的文件数量
            int tempphotocount = 0;
            for (int i = 0; i < dataSource.GetItemCount(); i++)
            {
                // Every item of the data source must be a PhotoAlbum, or this cast throws
                // InvalidCastException.
                PhotoAlbum album = (PhotoAlbum)dataSource.GetItem(i);
                if (album.Photos != null)
                {
                    tempphotocount += album.Photos.Count;
                }
            }
            // Albums with null Photos add nothing; this total is the starting point for the quota
            // below.
            total = tempphotocount;


            if (total != 0)
            {
                // currentAmount is the number of photos allowed this run; it starts at the full
                // total.
                currentAmount = total;
                //用于限制免费用户
                if (System.IO.File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Trail.config")))
                {
                    CYSAREX.Common.Helper.AppConfigHelper helper = new CYSAREX.Common.Helper.AppConfigHelper(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Trail.config"));
                    int temp = 0;
                    try
                    {
                        // If the key is missing or not a number, the parse throws, temp stays 0,
                        // and the check below caps this run at zero photos.
                        temp = int.Parse(helper.ReadConfig("ExportPhotosRemaindFiles"));
                    }
                    catch (Exception)
                    {
                        _application.WriteLog("{0} Failed to parse the trail reminded files",GetType().ToString());
                    }

                    // A stored -1 means no limit; any other value is the number of free photos
                    // remaining. For example, 30 photos with 10 remaining allows 10 and writes
                    // back 0, and 5 photos with 10 remaining allows 5 and writes back 5.
                    if (temp != -1 ){

                        if (currentAmount > temp)
                        {
                            currentAmount = temp;
                        }
                        int remain = temp - currentAmount;
                        try
                        {
                            // The reduced quota is written before any photo is exported, so it is
                            // used up even if the export later fails or is stopped.
                            helper.WriteConfig(new KeyValuePair<string, string>("ExportPhotosRemaindFiles",(remain).ToString()));
                        }
                        catch (Exception e)
                        {
                            _application.WriteLog("{0}: Failed to rewrited the trail reminded files, \r\n {1}",GetType().ToString(),e.Message);

                        }
                        _application.WriteLog("{0} has rewrited the trail reminded files", GetType().ToString());
                    }
                }
                else
                {
                    // Without the config file no quota applies, and every counted photo is taken.
                    _application.WriteLog("{0} Failed to Find the \"Trail.config\" File", GetType().ToString());
                }
                


                //计算需要导出的照片数量
                int count = 0;
                // Albums are walked in data-source order, and the loop stops once currentAmount
                // photos have been added.
                for (int i = 0; i < dataSource.GetItemCount(); i++)
                {
                    PhotoAlbum album = (PhotoAlbum)dataSource.GetItem(i);
                    if(album.Photos != null)
                    {
                        string albumPath = GetAlbumPath(album.AlbumName);
                        // Invalid path characters are replaced only when the folder does not exist
                        // yet; the replaced path is also what the destination paths below are
                        // built from.
                        if (!System.IO.Directory.Exists(albumPath))
                        {
                            string badString = new string(System.IO.Path.GetInvalidPathChars());
                            for (int j = 0; j < badString.Length; j++)
                            {
                                char p = badString[j];
                                albumPath = albumPath.Replace(p.ToString(), "_");
                            }
                            System.IO.Directory.CreateDirectory(albumPath);
                        }
                        for (int j = 0; j < album.Photos.Count; j++)
                        {
                            PhotoInfo info = album.Photos[j];
                            if (info.Adjustments > 0 &&                                       //照片编辑过 
                                ((info.UniformType & PhotoUtil.UniformTypes.Group) == 0) &&   //不是连拍照片
                                ((info.UniformType & PhotoUtil.UniformTypes.HDR) == 0) &&     //不是HDR照片  
                                ((info.UniformType & PhotoUtil.UniformTypes.Motion) == 0))    //不是动态照片  
                            {
                                // The adjusted file is exported here; otherwise the original Path
                                // is used, and in both cases the destination keeps the chosen
                                // source file's name.
                                tempPhotoList.Add(info.AdjustPath);
                                importPhotoList.Add(System.IO.Path.Combine(albumPath, System.IO.Path.GetFileName(info.AdjustPath)));
                            }
                            else
                            {
                                tempPhotoList.Add(info.Path);
                                importPhotoList.Add(System.IO.Path.Combine(albumPath, System.IO.Path.GetFileName(info.Path)));
                            }
                            // A live photo also exports its video. The extension of the original
                            // Path is swapped for MOV, so IMG_0001.HEIC gives IMG_0001.MOV, and
                            // that file is added to both lists.
                            if ((info.UniformType & PhotoUtil.UniformTypes.LivePhoto) != 0)
                            {
                                int tempid = info.Path.LastIndexOf(".");
                                string tempstr = info.Path.Substring(0, tempid);
                                string tempstr1 = string.Format("{0}.{1}", tempstr, "MOV");
                                tempPhotoList.Add(tempstr1);
                                importPhotoList.Add(System.IO.Path.Combine(albumPath, System.IO.Path.GetFileName(tempstr1)));
                            }
                            // count is per photo, not per file, so a live photo uses one unit of
                            // quota but two list entries; totalSize adds only ImageSize, not the
                            // video's size.
                            count++;
                            totalSize += info.ImageSize;
                            if (count == currentAmount)
                                break;
                        }
                        // Repeats the limit check so the outer album loop stops as well.
                        if (count == currentAmount)
                            break;
                    }
                }
            }

            // Reports the number of files, which can exceed the number of photos because of
            // live-photo videos, together with the destination list.
            this.callback.OnPhotoExportCalculateCompleted(importPhotoList.Count(), totalSize,importPhotoList.ToArray());
            // IsStop is checked only here, so a stop requested after this point does not interrupt
            // ExportPhotos.
            if (currentAmount > 0 && !IsStop)
            {
                // Created before ExportPhotos so its subscriptions are in place for events raised
                // during the export; WaitForMessageCompleted pairs with the NotifyCompleteMessage
                // call in its finish handler.
                PhotoExportMessage message = new PhotoExportMessage(eventAggregator, callback);
                // Destinations go first and sources second; both lists share indexes, so they must
                // be kept in step.
                result = this.photoManager.ExportPhotos(deviceId,importPhotoList.ToArray(), tempPhotoList.ToArray(), importPhotoList.Count());
                message.WaitForMessageCompleted();
            }
            // Returns CODE_SUCCESS when nothing was exported, otherwise the photo manager's
            // result.
            return result;
        }

        public void StopExportPhotos()
        {
            this.IsStop = true;
        }

        /// <summary>
        /// Uses the album name as a folder under path when the combined path stays inside path.
        /// Otherwise it replaces invalid file-name characters with underscores, and a name made
        /// only of dots and spaces also gets its dots replaced. For example, ".." resolves above
        /// path and becomes "__"; "." resolves to path itself, which counts as outside, and becomes
        /// "_"; a rooted name such as C:\Photos becomes C__Photos on Windows.
        /// </summary>
        private string GetAlbumPath(string albumName)
        {
            string albumPath = System.IO.Path.Combine(path, albumName);
            if (IsInsideExportPath(albumPath))
                return albumPath;

            string folderName = albumName;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                folderName = folderName.Replace(c, '_');
            if (folderName.Trim('.', ' ').Length == 0)
                folderName = folderName.Replace('.', '_');
            return System.IO.Path.Combine(path, folderName);
        }

        private bool IsInsideExportPath(string albumPath)
        {
            try
            {
                // An empty path resolves against the current directory.
                string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
                // The trailing separator stops a sibling such as C:\Export2 from passing as inside
                // C:\Export; it also means the base folder itself counts as outside.
                if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    basePath += System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(albumPath);
                // The comparison ignores case, in line with Windows paths.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path that GetFullPath cannot resolve, such as one with invalid characters,
                // is treated as outside, so GetAlbumPath falls back to the sanitized name.
                return false;
            }
        }
    }
}

/*
 * Brings a target folder up to date with a server file list. Start picks one of two comparisons
 * from the global OSS flag: by version and size against ClientFile.xml fetched through OSS, or by
 * size and write time against a server list. Both walk the server list against an optional local
 * source folder, marking rows whose local copy can be reused (LocalMove = 1 plus LocalPath) and
 * leaving the rest to download. InstallFiles creates folders, copies the reusable files and pushes
 * the others onto a stack shared under syncRoot, then starts up to ten downloads; each finished
 * download pops the next row, so downloads run as a chain. The finished flag guards
 * completedCallback so that finishing, an error or Cancel each raise it only if it has not yet
 * been raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZENROVIOWin.OSS;

namespace ZalveZa.SmartClient
{
    internal partial class ClientFileUpdater
    {
        /// <summary>
        /// Local source folder ending in a backslash, or empty when none is given; empty makes
        /// GetLocalSourceFiles return null, so no row is marked for local copy and every server
        /// file is downloaded.
        /// </summary>
        private string localSourceDir;
        /// <summary>
        /// Always ends in a backslash after construction; EnsureInsideTarget checks each built path
        /// against it.
        /// </summary>
        private string targetDir;
        /// <summary>
        /// Row count of the compared table; DoneCount against this gives progress.
        /// </summary>
        private int totalCount;
        /// <summary>
        /// Raised by each local copy and each completed download; a copy skipped because source and
        /// destination are the same file does not raise it.
        /// </summary>
        private int doneCount;
        /// <summary>
        /// Passed unchanged to every loader.
        /// </summary>
        private int downloadSetting;
        /// <summary>
        /// Guards pops from pendingRows and the counter increments in OnFileDownloaded.
        /// </summary>
        private object syncRoot;
        /// <summary>
        /// Set just before completedCallback is raised, so later paths see it and skip a second
        /// call.
        /// </summary>
        private bool finished;
        /// <summary>
        /// Caller-owned list, also handed to every loader; OnFileDownloaded rethrows its first
        /// entry to stop the chain.
        /// </summary>
        private List<Exception> errors;
        /// <summary>
        /// The view is sorted by size descending and pushed in that order, so pops return the
        /// smallest remaining file first.
        /// </summary>
        private Stack<DataRow> pendingRows;
        /// <summary>
        /// Fixed once all rows are queued; downloadedCount is compared with it to detect the end.
        /// </summary>
        private int downloadTotal;
        private int downloadedCount;
        /// <summary>
        /// Raised at most once per Start, guarded by finished.
        /// </summary>
        private Frame.AppHelper.SimpleHandler completedCallback;

        /// <summary>
        /// Only read here: checked before each row, before each download start and in DownloadFile;
        /// when set, work stops without raising completedCallback.
        /// </summary>
        public static bool CancelAll;

        /// <summary>
        /// Compared with each file's LastVersion in CompareByVersion; when equal to ServerVersion,
        /// a cached ClientFile.xml is reused.
        /// </summary>
        public long LocalVersion;
        public long ServerVersion;

        /// <summary>
        /// Example: targetPath "C:\App" becomes "C:\App\"; localSourcePath "  D:\Src " is trimmed
        /// to "D:\Src\"; a blank source stays "". The target path is not trimmed.
        /// </summary>
        public ClientFileUpdater(string targetPath, string localSourcePath, int setting, List<Exception> errorList)
        {
            localSourceDir = "";
            targetDir = "";
            syncRoot = new object();
            pendingRows = new Stack<DataRow>();
            this.errors = errorList;
            targetDir = targetPath;
            targetDir = targetDir + (targetDir.EndsWith("\\") ? "" : "\\");
            downloadSetting = setting;
            localSourceDir = localSourcePath.Trim();
            if (localSourceDir != "")
            {
                localSourceDir = localSourceDir + (localSourceDir.EndsWith("\\") ? "" : "\\");
            }
        }

        public int TotalCount
        {
            get { return totalCount; }
        }

        public int DoneCount
        {
            get { return doneCount; }
        }

        // Compare the file lists and start the update.
        public void Start(out bool needsUpdate, bool skipWhenCurrent, Frame.AppHelper.SimpleHandler onCompleted)
        {
            // needsUpdate comes from the compare methods; with skipWhenCurrent and nothing to
            // update, DoneCount is set to TotalCount and the method returns without raising
            // onCompleted, leaving the caller to read needsUpdate.
            finished = false;
            completedCallback = onCompleted;
            needsUpdate = false;
            try
            {
                if (Frame.Global.GlobalData.UseOSS)
                {
                    DataTable versionFiles = CompareByVersion(out needsUpdate);
                    using (versionFiles)
                    {
                        totalCount = versionFiles.Rows.Count;
                        if (skipWhenCurrent && !needsUpdate)
                        {
                            doneCount = totalCount;
                            return;
                        }
                        InstallFiles(versionFiles);
                    }
                }
                else
                {
                    DataTable sourceFiles = CompareWithLocalSource(out needsUpdate);
                    using (sourceFiles)
                    {
                        totalCount = sourceFiles.Rows.Count;
                        if (skipWhenCurrent && !needsUpdate)
                        {
                            doneCount = totalCount;
                            return;
                        }
                        InstallFiles(sourceFiles);
                    }
                }
            }
            catch (TargetInvocationException ex)
            {
                // Errors raised through reflection are recorded by their inner exception when one
                // exists.
                if (ex.InnerException != null)
                    errors.Add(ex.InnerException);
                else
                    errors.Add(ex);
            }
            catch (Exception ex)
            {
                // Any other failure is recorded and completion is raised once, so a caller waiting
                // on the callback is released.
                errors.Add(ex);
                if (!finished)
                {
                    finished = true;
                    completedCallback();
                }
            }
        }

        public void Cancel()
        {
            // Emptying the stack under the lock means OnFileDownloaded finds nothing more to
            // start; loaders already running are not touched here.
            lock (syncRoot)
            {
                while (pendingRows.Count > 0)
                {
                    pendingRows.Pop();
                }
            }
            if (!finished)
            {
                finished = true;
                completedCallback();
            }
        }

        // Copy the files found locally and queue the others for download.
        private void InstallFiles(DataTable fileTable)
        {
            if (Directory.Exists(targetDir))
            {
                // Files matching *.tmp! are deleted, ignoring failures; if any remain afterwards
                // the folder is treated as in use and an exception is thrown, which Start records.
                string[] tempFiles = Directory.GetFiles(targetDir, "*.tmp!");
                for (int n = 0; n < tempFiles.Length; n++)
                {
                    try
                    {
                        File.Delete(tempFiles[n]);
                    }
                    catch { }
                }
                tempFiles = Directory.GetFiles(targetDir, "*.tmp!");
                if (tempFiles.Length != 0)
                {
                    throw new Exception("目录[" + targetDir + "]正在使用，无法继续更新。");
                }
            }
            else
            {
                Directory.CreateDirectory(targetDir);
            }

            // The size order decides the order of local copies and of pushes onto the stack.
            fileTable.DefaultView.Sort = "FileSize desc";
            int count = fileTable.DefaultView.Count;
            for (int i = 0; i < count; i++)
            {
                if (CancelAll)
                {
                    return;
                }

                DataRow row = fileTable.DefaultView[i].Row;
                string relativePath = row["RelativePath"].ToString().TrimEnd();
                // A DBNull LocalMove, as in every row when no local source exists, means the file
                // is downloaded.
                int localMove = 0;
                if (row["LocalMove"] != DBNull.Value)
                {
                    localMove = Convert.ToInt32(row["LocalMove"]);
                }

                // GetFullPath resolves segments such as "..", so a relative path that leaves the
                // target folder throws here before anything is written.
                EnsureInsideTarget(targetDir + relativePath);

                // Create every folder of the relative path.
                string rest = relativePath;
                string folder = targetDir;
                // Example: "bin\plugins\a.dll" creates target\bin\ and then target\bin\plugins\;
                // the part after the last backslash is the file name and is left alone.
                while (rest.IndexOf("\\") >= 0)
                {
                    folder = folder + rest.Substring(0, rest.IndexOf("\\")) + "\\";
                    EnsureInsideTarget(folder);
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    rest = rest.Substring(rest.IndexOf("\\") + 1);
                }

                if (localMove == 0)
                {
                    pendingRows.Push(row);
                }
                else
                {
                    string sourceFile = row["LocalPath"].ToString().TrimEnd();
                    string destFile = targetDir + relativePath;
                    // Copying is skipped when source and destination resolve to the same file,
                    // compared case-insensitively; File.Copy without the overwrite flag throws if
                    // the destination exists, and the exception reaches Start.
                    if (!Path.GetFullPath(sourceFile).Equals(Path.GetFullPath(destFile), StringComparison.CurrentCultureIgnoreCase))
                    {
                        File.Copy(sourceFile, destFile);
                        doneCount++;
                    }
                }
            }

            // With nothing to download the update is complete once copies are done.
            downloadTotal = pendingRows.Count;
            if (downloadTotal <= 0)
            {
                if (!finished)
                {
                    finished = true;
                    completedCallback();
                }
                return;
            }

            // At most ten downloads are started here; each completion starts at most one more, so
            // the chain keeps up to ten in progress.
            for (int started = 0; started < 10; started++)
            {
                if (CancelAll)
                {
                    return;
                }
                if (pendingRows.Count == 0)
                {
                    return;
                }
                DataRow next;
                lock (syncRoot)
                {
                    next = pendingRows.Pop();
                }
                DownloadFile(next);
            }
        }

        // Called when a download has finished.
        private void OnFileDownloaded()
        {
            try
            {
                // A loader or an earlier callback may already have added an error; rethrowing it
                // ends the update through the catch below without adding a duplicate.
                if (errors.Count > 0)
                {
                    throw errors[0];
                }

                // The next download is started before this one is counted, keeping the chain full.
                if (pendingRows.Count > 0)
                {
                    DataRow row = null;
                    lock (syncRoot)
                    {
                        row = pendingRows.Pop();
                    }
                    DownloadFile(row);
                }

                lock (syncRoot)
                {
                    downloadedCount++;
                    doneCount++;
                }

                // Example: with 25 queued files, completion is raised when the 25th callback
                // raises downloadedCount to 25.
                if (downloadedCount >= downloadTotal && !finished)
                {
                    // All download completed.
                    finished = true;
                    completedCallback();
                }
            }
            catch (Exception ex)
            {
                // Only the first error is recorded; errors from callbacks after completion are
                // dropped.
                if (!finished)
                {
                    if (errors.Count == 0)
                    {
                        errors.Add(ex);
                    }
                    finished = true;
                    completedCallback();
                }
            }
        }

        // Download a file.
        private void DownloadFile(DataRow row)
        {
            // Rows must carry FileName, RelativePath, FileSize and LastWriteTime, plus ObjectKey
            // on the OSS path.
            string fileName = row["FileName"].ToString().TrimEnd();
            string relativePath = row["RelativePath"].ToString().TrimEnd();
            long fileSize = Convert.ToInt64(row["FileSize"]);
            DateTime writeTime = Convert.ToDateTime(row["LastWriteTime"]);
            string localDir = targetDir + relativePath;
            EnsureInsideTarget(localDir);
            // Cut to the folder part: "C:\App\bin\a.dll" becomes "C:\App\bin", which is then
            // checked again with the file name joined back on.
            localDir = localDir.Substring(0, localDir.LastIndexOf("\\"));
            EnsureInsideTarget(Path.Combine(localDir, fileName));

            // Returning here starts no loader, so OnFileDownloaded is never called for this row.
            if (CancelAll)
            {
                return;
            }

            if (Frame.Global.GlobalData.UseOSS)
            {
                string objectKey = row["ObjectKey"].ToString();
                // The two loaders differ in what identifies the file: the OSS object key here, the
                // relative path below; both report back through OnFileDownloaded.
                FileLoad.FileLoadBase loader = new FileLoad.Plug_FileLoad(fileName, objectKey, fileSize, writeTime, localDir, 1, 1024 * 100,
                        downloadSetting, errors);
                loader.FinishedCallBack(new Frame.AppHelper.SimpleHandler(OnFileDownloaded));
            }
            else
            {
                FileLoad.FileLoadBase loader = new FileLoad.Plug_FileLoad_OnLine(fileName, relativePath, fileSize, writeTime, localDir, 1, 1024 * 100,
                        downloadSetting, errors);
                loader.FinishedCallBack(new Frame.AppHelper.SimpleHandler(OnFileDownloaded));
            }
        }

        // Compare the server file list with the local source folder by size and write time.
        private DataTable CompareWithLocalSource(out bool needsUpdate)
        {
            // Both lists are sorted by RelativePath and walked together. Example: server [a, b,
            // c], local [b, d]: a < b marks an update; b matches and is compared; c < d marks an
            // update and the walk ends.
            needsUpdate = false;
            DataTable serverFiles = GetServerFileList();
            // Added so InstallFiles can tell copies from downloads; rows left DBNull are
            // downloaded.
            serverFiles.Columns.Add("LocalMove", typeof(int));
            serverFiles.Columns.Add("LocalPath", typeof(string));
            DataTable localFiles = GetLocalSourceFiles();

            using (localFiles)
            {
                if (localFiles == null || localFiles.Rows.Count == 0)
                {
                    needsUpdate = true;
                    return serverFiles;
                }

                DataView serverView = serverFiles.DefaultView;
                serverView.Sort = "RelativePath";
                DataView localView = localFiles.DefaultView;
                localView.Sort = "RelativePath";

                int i = 0;
                int j = 0;
                while (i < serverView.Count && j < localView.Count)
                {
                    DataRowView serverRow = serverView[i];
                    DataRowView localRow = localView[j];
                    string serverPath = serverRow["RelativePath"].ToString().TrimEnd();
                    string localPath = localRow["RelativePath"].ToString().TrimEnd();
                    int result = string.Compare(serverPath, localPath, true);

                    if (result < 0)
                    {
                        // Not found locally.
                        needsUpdate = true;
                        i++;
                    }
                    else if (result > 0)
                    {
                        j++;
                    }
                    else
                    {
                        // Have same path.
                        long serverSize = Convert.ToInt64(serverRow["FileSize"]);
                        long localSize = Convert.ToInt64(localRow["FileSize"]);
                        DateTime serverTime = Convert.ToDateTime(serverRow["LastWriteTime"]);
                        DateTime localTime = Convert.ToDateTime(localRow["LastWriteTime"]);
                        string fileName = serverRow["FileName"].ToString().TrimEnd();

                        // Same size and write time allows reuse; LocalUsers.xml is always taken
                        // from the local copy regardless of size or time.
                        if ((serverSize == localSize && serverTime == localTime)
                            || fileName.Equals("LocalUsers.xml", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Need move.
                            serverRow.Row["LocalMove"] = 1;
                            serverRow.Row["LocalPath"] = localRow["FilePath"].ToString().TrimEnd();
                        }
                        else
                        {
                            needsUpdate = true;
                        }
                        i++;
                        j++;
                    }
                }
            }
            return serverFiles;
        }

        // Get local file list
        private DataTable GetLocalSourceFiles()
        {
            // Null means no local source; both compare methods then mark an update and return the
            // server list unmarked.
            if (string.IsNullOrEmpty(localSourceDir))
            {
                return null;
            }

            DataTable table = new DataTable();
            table.Columns.Add("FileName", typeof(string));
            table.Columns.Add("FilePath", typeof(string));
            table.Columns.Add("RelativePath", typeof(string));
            table.Columns.Add("FileSize", typeof(long));
            table.Columns.Add("LastWriteTime", typeof(DateTime));

            string[] files = Directory.GetFiles(localSourceDir, "*.*", SearchOption.AllDirectories);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = new FileInfo(files[i]);
                DataRow row = table.NewRow();
                row["FileName"] = fi.Name;
                row["FilePath"] = fi.FullName;
                // RelativePath strips the full source path: with source "D:\Src\",
                // "D:\Src\bin\a.dll" gives "bin\a.dll", matching the server list's form.
                row["RelativePath"] = fi.FullName.Substring(Path.GetFullPath(localSourceDir).Length);
                row["FileSize"] = fi.Length;
                row["LastWriteTime"] = fi.LastWriteTime;
                table.Rows.Add(row);
            }
            return table;
        }

        // Compare the server file list with the local source folder by version and size.
        private DataTable CompareByVersion(out bool needsUpdate)
        {
            // Same merge walk as CompareWithLocalSource, but reuse depends on version and size
            // instead of write time.
            needsUpdate = false;
            DataTable serverFiles = GetClientFileList();
            if (serverFiles == null)
            {
                // A missing list cannot be compared, so the update fails with an exception that
                // Start records.
                throw new Exception("获取文件列表失败，请联系软件供应商");
            }
            serverFiles.Columns.Add("LocalMove", typeof(int));
            serverFiles.Columns.Add("LocalPath", typeof(string));
            DataTable localFiles = GetLocalSourceFiles();

            using (localFiles)
            {
                if (localFiles == null || localFiles.Rows.Count == 0)
                {
                    needsUpdate = true;
                    return serverFiles;
                }

                DataView serverView = serverFiles.DefaultView;
                serverView.Sort = "RelativePath";
                DataView localView = localFiles.DefaultView;
                localView.Sort = "RelativePath";

                int i = 0;
                int j = 0;
                while (i < serverView.Count && j < localView.Count)
                {
                    DataRowView serverRow = serverView[i];
                    DataRowView localRow = localView[j];
                    string serverPath = serverRow["RelativePath"].ToString().TrimEnd();
                    string localPath = localRow["RelativePath"].ToString().TrimEnd();
                    long serverSize = Convert.ToInt64(serverRow["FileSize"]);
                    long localSize = Convert.ToInt64(localRow["FileSize"]);
                    int result = string.Compare(serverPath, localPath, true);

                    if (result < 0)
                    {
                        // Not found locally.
                        needsUpdate = true;
                        i++;
                    }
                    else if (result > 0)
                    {
                        j++;
                    }
                    else
                    {
                        // Have same path.
                        long fileVersion = serverRow["LastVersion"] == DBNull.Value ? 0L : Convert.ToInt64(serverRow["LastVersion"]);
                        string fileName = serverRow["FileName"].ToString().TrimEnd();

                        if ((fileVersion <= LocalVersion && serverSize == localSize)
                            || fileName.Equals("LocalUsers.xml", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Need move.
                            serverRow.Row["LocalMove"] = 1;
                            serverRow.Row["LocalPath"] = localRow["FilePath"].ToString().TrimEnd();
                        }
                        else
                        {
                            needsUpdate = true;
                        }
                        i++;
                        j++;
                    }
                }
            }
            return serverFiles;
        }

        // Get remote file list
        private DataTable GetClientFileList()
        {
            DataTable table = null;
            string cacheFile = Path.Combine(Application.StartupPath, "ClientFile.xml");

            // Equal versions with an existing cache skip the OSS request.
            if (ServerVersion == LocalVersion && File.Exists(cacheFile))
            {
                table = new DataTable();
                ReadTableXml(table, cacheFile);
                return table;
            }

            string objectKey = Frame.Global.GlobalData.EnvCode + "/ClientFile.xml";
            try
            {
                // The download overwrites the cache in the startup folder; failures are only
                // logged, and an existing older cache is then read instead.
                if (((OSSHelper)Frame.Global.GlobalData.GetOSSHelper()).DoesObjectExist(objectKey))
                {
                    string url = (string)((OSSHelper)Frame.Global.GlobalData.GetOSSHelper()).GetObjectDownLoadUrl(objectKey);
                    string urlForLog = url;
                    // Only the part of the URL before '?' reaches the log.
                    if (urlForLog != null && urlForLog.IndexOf('?') >= 0)
                    {
                        urlForLog = urlForLog.Substring(0, urlForLog.IndexOf('?'));
                    }
                    Frame.AppHelper.WriteLog("", "XML-URL:" + urlForLog);
                    new WebClient().DownloadFile(url, cacheFile);
                }
            }
            catch (Exception ex)
            {
                Frame.AppHelper.LogError(ex);
            }

            // Null tells CompareByVersion that no list could be obtained.
            if (!File.Exists(cacheFile))
            {
                return table;
            }

            table = new DataTable();
            ReadTableXml(table, cacheFile);
            return table;
        }

        private void EnsureInsideTarget(string path)
        {
            // Both sides are normalised first; because targetDir ends in a backslash,
            // "C:\AppData\x" does not pass as inside "C:\App\", while "C:\App\..\x.dll" resolves
            // to "C:\x.dll" and throws.
            string baseDir = Path.GetFullPath(targetDir);
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("路径[" + path + "]不在目录[" + targetDir + "]内，无法继续更新。");
            }
        }

        private static void ReadTableXml(DataTable table, string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are rejected and no resolver is set, so the reader fetches no external
            // resources; ReadXml then loads schema and rows into the empty table.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                table.ReadXml(reader);
            }
        }
    }
}

/*
 * Downloads one file into a directory, either from OSS in a single request or block by block
 * through the subclass's GetBlockData, writing into a temporary ".tmp!" file that is renamed over
 * the target at the end. The constructor records the file size and time in a small DataSet and
 * splits the file into BlockInfo rows, one per block. FinishedCallBack must be called to start the
 * work: it starts one worker thread that walks the block rows in order, moves the finished file
 * into place, records an error only if the caller's shared list is still empty, and always invokes
 * the callback. Much of the work goes through static helpers that cast object arguments to
 * framework types.
 */
namespace ZalveZa.SmartClient.FileLoad
{
    using System;
    using System.IO;
    using System.Data;
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Collections.Generic;

    using ZENROVIOWin.OSS;

    /// <summary>
    /// 文件下载抽象基类，按数据块下载文件
    /// </summary>
    internal abstract class FileLoadBase
    {
        /// <summary>
        /// Chunk size in bytes: the unit that non-OSS blocks are rounded to and the largest range
        /// requested from GetBlockData in one call; the constructor replaces the 1024 default with
        /// BlockSize.
        /// </summary>
        private int _MaxBlockSize;
        /// <summary>
        /// File name appended to _Downdir for both the target and its ".tmp!" temporary file.
        /// </summary>
        private object _AppName;
        /// <summary>
        /// Download directory, ending in a backslash once the constructor has run.
        /// </summary>
        private object _Downdir;
        /// <summary>
        /// Stored in TableFileMsg and later applied as both creation and last write time of the
        /// finished file.
        /// </summary>
        private DateTime _LastWriteTime;
        /// <summary>
        /// DataSet holding TableFileMsg and BlockInfo, built by the constructor.
        /// </summary>
        private object _ds;
        /// <summary>
        /// Object key for OSS lookups, also passed as the name argument of every GetBlockData call.
        /// </summary>
        private object _Ossdir;
        /// <summary>
        /// Only forwarded as the last argument of GetBlockData.
        /// </summary>
        private int _MaxThreadCount;
        /// <summary>
        /// Total length; the temporary file is sized to it before any block is written.
        /// </summary>
        private long _FileSize;
        /// <summary>
        /// The BlockInfo table from _ds: one row per block with a fixed start, a size and a
        /// BlockPos resume position.
        /// </summary>
        private object _dtThread;
        /// <summary>
        /// Callback stored as object and invoked in the finally block of _Start_nc.
        /// </summary>
        private object _finishedCallback;
        /// <summary>
        /// Caller-owned list, possibly shared; _Start_nc adds its exception only while the list is
        /// empty.
        /// </summary>
        private List<Exception> _exceptionList;

        /// <summary>
        /// Returns the bytes for the range that starts at pos with length blockSize;
        /// _DownloadThread_nc writes every returned byte at pos but advances its cursor by
        /// blockSize.
        /// </summary>
        protected abstract byte[] GetBlockData(string ossName, long pos, int blockSize, int maxThreadCount);

        #region 构造和初始化

        /// <summary>
        /// Builds the block layout from FileSize, ThreadCount and BlockSize; ThreadCount only
        /// shapes the split, because _Start_nc later downloads the blocks one after another on a
        /// single thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileLoadBase(string AppName, string Ossdir, long FileSize, DateTime LastWriteTime, string Downdir, int ThreadCount, int BlockSize,
                int MaxThreadCount, List<Exception> exList)
        {
            _MaxBlockSize = 1024;
            _AppName = "";
            _Downdir = "";
            _Ossdir = "";
            _exceptionList = exList;
            _Ossdir = Ossdir;
            _MaxBlockSize = BlockSize;
            // Trims the path and appends a backslash only when it is missing, so "C:\dl" and
            // "C:\dl\" both become "C:\dl\".
            Downdir = Downdir.Trim();
            Downdir += Downdir.EndsWith(@"\") ? "" : @"\";
            _AppName = AppName;
            _Downdir = Downdir;
            _LastWriteTime = LastWriteTime;
            _MaxThreadCount = MaxThreadCount;
            _FileSize = FileSize;
            // Fields start null, so _ds is always null here and the DataSet and its single file
            // row are created on every construction.
            if (_ds == null)
            {
                _ds = CreateDataSet();
                _dtThread = ((DataSet)_ds).Tables["BlockInfo"];
                DataTable dtFile = ((DataSet)_ds).Tables["TableFileMsg"];

                DataRow drFile = dtFile.NewRow();
                drFile["FileSize"] = FileSize;
                drFile["LastWriteTime"] = LastWriteTime;
                dtFile.Rows.Add(drFile);
            }
            // For the same reason the block table is always empty at this point, so the layout
            // below is always computed.
            if (((DataTable)_dtThread).Rows.Count == 0)
            {
                int ThreadCount2 = 0;
                int BlockSize2 = 0;
                // In OSS mode a single row spans the whole file, because _DownloadFile_OSS_nc
                // fetches it in one request.
                if (Frame.Global.GlobalData.UseOSS)
                {
                    DataRow Info = ((DataTable)_dtThread).NewRow();
                    Info["BlockIndex"] = 0;
                    Info["BlockSize"] = FileSize;
                    Info["BlockStartPos"] = (long)0;
                    Info["BlockPos"] = (long)0;
                    ((DataTable)_dtThread).Rows.Add(Info);
                    return;
                }
                // With more data than ThreadCount-1 chunks, exactly ThreadCount blocks are used,
                // each rounded up to whole chunks: FileSize 10000, ThreadCount 4 and chunk 1024
                // give ceil(10000/4/1024)=3 chunks, so blocks of 3072 at 0, 3072 and 6144, and a
                // last block of 784 at 9216.
                if (FileSize > _MaxBlockSize * (ThreadCount - 1))
                {
                    ThreadCount2 = ThreadCount;
                    BlockSize2 = Math.Max(1, (int)Math.Ceiling((decimal)FileSize / (decimal)ThreadCount2 / (decimal)_MaxBlockSize)) * _MaxBlockSize;
                }
                else
                {
                    // Smaller files get one chunk per block: FileSize 2500 with chunk 1024 and
                    // ThreadCount 4 gives 3 blocks of 1024, 1024 and 452.
                    ThreadCount2 = (int)Math.Ceiling((decimal)FileSize / (decimal)_MaxBlockSize);
                    BlockSize2 = _MaxBlockSize;
                }
                long BlockStartPos = 0L;
                for (int i = 0; i < ThreadCount2; i++)
                {
                    DataRow Info = ((DataTable)_dtThread).NewRow();
                    Info["BlockIndex"] = i;
                    // The last block is cut so that it ends at FileSize instead of running a whole
                    // BlockSize2 past it.
                    Info["BlockSize"] = ((BlockStartPos + BlockSize2) > FileSize) ? (FileSize - BlockStartPos) : BlockSize2;
                    Info["BlockStartPos"] = BlockStartPos;
                    // BlockPos starts equal to BlockStartPos, meaning none of the block has been
                    // downloaded yet.
                    Info["BlockPos"] = BlockStartPos;
                    ((DataTable)_dtThread).Rows.Add(Info);
                    BlockStartPos += BlockSize2;
                }
            }
        }

        #endregion

        #region 下载控制

        /// <summary>
        /// Starts the download and returns at once; the callback runs later on the new worker
        /// thread, after success, cancellation or an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FinishedCallBack(Frame.AppHelper.SimpleHandler callback)
        {
            _finishedCallback = callback;
            StartThread(new Thread(new ThreadStart(_Start_nc)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Start_nc()
        {
            try
            {
                int i;
                int j;
                // Blocks are fetched one at a time in index order on this thread, and
                // ClientFileUpdater.CancelAll is checked before each block.
                for (i = 0, j = GetCount(GetRows(_dtThread)); i < j; ++i)
                {
                    if (ClientFileUpdater.CancelAll)
                    {
                        break;
                    }
                    // In OSS mode each row triggers the full-file download; the constructor built
                    // only one row if UseOSS was already set at construction.
                    if (Frame.Global.GlobalData.UseOSS)
                    {
                        _DownloadFile_OSS_nc();
                    }
                    else
                    {
                        _DownloadThread_nc(GetRowAt(GetRows(_dtThread), i));
                    }
                }
                // After a cancel the temporary file stays in place and the target is not touched,
                // but the finally block still runs the callback.
                if (ClientFileUpdater.CancelAll)
                {
                    return;
                }
                string text = (string)ConcatStrings(_Downdir, _AppName, ".tmp!");
                string text2 = (string)ConcatStrings(_Downdir, _AppName);
                FileInfo fileInfo = new FileInfo(text2);
                // The old target is removed first because File.Move throws when the destination
                // exists, and its read-only flag is cleared first because deleting a read-only
                // file throws.
                if (InfoExists(fileInfo))
                {
                    if (GetIsReadOnly(fileInfo))
                    {
                        SetIsReadOnly(fileInfo, false);
                    }
                    DeleteFileInfo(fileInfo);
                }
                // If the temporary file was never created, for example when the OSS object did not
                // exist, the old target has still been deleted and nothing replaces it.
                if (FileExists(text))
                {
                    MoveFile(text, text2);
                    FileInfo fileInfo2 = new FileInfo(text2);
                    SetCreationTime(fileInfo2, _LastWriteTime);
                    SetLastWriteTime(fileInfo2, _LastWriteTime);
                }
            }
            catch (Exception ex)
            {
                // The error is recorded only if the shared list is still empty, so among loaders
                // that follow this rule the list keeps only the first failure.
                if (GetExceptionCount(_exceptionList) == 0)
                {
                    _exceptionList.Add(ex);
                }
            }
            finally
            {
                // Runs on every exit, including the cancel return and the error path, so the
                // caller hears back once per start.
                if (_finishedCallback != null)
                {
                    InvokeCallback(_finishedCallback);
                }
            }
        }

        /// <summary>
        /// Downloads one block row into the temporary file, resuming from its BlockPos, in steps of
        /// at most _MaxBlockSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DownloadThread_nc(object obj)
        {
            DataRow dataRow = (DataRow)obj;
            int blockSize = ToInt32(GetRowValue(dataRow, "BlockSize"));
            long blockStartPos = ToInt64(GetRowValue(dataRow, "BlockStartPos"));
            long blockPos = ToInt64(GetRowValue(dataRow, "BlockPos"));
            // A block whose BlockPos has already reached its end is complete and is skipped.
            if (blockStartPos + blockSize <= blockPos)
            {
                return;
            }
            string filepath = (string)ConcatStrings(_Downdir, _AppName, ".tmp!");
            try
            {
                // FileShare.ReadWrite lets other writers open the same temporary file at the same
                // time, and OpenOrCreate keeps bytes already written by earlier blocks.
                using (FileStream stream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // Sizing the file to its full length up front lets each block be written at
                    // its own offset, even beyond ranges not fetched yet.
                    stream.SetLength(_FileSize);
                    while (blockPos < blockStartPos + blockSize)
                    {
                        if (ClientFileUpdater.CancelAll)
                        {
                            break;
                        }
                        int readSize = _MaxBlockSize;
                        // The final step is shortened to stop at the block end: a 784-byte block
                        // at 9216 with chunk 1024 is fetched in a single 784-byte call.
                        if (blockPos + readSize > blockStartPos + blockSize)
                        {
                            readSize = (int)(blockStartPos + blockSize - blockPos);
                        }
                        byte[] buffer = (byte[])CallGetBlockData(this, _Ossdir, blockPos, readSize, _MaxThreadCount);
                        SetPosition(stream, blockPos);
                        WriteStream(stream, buffer, 0, buffer.Length);
                        // The cursor advances by the requested size, so the next range does not
                        // depend on how many bytes came back.
                        blockPos += readSize;
                    }
                    FlushStream(stream);
                    CloseStream(stream);
                }
            }
            catch (Exception)
            {
                // Errors that occur during a cancel are swallowed; otherwise throw; rethrows them
                // to _Start_nc with the original stack trace.
                if (ClientFileUpdater.CancelAll)
                {
                    return;
                }
                throw;
            }
        }

        /// <summary>
        /// Downloads the whole OSS object at _Ossdir to the temporary file in one request, using a
        /// download URL obtained from the OSS helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _DownloadFile_OSS_nc()
        {
            try
            {
                string path = (string)ConcatStrings(_Downdir, _AppName, ".tmp!");
                AddDebugMessage("", ConcatStrings("Start:", _Ossdir));
                // When the object does not exist, nothing is downloaded and no error is raised;
                // the log lines record the key and the URL.
                if (ObjectExists(GetOssClient(), _Ossdir))
                {
                    AddDebugMessage("", ConcatStrings("Exist:", _Ossdir));
                    string url = (string)GetDownloadUrl(GetOssClient(), _Ossdir);
                    AddDebugMessage("", ConcatStrings("URL:", url));
                    DownloadFile(new WebClient(), url, path);
                }
            }
            catch (TargetInvocationException ex)
            {
                if (ClientFileUpdater.CancelAll)
                {
                    return;
                }
                // A reflection wrapper is unwrapped so the caller sees the inner exception when
                // there is one; during a cancel it is swallowed instead.
                if (GetInnerException(ex) != null)
                {
                    throw (Exception)GetInnerException(ex);
                }
                throw ex;
            }
            catch (Exception ex2)
            {
                // Any other error is rethrown unless a cancel is in progress.
                if (!ClientFileUpdater.CancelAll)
                {
                    throw ex2;
                }
            }
        }
        #endregion

        #region 数据集构造

        /// <summary>
        /// Builds the DataSet named DataSetInfo, which holds the one-row file table TableFileMsg
        /// and the BlockInfo table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSet CreateDataSet()
        {
            DataSet dataSet = new DataSet("DataSetInfo");
            DataTable dataTable = new DataTable("TableFileMsg");
            AddColumn(GetColumns(dataTable), "FileSize", typeof(long));
            AddColumn(GetColumns(dataTable), "LastWriteTime", typeof(DateTime));
            AddTable(GetTables(dataSet), dataTable);
            DataTable dataTable2 = CreateBlockDataTable();
            AddTable(GetTables(dataSet), dataTable2);
            return dataSet;
        }
        /// <summary>
        /// BlockStartPos and BlockSize fix a block's range, while BlockPos is read as the point
        /// where downloading of that block resumes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable CreateBlockDataTable()
        {
            DataTable dataTable = new DataTable("BlockInfo");
            AddColumn(GetColumns(dataTable), "BlockIndex", typeof(int));
            AddColumn(GetColumns(dataTable), "BlockSize", typeof(long));
            AddColumn(GetColumns(dataTable), "BlockStartPos", typeof(long));
            AddColumn(GetColumns(dataTable), "BlockPos", typeof(long));
            return dataTable;
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// Each helper below casts its object arguments to a concrete type and makes one framework
        /// call, so an argument of the wrong type raises InvalidCastException at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object Target)
        {
            ((Thread)Target).Start();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object Target)
        {
            return ((DataTable)Target).Rows;
        }
        /// <summary>
        /// Casts to InternalDataCollectionBase, so it counts rows, columns or tables alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object Target)
        {
            return ((InternalDataCollectionBase)Target).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object Target, int index)
        {
            return ((DataRowCollection)Target)[index];
        }
        /// <summary>
        /// The string + operator treats null as empty, so a null part does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object left, object right, object right2)
        {
            return (string)left + (string)right + (string)right2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object left, object right)
        {
            return (string)left + (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InfoExists(object Target)
        {
            return ((FileSystemInfo)Target).Exists;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsReadOnly(object Target)
        {
            return ((FileInfo)Target).IsReadOnly;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsReadOnly(object Target, bool value)
        {
            ((FileInfo)Target).IsReadOnly = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFileInfo(object Target)
        {
            ((FileSystemInfo)Target).Delete();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object Target)
        {
            return File.Exists((string)Target);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void MoveFile(object left, object right)
        {
            File.Move((string)left, (string)right);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCreationTime(object Target, DateTime value)
        {
            ((FileSystemInfo)Target).CreationTime = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastWriteTime(object Target, DateTime value)
        {
            ((FileSystemInfo)Target).LastWriteTime = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetExceptionCount(object Target)
        {
            return ((List<Exception>)Target).Count;
        }
        /// <summary>
        /// Invokes the delegate synchronously on the calling thread, which in _Start_nc is the
        /// worker thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeCallback(object Target)
        {
            ((Frame.AppHelper.SimpleHandler)Target).Invoke();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object Target, object index)
        {
            return ((DataRow)Target)[(string)index];
        }
        /// <summary>
        /// Convert.ToInt32 accepts the boxed long from a BlockSize cell but throws
        /// OverflowException beyond the int range and InvalidCastException for DBNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            return Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64(object value)
        {
            return Convert.ToInt64(value);
        }
        /// <summary>
        /// Gives static code access to the protected abstract GetBlockData, which dispatches to the
        /// subclass override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetBlockData(object Target, object parameter_1, long parameter_2, int parameter_3, int parameter_4)
        {
            return ((FileLoadBase)Target).GetBlockData((string)parameter_1, parameter_2, parameter_3, parameter_4);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPosition(object Target, long value)
        {
            ((Stream)Target).Position = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStream(object Target, object parameter_1, int parameter_2, int parameter_3)
        {
            ((Stream)Target).Write((byte[])parameter_1, parameter_2, parameter_3);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushStream(object Target)
        {
            ((Stream)Target).Flush();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object Target)
        {
            ((Stream)Target).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object Target)
        {
            ((IDisposable)Target).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDebugMessage(object msg, object msg2)
        {
            Frame.AppHelper.WriteLog(msg, msg2);
        }
        /// <summary>
        /// Fetches the OSS helper from global data on each call rather than keeping it in a field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOssClient()
        {
            return Frame.Global.GlobalData.GetOSSHelper();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ObjectExists(object Target, object key)
        {
            return ((OSSHelper)Target).DoesObjectExist((string)key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDownloadUrl(object Target, object key)
        {
            return ((OSSHelper)Target).GetObjectDownLoadUrl((string)key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DownloadFile(object Target, object path, object fileName)
        {
            ((WebClient)Target).DownloadFile((string)path, (string)fileName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerException(object Target)
        {
            return ((Exception)Target).InnerException;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object Target)
        {
            return ((DataTable)Target).Columns;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle value)
        {
            return Type.GetTypeFromHandle(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object Target, object index, Type dataType)
        {
            return ((DataColumnCollection)Target).Add((string)index, dataType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTables(object Target)
        {
            return ((DataSet)Target).Tables;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTable(object Target, object value)
        {
            ((DataTableCollection)Target).Add((DataTable)value);
        }
        #endregion
    }
}

/*
 * Wraps the application's file manager behind one device-oriented API: each method forwards its
 * arguments to the IFileManager obtained from the application context and returns that call's
 * result where there is one. There are two overload sets. The plain ones pass null as the app
 * identifier, and the others pass through an optional appIdentifier that defaults to null.
 * Progress of file loads arrives separately, through the aggregator subscription set up in
 * ManagerBase, and is routed by message type to five public Action fields that callers assign. No
 * state is kept beyond the forwarded manager and those handlers.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.File;
using CYSAREX.Foundation.Message.Files;
using FileInfo = CYSAREX.Foundation.Data.File.FileInfo;
using Object = System.Object;

namespace CYSAREX.Service.ManagerEncaps
{
    public class FileManager : ManagerBase, IFileManager
    {
        /// <summary>
        /// Runs after ManagerBase's constructor, which has already subscribed the callback; the
        /// callback reads only the Action fields, never _iFileManager.
        /// </summary>
        public FileManager()
        {
            // Obtains the file manager once per instance, and every later call reuses it.
            _iFileManager = _AppContext.GetFileManager();
        }

        /// <summary>
        /// A call with exactly these three arguments binds here rather than to the appIdentifier
        /// overload, because C# prefers the candidate that needs no default value filled in; both
        /// end up passing null.
        /// </summary>
        public int GetFile(string deviceID, string remoteName, string localName)
        {
            return _iFileManager.GetFile(deviceID, remoteName, localName, null);
        }

        /// <summary>
        /// Returns the remote file's bytes exactly as the underlying manager produces them, with a
        /// null app identifier.
        /// </summary>
        public byte[] GetFileData(string deviceID, string remoteName)
        {
            return _iFileManager.GetFileData(deviceID, remoteName, null);
        }

        public int PutFile(string deviceID, string localPath, string remoteName)
        {
            return _iFileManager.PutFile(deviceID, localPath, remoteName, null);
        }

        /// <summary>
        /// filesize is passed separately from data and is not checked against data.Length here.
        /// </summary>
        public int PutFileData(string deviceID, string remoteName, byte[] data, long filesize)
        {
            return _iFileManager.PutFileData(deviceID, remoteName, data, filesize, null);
        }

        public int MkDir(string deviceID, string Path)
        {
            return _iFileManager.MkDir(deviceID, Path, null);
        }

        public int DeleteFileOrDictionary(string deviceID, string remoteName)
        {
            return _iFileManager.DeleteFileOrDictionary(deviceID, remoteName, null);
        }

        public int DeleteFile(string deviceID, string remotePath)
        {
            return _iFileManager.DeleteFile(deviceID, remotePath, null);
        }
        public int RenameFile(string deviceID, string remotePath, string newPath)
        {
            return _iFileManager.RenameFile(deviceID, remotePath, newPath, null);
        }
        public int ExecuteFile(string deviceID, string remoteName)
        {
            return _iFileManager.ExecuteFile(deviceID, remoteName, null);
        }

        public FileInfo GetDirInfo(string deviceID, string remotePath)
        {
            return _iFileManager.GetDirInfo(deviceID, remotePath, null);
        }

        /// <summary>
        /// PathIsExist returns the underlying bool directly, and the int methods return the
        /// manager's code unchanged.
        /// </summary>
        public bool PathIsExist(string deviceID, string path)
        {
            return _iFileManager.PathIsExist(deviceID, path, null);
        }

        /// <summary>
        /// Returns whatever list the underlying manager returns, with no copying or filtering here.
        /// </summary>
        public List<FileInfo> ListFile(string deviceID, string remoteName)
        {
            return _iFileManager.ListFile(deviceID, remoteName, null);
        }

        /// <summary>
        /// CleanTempFiles, CancelOperation and StopIOFileList have no app identifier parameter at
        /// all; they forward only what they take.
        /// </summary>
        public int CleanTempFiles(string deviceID)
        {
            return _iFileManager.CleanTempFiles(deviceID);
        }

        public void CancelOperation()
        {
            _iFileManager.CancelOperation();
        }

        /// <summary>
        /// Calls the empty base handler, then tests the message against each load-file type in
        /// turn. Only the first matching branch runs, and a message whose handler field is null is
        /// dropped without notice. An object of any other type falls through with no effect.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            base.BasementCallBack(obj);
            // The is test guarantees that the as cast below yields a non-null message.
            if (obj is LoadFileStartMessage)
            {
                if (null != this.ActionLoadFileStart)
                {
                    ActionLoadFileStart(obj as LoadFileStartMessage);
                }
            } 
            else if (obj is LoadFileEndMessage)
            {
                if (null != this.ActionLoadFileEnd)
                {
                    ActionLoadFileEnd(obj as LoadFileEndMessage);
                }
            }
            else if (obj is LoadFileProgressMessage)
            {
                if (null != this.ActionLoadFileProgress)
                {
                    ActionLoadFileProgress(obj as LoadFileProgressMessage);
                }
            }
            else if (obj is LoadFileSuccessMessage)
            {
                if (null != this.ActionLoadFileSuccess)
                {
                    ActionLoadFileSuccess(obj as LoadFileSuccessMessage);
                }
            }
            else if (obj is LoadFileFailedMessage)
            {
                if (null != this.ActionLoadFileFailed)
                {
                    ActionLoadFileFailed(obj as LoadFileFailedMessage);
                }
            }  
        }

        /// <summary>
        /// lstLileInfo is passed by ref all the way down, so a list the underlying manager assigns
        /// replaces the caller's variable. A four-argument call binds here, since the appIdentifier
        /// overload would need its default filled in.
        /// </summary>
        public int GetDirInfoExA(string deviceID, string remotePath, ref List<FileInfo> lstLileInfo, bool deepFlag = true)
        {
            return _iFileManager.GetDirInfoExA(deviceID, remotePath, ref lstLileInfo, deepFlag);
        }

        /// <summary>
        /// extentName defaults to null and is forwarded as given, with a null app identifier.
        /// </summary>
        public int GetFileList(string deviceID, string remotePath, string localPath, bool isDir, string extentName = null)
        {
            return _iFileManager.GetFileList(deviceID, remotePath, localPath, isDir, extentName, null);
        }

        /// <summary>
        /// Batch form that takes a list of IOFilePath entries and a single localPath.
        /// </summary>
        public int GetFileList(string deviceID, List<IOFilePath> lstRemotePath, string localPath)
        {
            return _iFileManager.GetFileList(deviceID, lstRemotePath, localPath, null);
        }

        public int PutFileList(string deviceID, string remotePath, string localPath, bool isDir)
        {
            return _iFileManager.PutFileList(deviceID, remotePath, localPath, isDir, null);
        }

        public int PutFileList(string deviceID, List<IOFilePath> lstLocalPath, string remotePath)
        {
            return _iFileManager.PutFileList(deviceID, lstLocalPath, remotePath, null);
        }

        /// <summary>
        /// delSourceFile defaults to false, and the value is forwarded unchanged to the underlying
        /// manager.
        /// </summary>
        public int CopyOrMoveFileList(string deviceID, string remoteSourcePath, string remoteDestPath, bool isDir, bool delSourceFile = false)
        {
            return _iFileManager.CopyOrMoveFileList(deviceID, remoteSourcePath, remoteDestPath, isDir, delSourceFile, null);
        }

        public void StopIOFileList(string deviceID)
        {
            _iFileManager.StopIOFileList(deviceID);
        }

        /// <summary>
        /// From here on each overload adds an optional appIdentifier and forwards it; leaving it
        /// out yields the same null that the plain overloads pass.
        /// </summary>
        public int GetFile(string deviceID, string remoteName, string localName, string appIdentifier = null)
        {
            return _iFileManager.GetFile(deviceID, remoteName, localName, appIdentifier);
        }

        public byte[] GetFileData(string deviceID, string remoteName, string appIdentifier = null)
        {
            return _iFileManager.GetFileData(deviceID, remoteName, appIdentifier);
        }

        public int PutFile(string deviceID, string localPath, string remoteName, string appIdentifier = null)
        {
            return _iFileManager.PutFile(deviceID, localPath, remoteName, appIdentifier);
        }

        public int PutFileData(string deviceID, string remoteName, byte[] data, long filesize, string appIdentifier = null)
        {
            return _iFileManager.PutFileData(deviceID, remoteName, data, filesize, appIdentifier);
        }

        public int MkDir(string deviceID, string Path, string appIdentifier = null)
        {
            return _iFileManager.MkDir(deviceID, Path, appIdentifier);
        }

        public int DeleteFileOrDictionary(string deviceID, string remoteName, string appIdentifier = null)
        {
            return _iFileManager.DeleteFileOrDictionary(deviceID, remoteName, appIdentifier);
        }

        public int DeleteFile(string deviceID, string remotePath, string appIdentifier = null)
        {
            return _iFileManager.DeleteFile(deviceID, remotePath, appIdentifier);
        }

        public int RenameFile(string deviceID, string remotePath, string newPath, string appIdentifier = null)
        {
            return _iFileManager.RenameFile(deviceID, remotePath, newPath, appIdentifier);
        }

        public int ExecuteFile(string deviceID, string remoteName, string appIdentifier = null)
        {
            return _iFileManager.ExecuteFile(deviceID, remoteName, appIdentifier);
        }

        public FileInfo GetDirInfo(string deviceID, string remotePath, string appIdentifier = null)
        {
            return _iFileManager.GetDirInfo(deviceID, remotePath, appIdentifier);
        }

        /// <summary>
        /// Same ref pass-through as the overload above, plus the app identifier.
        /// </summary>
        public int GetDirInfoExA(string deviceID, string remotePath, ref List<FileInfo> lstLileInfo, bool deepFlag = true, string appIdentifier = null)
        {
            return _iFileManager.GetDirInfoExA(deviceID, remotePath, ref lstLileInfo, deepFlag, appIdentifier);
		}

        public bool PathIsExist(string deviceID, string path, string appIdentifier = null)
        {
            return _iFileManager.PathIsExist(deviceID, path, appIdentifier);
        }

        public List<FileInfo> ListFile(string deviceID, string remoteName, string appIdentifier = null)
        {
            return _iFileManager.ListFile(deviceID, remoteName, appIdentifier);
        }

        public int GetFileList(string deviceID, string remotePath, string localPath, bool isDir, string extentName = null, string appIdentifier = null)
        {
            return _iFileManager.GetFileList(deviceID, remotePath, localPath, isDir, extentName, appIdentifier);
        }

        public int GetFileList(string deviceID, List<IOFilePath> lstRemotePath, string localPath, string appIdentifier = null)
        {
            return _iFileManager.GetFileList(deviceID, lstRemotePath, localPath, appIdentifier);
        }

        public int PutFileList(string deviceID, string remotePath, string localPath, bool isDir, string appIdentifier = null)
        {
            return _iFileManager.PutFileList(deviceID, remotePath, localPath, isDir, appIdentifier);
        }

        public int PutFileList(string deviceID, List<IOFilePath> lstLocalPath, string remotePath, string appIdentifier = null)
        {
            return _iFileManager.PutFileList(deviceID, lstLocalPath, remotePath, appIdentifier);
        }

        public int CopyOrMoveFileList(string deviceID, string remoteSourcePath, string remoteDestPath, bool isDir, bool delSourceFile = false, string appIdentifier = null)
        {
            return _iFileManager.CopyOrMoveFileList(deviceID, remoteSourcePath, remoteDestPath, isDir, delSourceFile, appIdentifier);
        }

        /// <summary>
        /// Forwards to the underlying manager's CleanAppIdentifierHanderCache; no local state is
        /// cleared here.
        /// </summary>
        public void CleanAppIdentifierHanderCache()
        {
            _iFileManager.CleanAppIdentifierHanderCache();
        }

        ///File接口
        private IFileManager _iFileManager = null;
        /// <summary>
        /// Handlers for the load-file messages, invoked synchronously from BasementCallBack on
        /// whatever thread raises the aggregator's CallBack. Assigning one replaces any previous
        /// handler, and leaving one null discards that message type.
        /// </summary>
        public Action<LoadFileStartMessage> ActionLoadFileStart;
        public Action<LoadFileEndMessage> ActionLoadFileEnd;
        public Action<LoadFileProgressMessage> ActionLoadFileProgress;
        public Action<LoadFileSuccessMessage> ActionLoadFileSuccess;
        public Action<LoadFileFailedMessage> ActionLoadFileFailed;
    }
}

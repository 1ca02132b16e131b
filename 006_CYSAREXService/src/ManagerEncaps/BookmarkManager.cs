/*
 * Wraps the bookmark manager from the application context, passing query, import, delete, modify
 * and HTML-parsing calls through to it with the same handle and returning its integer results.
 * Import and delete progress comes back as message objects through the overridden
 * BasementCallBack. That method matches each object against eight message types and calls the
 * Action field set for that type. A caller wanting notifications must assign those fields; the
 * delegating methods work whether or not any are set.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Message.Bookmark;

namespace CYSAREX.Service.ManagerEncaps
{
    public class BookmarkManager : ManagerBase, IBookmarkManager
    {
        /// <summary>
        /// Resolved once in the constructor; all operations depend on it.
        /// </summary>
        IBookmarkManager _iBookmarkManager;

        /// <summary>
        /// Eight optional subscribers, one per message type handled in BasementCallBack: begin and
        /// completed for single imports, folder imports, single deletes and folder deletes.
        /// </summary>
        public Action<BookmarkImportBeginMessage> ActionBookmarkImportBegin;
        public Action<BookmarkImportCompletedMessage> ActionBookmarkImportCompleted;
        public Action<BookmarkFolderImportBeginMessage> ActionBookmarkFolderImportBegin;
        public Action<BookmarkFolderImportCompletedMessage> ActionBookmarkFolderImportCompleted;
        public Action<BookmarkDeleteBeginMessage> ActionBookmarkDeleteBegin;
        public Action<BookmarkDeleteCompletedMessage> ActionBookmarkDeleteCompleted;
        public Action<BookmarkFolderDeleteCompletedMessage> ActionBookmarkFolderDeleteCompleted;
        public Action<BookmarkFolderDeleteBeginMessage> ActionBookmarkFolderDeleteBegin;

        public BookmarkManager()
        {
            this._iBookmarkManager = this._AppContext.GetBookmarkManager();
        }

        /// <summary>
        /// The list is passed by ref so the implementation can fill or replace it; this wrapper
        /// neither clears nor checks it.
        /// </summary>
        public int QueryBookmarks(string handle, ref List<BookmarkInfoWrapper> bookmarks)
        {
            return this._iBookmarkManager.QueryBookmarks(handle, ref bookmarks);
        }
        public int ImportBookmark(string handle, BookmarkInfoWrapper bookmark)
        {
            return this._iBookmarkManager.ImportBookmark(handle, bookmark);
        }
        public int ImportBookmarks(string handle, List<BookmarkInfoWrapper> bookmarks)
        {
            return this._iBookmarkManager.ImportBookmarks(handle, bookmarks);
        }
        public int DeleteBookmark(string handle, string key)
        {
            return this._iBookmarkManager.DeleteBookmark(handle, key);
        }
        /// <summary>
        /// Takes a list of keys for a batch delete, unlike the single-key DeleteBookmark above.
        /// </summary>
        public int DeleteBookmarks(string handle, List<string> key)
        {
            return this._iBookmarkManager.DeleteBookmarks(handle, key);
        }
        public int ModifyBookmark(string handle, BookmarkInfoWrapper bookmark)
        {
            return this._iBookmarkManager.ModifyBookmark(handle,bookmark);
        }

        /// <summary>
        /// Checks run in a fixed else-if order and stop at the first match, so one object fires at
        /// most one action. An unknown type, null, or a matching type whose action is unset all end
        /// with nothing done.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            // This branch converts with as and the others use a direct cast. Both succeed because
            // the is check just before guarantees the type.
            if (obj is BookmarkImportBeginMessage)
            {
                if (this.ActionBookmarkImportBegin != null)
                {
                    this.ActionBookmarkImportBegin(obj as BookmarkImportBeginMessage);
                }
            }
            else if (obj is BookmarkImportCompletedMessage)
            {
                if (this.ActionBookmarkImportCompleted != null)
                {
                    this.ActionBookmarkImportCompleted((BookmarkImportCompletedMessage)obj);
                }
            }
            else if (obj is BookmarkFolderImportBeginMessage)
            {
                if (this.ActionBookmarkFolderImportBegin != null)
                {
                    this.ActionBookmarkFolderImportBegin((BookmarkFolderImportBeginMessage)obj);
                }
            }
            else if (obj is BookmarkFolderImportCompletedMessage)
            {
                if (this.ActionBookmarkFolderImportCompleted != null)
                {
                    this.ActionBookmarkFolderImportCompleted((BookmarkFolderImportCompletedMessage)obj);
                }
            }
            else if (obj is BookmarkDeleteBeginMessage)
            {
                if (this.ActionBookmarkDeleteBegin != null)
                {
                    this.ActionBookmarkDeleteBegin((BookmarkDeleteBeginMessage)obj);
                }
            }
            else if (obj is BookmarkDeleteCompletedMessage)
            {
                if (this.ActionBookmarkDeleteCompleted != null)
                {
                    this.ActionBookmarkDeleteCompleted((BookmarkDeleteCompletedMessage)obj);
                }
            }
            else if (obj is BookmarkFolderDeleteCompletedMessage)
            {
                if (this.ActionBookmarkFolderDeleteCompleted != null)
                {
                    this.ActionBookmarkFolderDeleteCompleted((BookmarkFolderDeleteCompletedMessage)obj);
                }
            }
            else if (obj is BookmarkFolderDeleteBeginMessage)
            {
                if (this.ActionBookmarkFolderDeleteBegin != null)
                {
                    this.ActionBookmarkFolderDeleteBegin((BookmarkFolderDeleteBeginMessage)obj);
                }
            }
        }

        /// <summary>
        /// All arguments, including the integer iFile, pass through unchanged, and the
        /// implementation's status code is returned.
        /// </summary>
        public int ParseHtmlToBookmarks(string handle, string htmlPath, string name, int iFile)
        {
            return this._iBookmarkManager.ParseHtmlToBookmarks(handle, htmlPath, name, iFile);
        }
    }
}

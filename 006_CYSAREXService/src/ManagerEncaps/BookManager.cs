/*
 * Wraps the book manager reached through the system context and forwards import, export, delete,
 * info, size and cancel calls to it, returning its status codes unchanged. Messages arriving
 * through the overridden BasementCallBack are sorted by runtime type and passed to the matching
 * public Action field. A caller sets those fields to observe query results and progress.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Book;
using CYSAREX.Foundation.Data.Book;

namespace CYSAREX.Service.ManagerEncaps
{
    public class BookManager : ManagerBase, IBookManager
    {
        /// <summary>
        /// Resolved once in the constructor through the system context rather than directly from
        /// the application context.
        /// </summary>
        IBookManager _iBookManager;

        /// <summary>
        /// One subscriber per message kind; a null field means that kind is ignored.
        /// </summary>
        public Action<BookQueryMessage> ActionBookQuery;
        public Action<BookProgressFinishMessage> ActionBookProgressFinish;
        public Action<BookProgressStartMessage> ActionBookProgressStart;
        public Action<BookProgressMessage> ActionBookProgress;
        public BookManager()
        {
            this._iBookManager = _AppContext.GetSystemContext().GetBookManager();
        }

        public int ImportBook(string deviceId, string addLocalBook)
        {
            return _iBookManager.ImportBook(deviceId, addLocalBook);
        }
        public int ExportBook(string deviceId, ref BookInfoWrapper bookInfo, string localDestPath)
        {
            return _iBookManager.ExportBook(deviceId, ref bookInfo, localDestPath);
        }
        public int DeleteBook(string deviceId, ref BookInfoWrapper bookInfo)
        {
            return _iBookManager.DeleteBook(deviceId, ref bookInfo);
        }

        public int GetBookInfo(string deviceId)
        {
            return _iBookManager.GetBookInfo(deviceId);
        }
        public int GetBookSize(string deviceId, ref BookInfoWrapper bookInfo)
        {
            return _iBookManager.GetBookSize(deviceId, ref bookInfo);
        }

        public void CancelOperation()
        {
            _iBookManager.CancelOperation();
        }

        /// <summary>
        /// The else-if chain stops at the first type that matches, so each object triggers at most
        /// one action. Objects of any other type, and null, fall through with no effect.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            if (obj is BookQueryMessage)
            {
                if (this.ActionBookQuery != null)
                {
                    this.ActionBookQuery(obj as BookQueryMessage);
                }
            }
            else if (obj is BookProgressFinishMessage)
            {
                if (this.ActionBookProgressFinish != null)
                {
                    this.ActionBookProgressFinish((BookProgressFinishMessage)obj);
                }
            }
            else if (obj is BookProgressStartMessage)
            {
                if (this.ActionBookProgressStart != null)
                {
                    this.ActionBookProgressStart((BookProgressStartMessage)obj);
                }
            }
            else if (obj is BookProgressMessage)
            {
                if (this.ActionBookProgress != null)
                {
                    this.ActionBookProgress((BookProgressMessage)obj);
                }
            }
        }
    }
}

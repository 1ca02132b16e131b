/*
 * Holds two handlers for book messages, both reporting to an optional progressor.
 * BookQueryMsgHandler passes each queried book to the progressor inside the args, without a
 * meaningful fraction. BookOperateMsgHandler follows one book operation from start, through
 * Current over Total progress, to a finish. The finish either completes or fails with the
 * message's error code, and then the handler unsubscribes itself. It therefore serves a single
 * operation unless Subscribe is called again.
 */
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Book;

namespace CYSAREX.Service.MessageHandler.Book
{
    public class BookQueryMsgHandler : IMessageHandler,
                                       IHandle<BookQueryMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public BookQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(BookQueryMessage message)
        {
            if (this.objProgressor != null && message != null)
            {
                ProgressMsgArgs param = new ProgressMsgArgs();

                // The fraction sent is always 0, so the book in Obj is the only useful content of
                // the update.
                param.Obj = message.BookInfo;

                this.objProgressor.OnProgressUpdated(0, param);
            }
        }

        #region IMessageHandler member

        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }

        #endregion
    }

    public class BookOperateMsgHandler : IMessageHandler,
                                         IHandle<BookProgressStartMessage>,
                                         IHandle<BookProgressFinishMessage>,
                                         IHandle<BookProgressMessage>
    {
        IEventAggregator objEventAggregator;
        IProgressor objProgressor;

        public BookOperateMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        public void Handle(BookProgressStartMessage message)
        {
            if (this.objProgressor != null)
            {
                this.objProgressor.OnProgressStarted(null);
            }
        }

        /// <summary>
        /// Unsubscribe runs after every finish, whether or not a progressor exists and whatever the
        /// error code.
        /// </summary>
        public void Handle(BookProgressFinishMessage message)
        {
            if (this.objProgressor != null)
            {
                // An ErrorCode of 0 leads to completion; any other value is passed on as the
                // failure code.
                if (message.ErrorCode == 0)
                {
                    this.objProgressor.OnProgressCompleted(null);
                }
                else
                {
                    this.objProgressor.OnProgressFailured(message.ErrorCode, null);
                }
            }

            //Unsubscribe avoid next book won't progress.
            Unsubscribe();
        }

        public void Handle(BookProgressMessage message)
        {
            if (this.objProgressor != null && message != null)
            {
                // For example, Current 3 of Total 12 gives 0.25. Unlike the query handlers, the
                // raw Current and Total go into TotalProcessed and TotalSpace without scaling by
                // 1024.
                double progress = (double)message.Current / (double)message.Total;
                ProgressMsgArgs param = new ProgressMsgArgs();

                param.TotalProcessed = (ulong)message.Current;
                param.TotalSpace = (ulong)message.Total;

                this.objProgressor.OnProgressUpdated(progress, param);
            }
        }

        #region IMessageHandler member

        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }

        #endregion
    }
}

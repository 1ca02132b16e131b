/*
 * Forwards the BookInfo carried by a BookQueryMessage to an IProgressor as the Obj of a progress
 * update at 0. The constructor does not subscribe, so Subscribe must be called before any message
 * arrives.
 */
using System;

using CYSAREX.Foundation.Data.Book;
using CYSAREX.Foundation.Message.Book;

using CYSAREX.Foundation;

using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Book
{
    public class BookQueryMessageHandler : IMessageHandler
        , IHandle<BookQueryMessage>
    {
        private IEventAggregator _eventAggregator;
        private IProgressor _progressor;

        public BookQueryMessageHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            _eventAggregator = objEventAggregator;
            _progressor = objProgressor;
        }

        public void Handle(BookQueryMessage message)
        {
            // A missing progressor or message is ignored rather than reported.
            if (_progressor == null || message == null)
            {
                return;
            }

            ProgressMsgArgs args = new ProgressMsgArgs();
            args.Obj = message.BookInfo;

            // Progress 0 is passed because the update only carries the queried book; it does not
            // measure any progress.
            _progressor.OnProgressUpdated(0, args);
        }

		public void Subscribe()
		{
			if (_eventAggregator != null)
			{
                _eventAggregator.Subscribe(this);
			}
		}

		public void Unsubscribe()
		{
			if (_eventAggregator != null)
			{
                _eventAggregator.Unsubscribe(this);
			}
		}
    }
}

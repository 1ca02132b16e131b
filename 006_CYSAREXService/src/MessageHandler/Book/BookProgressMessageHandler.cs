/*
 * Relays book progress messages from the event aggregator to an IProgressor. The constructor
 * subscribes the instance. Start, update and finish messages map to the progressor's started,
 * updated and completed-or-failed callbacks. After the finish message the handler unsubscribes
 * itself, so one instance reports a single run.
 */
#region Using Directives

using System;

using CYSAREX.Foundation.Message.Book;

using CYSAREX.Foundation;

using CYSAREX.Service.Core;

#endregion

namespace CYSAREX.Service.MessageHandler.Book 
{
	public class BookProgressMessageHandler : IMessageHandler
		, IHandle<BookProgressStartMessage>
		, IHandle<BookProgressFinishMessage>
		, IHandle<BookProgressMessage>
	{
		private IEventAggregator _eventAggregator;

		private IProgressor _progressor;

		#region Constructs

		public BookProgressMessageHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
		{
			_eventAggregator = objEventAggregator;
			_progressor = objProgressor;
			Subscribe();
		}

		#endregion

		#region IHandle<BookProgressStart> members

		public void Handle(BookProgressStartMessage message)
		{
			// Book progress has no processor type to report, so null is passed.
			_progressor.OnProgressStarted(null);
		}

		#endregion

		#region IHandle<BookProgressFinish> members

		public void Handle(BookProgressFinishMessage message)
		{
			// A nonzero ErrorCode is reported as a failure carrying that code instead of a
			// completion.
			if (message.ErrorCode == 0)
			{
				_progressor.OnProgressCompleted(null);
			}
			else
			{
				_progressor.OnProgressFailured(message.ErrorCode, null);
			}
			// Once unsubscribed, later book messages no longer reach this instance.
			Unsubscribe();
		}

		#endregion

		#region IHandle<BookProgress> members

		public void Handle(BookProgressMessage message)
		{
			// The fraction is computed in double, for example Current 3 of Total 12 gives 0.25. A
			// Total of 0 yields NaN or infinity rather than an exception.
			double dblProgress = ((double)message.Current) / ((double)message.Total);
			_progressor.OnProgressUpdated(dblProgress, new ProgressMsgArgs() { TotalProcessed = (ulong)message.Current, TotalSpace = (ulong)message.Total });
		}

		#endregion

		#region IMessageHandler Members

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

		#endregion
	}
}

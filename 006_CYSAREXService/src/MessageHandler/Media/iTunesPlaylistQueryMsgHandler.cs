/*
 * Gathers local playlists reported one message at a time into a dictionary keyed by Id, and relays
 * the query's life cycle to a progress reporter. The started message sets the expected total, and
 * each next message stores a playlist and reports Current over Total. A completed or failure
 * message ends the run. Subscribe must come before the query starts, and a null aggregator or
 * progressor makes the matching calls be skipped.
 */
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Media
{
    public class iTunesPlaylistQueryMsgHandler : IMessageHandler
         , IHandle<QueryLocalPlaylistStartedMessage>
         , IHandle<QueryLocalPlaylistCompletedMessage>
         , IHandle<QueryLocalPlaylistNextMessage>
         , IHandle<QueryLocalPlaylistFailureMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// Filled only by the next-message handler and never cleared, so one instance covers one
        /// query.
        /// </summary>
        public Dictionary<long, LocalMediaPlaylist> Playlists { get; set; }
        /// <summary>
        /// Expected playlist count from the started message; it is 0 until that message arrives.
        /// </summary>
        private int Total { get; set; }

        public iTunesPlaylistQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            Playlists = new Dictionary<long, LocalMediaPlaylist>();
            Total = 0;
        }

        public void Handle(QueryLocalPlaylistStartedMessage message)
        {
            if (message != null)
            {
                Total = message.TotalCount;
            }
            if (objProgressor != null)
            {
                objProgressor.OnProgressStarted(null);
            }
        }

        public void Handle(QueryLocalPlaylistCompletedMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(QueryLocalPlaylistNextMessage message)
        {
            if (message == null)
            {
                return;
            }
            LocalMediaPlaylist item = message.Item;
            if (item != null)
            {
                // Every stored playlist ends up with a non-null media list that other code can
                // fill without checking.
                if (item.Medias == null)
                {
                    item.Medias = new List<LocalMediaItem>();
                }
                // A repeated playlist Id makes Dictionary.Add throw ArgumentException.
                Playlists.Add(item.Id, item);
            }
            ProgressMsgArgs objArgs = new ProgressMsgArgs();
            objArgs.Total = Total;
            objArgs.Current = Playlists.Count;
            objArgs.Obj = item;
            if (objProgressor != null)
            {
                // The fraction is stored playlists over Total, for example 2 of 8 gives 0.25, and
                // it is 1 when Total is 0. A null item still triggers a report with the count
                // unchanged.
                objProgressor.OnProgressUpdated(objArgs.Total == 0 ? 1 : (double)objArgs.Current / objArgs.Total, objArgs);
            }
        }

        public void Handle(QueryLocalPlaylistFailureMessage message)
        {
            if (objProgressor != null && message != null)
            {
                objProgressor.OnProgressFailured(message.ErrorCode, null);
            }
        }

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
    }
}

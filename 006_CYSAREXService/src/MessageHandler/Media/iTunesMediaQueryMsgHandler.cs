/*
 * Gathers local media items reported by a query that walks playlists, so the same item can arrive
 * once for each playlist it belongs to. The first arrival of an Id stores the item, adds its file
 * size to TotalSpace and reports progress. Later arrivals only append the extra playlist to the
 * stored item. The started message supplies the expected total, and a completed or failure message
 * ends the run on the progressor. Call Subscribe before the query starts.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Media
{
    public class iTunesMediaQueryMsgHandler : IMessageHandler
         , IHandle<QueryLocalItemStartedMessage>
         , IHandle<QueryLocalItemCompletedMessage>
         , IHandle<QueryLocalItemNextMessage>
         , IHandle<QueryLocalItemFailureMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// Keyed by the item Id cast to long. There is one entry per distinct item, however many
        /// playlists it appears in.
        /// </summary>
        public Dictionary<long, LocalMediaItem> Medias { get; set; }
        private int Total { get; set; }
        /// <summary>
        /// Running sum of FileSize over distinct items only, so an item listed in two playlists is
        /// counted once.
        /// </summary>
        public ulong TotalSpace { get; set; }

        public iTunesMediaQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            Medias = new Dictionary<long, LocalMediaItem>();
            Total = 0;
            TotalSpace = 0;
        }

        public void Handle(QueryLocalItemStartedMessage message)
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

        public void Handle(QueryLocalItemCompletedMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(QueryLocalItemNextMessage message)
        {
            if (message == null || message.Item == null)
            {
                return;
            }
            LocalMediaItem item = null;
            LocalMediaPlaylist plist = null;
            // Repeat arrival example: item 7, first seen with playlist 1 and now seen with
            // playlist 3, gains a second stub playlist holding only Id 3. No progress is reported,
            // so Current and TotalSpace stay as they were.
            if (Medias.ContainsKey((long)message.Item.Id))
            {
                item = Medias[(long)message.Item.Id];
                plist = new LocalMediaPlaylist();
                plist.Id = message.PlaylistId;
                // The list exists because the first-arrival branch below gave the stored item one.
                item.Playlists.Add(plist);
                return;
            }
            item = message.Item;
            // A newly arriving item may carry no playlist list; creating one here lets the repeat
            // branch above append to it.
            if (item.Playlists == null)
            {
                item.Playlists = new List<LocalMediaPlaylist>();
            }
            plist = new LocalMediaPlaylist();
            plist.Id = message.PlaylistId;
            item.Playlists.Add(plist);
            // Stored only after its first playlist stub is attached, so each item in Medias lists
            // at least one playlist.
            Medias.Add((long)item.Id, item);
            TotalSpace += (ulong)item.FileSize;
            ProgressMsgArgs objArgs = new ProgressMsgArgs();
            objArgs.Total = Total;
            objArgs.Current = Medias.Count;
            objArgs.TotalSpace = TotalSpace;
            // TotalProcessed mirrors TotalSpace, so both carry the bytes of the items gathered so
            // far.
            objArgs.TotalProcessed = objArgs.TotalSpace;
            objArgs.Obj = item;
            if (objProgressor != null)
            {
                // The fraction is distinct items over Total, for example 5 of 20 gives 0.25, and
                // it is 1 when Total is 0.
                objProgressor.OnProgressUpdated(objArgs.Total == 0 ? 1 : (double)objArgs.Current / objArgs.Total, objArgs);
            }
        }

        public void Handle(QueryLocalItemFailureMessage message)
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

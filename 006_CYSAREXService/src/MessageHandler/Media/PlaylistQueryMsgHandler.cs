/*
 * Gathers the device playlists that a query reports one message at a time into a dictionary keyed
 * by Id, and relays the query's life cycle to a progress reporter. The started message fixes the
 * expected total. Each next message stores one playlist and reports Current over Total, and a
 * completed or failure message ends the run. Subscribe must be called before the query starts so
 * the aggregator delivers the started message. A null aggregator or progressor makes the related
 * calls be skipped.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Media
{
    public class PlaylistQueryMsgHandler : IMessageHandler
         , IHandle<QueryDevicePlaylistStartedMessage>
         , IHandle<QueryDevicePlaylistCompletedMessage>
         , IHandle<QueryDevicePlaylistNextMessage>
         , IHandle<QueryDevicePlaylistFailureMessage>
    {
        private IEventAggregator objEventAggregator;
        private IProgressor objProgressor;
        /// <summary>
        /// Filled only by the next-message handler and never cleared here, so one instance gathers
        /// the playlists of one query.
        /// </summary>
        public Dictionary<long, DeviceMediaPlaylist> Playlists { get; set; }
        /// <summary>
        /// Expected playlist count taken from the started message; it stays 0 if that message never
        /// arrives or is null.
        /// </summary>
        private int Total { get; set; }

        public PlaylistQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
            Playlists = new Dictionary<long, DeviceMediaPlaylist>();
            Total = 0;
        }

        public void Handle(QueryDevicePlaylistStartedMessage message)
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

        public void Handle(QueryDevicePlaylistCompletedMessage message)
        {
            if (objProgressor != null)
            {
                objProgressor.OnProgressCompleted(null);
            }
        }

        public void Handle(QueryDevicePlaylistNextMessage message)
        {
            if (message == null)
            {
                return;
            }
            DeviceMediaPlaylist item = message.Item;
            if (item != null)
            {
                // Gives every stored playlist a non-null media list, so later code can add to it
                // directly.
                if (item.Medias == null)
                {
                    item.Medias = new List<DeviceMediaItem>();
                }
                // Dictionary.Add throws ArgumentException if a playlist with the same Id has
                // already been stored.
                Playlists.Add(item.Id, item);
            }
            ProgressMsgArgs objArgs = new ProgressMsgArgs();
            objArgs.Total = Total;
            objArgs.Current = Playlists.Count;
            objArgs.Obj = item;
            if (objProgressor != null)
            {
                // The fraction is Current over Total, so 3 stored out of 4 gives 0.75. A Total of
                // 0 reports 1 instead of dividing by zero. A null item still reports, with the
                // count unchanged.
                objProgressor.OnProgressUpdated(objArgs.Total == 0 ? 1 : (double)objArgs.Current / objArgs.Total, objArgs);
            }
        }

        public void Handle(QueryDevicePlaylistFailureMessage message)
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

/*
 * Collects the media items of one media type returned by a device query, and reports query
 * progress to an optional progressor. Every handler ignores messages whose QueryType differs from
 * the type given to the constructor. Every handler also does nothing without a progressor,
 * including the one that collects items. The started message records the expected count, and each
 * next message appends an item and adds its size to TotalSpace. Completion and failure are
 * forwarded as they arrive. Medias and TotalSpace are never reset by the handlers, so they keep
 * growing if the instance is reused.
 */
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Media;
using CYSAREX.Foundation.Message;

namespace CYSAREX.Service.MessageHandler.Media
{
    public class MediaQueryMsgHandler : IMessageHandler, IHandle<QueryDeviceItemStartedMessage>, IHandle<QueryDeviceItemCompletedMessage>, IHandle<QueryDeviceItemNextMessage>, IHandle<QueryDeviceItemFailureMessage>
    {
        private IEventAggregator _EventAggregator;
        private IProgressor _Progressor;
        private MediaType _QueryType;

        public MediaQueryMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor, MediaType type)
        {
            this._EventAggregator = objEventAggregator;
            this._Progressor = objProgressor;
            this._QueryType = type;
            this.Medias = new List<DeviceMediaItem>();
            this.Total = 0;
            this.TotalSpace = 0;
        }

        public List<DeviceMediaItem> Medias { get; set; }

        /// <summary>
        /// The expected item count from the started message. It stays 0 if no started message
        /// matched.
        /// </summary>
        private int Total { get; set; }

        public ulong TotalSpace { get; set; }

        #region IHandle implement

        public void Handle(QueryDeviceItemStartedMessage message)
        {
            if (message != null && this._Progressor != null && (message.QueryType == this._QueryType))
            {
                this.Total = message.TotalCount;
                this._Progressor.OnProgressStarted(null);
            }
        }

        public void Handle(QueryDeviceItemCompletedMessage message)
        {
            if (message != null && this._Progressor != null && (message.QueryType == this._QueryType))
            {
                this._Progressor.OnProgressCompleted(null);
            }
        }

        public void Handle(QueryDeviceItemNextMessage message)
        {
            if (message != null && message.Item != null && this._Progressor != null && (message.QueryType == this._QueryType))
            {
                DeviceMediaItem item = null;
                DeviceMediaPlaylist play = null;

                // The incoming item is changed in place: it gets a playlist entry holding only
                // message.PlaylistId. If the same item object arrives again for another playlist,
                // it gains a second entry and a second place in Medias.
                item = message.Item;

                if (item.Playlists == null)
                {
                    item.Playlists = new List<DeviceMediaPlaylist>();
                }

                play = new DeviceMediaPlaylist();
                play.Id = message.PlaylistId;

                item.Playlists.Add(play);
                Medias.Add(item);

                // TotalSpace is a running sum of FileSize over every item added so far.
                this.TotalSpace += (ulong)(item.FileSize);

                ProgressMsgArgs objargs = new ProgressMsgArgs();
                objargs.Total = Total;
                objargs.Current = Medias.Count;
                objargs.TotalSpace = this.TotalSpace;
                // TotalProcessed mirrors TotalSpace, since everything listed so far counts as
                // processed.
                objargs.TotalProcessed = objargs.TotalSpace;
                objargs.Obj = item;

                // For example, with Total 8 and the second item added, the fraction is 2 / 8 =
                // 0.25. A Total of 0 reports 1 instead of dividing.
                _Progressor.OnProgressUpdated(objargs.Total == 0 ? 1 : (double)objargs.Current / (double)objargs.Total, objargs);
            }
        }

        public void Handle(QueryDeviceItemFailureMessage message)
        {
            if (message != null && this._Progressor != null && (message.QueryType == this._QueryType))
            {
                _Progressor.OnProgressFailured(message.ErrorCode, null);
            }
        }

        #endregion

        #region IMessageHandler member

        public void Subscribe()
        {
            if (this._EventAggregator != null)
            {
                this._EventAggregator.Subscribe(this);
            }
        }

        public void Unsubscribe()
        {
            if (this._EventAggregator != null)
            {
                this._EventAggregator.Unsubscribe(this);
            }
        }
        #endregion
    }

}

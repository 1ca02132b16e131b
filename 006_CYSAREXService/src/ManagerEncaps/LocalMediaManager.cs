/*
 * Wraps the application's local media manager. Library and playlist calls are forwarded unchanged
 * to the ILocalMediaManager fetched in the constructor, while add-item progress comes back through
 * the aggregator subscription from ManagerBase and is routed by message type to four assignable
 * Action fields.
 */
using System;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Message.Media;

namespace CYSAREX.Service.ManagerEncaps
{
    public class LocalMediaManager : ManagerBase, ILocalMediaManager
    {

        public LocalMediaManager()
        {
            // Fetched once per instance, after ManagerBase has already subscribed the callback.
            _iLocalMediaManager = _AppContext.GetLocalMediaManager();
        }

        /// <summary>
        /// mediaType is a long here but an int in the other methods, and it is forwarded as given
        /// with no conversion or check in this class.
        /// </summary>
        public void QueryMediaItem(long mediaType)
        {
            _iLocalMediaManager.QueryMediaItem(mediaType);
        }

        public int AddMediaItem(int mediaType, long playlistId, LocalMediaItem[] mediaFiles)
        {
            return _iLocalMediaManager.AddMediaItem(mediaType, playlistId, mediaFiles);
        }

        public int AddMediaItemToPlaylist(long playlistId, int mediaId, long mediaPid)
        {
            return _iLocalMediaManager.AddMediaItemToPlaylist(playlistId, mediaId, mediaPid);
        }
        public int RemoveMediaItem(int mediaid, long mediaPid)
        {
            return _iLocalMediaManager.RemoveMediaItem(mediaid, mediaPid);
        }

        public int RemoveMediaItemFromLibrary(int mediaType, long mediaId)
        {
            return _iLocalMediaManager.RemoveMediaItemFromLibrary(mediaType, mediaId);
        }

        public void QueryMediaPlaylist(int mediaType)
        {
            _iLocalMediaManager.QueryMediaPlaylist(mediaType);
        }

        /// <summary>
        /// AddMediaPlaylist alone returns a long, passed back exactly as the underlying manager
        /// gives it.
        /// </summary>
        public long AddMediaPlaylist(int mediaType, string title)
        {
            return _iLocalMediaManager.AddMediaPlaylist(mediaType, title);
        }

        public int RemoveMediaPlaylist(int mediaType, long playlistId)
        {
            return _iLocalMediaManager.RemoveMediaPlaylist(mediaType, playlistId);
        }  

        /// <summary>
        /// Calls the empty base handler, then dispatches on the message's runtime type. Only the
        /// first matching branch runs, and a message with no assigned handler, or of any other
        /// type, is ignored.
        /// </summary>
        protected override void BasementCallBack(object obj)
        {
            base.BasementCallBack(obj);

            if (obj is AddLocalItemStartedMessage)
            {
                if (null != this.ActionAddLocalItemStarted)
                {
                    ActionAddLocalItemStarted(obj as AddLocalItemStartedMessage);
                }
            }
            else if (obj is AddLocalItemCompletedMessage)
            {
                if (null != this.ActionAddLocalItemCompleted)
                {
                    ActionAddLocalItemCompleted(obj as AddLocalItemCompletedMessage);
                }
            }
            else if (obj is AddLocalItemSuccessMessage)
            {
                if (null != this.ActionAddLocalItemSuccess)
                {
                    ActionAddLocalItemSuccess(obj as AddLocalItemSuccessMessage);
                }
            }
            else if (obj is AddLocalItemFailureMessage)
            {
                if (null != this.ActionAddLocalItemFailure)
                {
                    ActionAddLocalItemFailure(obj as AddLocalItemFailureMessage);
                }
            }
        }
   
        private ILocalMediaManager _iLocalMediaManager = null;
        /// <summary>
        /// Assign these to receive add-item notifications. Each one is invoked synchronously from
        /// BasementCallBack, so a slow handler holds up whoever raised the aggregator's CallBack.
        /// </summary>
        public Action<AddLocalItemStartedMessage> ActionAddLocalItemStarted;
        public Action<AddLocalItemCompletedMessage> ActionAddLocalItemCompleted;
        public Action<AddLocalItemSuccessMessage> ActionAddLocalItemSuccess;
        public Action<AddLocalItemFailureMessage> ActionAddLocalItemFailure;
    }
}

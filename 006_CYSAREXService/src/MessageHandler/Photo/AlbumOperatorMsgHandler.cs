/*
 * Forwards album and photo operation messages to a progressor as progress callbacks. Each message
 * type has its own Handle method: begin messages start progress, intermediate database and SQL
 * steps update it with a value of 0, finish messages complete it, and success or failure messages
 * end it. The import, album-delete and remove-photo end messages complete progress and then decide
 * success or failure from their own count or flag. The handlers wrap the message in a
 * ProgressMsgArgs and do nothing when no progressor was supplied.
 */
using CYSAREX.Foundation;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.Photo
{
    /// <summary>
    /// 相册管理事件消息处理。(适用于单次相册操作)
    /// </summary>
    public class AlbumOperatorMsgHandler : IMessageHandler,
        IHandle<AlbumOperatorBeginMessage>,
        IHandle<AlbumOperatorPullDBMessage>,
        IHandle<AlbumOperatorSqlingMessage>,
        IHandle<AlbumOperatorPushDBMessage>,
        IHandle<AlbumOperatorFinishMessage>,
        IHandle<AlbumOperatorSuccessedMessage>,
        IHandle<AlbumOperatorFailedMessage>,

        IHandle<AlbumBatchOperatorBeginMessage>,
        IHandle<AlbumBatchOperatorGetDBMessage>,
        IHandle<AlbumBatchOperatorSqlingMessage>,
        IHandle<AlbumBatchOperatorPutDBMessage>,
        IHandle<AlbumBatchOperatorFinishMessage>,
        IHandle<AlbumBatchOperatorSuccessedMessage>,
        IHandle<AlbumBatchOperatorFailedMessage>,

        IHandle<PhotoOperatorPullDB>,
        IHandle<PhotoOperatorPushDB>,

        IHandle<AppAlbumImportBeginMessage>,
        IHandle<AppAlbumImportingMessage>,
        IHandle<AppAlbumImportEndMessage>,

        IHandle<AppAlbumDeleteFinishMessage>,

        IHandle<AppAlbumRemoveBeginMessage>,
        IHandle<AppAlbumRemoveingMessage>,
        IHandle<AppAlbumRemoveEndMessage>
    {
        /// <summary>
        /// 消息聚合器。
        /// </summary>
        private readonly IEventAggregator objEventAggregator;

        /// <summary>
        /// 相册操作进度表示。
        /// </summary>
        private readonly IProgressor objProgressor;

        /// <summary>
        /// Either dependency may be null: a null aggregator makes Subscribe and Unsubscribe no-ops,
        /// and a null progressor makes every handler a no-op.
        /// </summary>
        public AlbumOperatorMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
        {
            this.objEventAggregator = objEventAggregator;
            this.objProgressor = objProgressor;
        }

        /// <summary>
        /// 订阅。
        /// </summary>
        public void Subscribe()
        {
            if (objEventAggregator != null)
            {
                // Registers this instance, whose IHandle list names every message type it handles.
                objEventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// 取消订阅。
        /// </summary>
        public void Unsubscribe()
        {
            if (objEventAggregator != null)
            {
                objEventAggregator.Unsubscribe(this);
            }
        }

        #region 处理相册操作消息。
        /// <summary>
        /// 开始状态进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorBeginMessage message)
        {
            // Start receives the ProgressMsgArgs wrapper here, while DecreaseSqliteMsgHandler
            // passes the raw message.
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressStarted(ee);
            }
        }

        /// <summary>
        /// 读取数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorPullDBMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Intermediate steps report 0 as the value: no fraction is computed here, and the
                // stage is known from the message in Obj.
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 相册操作进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorSqlingMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 更新数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorPushDBMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 结束操作进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorFinishMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Only completion is reported here; success and failure come through the Successed
                // and Failed handlers.
                objProgressor.OnProgressCompleted(ee);
            }
        }

        /// <summary>
        /// 成功状态进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorSuccessedMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressSucceed(ee);
            }
        }

        /// <summary>
        /// 错误码进度提示。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumOperatorFailedMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Passes the message's own error code through, whereas the end handlers below use
                // a fixed -1.
                objProgressor.OnProgressFailured(message.ErrorCode, ee);
            }
        }
        #endregion

        #region 处理相册批量操作消息。
        public void Handle(AlbumBatchOperatorBeginMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Batch begin starts progress the same way as a single operation, with the message
                // wrapped.
                objProgressor.OnProgressStarted(ee);
            }
        }

        /// <summary>
        /// 读取数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorGetDBMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Batch get and put database steps report 0, like the single-operation steps.
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 相册操作进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorSqlingMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 更新数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorPutDBMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 结束操作进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorFinishMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Batch finish only completes progress; success comes through the batch Successed
                // handler.
                objProgressor.OnProgressCompleted(ee);
            }
        }

        /// <summary>
        /// 成功状态进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorSuccessedMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressSucceed(ee);
            }
        }

        /// <summary>
        /// 错误码进度提示。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AlbumBatchOperatorFailedMessage message)
        {
        }
        #endregion

        #region 处理相册照片操作消息。
        /// <summary>
        /// 读取数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(PhotoOperatorPullDB message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Photo database pull and push steps update progress with 0, like the album steps.
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 更新数据库进度提示
        /// </summary>
        /// <param name="message"></param>
        public void Handle(PhotoOperatorPushDB message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }
        #endregion

        #region ①:处理从应用导入照片到相册的消息。
        /// <summary>
        /// 消息1.1:应用导入照片开始。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumImportBeginMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Starts progress for importing photos from an app into an album.
                objProgressor.OnProgressStarted(ee);
            }
        }

        /// <summary>
        /// 消息1.2:应用导入照片进度消息。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumImportingMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 消息1.3:应用导入照片完成。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumImportEndMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Completion is always reported before the outcome, so the progressor sees
                // completed, then succeeded or failed.
                objProgressor.OnProgressCompleted(ee);

                // At least one imported photo counts as success: ImportSucceed 3 succeeds, 0
                // reports failure.
                if (message.ImportSucceed > 0)
                {
                    objProgressor.OnProgressSucceed(ee);
                }
                else
                {
                    // The failure call gets a new AlbumOperatorFailedMessage with code -1 instead
                    // of the wrapped args, so the end message does not reach the progressor
                    // through this call.
                    objProgressor.OnProgressFailured(-1, new AlbumOperatorFailedMessage() { ErrorCode = -1 });
                }
            }
        }
        #endregion

        #region ③:删除相册处理。
        /// <summary>
        /// 消息4.3:相册删除完成。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumDeleteFinishMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Same complete-then-outcome order as the import end, decided here by the
                // IsSuccessed flag.
                objProgressor.OnProgressCompleted(ee);

                if (message.IsSuccessed)
                {
                    objProgressor.OnProgressSucceed(ee);
                }
                else
                {
                    // Uses the same fixed -1 code and new failed message as the import end.
                    objProgressor.OnProgressFailured(-1, new AlbumOperatorFailedMessage() { ErrorCode = -1 });
                }
            }
        }
        #endregion

        #region ⑤:处理从相册中移除照片消息。

        /// <summary>
        /// 消息4.1:从相册删除照片开始。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumRemoveBeginMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                // Starts progress for removing photos from an album.
                objProgressor.OnProgressStarted(ee);
            }
        }

        /// <summary>
        /// 消息4.2:从相册删除照片进度消息。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumRemoveingMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressUpdated(0, ee);
            }
        }

        /// <summary>
        /// 消息4.3:从相册删除照片完成。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(AppAlbumRemoveEndMessage message)
        {
            if (objProgressor != null)
            {
                ProgressMsgArgs ee = new ProgressMsgArgs();
                ee.Obj = message;
                objProgressor.OnProgressCompleted(ee);

                // Success needs at least one photo removed: RemoveSucceed 1 succeeds, 0 fails with
                // code -1.
                if (message.RemoveSucceed > 0)
                {
                    objProgressor.OnProgressSucceed(ee);
                }
                else
                {
                    objProgressor.OnProgressFailured(-1, new AlbumOperatorFailedMessage() { ErrorCode = -1 });
                }
            }
        }
        #endregion
    }
}

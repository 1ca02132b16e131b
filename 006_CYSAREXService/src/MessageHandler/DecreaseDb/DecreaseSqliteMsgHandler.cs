/*
 * Turns database-shrinking messages into progress callbacks: one Handle method sorts each
 * DecreaseSqliteMessageBase by concrete type into start, update, success or failure across the
 * pull, shrink and push stages and forwards it to the injected progressor. Subscribe and
 * Unsubscribe attach it to the event aggregator and do nothing when none was given.
 */
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.MessageHandler.DecreaseDb
{
    /// <summary>
    /// 优化Sqlite消息处理。
    /// </summary>
    public class DecreaseSqliteMsgHandler : IMessageHandler,
        IHandle<DecreaseSqliteMessageBase>
    {
        /// <summary>
        /// 消息聚合器。
        /// </summary>
        private readonly IEventAggregator objEventAggregator;

        /// <summary>
        /// 操作进度表示。
        /// </summary>
        private readonly IProgressor objProgressor;

        /// <summary>
        /// 构造。
        /// </summary>
        /// <param name="objEventAggregator"></param>
        /// <param name="objProgressor"></param>
        public DecreaseSqliteMsgHandler(IEventAggregator objEventAggregator, IProgressor objProgressor)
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

        #region 处理优化Sqlite消息。
        /// <summary>
        /// 根据消息类型提示进度。
        /// </summary>
        /// <param name="message"></param>
        public void Handle(DecreaseSqliteMessageBase message)
        {
            // Messages of a type not named in these branches are ignored.
            if (message is PullDbFileBeginMessage || message is DecreaseDbFileBeginMessage || message is PushDbFileBeginMessage)
            {
                // Start passes the message itself, not a ProgressMsgArgs wrapper.
                objProgressor.OnProgressStarted(message);
            }
            else if (message is PullDbFileProgressMessage || message is DecreaseDbFileExecuteMessage || message is DecreaseDbFileProcessIdMessage || message is DecreaseDbFileExecuteEndMessage || message is PushDbFileProgressMessage)
            {
                // Progress stays 0 with sizes unset for any update message that is not a
                // DecreaseSqliteProgressMessage.
                double progressvalue = 0.0;
                ProgressMsgArgs args = new ProgressMsgArgs();
                var detail = message as DecreaseSqliteProgressMessage;
                try
                {
                    if (detail != null)
                    {
                        // Fraction of the current file done: CurrentSize 50 of currentTotalSize
                        // 200 gives 0.25.
                        progressvalue = (double)detail.CurrentSize / detail.currentTotalSize;
                        args.TotalProcessed = detail.CurrentSize;
                        args.TotalSpace = detail.currentTotalSize;
                    }
                }
                catch
                {

                }
                // The message travels in Obj so the progressor can tell which stage sent the
                // update.
                args.Obj = message;
                objProgressor.OnProgressUpdated(progressvalue, args);
            }
            else if (message is PullDbFileSuccessMessage || message is DecreaseDbFileSucceedMessage || message is PushDbFileSucceedMessage)
            {
                objProgressor.OnProgressSucceed(message);
            }
            else if (message is PullDbFillFailedMessage  || message is DecreaseDbFileFailedMessage || message is PushDbFileFailedMessage)
            {
                // Failures report code 0, with the message itself passed as the argument.
                objProgressor.OnProgressFailured(0, message);
            }
        }
        #endregion
    }
}

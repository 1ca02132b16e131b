/*
 * Sends JSON requests over per-key pairs of local named-pipe client streams and routes incoming
 * messages by key to background delivery queues. SendMsg finds a PipeInfo by key and checks
 * CheckExistProcess under _disposeLock. It then takes that pipe's own lock, reconnects if needed
 * and hands the exchange to the virtual SendMsg overload. PublishMsg passes objects to a TaskMsg
 * that all instances share through a static dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Security;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Helper;
using CYSAREX.Foundation.Message;
using CYSAREX.Service.Device;

namespace CYSAREX.Service.NamedPipes
{
    public class NamedPipeTSFoundationBase : NamedPipeBase
    {
        protected readonly ConcurrentDictionary<string, DeviceContext> _deviceDic = new ConcurrentDictionary<string, DeviceContext>();
        protected readonly ConcurrentDictionary<string, PipeInfo> _pipeDic = new ConcurrentDictionary<string, PipeInfo>();
        protected readonly object _connectLock = new object();

        /// <summary>
        /// Static, so every instance shares the same queues; nothing here removes or disposes an
        /// entry.
        /// </summary>
        protected static readonly ConcurrentDictionary<string, TaskMsg> _msgTaskDic = new ConcurrentDictionary<string, TaskMsg>();
        protected IEventAggregator _eventAggregator { get; set; }
        /// <summary>
        /// Built once at type load: for example, value 90 maps to "IPhotoManager" and 211 to
        /// "ILocalMediaManager", while 0 and values above 211 have no entry.
        /// </summary>
        protected static readonly Dictionary<MessageCallbackType, string> _msgTypeDic = CreateMsgTypeDic();

        private static Dictionary<MessageCallbackType, string> CreateMsgTypeDic()
        {
            Dictionary<MessageCallbackType, string> dic = new Dictionary<MessageCallbackType, string>();
            AddMsgTypes(dic, 1, 55, "IDeviceManager");
            AddMsgTypes(dic, 56, 59, "IBookManager");
            AddMsgTypes(dic, 60, 68, "IBookmarkManager");
            AddMsgTypes(dic, 69, 75, "IContactManager");
            AddMsgTypes(dic, 76, 85, "IFileManager");
            AddMsgTypes(dic, 86, 89, "iTunesBackupDecrypter");
            AddMsgTypes(dic, 90, 159, "IPhotoManager");
            AddMsgTypes(dic, 160, 171, "IAppManager");
            AddMsgTypes(dic, 172, 186, "IPackageManager");
            AddMsgTypes(dic, 187, 199, "IDeviceMediaManager");
            AddMsgTypes(dic, 200, 211, "ILocalMediaManager");
            return dic;
        }

        /// <summary>
        /// Bounds are inclusive, so 56..59 adds four keys; Dictionary.Add throws on a repeated key,
        /// so overlapping ranges would make the type initializer fail.
        /// </summary>
        private static void AddMsgTypes(Dictionary<MessageCallbackType, string> dic, int first, int last, string managerName)
        {
            for (int i = first; i <= last; i++)
            {
                dic.Add((MessageCallbackType)i, managerName);
            }
        }
                
        /// <summary>
        /// 停止通道名
        /// </summary>
        public static readonly string StopPipeName = "StopOperation";

        /// <summary>
        /// The pair is reused only when both streams are connected; otherwise both are disposed and
        /// recreated, so a half-connected pair is never kept.
        /// </summary>
        private bool InitPipe(PipeInfo info)
        {
            if (info.WritePipe != null && info.WritePipe.IsConnected && info.ReadPipe != null && info.ReadPipe.IsConnected)
            {
                return true;
            }
            if (info.WritePipe != null) info.WritePipe.Dispose();
            if (info.ReadPipe != null) info.ReadPipe.Dispose();
            info.WritePipe = new NamedPipeClientStream(".", info.WritePipeName, PipeDirection.InOut);
            info.ReadPipe = new NamedPipeClientStream(".", info.ReadPipeName, PipeDirection.InOut);
            // The && short-circuits: if the write pipe fails to connect, the read pipe stays
            // unconnected and the next call rebuilds both.
            return ConnectPipe(info.WritePipe, TimeOut) && ConnectPipe(info.ReadPipe, TimeOut);
        }

        [SecurityCritical]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected PipeMsg<T> SendMsg<T>(string pipeKey, string json, out PipeMsg<T> result)
        {
            PipeInfo info;
            if (!this._pipeDic.TryGetValue(pipeKey, out info))
            {
                result = null;
                return result;
            }
            result = null;
            lock (_disposeLock)
            {
                if (!CheckExistProcess())
                {
                    return result;
                }
            }
            // The per-pipe lock serializes sends on one pipe so exchanges on the same streams
            // don't interleave, while different keys proceed in parallel.
            lock (info.PipeLock)
            {
                //如果通道未联通
                try
                {
                    if (!this.InitPipe(info))
                    {
                        return result;
                    }
                    result = this.SendMsg<T>(info, json);
                }
                catch
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>The form callers use without naming the reply's type: a reply whose Data is text.</summary>
        protected PipeMsg<string> SendMsg(string pipeKey, string json, out PipeMsg<string> result)
        {
            return SendMsg<string>(pipeKey, json, out result);
        }

        /// <summary>
        /// The base returns null, so SendMsg yields null unless a subclass overrides this.
        /// </summary>
        protected virtual PipeMsg<T> SendMsg<T>(PipeInfo info, string json)
        {
            return null;
        }

        /// <summary>
        /// A null message is dropped; a key's first message creates its TaskMsg, so later messages
        /// for that key are delivered in order on the same thread.
        /// </summary>
        protected void PublishMsg(string key, object msg)
        {
            if (msg == null)
            {
                return;
            }
            TaskMsg taskMsg;
            if (!_msgTaskDic.TryGetValue(key, out taskMsg))
            {
                taskMsg = new TaskMsg();
                _msgTaskDic.TryAdd(key, taskMsg);
            }
            if (taskMsg != null)
            {
                taskMsg.Publish(msg);
            }
        }

    }
}

/*
 * Imports a list of media files onto the currently active device and reports the run to an outer
 * progressor. Weight estimates the job size from the files' lengths and caches it, and Process
 * fills that estimate in first if it is not already set. Process checks its inputs and the device,
 * then keeps a MediaImportMsgHandler subscribed only around the AddMediaItem call. It counts the
 * run as a success only when the handler's Succeed count equals the number of paths. The handler
 * is given this processor, whose IProgressor methods forward to the progressor passed to Process,
 * and cancellation can come from Stop or from that outer progressor.
 */
using System;
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Service.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.Media;

namespace CYSAREX.Service.Processor.Media
{
    /// <summary>
    /// 媒体导入处理器
    /// </summary>
    public class MediaImportProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext = null;            //服务级上下文
        private IDeviceMediaManager objMediaManager = null;                 //设备媒体管理器
        private IDeviceService objDeviceService = null;                     //设备管理器
        private IEventAggregator objEventAggregator = null;                 //事件聚合器
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objAppContext">应用程序业务上下文对象</param>
        /// <param name="medias">媒体文件路径列表</param>
        /// <param name="type">媒体类型</param>
        public MediaImportProcessor(ApplicationContext objAppContext, string[] medias, MediaType type)
        {
            //准备
            this.objApplicationContext = objAppContext;
            // The services are read from the context once, here; a null manager or service is not
            // rejected now but turns into an error code when Process runs.
            this.objMediaManager = objAppContext.GetDeviceMediaManager();
            this.objDeviceService = objAppContext.GetDeviceService();
            this.objEventAggregator = objAppContext.GetEventAggregator();
            //数据
            this.Medias = medias;
            // ImportType is later cast to int and passed as the media type argument of
            // AddMediaItem.
            this.ImportType = type;
            //处理器类别
            switch (type)
            {
                // Music and AudioLesson share the music importer type and Video and VideoLesson
                // share the video one; any other type gets the general importer. The chosen type
                // also selects the fallback size Weight uses for unreadable files.
                case CYSAREX.Foundation.Data.Media.MediaType.Music:
                case CYSAREX.Foundation.Data.Media.MediaType.AudioLesson:
                    this.TypeOfProcessor = ProcessorType.DeviceMusicImporter;
                    break;
                case CYSAREX.Foundation.Data.Media.MediaType.Video:
                case CYSAREX.Foundation.Data.Media.MediaType.VideoLesson:
                    this.TypeOfProcessor = ProcessorType.DeviceVideoImporter;
                    break;
                default:
                    this.TypeOfProcessor = ProcessorType.DeviceMediaImporter;
                    break;
            }
            //状态
            this.Progressor = null;
            this.Interrupted = false;
            // A null Spaces and a zero SpaceTotal mean the sizes have not been measured yet;
            // Weight fills both on its first call.
            this.Spaces = null;
            this.SpaceTotal = 0;
        }
        //初始化
        private void Initializer()
        {
            // Only per-run state is reset, so Spaces and SpaceTotal measured by an earlier Weight
            // call are kept across repeated Process runs.
            this.Progressor = null;
            this.Interrupted = false;
        }
        #region IProcessor 成员
        /// <summary>
        /// 处理器类别
        /// </summary>
        private ProcessorType TypeOfProcessor { get; set; }
        /// <summary>
        /// 进度控制器
        /// </summary>
        private IProgressor Progressor { get; set; }
        /// <summary>
        /// 中断标识
        /// </summary>
        private bool Interrupted { get; set; }
        /// <summary>
        /// 处理器类别
        /// </summary>
        private MediaType ImportType { get; set; }
        /// <summary>
        /// 媒体文件路径列表
        /// </summary>
        private string[] Medias { get; set; }
        /// <summary>
        /// 媒体文件占用空间列表
        /// </summary>
        private ulong[] Spaces { get; set; }
        /// <summary>
        /// 媒体文件占用空间总和
        /// </summary>
        private ulong SpaceTotal { get; set; }
        /// <summary>
        /// 获取处理器类型
        /// </summary>
        /// <returns>处理器类型</returns>
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }
        /// <summary>
        /// 获取处理器权重
        /// </summary>
        /// <returns>权重</returns>
        public ulong Weight()
        {
            // A measured total is returned as is. If every file measured zero bytes the total
            // stays 0, and the files are measured again on the next call.
            if (SpaceTotal > 0)
            {
                return SpaceTotal;
            }
            if (Medias == null || Medias.Length == 0)
            {
                return 0;
            }
            ulong tWeight = 0;
            Spaces = new ulong[Medias.Length];
            for (int i = 0; i < Medias.Length; i++)
            {
                FileInfo objFileInfo = null;
                long lLength = 0;
                // Building the FileInfo or reading Length throws for a malformed path or a missing
                // file; the catch turns any such failure into the fallback size below instead of
                // aborting the whole estimate.
                try
                {
                    objFileInfo = new FileInfo(Medias[i]);
                    lLength = objFileInfo.Length;
                }
                catch
                {
                    objFileInfo = null;
                }
                if (objFileInfo != null)
                {
                    Spaces[i] = (ulong)(lLength);
                }
                else
                {
                    // A file that could not be measured counts as 10 MB for the music importer and
                    // 1 GB for the video and general importers, so the weight never drops to zero
                    // just because a path is unreadable.
                    if (ProcessorType.DeviceMusicImporter == this.TypeOfProcessor)
                    {
                        Spaces[i] = 10 * 1024 * 1024;//10MB
                    }
                    else
                    {
                        Spaces[i] = 1024 * 1024 * 1024;//1G
                    }
                }
                // Example: for the music importer, files of 2 MB and 5 MB plus one missing path
                // add up to 2 + 5 + 10 = 17 MB, which is stored in SpaceTotal as 17,825,792.
                tWeight += Spaces[i];
            }
            this.SpaceTotal = tWeight;
            return tWeight;
        }
        /// <summary>
        /// 处理接口实现函数
        /// </summary>
        /// <param name="progressor">进度控制器对象</param>
        /// <returns>0:处理成功,非0:处理失败</returns>
        public int Process(IProgressor progressor)
        {
            int iRet = 0;
            Initializer();//初始化
            // Progressor must be set after Initializer, which clears it; OnStarted just below
            // already reports through it.
            this.Progressor = progressor;
            objApplicationContext.WriteLog("MediaImportProcessor : Import {0} Started.", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor));
            OnStarted();
            // The checks run in order and the first one that fails sets the code: -1 for a null
            // path list, -2 for an empty one, -3 for no media manager, -4 for no device service,
            // -5 for no active device and -6 for an empty device ID.
            if (this.Medias == null)
            {
                iRet = -1;
            }
            else if (this.Medias.Length == 0)
            {
                iRet = -2;
            }
            else if (this.objMediaManager == null)
            {
                iRet = -3;
            }
            else if (this.objDeviceService == null)
            {
                iRet = -4;
            }
            else
            {
                //判断是否存在设备
                IDeviceContext deviceContext = this.objDeviceService.ActiveDevice;
                if (deviceContext == null)
                {
                    iRet = -5;
                }
                else
                {
                    string strDeviceID = this.objDeviceService.GetDeviceID(deviceContext);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        iRet = -6;
                    }
                    else
                    {
                        // SpaceTotal is a ulong, so this is true only when it is 0; the call makes
                        // sure a size estimate exists before the import begins.
                        if (this.SpaceTotal <= 0)
                        {
                            this.Weight();
                        }
                        // The handler is subscribed just for the AddMediaItem call and
                        // unsubscribed straight after, so it only counts events raised while this
                        // import runs.
                        MediaImportMsgHandler objHandler = new MediaImportMsgHandler(this.objEventAggregator, this);
                        objHandler.Subscribe();
                        iRet = objMediaManager.AddMediaItem(strDeviceID, (int)this.ImportType, 0, this.Medias);
                        objHandler.Unsubscribe();
                        // A zero return from AddMediaItem is not enough on its own: if the handler
                        // saw fewer (or more) successes than there are paths, the run fails with
                        // -7. A non-zero return is passed through unchanged as the error code.
                        if (0 == iRet)
                        {
                            if (this.Medias.Length != objHandler.Succeed)
                            {
                                iRet = -7;
                            }
                            else
                            {
                                OnProgressSucceed(this.TypeOfProcessor);
                            }
                        }
                    }
                }
            }
            // Every non-zero code, whether set by a check or returned by AddMediaItem, is logged
            // and reported as a failure before completion is signalled.
            if (0 != iRet)
            {
                objApplicationContext.WriteLog("MediaImportProcessor : Import {0} Failed. Error Code : {1:D}", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor), iRet);
                OnProgressFailured(iRet, this.TypeOfProcessor);
            }
            // OnCompleted is reached on every path, so the outer progressor gets exactly one
            // completion per Process call, after any success or failure.
            OnCompleted();
            objApplicationContext.WriteLog("MediaImportProcessor : Import {0} Ended.", Enum.GetName(typeof(ProcessorType), this.TypeOfProcessor));
            return iRet;
        }
        /// <summary>
        /// 中断处理接口实现函数
        /// </summary>
        public void Stop()
        {
            // Setting Interrupted makes OnProgressCancelled return true, and the media manager is
            // also asked to cancel whatever operation it is running.
            Interrupted = true;
            objMediaManager.CancelOperation();
        }
        #endregion
        #region IProgressor Process
        private void OnStarted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }
        private void OnCompleted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }
        #endregion
        #region IProgressor 成员
        /// <summary>
        /// 开始处理回调函数
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressStarted(object obj)
        {
            //使用OnStarted适配处理器
        }
        /// <summary>
        /// 完成处理回调函数
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressCompleted(object obj)
        {
            //使用OnCompleted适配处理器
        }
        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="dblProgress">进度</param>
        /// <param name="args">消息参数</param>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }
            // Whatever Total the handler supplied is replaced with the number of requested paths
            // before the update is forwarded.
            args.Total = this.Medias.Length;
            Progressor.OnProgressUpdated(dblProgress, args);
        }
        /// <summary>
        /// 处理成功
        /// </summary>
        /// <param name="obj">调用者对象</param>
        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// 处理失败
        /// </summary>
        /// <param name="iError">错误码</param>
        /// <param name="obj">调用者对象</param>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }
        /// <summary>
        /// 进度取消检查函数
        /// </summary>
        /// <returns>true:取消,false:未取消</returns>
        public bool OnProgressCancelled()
        {
            // The local Stop flag is checked first; the outer progressor is asked only when this
            // processor has not been stopped, so either side can cancel the run.
            bool bCanceled = Interrupted;
            if (false == bCanceled && Progressor != null)
            {
                bCanceled = Progressor.OnProgressCancelled();
            }
            return bCanceled;
        }
        #endregion
    }
}

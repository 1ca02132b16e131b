/*
 * Carries out one album or photo operation on the currently active device, selected by the
 * operation type in an AlbumOperatorParam. Process resolves the active device id into _DeviceId,
 * subscribes an AlbumOperatorMsgHandler that is handed this processor, and calls
 * AlbumOperatorExecute, which dispatches each operation type to one photo manager call. Progress
 * callbacks are forwarded to the caller's progressor. OnProgressCompleted also inspects finish
 * messages to record how many items succeeded and to send an analytics report. Total is set when
 * items are added to or removed from an album, so that it can be compared with Success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Message.Photo;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;
using CYSAREX.Service.MessageHandler.Photo;

namespace CYSAREX.Service.Processor.Photo
{
    public class AlbumOperatorProcessor : IProcessor, IProgressor
    {
        private ApplicationContext _ObjAppContext;
        private IPhotoManager _PhotoManager;
        private IDeviceService _DeviceService;
        private IEventAggregator _EventAggregator;
        /// <summary>
        /// Filled in by Process; AlbumOperatorExecute returns -1 while this is empty, so that
        /// method only does work when reached through Process.
        /// </summary>
        private string _DeviceId = string.Empty;
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private ProcessorType TypeOfProcessor { get; set; } = ProcessorType.DeviceAlbumOperator;

        /// <summary>
        /// Success is set by GetSuccess from finish messages and Total by the add/remove branch.
        /// Both start at 0 and nothing in this class resets them between runs.
        /// </summary>
        public int Success = 0;
        public int Failed = 0;
        public int Total = 0;

        /// <summary>
        /// When this is null, Process returns -1 before subscribing anything.
        /// </summary>
        private AlbumOperatorParam AlbumOperatorParam;


        /// <summary>
        /// Services are fetched once, here. objAppContext must not be null, because it is
        /// dereferenced at once.
        /// </summary>
        public AlbumOperatorProcessor(ApplicationContext objAppContext, AlbumOperatorParam albumOperatorParam)
        {
            _ObjAppContext = objAppContext;
            _PhotoManager = objAppContext.GetPhotoManager();
            _DeviceService = objAppContext.GetDeviceService();
            _EventAggregator = objAppContext.GetEventAggregator();
            this.AlbumOperatorParam = albumOperatorParam;
        }

        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }

        // 操作
        private int AlbumOperatorExecute()
        {
            // -1 is the default result. It is returned for a missing device id or photo manager, a
            // null parameter, an unmatched operation type, or a branch whose precondition is not
            // met.
            int iResult = -1;
            if (string.IsNullOrWhiteSpace(_DeviceId))
            {
                return iResult;
            }
            if (_PhotoManager == null)
            {
                return iResult;
            }

            if (AlbumOperatorParam != null)
            {
                EnumOperatePhotoType operateType = AlbumOperatorParam.OperatePhotoType;
                switch (operateType)
                {
                    case EnumOperatePhotoType.AddToAlbum:    // 添加到自定义相册
                        // The album branches need at least one UUID in AlbumsUUId, and the
                        // single-album calls use only AlbumsUUId[0].
                        if (AlbumOperatorParam != null && AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Length >= 1)
                        {
                            OnProgressStarted(new AlbumOperatorBeginMessage(EnumOperatePhotoType.AddToAlbum));
                            // IsAddToAlbum chooses between adding and removing. Both paths send
                            // photo ids followed by video ids as one array; for example, 2 photos
                            // and 3 videos give 5 ids and a Total of 5. Both arrays must be
                            // non-null, because AddRange throws on null.
                            if (AlbumOperatorParam.IsAddToAlbum)    // add
                            {
                                List<string> list = new List<string>();
                                list.AddRange(AlbumOperatorParam.PhotosId);
                                list.AddRange(AlbumOperatorParam.VideosId);
                                Total = list.Count;
                                iResult = _PhotoManager.AddPhotosToAlbumByApp(_DeviceId, AlbumOperatorParam.AlbumsUUId[0], list.ToArray(), list.Count);
                            }
                            else                    // remove
                            {
                                List<string> list = new List<string>();
                                list.AddRange(AlbumOperatorParam.PhotosId);
                                list.AddRange(AlbumOperatorParam.VideosId);
                                Total = list.Count;
                                iResult = _PhotoManager.RemovePhotosFormAlbumByApp(_DeviceId, AlbumOperatorParam.AlbumsUUId[0], list.ToArray(), list.Count);
                            }
                        }
                        break;
                    case EnumOperatePhotoType.AddToAlbumByFavroteORHidden:  //添加到隐藏或最喜欢相册
                        if (AlbumOperatorParam != null && AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Length >= 1)
                        {
                            // The favourite/hidden call takes the photo and video arrays
                            // separately, together with the album type and the add flag, and
                            // raises no start or completion callback here.
                            iResult = _PhotoManager.PhotosToFOrH(_DeviceId, AlbumOperatorParam.PhotosId, AlbumOperatorParam.VideosId, AlbumOperatorParam.AlbumsUUId[0], AlbumOperatorParam.AlbumType, AlbumOperatorParam.IsAddToAlbum);
                        }
                        break;
                    case EnumOperatePhotoType.CreateAlbum:   // 创建自定义相册
                        if (AlbumOperatorParam != null && AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Length >= 1)
                        {
                            // This branch still requires a UUID to be present, although only
                            // AlbumName is passed to CreateAlbumByApp.
                            OnProgressStarted(new AlbumOperatorBeginMessage(EnumOperatePhotoType.CreateAlbum));
                            iResult = _PhotoManager.CreateAlbumByApp(_DeviceId, AlbumOperatorParam.AlbumName);
                            // A result of 0 reports success, 65538 reports neither success nor
                            // failure, and any other value reports failure. Completion is reported
                            // in all three cases.
                            if (iResult == 0)   // 成功
                            {
                                OnProgressSucceed(new AlbumOperatorSuccessedMessage());
                                WebLogService.GetInstance().GAReport("Image_Management", "APP_CreatedAlbum_Result", "Succ", true);
                            }
                            else if (iResult != 65538) // 其他结果
                            {
                                OnProgressFailured(iResult, new AlbumOperatorFailedMessage() { ErrorCode = iResult });
                                WebLogService.GetInstance().GAReport("Image_Management", "APP_CreatedAlbum_Result", "Fail", true);
                            }
                            OnProgressCompleted(new AlbumOperatorBeginMessage(EnumOperatePhotoType.CreateAlbum));
                        }
                        break;
                    case EnumOperatePhotoType.ReNameCustomizAlbum:    // 重命名
                        if (AlbumOperatorParam != null && AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Length >= 1)
                        {
                            // Rename passes the new name and the first UUID and raises no progress
                            // callbacks.
                            iResult = _PhotoManager.RenameCustomizAlbum(_DeviceId, AlbumOperatorParam.AlbumName, AlbumOperatorParam.AlbumsUUId[0]);
                        }
                        break;
                    case EnumOperatePhotoType.ClearAlbums:
                        #region 清除相册分项流程
                        if (AlbumOperatorParam != null && AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Length >= 1)
                        {
                            //批量设置消息队列(包含移除+移除到“最近删除”相册)
                            #region 批量设置消息队列
                            if (AlbumOperatorParam.SharedPhotoInfoDic?.Count > 0)
                            {
                                // Each shared photo is queued as an add-to-album message holding
                                // one id, using the two items of the dictionary value's tuple.
                                foreach (var item in AlbumOperatorParam.SharedPhotoInfoDic)
                                {
                                    iResult = _PhotoManager.PhotoMessageQueue(EnumOperatePhotoType.AddToAlbum, item.Value.Item1, item.Value.Item2
                                                        , new string[] { item.Key }, 1, 0, false, string.Empty);
                                }
                            }
                            #endregion

                            //批量设置消息队列(包含我们“最近删除”相册)
                            #region 批量设置消息队列
                            if ((AlbumOperatorParam.PhotosId != null && AlbumOperatorParam.PhotosId.Count() > 0) ||
                                (AlbumOperatorParam.VideosId != null && AlbumOperatorParam.VideosId.Count() > 0))
                            {
                                // Photos and videos are queued before the albums are deleted. The
                                // queue is only started after the album deletion returns 0.
                                iResult = _PhotoManager.PhotoMessageQueue(EnumOperatePhotoType.DeleteFromApp, AlbumOperatorParam.PhotosId, AlbumOperatorParam.VideosId
                                            , null, 0, 0, false, string.Empty);
                            }

                            #endregion
                            //批量清除相册(分项的消息队列在批量清除)
                            if (AlbumOperatorParam.AlbumsUUId != null && AlbumOperatorParam.AlbumsUUId.Count() > 0)
                            {
                                OnProgressStarted(new AlbumBatchOperatorBeginMessage());
                                iResult = _PhotoManager.DeleteAlbumByApp(_DeviceId, AlbumOperatorParam.AlbumsUUId
                                            , AlbumOperatorParam.AlbumsUUId.Length);
                            }
                            // The outer check guarantees a UUID, so iResult here is always the
                            // result of DeleteAlbumByApp. A non-zero result returns at once, and
                            // the queued messages are not started.
                            if (iResult != 0)
                            {
                                return iResult;
                            }

                            // The result of StartPhotoMessageQueue becomes the result of this
                            // branch.
                            iResult = _PhotoManager.StartPhotoMessageQueue(_DeviceId);
                        }
                        #endregion
                        break;
                    case EnumOperatePhotoType.DeleteFromApp:
                        // 将照片移到最近删除
                        if (AlbumOperatorParam != null && (AlbumOperatorParam.PhotosId != null && AlbumOperatorParam.PhotosId.Length >= 1
                                    || AlbumOperatorParam.VideosId != null && AlbumOperatorParam.VideosId.Length >= 1))
                        {
                            iResult = _PhotoManager.DeleteCameraRollPhotoToRecentlyDeleted(_DeviceId, AlbumOperatorParam.PhotosId, AlbumOperatorParam.VideosId);
                        }
                        break;
                    case EnumOperatePhotoType.DeleteFromAppRD:
                        // 在“最近删除”中永久删除
                        if (AlbumOperatorParam != null && (AlbumOperatorParam.PhotosId != null && AlbumOperatorParam.PhotosId.Length >= 1
                                    || AlbumOperatorParam.VideosId != null && AlbumOperatorParam.VideosId.Length >= 1))
                        {
                            iResult = _PhotoManager.DeletePhotoFromRecentlyDeleted(_DeviceId, AlbumOperatorParam.PhotosId, AlbumOperatorParam.VideosId);
                        }
                        break;
                    case EnumOperatePhotoType.RestoreFromExAlbum:   // 倒流媒体库AlbumEx.sqlitedb，并恢复
                        // Restore uses no parameter fields beyond the operation type; it runs on
                        // the device id alone.
                        iResult = _PhotoManager.RestorePhotosDB(_DeviceId);
                        break;
                    default:
                        break;
                }
            }

            return iResult;
        }

        #region public methods

        /// <summary>
        /// 设备恢复进度修改事件
        /// </summary>
        public event Action<double, ProgressMsgArgs> ProcessChanged;

        /// <summary>
        /// Returns -1 at the first missing piece: app context, device service, active device,
        /// device id or parameter. The progressor is only attached after these checks, so those
        /// failures raise no callbacks.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = -1;

            if (_ObjAppContext == null)
            {
                return iResult;
            }
            IDeviceService devService = _ObjAppContext.GetDeviceService();
            if (devService == null)
            {
                return iResult;
            }
            IDeviceContext deviceContext = devService.ActiveDevice;
            if (deviceContext == null)
            {
                return iResult;
            }
            string devUdId = devService.GetDeviceID(deviceContext);
            if (string.IsNullOrWhiteSpace(devUdId))
            {
                return iResult;
            }
            _DeviceId = devUdId;

            if (AlbumOperatorParam == null)
            {
                return iResult;
            }

            Progressor = progressor;

            // The handler is handed this processor for the duration of the operation.
            AlbumOperatorMsgHandler msgHandler = new AlbumOperatorMsgHandler(_EventAggregator, this);
            msgHandler.Subscribe();

            try
            {
                iResult = AlbumOperatorExecute();
            }
            finally
            {
                // Runs even if AlbumOperatorExecute throws, so the handler does not stay subscribed.
                msgHandler.Unsubscribe();
            }
            return iResult;
        }

        // 停止处理器
        public void Stop()
        {
            // Cancels the album operation through the photo manager; Interrupted is left
            // unchanged.
            _PhotoManager?.CancelOperation(Foundation.Data.Photo.PhotoOperationType.AlbumOperator);
        }

        // 重置停止状态
        public void ResetStopStatus()
        {
            // Calls ResetOperation for the same operation type that Stop cancels.
            _PhotoManager?.ResetOperation(Foundation.Data.Photo.PhotoOperationType.AlbumOperator);
        }
        #endregion

        #region IProcessor

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public UInt64 Weight()
        {
            // A fixed weight of 1, whatever the number of items.
            return 1;
        }
        #endregion

        #region IProgressor

        public bool OnProgressCancelled()
        {
            return true;
        }

        public void OnProgressCompleted(object obj)
        {
            // The message goes to the caller first, then GetSuccess reads it for result counts.
            Progressor?.OnProgressCompleted(obj);
            GetSuccess(obj);
        }

        public void OnProgressFailured(int iError, object obj)
        {
            Progressor?.OnProgressFailured(iError, obj);
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {

        }

        public void OnProgressStarted(object obj)
        {
            Progressor?.OnProgressStarted(obj);
        }

        public void OnProgressSucceed(object obj)
        {
            Progressor?.OnProgressSucceed(obj);
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            Progressor?.OnProgressUpdated(dblProgress, args);
        }

        /// <summary>
        /// 获取成功个数
        /// </summary>
        /// <param name="obj"></param>
        private void GetSuccess(object obj)
        {
            // Only a ProgressMsgArgs carrying an import-end, remove-end or delete-finish message
            // is reported. Anything else, such as the AlbumOperatorBeginMessage sent after
            // creating an album, is ignored.
            ProgressMsgArgs temp;
            if ((temp = obj as ProgressMsgArgs) != null)
            {
                AppAlbumImportEndMessage msgAdd;
                if ((msgAdd = temp.Obj as AppAlbumImportEndMessage) != null)
                {
                    // The label is All_Fail when Success is 0, PartialAdd_Succ when it is positive
                    // but differs from Total, and All_Succ otherwise. For example, Total 5 with
                    // Success 3 gives PartialAdd_Succ, and Success 5 gives All_Succ.
                    Success = (int)msgAdd.ImportSucceed;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    string resultLabel = "All_Succ";
                    if (Success == 0)
                    {
                        resultLabel = "All_Fail";
                    }
                    else if (Success > 0 && Success != Total)
                    {
                        resultLabel = "PartialAdd_Succ";
                    }
                    dic.Add("Label1", resultLabel);
                    dic.Add("Label2", Total.ToString());
                    dic.Add("Label3", Success.ToString());
                    WebLogService.GetInstance().MultiLabelGAReportAsyn("Image_Management", "AddToAlbum_Result", dic, true);
                }

                AppAlbumRemoveEndMessage msgRemove;
                if ((msgRemove = temp.Obj as AppAlbumRemoveEndMessage) != null)
                {
                    // Uses the same labelling as the add case, with PartialRemove_Succ for a
                    // partial success, reported under a remove event name.
                    Success = (int)msgRemove.RemoveSucceed;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    string resultLabel = "All_Succ";
                    if (Success == 0)
                    {
                        resultLabel = "All_Fail";
                    }
                    else if (Success > 0 && Success != Total)
                    {
                        resultLabel = "PartialRemove_Succ";
                    }
                    dic.Add("Label1", resultLabel);
                    dic.Add("Label2", Total.ToString());
                    dic.Add("Label3", Success.ToString());
                    WebLogService.GetInstance().MultiLabelGAReportAsyn("Image_Management", "APP_RemoveAlbum_Succ", dic, true);
                }

                AppAlbumDeleteFinishMessage msgDelete;
                if ((msgDelete = temp.Obj as AppAlbumDeleteFinishMessage) != null)
                {
                    // Deletion reports only a Succ or Fail label taken from IsSuccessed, with no
                    // counts.
                    string result = (msgDelete.IsSuccessed) ? "Succ" : "Fail";
                    WebLogService.GetInstance().GAReport("Image_Management", "APP_DeletedAlbum_Succ", result, true);
                }
            }
        }

        #endregion

    }



}

/*
 * Runs a database-decrease operation for one device through the photo manager and lets it be
 * cancelled. Process checks the folder, subscribes a message handler that is handed this
 * processor, calls DecreasePhotoSqlite and unsubscribes in a finally block. Progress updates pass
 * through OnProgressUpdated, which records the process id from a DecreaseDbFileProcessIdMessage so
 * that Stop can pass it to SetCancelFlag.
 */
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.DecreaseDb;

namespace CYSAREX.Service.Processor.DecreaseSqlite
{
    public class DecreaseDbProcessorParam : ProcessorBaseParam
    {
        public DecreaseDbProcessorParam() : base()
        {
        }


    }

    public class DecreaseDbProcessor : ProcessorBase
    {
        IPhotoManager _photoManager;
        /// <summary>
        /// Stays 0 until a process id message arrives, so a Stop before then passes 0 to
        /// SetCancelFlag.
        /// </summary>
        private long _ProcessPid;
        public DecreaseDbProcessor(DecreaseDbProcessorParam param) : base(param, ProcessorType.DbDecrease)
        {
            if (param != null)
            {
                _decreasedDbType = param.DecreasedDbType;
            }
        }

        private enumDecreaseType _decreasedDbType;
        public override int Process(IProgressor progressor)
        {
            // Returns -1 without touching the photo manager when the parameter is not a
            // DecreaseDbProcessorParam or its folder is blank or does not exist.
            if (!(_processorParam is DecreaseDbProcessorParam) ||
                string.IsNullOrWhiteSpace(_processorParam.FolderPath) ||
                !Directory.Exists(_processorParam.FolderPath))
            {
                return -1;
            }

            Progressor = progressor;
            var param = _processorParam as DecreaseDbProcessorParam;


            string devUdId = param.DeviceId;
            string folderPath = param.FolderPath;
            _photoManager = _applicationContext.GetPhotoManager();

            DecreaseSqliteMsgHandler msgHandler = new DecreaseSqliteMsgHandler(_eventAggregator, this);
            msgHandler.Subscribe();

            try
            {
                // The manager's result is cast to int and becomes the processor's result code.
                var result = _photoManager.DecreasePhotoSqlite(devUdId, folderPath, _decreasedDbType);

                return (int)result;
            }
            finally
            {
                msgHandler.Unsubscribe();
            }
        }


        public override void Stop()
        {
            Interrupted = true;
            if (_processorParam is DecreaseDbProcessorParam) 
            {
                _photoManager?.SetCancelFlag((int)_ProcessPid);
            }
        }

        public override void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {

            if (args?.Obj is DecreaseDbFileProcessIdMessage result)
            {
                _ProcessPid = result.ProcessId;
            }

            Progressor?.OnProgressUpdated(dblProgress, args);
        }
    }
}

/*
 * Pulls the decrease database from a device into an existing local folder through the photo
 * manager. Process checks the parameter type and folder, subscribes a message handler that is
 * handed this processor for the duration of DecreaseGetSqlite, and returns that call's result as
 * an int. Stop marks the processor interrupted and, once Process has fetched the photo manager,
 * cancels the PullDecreaseSqlite operation.
 */
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.DecreaseDb;

namespace CYSAREX.Service.Processor.DecreaseSqlite
{
    public class PullDbProcessorParam : ProcessorBaseParam
    {
        public PullDbProcessorParam() : base()
        {
        }


    }

    public class PullDbProcessor : ProcessorBase
    {
        IPhotoManager _photoManager;
        private enumDecreaseType _decreasedDbType;
        public PullDbProcessor(PullDbProcessorParam param) : base(param, ProcessorType.PullDbOfDecrease)
        {
            if (param != null)
            {
                _decreasedDbType = param.DecreasedDbType;
            }
        }

        public override int Process(IProgressor progressor)
        {
            // Returns -1 before anything runs when the parameter is of another type or the folder
            // is blank or does not exist.
            if (!(_processorParam is PullDbProcessorParam) ||
                string.IsNullOrWhiteSpace(_processorParam.FolderPath) ||
                !Directory.Exists(_processorParam.FolderPath))
            {
                return -1;
            }

            Progressor = progressor;
            var param = _processorParam as PullDbProcessorParam;


            string folderPath = param.FolderPath;
            string devUdId = param.DeviceId;
            _photoManager = _applicationContext.GetPhotoManager();

            DecreaseSqliteMsgHandler msgHandler = new DecreaseSqliteMsgHandler(_eventAggregator, this);
            msgHandler.Subscribe();

            try
            {
                var result = _photoManager.DecreaseGetSqlite(devUdId, folderPath, _decreasedDbType);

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
            // The manager is only assigned inside Process, so a Stop that comes before Process
            // sends no cancel.
            if (_photoManager != null)
            {
                _photoManager.CancelOperation(PhotoOperationType.PullDecreaseSqlite);
            }
        }
    }
}

/*
 * Pushes a database file and its shared-memory and write-ahead-log companions from a local folder
 * to a device through the photo manager. Process builds the companion paths, subscribes a message
 * handler that is handed this processor, calls DecreasePutSqlite and unsubscribes in a finally
 * block. Stop only sets Interrupted, and no cancel reaches the photo manager.
 */
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.DecreaseDb;

namespace CYSAREX.Service.Processor.DecreaseSqlite
{
    public class PushDbProcessorParam : ProcessorBaseParam
    {
        public string SqlPath { get; set; }
        public string SqlShmPath { get; set; }
        public string SqlWalPath { get; set; }

        public PushDbProcessorParam() : base()
        {
        }


    }

    public class PushDbProcessor : ProcessorBase
    {
        IPhotoManager _photoManager;
        private enumDecreaseType _decreasedDbType;
        public PushDbProcessor(PushDbProcessorParam param) : base(param, ProcessorType.PushDbOfDecrease)
        {
            if (param != null)
            {
                _decreasedDbType = param.DecreasedDbType;
            }
        }

        public override int Process(IProgressor progressor)
        {
            // Only the parameter type is checked here; unlike the pull and decrease processors,
            // the folder is not checked for existence.
            if (!(_processorParam is PushDbProcessorParam))
            {
                return -1;
            }

            Progressor = progressor;
            var param = _processorParam as PushDbProcessorParam;


            string dbFilePath = param.FolderPath;
            // Each companion path is the folder joined with a relative name, for example folder
            // "out" and name "a-shm" give "out\a-shm". Path.Combine throws if either part is null.
            string dbShmFilePath = Path.Combine(param.FolderPath, param.SqlShmPath);
            string dbWalFilePath = Path.Combine(param.FolderPath, param.SqlWalPath);
            string devUdId = param.DeviceId;
            _photoManager = _applicationContext.GetPhotoManager();

            DecreaseSqliteMsgHandler msgHandler = new DecreaseSqliteMsgHandler(_eventAggregator, this);
            msgHandler.Subscribe();

            try
            {
                var result = _photoManager.DecreasePutSqlite(devUdId, dbFilePath, dbShmFilePath, dbWalFilePath
                    , 1, _decreasedDbType);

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
        }
    }
}

/*
 * Queries media and playlists from a connected device through a MediaQueryProcessor and passes
 * that processor's progress events on to the caller's progressor. Query resets the step state,
 * stores the progressor and runs the processor with this instance as its progressor.
 * GetDevicePlaylists and GetDeviceMedias then read the results held by the same processor.
 * Progress updates are scaled by a per-step weight, and none are forwarded while the step is
 * Query.
 */
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Service.Core;
using CYSAREX.Service.Device;
using CYSAREX.Service.Processor.Media;
using CYSAREX.Common;

namespace CYSAREX.Service.Transfer
{
    public class iTunesTransferImpl : iTunesTransfer, IProgressor
    {
        private ApplicationContext objApplicationContext;
        private MediaQueryProcessor objDeviceMediaQueryProcessor;
        private IFileManager objFileManager;
        private ILocalMediaManager objMediaManager;
        private IDeviceService objDeviceService;

        public iTunesTransferImpl(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
            // Created even when the context is null; the managers below are fetched only for a
            // non-null context.
            this.objDeviceMediaQueryProcessor = new MediaQueryProcessor(objApplicationContext, Foundation.Data.Media.MediaType.MEDIA_TYPE_ALL);

            if(this.objApplicationContext != null)
            {
                this.objFileManager = this.objApplicationContext.GetFileManager();
                this.objMediaManager = this.objApplicationContext.GetLocalMediaManager();
                this.objDeviceService = objApplicationContext.GetDeviceService();
            }

            this.Initializer();
        }

        /// <summary>
        /// Called by the constructor and at the start of each Query, so every query begins in the
        /// Query step with no recorded progress.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
            this.Processed = 0;
            this.Proportion = 0;
            this.Step = WorkStep.Query;
        }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private WorkStep Step { get; set; }
        private double Processed { get; set; }
        private double Proportion { get; set; }

        /// <summary>
        /// Shares of overall progress for the Import, Refresh and Integrate steps;
        /// OnProgressUpdated multiplies a step's progress by its share and caps it there.
        /// </summary>
        readonly double IMPORT_WEIGHT = 0.65;
        readonly double REFRESH_WEIGHT = 0.10;
        readonly double INTEGRATE_WEIGHT = 0.20;

        public int Query(IProgressor objProgressor)
        {
            int errorCode = 0;
            this.Initializer();
            this.Progressor = objProgressor;
            
            // Returns the processor's error code unchanged; the results stay in the processor for
            // the getters below.
            errorCode = objDeviceMediaQueryProcessor.Process(this);

            return errorCode;
        }

        public List<DeviceMediaPlaylist> GetDevicePlaylists()
        {
            // Returns whatever the shared query processor currently holds, so it depends on an
            // earlier Query call.
            return objDeviceMediaQueryProcessor.GetPlaylists();
        }

        public List<DeviceMediaItem> GetDeviceMedias()
        {
            return objDeviceMediaQueryProcessor.GetMedias();
        }

        public int Transfer(IProgressor objProgressor)
        {
            return 0;
        }

        private void OnStarted()
        {
            if (this.Progressor != null)
            {
                Progressor.OnProgressStarted(null);
            }
        }

        private void OnCompleted()
        {
            if (this.Progressor != null)
            {
                Progressor.OnProgressCompleted(null);
            }
        }

        /// <summary>
        /// Like the failure and cancel callbacks, this one checks Progressor, so it does
        /// nothing if no progressor was given to Query.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(obj);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(obj);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // Updates are dropped when no progressor is set or while Step is Query, the value
            // Initializer sets.
            if ((Progressor != null) && (Step != WorkStep.Query))
            {
                switch (Step)
                {
                    case WorkStep.Import:
                        {
                            // Example: at 0.5 in Import, 0.5 × 0.65 gives 0.325; an input above 1
                            // is capped at 0.65.
                            dblProgress *= IMPORT_WEIGHT;
                            if (dblProgress > IMPORT_WEIGHT) dblProgress = IMPORT_WEIGHT;
                        }
                        break;
                    case WorkStep.Refresh:
                        {
                            dblProgress *= REFRESH_WEIGHT;
                            if (dblProgress > REFRESH_WEIGHT) dblProgress = REFRESH_WEIGHT;
                        }
                        break;
                    case WorkStep.Integrate:
                        {
                            dblProgress *= INTEGRATE_WEIGHT;
                            if (dblProgress > INTEGRATE_WEIGHT) dblProgress = INTEGRATE_WEIGHT;
                        }
                        break;
                }
                // The scaled step value is added to Processed, which Initializer sets to 0.
                Progressor.OnProgressUpdated(Processed + dblProgress, args);
            }
        }

        /// <summary>
        /// Checks Progressor here as well.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressSucceed(obj);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, obj);
            }
        }

        public bool OnProgressCancelled()
        {
            bool ret = false;

            if (Progressor != null)
            {
                ret = Progressor.OnProgressCancelled();
            }

            // Only the progressor's answer counts; Interrupted is not checked here.
            return ret;
        }
        /// <summary>
        /// Steps that select the weight used in OnProgressUpdated; Query forwards no updates.
        /// </summary>
        enum WorkStep
        {
            Query,
            Import,
            Refresh,
            Integrate
        }
    }
}

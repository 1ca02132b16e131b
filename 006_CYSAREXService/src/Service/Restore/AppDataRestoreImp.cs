/*
 * Runs a list of restore processors one after another, stops at the first one that fails, and
 * passes their progress events on to the caller's progressor. The instance gives itself to each
 * processor as the IProgressor, so updates and success reports come back through it and go on
 * unchanged. Init clears the per-run state at the start of Restore. A Stop that arrives during a
 * run is seen by the loop through OnProgressCancelled.
 */
using CYSAREX.Service.Core;
using System.Collections.Generic;

namespace CYSAREX.Service.Service.Restore
{
    public class AppDataRestoreImp : IAppDataRestoreService, IProgressor
    {
        public AppDataRestoreImp()
        {
            Processors = new List<IProcessor>();
            Progressor = null;
            Interrupted = false;

            ValueProcessed = 0;
            OptionProportion = 0;
            SpaceTotal = 0;
            SpaceProcessed = 0;
            ProcessorTypeOfCurrent = null;
        }

        /// <summary>
        /// Clears the processors and progressor left by any previous run before Restore installs
        /// the new ones.
        /// </summary>
        private void Init()
        {
            Processors.Clear();
            Progressor = null;
            Interrupted = false;

            ValueProcessed = 0;
            OptionProportion = 0;
            SpaceTotal = 0;
            SpaceProcessed = 0;
            ProcessorTypeOfCurrent = null;
        }

        public int Restore(List<IProcessor> objProcessors, IProgressor objProgressor)
        {
            int iRes = (int)RestoreErrorCode.SUCCESS;

            Init();
            Progressor = objProgressor;
            // The start of the whole run is sent with null; each processor then gets its own start
            // and completion carrying its Type().
            OnStarted(null);

            if (objProcessors == null)
            {
                iRes = (int)RestoreErrorCode.ERROR_PROCESSOR_IS_NULL;
            }
            else if (objProcessors.Count <= 0)
            {
                iRes = (int)RestoreErrorCode.ERROR_PROCESSOR_COUNT_ERROR;
            }
            else
            {
                // The processors are all registered before the loop, so Stop can reach each of
                // them, including ones not yet started.
                foreach (var processor in objProcessors)
                {
                    Processors.Add(processor);
                }

                foreach (var processor in objProcessors)
                {
                    // Checked before each processor; at that point iRes is still the last
                    // processor's success, so a cancelled run returns SUCCESS.
                    if (OnProgressCancelled())
                    {
                        break;
                    }

                    OnStarted(processor.Type());
                    iRes = processor.Process(this);
                    // A failing processor is reported with its type and still gets its completion
                    // callback before the loop ends; the same error is reported again below with
                    // null.
                    if (iRes != (int)RestoreErrorCode.SUCCESS)
                    {
                        OnProgressFailured(iRes, processor.Type());
                    }

                    OnCompleted(processor.Type());

                    if (iRes != (int)RestoreErrorCode.SUCCESS)
                    {
                        break;
                    }
                }
            }

            // Covers the null and empty-list errors as well as a processor that failed.
            if (iRes != (int)RestoreErrorCode.SUCCESS)
            {
                OnProgressFailured(iRes, null);
            }

            OnCompleted(null);
            return iRes;
        }

        public int Restore(IProcessor objProcessor, IProgressor objProgressor)
        {
            return (int)RestoreErrorCode.SUCCESS;
        }

        public void Stop()
        {
            // Stop sets the flag, which OnProgressCancelled reports to the restore loop, and
            // forwards to the processors.
            Interrupted = true;
            if (Processors != null && Processors.Count > 0)
            {
                foreach (var processor in Processors)
                {
                    processor.Stop();
                }
            }
        }

        #region Properties about Restore

        private List<IProcessor> Processors { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        private double ValueProcessed { get; set; }
        private double OptionProportion { get; set; }

        private ulong SpaceTotal { get; set; }
        private ulong SpaceProcessed { get; set; }

        private object ProcessorTypeOfCurrent { get; set; }

        #endregion

        #region Functions to invoke progressor

        private void OnStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(obj);
            }
        }

        private void OnCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(obj);
            }
        }

        #endregion

        #region implement for IProgressor

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// Progress goes through unscaled, so each processor's value reaches the caller as that
        /// processor reported it.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }

            Progressor.OnProgressUpdated(dblProgress, args);
        }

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

        /// <summary>
        /// True when the caller cancels or when Stop has set Interrupted, so a Stop takes effect at
        /// the next processor boundary even if the caller never cancels.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = false;
            if (Progressor != null)
            {
                bCancelled = Progressor.OnProgressCancelled();
            }

            return bCancelled || Interrupted;
        }

        #endregion
    }
}

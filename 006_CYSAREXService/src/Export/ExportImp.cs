/*
 * Runs one or more export processors in order and turns each one's progress into a single overall
 * progress for the caller's progressor. ExportImp passes itself to every processor as the
 * IProgressor, so processor updates come back through OnProgressUpdated, where they are scaled by
 * that processor's share of the total weight and passed on. Per-run state lives in private
 * properties that Init resets at the start of each Export call, so one instance carries one export
 * at a time. Stop can be called during a run to set the interrupt flag and pass the stop to every
 * registered processor.
 */
using CYSAREX.Service.Core;
using System.Collections.Generic;

namespace CYSAREX.Service.Export
{
    public class ExportImp : IExportService, IProgressor
    {
        public ExportImp()
        {
            Processors = new List<IProcessor>();
            Progressor = null;
            Interrupted = false;

            ValueProcessed = 0;
            OptionProportion = 0;
            SpaceTotal = 0;
            SpaceProcessed = 0;
    
        }

        /// <summary>
        /// Clears everything left by a previous run, including the progressor, so a new export
        /// starts from zero and reports only to the progressor it was given; both Export overloads
        /// call it first.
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
            
        }


        #region Properties about Export

        private List<IProcessor> Processors { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        /// <summary>
        /// Sum of the weight shares of processors already finished, as a fraction of 1; it is the
        /// base that OnProgressUpdated adds the running processor's part to.
        /// </summary>
        private double ValueProcessed { get; set; }
        /// <summary>
        /// Share of the total weight held by the processor now running; it is 1 when a single
        /// processor is exported.
        /// </summary>
        private double OptionProportion { get; set; }
        
        /// <summary>
        /// SpaceTotal is the summed Weight of all processors, and SpaceProcessed grows by each
        /// finished processor's Weight; both are written into ProgressMsgArgs on every update.
        /// </summary>
        private ulong SpaceTotal { get; set; }
        private ulong SpaceProcessed { get; set; }


        #endregion


        public int Export(IProcessor objProcessor, IProgressor objProgressor)
        {
            int iRes = (int)ExportError.SUCCESS;

            Init();
            Progressor = objProgressor;

            // With one processor the whole range belongs to it, so OnProgressUpdated passes the
            // inner progress on unchanged (0 + 1 × p).
            OptionProportion = 1;

            // OnStarted fires before the null check, so even a null processor produces the
            // started, failure and completed callbacks in that order.
            OnStarted();
            if (objProcessor == null)
            {
                iRes = (int)ExportError.ERROR_PROCESSOR_IS_NULL;
            }
            else
            {
                SpaceTotal = objProcessor.Weight();
                Processors.Add(objProcessor);
                iRes = objProcessor.Process(this);
            }

            if (iRes != (int)ExportError.SUCCESS)
            {
                // Type() is read only when the processor exists; otherwise the failure carries
                // null.
                OnProgressFailured(iRes, objProcessor != null ? (object)objProcessor.Type() : null);
            }

            OnCompleted();
            return iRes;
        }

        public int Export(List<IProcessor> objProcessors, IProgressor objProgressor)
        {
            int iRes = (int)ExportError.SUCCESS;

            Init();
            Progressor = objProgressor;
            OnStarted();

            if (objProcessors == null)
            {
                iRes = (int)ExportError.ERROR_PROCESSOR_IS_NULL;
            }
            else if (objProcessors.Count <= 0)
            {
                iRes = (int)ExportError.ERROR_PROCESSOR_COUNT_ERROR;
            }
            else
            {
                // All weights are summed before any processor runs, so every share is known from
                // the first update.
                ulong iSizeTotal = 0;

                foreach (var processor in objProcessors)
                {
                    iSizeTotal += processor.Weight();
                    Processors.Add(processor);
                }

                SpaceTotal = iSizeTotal;

                foreach (var processor in objProcessors)
                {
                    // Checked before each processor: a Stop call or a cancel answer from the
                    // caller ends the loop, the processors not yet started are skipped, and iRes
                    // keeps its value.
                    if (Interrupted || OnProgressCancelled())
                    {
                        break;
                    }

                    // Example: weights 30 and 70 give shares 0.3 and 0.7; while the second runs,
                    // ValueProcessed is 0.3, so an inner progress of 0.5 is reported as 0.3 + 0.7
                    // × 0.5 = 0.65.
                    OptionProportion = ((double)processor.Weight()) / ((double)iSizeTotal);
                    int iResTemp = -1;
                    try
                    {
                        // An exception from Process is swallowed here, and iResTemp keeps its
                        // starting value of -1.
                        iResTemp = processor.Process(this);
                    }
                    catch
                    {
                     
                    }
                    // A failing processor is reported with its type, but the loop goes on and the
                    // value the method returns does not change.
                    if (iResTemp != (int)ExportError.SUCCESS)
                    {
                        OnProgressFailured(iResTemp, processor.Type());
                    }

                    // The bases move forward after success and failure alike, so overall progress
                    // keeps advancing past a failed processor.
                    ValueProcessed += OptionProportion;
                    SpaceProcessed += processor.Weight();
                }
            }

            // Only the null and empty-list cases reach this; they are reported with null as the
            // object.
            if (iRes != (int)ExportError.SUCCESS)
            {
                OnProgressFailured(iRes, null);
            }

            OnCompleted();
            return iRes;
        }

        public void Stop()
        {
            Interrupted = true;
            if (Processors != null && Processors.Count > 0)
            {
                foreach (var processor in Processors)
                {
                    processor.Stop();
                }
            }
        }

        #region Functions to invoke progressor

        private void OnStarted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(null);
            }
        }

        private void OnCompleted()
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(null);
            }
        }

        #endregion

        #region implement for IProgressor

        /// <summary>
        /// Start, completion and success reports from a processor are ignored; the caller gets
        /// start and completion only from Export itself.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        /// <summary>
        /// Called back by the running processor: it sets the total space, adds the space of
        /// finished processors to whatever the processor put in TotalProcessed, and maps the
        /// progress into the overall range.
        /// </summary>
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
            {
                args.TotalSpace = SpaceTotal;
                args.TotalProcessed += SpaceProcessed;
                Progressor.OnProgressUpdated(ValueProcessed + OptionProportion * dblProgress, args);
            }
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, obj);
            }
        }

        /// <summary>
        /// Gives processors the caller's cancel answer, or false when no progressor was given; the
        /// Interrupted flag is not part of this answer.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = false;
            if (Progressor != null)
            {
                bCancelled = Progressor.OnProgressCancelled();
            }

            return bCancelled;
        }

        #endregion
    }

}

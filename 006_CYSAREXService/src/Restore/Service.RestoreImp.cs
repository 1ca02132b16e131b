/*
 * Runs a set of restore processors in sequence and merges their progress into one 0–1 stream for
 * the caller's progressor. Restore resets all run state and sums the processors' weights. It then
 * runs every processor except MessageRestoreProcessor instances first and those last, giving each
 * a slice proportional to its weight. The instance passes itself to each processor as its
 * progressor, so processor updates return through OnProgressUpdated and are rescaled there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using CYSAREX.Service.Core;
using CYSAREX.Service.Processor.Restore;

namespace CYSAREX.Service.Restore
{
    public class RestoreImp : IDeviceRestoreService,IProgressor
    {
        public RestoreImp()
        {
            Processors = new List<IProcessor>();

            Progressor = null;
            Interrupted = false;
            this.ValueProcessed = 0;
            OptionProportion = 0;

            SpaceTotal = 0;
            SpaceProcessed = 0;

            this.ProcessorTypeOfCurrent = null;
        }

        /// <summary>
        /// Resets everything a previous run left behind; Processors is cleared so Stop only reaches
        /// processors of the current run.
        /// </summary>
        private void Init()
        {
            Processors.Clear();
            Progressor = null;
            Interrupted = false;
            this.ValueProcessed = 0;
            OptionProportion = 0;

            SpaceTotal = 0;
            SpaceProcessed = 0;
            this.ProcessorTypeOfCurrent = null;
        }

        private List<IProcessor> Processors { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private double ValueProcessed { get; set; }
        private double OptionProportion { get; set; }
        /// <summary>
        /// Sum of all processors' weights for the run, and the summed weight of processors already
        /// finished; both are copied into progress arguments.
        /// </summary>
        private UInt64 SpaceTotal { get; set; }
        private UInt64 SpaceProcessed { get; set; }

        /// <summary>
        /// Type of the processor now running, attached to each forwarded update as args.Obj.
        /// </summary>
        private object ProcessorTypeOfCurrent { get; set; }

        public int Restore(List<IProcessor> objProcessors, IProgressor objProgressor)
        {
            int iError = 0;

            Init();

            Progressor = objProgressor;

            // Start is reported before the argument checks, so even a null list (-1) or an empty
            // one (-2) produces start, then failure, then completion.
            OnStarted(null);
            if (objProcessors == null)
            {
                iError = -1;
            }
            else if (objProcessors.Count <= 0)
            {
                iError = -2;
            }
            else
            {
                UInt64 uint64TotalSpace = 0;
                foreach (IProcessor objProcessor in objProcessors)
                {
                    uint64TotalSpace += objProcessor.Weight();
                    this.Processors.Add(objProcessor);
                }
                this.SpaceTotal = uint64TotalSpace;

                // First pass: every processor except MessageRestoreProcessor instances, in list
                // order.
                foreach (IProcessor objProcessor in objProcessors)
                {
                    if (objProcessor is MessageRestoreProcessor)
                    {
                        continue;
                    }

                    // Cancellation, from the progressor or from Stop, ends the loop; the run still
                    // reports completion and returns 0.
                    if (OnProgressCancelled())
                    {
                        break;
                    }

                    // Weight share of this processor; example: weights 20, 30 and 50 give 0.2, 0.3
                    // and 0.5. If all weights are 0, each gets 1 divided by the full processor
                    // count.
                    this.OptionProportion = (uint64TotalSpace == 0) ? (1.0 / objProcessors.Count) : ((double)objProcessor.Weight() / (double)uint64TotalSpace);
                    this.ProcessorTypeOfCurrent = objProcessor.Type();
                    this.OnStarted(objProcessor.Type());
                    // Starts at -1 so an exception thrown by Process, which the empty catch
                    // discards, is reported as failure code -1.
                    int errorCode = -1;
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        errorCode = objProcessor.Process(this);
                    }
                    catch
                    {
                    }
                    if (errorCode != 0)
                    {
                        this.OnProgressFailured(errorCode, objProcessor.Type());
                    }
                    // Completion is reported with the processor type whether or not it failed, and
                    // the loop goes on to the next processor.
                    this.OnCompleted(objProcessor.Type());
                    // Adds the finished share and weight so later updates start from the right
                    // base; example: after a processor with share 0.2 and weight 20, later updates
                    // begin at 0.2 and 20.
                    this.ValueProcessed += this.OptionProportion;
                    SpaceProcessed += objProcessor.Weight();
                }

                // Second pass: only MessageRestoreProcessor instances, run after every other
                // processor and without the pause or exception handling of the first pass.
                foreach (IProcessor objProcessor in objProcessors)
                {
                    if (objProcessor is MessageRestoreProcessor)
                    {
                        if (OnProgressCancelled())
                        {
                            break;
                        }

                        this.OptionProportion = (uint64TotalSpace == 0) ? (1.0 / objProcessors.Count) : ((double)objProcessor.Weight() / (double)uint64TotalSpace);
                        this.ProcessorTypeOfCurrent = objProcessor.Type();
                        this.OnStarted(objProcessor.Type());
                        int errorCode = objProcessor.Process(this);
                        if (errorCode != 0)
                        {
                            this.OnProgressFailured(errorCode, objProcessor.Type());
                        }
                        this.OnCompleted(objProcessor.Type());
                        this.ValueProcessed += this.OptionProportion;
                        SpaceProcessed += objProcessor.Weight();
                    }
                }
            }

            if (iError != 0)
            {
                this.OnProgressFailured(iError, null);
            }
            OnCompleted(null);

            return iError;
        }

        /// <summary>
        /// Runs one processor with a share of 1, so its progress reaches the caller unscaled; a
        /// null processor gives -1, and a non-zero result is reported with the processor type.
        /// </summary>
        public int Restore(IProcessor objProcessor, IProgressor objProgressor)
        {
            int iError = 0;

            Init();

            Progressor = objProgressor;

            this.OptionProportion = 1;

            this.OnStarted(null);

            if (objProcessor == null)
            {
                iError = -1;
            }
            else
            {
                this.SpaceTotal = objProcessor.Weight();
                this.Processors.Add(objProcessor);
                iError = objProcessor.Process(this);

            }


            if (iError != 0)
            {
                this.OnProgressFailured(iError, (objProcessor != null) ? (object)objProcessor.Type() : null);
            }

            this.OnCompleted(null);

            return iError;
        }

        public void Stop()
        {
            Interrupted = true;
            if ((Processors != null)&&(Processors.Count>0))
            {
                foreach (IProcessor objProcessor in Processors)
                {
                    objProcessor.Stop();
                }
            }
        }

        private void OnStarted(object obj)
        {
            if (this.Progressor != null)
            {
                Progressor.OnProgressStarted(obj);
            }
        }

        private void OnCompleted(object obj)
        {
            if (this.Progressor != null)
            {
                Progressor.OnProgressCompleted(obj);
            }
        }

        /// <summary>
        /// Per-processor start and completion calls are ignored; Restore reports those itself with
        /// the processor type.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }

            if (args != null)
            {
                args.TotalSpace = this.SpaceTotal;
                // Adds the weight of finished processors to what the current one reports; example:
                // weights 40 and 60, the first finished and the second reporting 15 gives 55 of a
                // total of 100.
                args.TotalProcessed += this.SpaceProcessed;
                args.Obj = this.ProcessorTypeOfCurrent;
                
            }

            // Maps the processor's 0–1 progress into its slice; example: 0.4 done, share 0.6,
            // processor at 0.5 gives 0.7.
            Progressor.OnProgressUpdated(this.ValueProcessed + this.OptionProportion * dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
            {
                Progressor.OnProgressSucceed(obj);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // Each failure is written to the log, even when no progressor is attached.
            ILog systemLog = log4net.LogManager.GetLogger("IDeviceRestoreService");
            systemLog.Error(string.Format("iError=:{0},obj={1}",iError,obj));

            if (this.Progressor != null)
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

            // True if the caller's progressor asks to cancel or Stop was called.
            return ret || Interrupted;
        }


    }
}

/*
 * Runs one or more transfer processors in sequence and reports a single 0–1 progress to the
 * caller's progressor. Each Transfer call resets state, registers its processors for Stop and
 * passes this instance to each processor as its progressor. Processor updates are then rescaled in
 * OnProgressUpdated from the finished total and the current processor's share. Start and
 * completion are reported once per call; the processors' own start, completion and success calls
 * are not forwarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Service.Core;

namespace CYSAREX.Service.Transfer
{
    public class TransferImp : ITransferService, IProgressor
    {
        public TransferImp()
        {
            // Created before Init because Init clears the list.
            this.Processors = new List<IProcessor>();

            Init();
        }

        private void Init()
        {
            this.Processors.Clear();
            this.Progressor = null;
            this.Processed = 0;
            this.Proportion = 0;
            this.Interrupted = false;
        }

        private List<IProcessor> Processors { get; set; }
        private IProgressor Progressor { get; set; }
        private double Processed { get; set; }
        private double Proportion { get; set; }
        private bool Interrupted { get; set; }

        public int Transfer(IProcessor objProcessor, IProgressor objProgressor)
        {
            int iError = 0;

            Init();

            this.Progressor = objProgressor;
            // A share of 1 with nothing finished means the single processor's progress is passed
            // through unchanged.
            this.Proportion = 1;

            // Start is reported before the null check, so a null processor yields start, failure
            // -1, then completion.
            this.OnStarted();

            if (objProcessor == null)
            {
                iError = -1;
            }
            else
            {
                this.Processors.Add(objProcessor);
                iError = objProcessor.Process(this);
            }

            if (iError != 0)
            {
                this.OnProgressFailured(iError, (objProcessor != null) ? (object)objProcessor.Type() : null);
            }

            this.OnCompleted();

            return iError;
        }

        public int Transfer(List<IProcessor> objProcessors, IProgressor objProgressor)
        {
            int iError = 0;

            Init();

            this.Progressor = objProgressor;

            // Start comes before the checks; a null list gives -1 and an empty one -2, each
            // reported as a failure with no object.
            this.OnStarted();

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

                foreach (IProcessor objProcessor in objProcessors)
                {
                    // Stop sets Interrupted, and OnProgressCancelled asks the progressor; either
                    // one ends the loop, and the call still reports completion and returns 0.
                    if (Interrupted || OnProgressCancelled())
                    {
                        break;
                    }

                    // If every weight is 0, each processor gets an equal share. Example: weights 30 and 70
                    // give proportions 0.3 and 0.7.
                    this.Proportion = (uint64TotalSpace == 0) ? (1.0 / objProcessors.Count) : ((double)objProcessor.Weight() / (double)uint64TotalSpace);

                    int errorCode = objProcessor.Process(this);
                    // A processor's failure is reported with its type and the loop continues; the
                    // method's return value stays 0.
                    if (errorCode != 0)
                    {
                        this.OnProgressFailured(errorCode, objProcessor.Type());
                    }
                    // Example: with shares 0.3 and 0.7, finishing the first makes later updates
                    // start at 0.3, so 0.5 into the second gives 0.3 + 0.35 = 0.65.
                    Processed += this.Proportion;
                }
            }

            if (iError != 0)
            {
                this.OnProgressFailured(iError, null);
            }

            this.OnCompleted();

            return iError;
        }

        /// <summary>
        /// Calls Stop on every processor of the current call, including ones already finished.
        /// </summary>
        public void Stop()
        {
            Interrupted = true;
            if ((Processors != null) && Processors.Count > 0)
            {
                foreach (IProcessor objProcessor in Processors)
                {
                    objProcessor.Stop();
                }
            }
        }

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

        public void OnProgressStarted(object obj)
        {
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressUpdated((Processed + (this.Proportion * dblProgress)), args);
            }
        }

        public void OnProgressSucceed(object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if(Progressor != null)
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

            // Unlike the loop check in Transfer, this does not include Interrupted.
            return ret;
        }


    }
}

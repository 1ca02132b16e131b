/*
 * Deletes a list of contact keys from the currently active device, one key at a time, and reports
 * progress to an optional listener passed into Process. The constructor takes the contact manager
 * and device service from the application context. Process checks its preconditions in order and
 * returns the code of the first one that fails (-1 to -6), or else loops over the keys. Before
 * each key the loop checks the Stop flag and the listener's cancel answer. The IProgressor methods
 * forward to that listener, always sending the processor type instead of the object they were
 * given.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Service.Core;
using CYSAREX.Service.Device;

namespace CYSAREX.Service.Processor.Contact
{
    public class ContactDeleteProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext = null;
        private IContactManager objContactManager = null;
        private IDeviceService objDeviceService = null;
        /// <summary>
        /// The key list is stored as given; a null list is accepted here and only rejected later by
        /// Process with -1.
        /// </summary>
        public ContactDeleteProcessor(ApplicationContext objApplicationContext, List<string> keys)
        {
            this.objApplicationContext = objApplicationContext;
            this.objContactManager = objApplicationContext.GetContactManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();

            this.Keys = keys;
            TypeOfProcessor = CYSAREX.Service.Data.ProcessorType.DeviceContactDeleter;
            Progressor = null;
            Interrupted = false;
        }

        #region private functions
        /// <summary>
        /// Runs at the start of every Process call, so a Stop from an earlier run does not cancel
        /// the next one; a Stop issued before Process starts is discarded too.
        /// </summary>
        void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }
        #endregion

        private CYSAREX.Service.Data.ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<string> Keys { get; set; }

        #region IProcessor method
        public CYSAREX.Service.Data.ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// Each key counts as 1024, matching the TotalSpace reported during Process; for example 3
        /// keys give 3072, and a null or empty list gives 0.
        /// </summary>
        public ulong Weight()
        {
            ulong ulWeight = 0;
            if (Keys != null && Keys.Count > 0)
            {
                ulWeight = (ulong)Keys.Count * 1024;
            }
            return ulWeight;
        }

        /// <summary>
        /// Returns 0, or a negative code: -1 null keys, -2 empty keys, -3 no contact manager, -4 no
        /// device service, -5 no active device, -6 empty device id, -7 cancelled.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iRet = 0;
            Initializer();
            this.Progressor = progressor;

            objApplicationContext.WriteLog("ContactDeleteProcessor : Contact Delete Started.");
            OnProgressStarted(this.TypeOfProcessor);

            if (Keys == null)
            {
                iRet = -1;
            }
            else if (Keys.Count <= 0)
            {
                iRet = -2;
            }
            else if (objContactManager == null)
            {
                iRet = -3;
            }
            else if (objDeviceService == null)
            {
                iRet = -4;
            }
            else
            {
                CYSAREX.Foundation.Data.Device.IDeviceContext device = objDeviceService.ActiveDevice;
                if (device == null)
                {
                    iRet = -5;
                }
                else
                {
                    string deviceid = objDeviceService.GetDeviceID(device);
                    if (String.IsNullOrEmpty(deviceid))
                    {
                        iRet = -6;
                    }
                    else
                    {
                        int iFailed = 0;
                        for (int i = 0; i < Keys.Count; i++)
                        {
                            // A cancel counts as a failure so the success notification is skipped,
                            // and the remaining keys are left untouched.
                            if (OnProgressCancelled())
                            {
                                iFailed++;
                                iRet = -7;
                                break;
                            }

                            ProgressMsgArgs msgArgs = new ProgressMsgArgs();
                            msgArgs.Total = Keys.Count;
                            msgArgs.Current = i + 1;
                            msgArgs.TotalSpace = (ulong)msgArgs.Total * 1024;
                            msgArgs.TotalProcessed = (ulong)msgArgs.Current * 1024;
                            msgArgs.Obj = Keys[i];
                            // The fraction is reported before the delete, so with 4 keys it reads
                            // 0, 0.25, 0.5, 0.75, while msgArgs.Current is 1-based and reads 1 to
                            // 4.
                            OnProgressUpdated((double)i / Keys.Count, msgArgs);

                            int iContactRet = objContactManager.DeleteContact(deviceid, Keys[i]);
                            // A failed delete is logged and reported, then the loop moves on; iRet
                            // stays 0, so Process still returns 0 when only individual deletes
                            // fail, and only the success notification is withheld.
                            if (iContactRet != 0)
                            {
                                iFailed++;
                                objApplicationContext.WriteLog("ContactDeleteProcessor : Delete Failed. Error Code : {0:D}", iContactRet);
                                OnProgressFailured(iContactRet, this.TypeOfProcessor);
                            }
                        }

                        if (iFailed <= 0)
                        {
                            OnProgressSucceed(this.TypeOfProcessor);
                        }
                    }
                }
            }

            // Precondition and cancel codes get their own failure notification here, while per-key
            // errors were already reported inside the loop.
            if (iRet != 0)
            {
                objApplicationContext.WriteLog("ContactDeleteProcessor : Contact Delete Failed.");
                OnProgressFailured(iRet, this.TypeOfProcessor);
            }

            // Completion is raised on every path, after any success or failure notification.
            OnProgressCompleted(this.TypeOfProcessor);
            objApplicationContext.WriteLog("ContactDeleteProcessor : Contact Delete Ended.");
            return iRet;
        }

        public void Stop()
        {
            Interrupted = true;
        }
        #endregion

        #region IProgressor

        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressUpdated(dblProgress, args);
            }
        }

        public void OnProgressSucceed(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressSucceed(this.TypeOfProcessor);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        /// <summary>
        /// The local Stop flag wins; the listener is only asked when Stop has not been called, and
        /// with no listener only Stop can cancel.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bRet = Interrupted;
            if (!bRet && Progressor != null)
            {
                bRet = Progressor.OnProgressCancelled();
            }
            return bRet;
        }
        #endregion
    }
}

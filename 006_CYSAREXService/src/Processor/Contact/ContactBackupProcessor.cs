/*
 * Backs up the active device's contacts to disk. Process checks the target folder and services,
 * creates a Contacts subfolder, queries groups and contacts through the contact manager, and
 * serializes the contacts to Contacts.xml. Each failed step sets its own negative code (-1 to -8)
 * and skips the later steps, so one code is logged and reported per run. The class is also an
 * IProgressor: it is handed to the query message handler, and it passes updates, success and
 * failure on to the caller's progressor while dropping nested start and completion calls. Stop
 * only sets a flag, which is read once, after the query returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Common;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.Processor.Contact
{
    public class ContactBackupProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Progress value sent once, just before the contact query starts; after the query the
        /// value jumps straight to 1, before the export runs.
        /// </summary>
        private const double QUERY_WEIGHT = 0.85;
        private const double EXPORT_WEIGHT = 0.15;

        private ApplicationContext objApplicationContext;
        private IContactManager objContactManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        private IEventAggregator objEventAggregator;

        // Constructors
        public ContactBackupProcessor(ApplicationContext objApplicationContext, string localPath)
        {
            this.objApplicationContext = objApplicationContext;
            this.objContactManager = objApplicationContext.GetContactManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();

            this.Folder = localPath;

            this.TypeOfProcessor = ProcessorType.DeviceContactBackuper;
            this.Progressor = null;
            this.Interrupted = false;
        }
        /// <summary>
        /// Resets per-run state, so a Stop from an earlier run, or one made before this run starts,
        /// does not cancel the new run.
        /// </summary>
        void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }
        
        // Properties
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private string Folder { get; set; }

        // Methods
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public ulong Weight()
        {
            // Constant weight; it does not depend on how many contacts the device holds.
            return 1024000;
        }

        public int Process(IProgressor progressor)
        {
            int iErrorCode = 0;

            // Must come before the progressor is assigned, because it clears Progressor as well.
            Initializer();
            this.Progressor = progressor;

            objApplicationContext.WriteLog("ContactBackupProcessor : " + "Contact Backup Started.");

            OnStarted();

            if (string.IsNullOrEmpty(this.Folder))
            {
                // Folder Invalid.
                iErrorCode = -1;
            }
            else if (this.objContactManager == null)
            {
                iErrorCode = -2;
            }
            else if(objDeviceService == null)
            {
                iErrorCode = -3;
            }
            else
            {
                CYSAREX.Foundation.Data.Device.IDeviceContext objActiveDevice = objDeviceService.ActiveDevice;
                if (objActiveDevice == null)
                {
                    iErrorCode = -4;
                }
                else
                {
                    string strDeviceID = objDeviceService.GetDeviceID(objActiveDevice);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        iErrorCode = -5;
                    }
                    else
                    {
                        // Create Folder.
                        string strFolder = System.IO.Path.Combine(this.Folder, "Contacts");
                        // Exceptions here are only logged; the Exists check below decides whether
                        // the run fails with -6.
                        try
                        {
                            System.IO.Directory.CreateDirectory(strFolder);
                        }
                        catch (Exception e)
                        {
                            objApplicationContext.WriteLog("ContactBackupProcessor : Directory Create Failed. Exception : {0}", e.Message);
                        }

                        if (!System.IO.Directory.Exists(strFolder))
                        {
                            iErrorCode = -6;
                        }
                        else
                        {
                            OnProgressUpdated(QUERY_WEIGHT, null);

                            // Handler
                            MessageHandler.Contact.ContactQueryMsgHandler objContactQueryMsgHandler = new MessageHandler.Contact.ContactQueryMsgHandler(objEventAggregator, this);

                            List<GroupInfoWrapper> lstGroup = null;
                            List<ContactInfoWrapper> lstContact = null;

                            // The handler is given this processor as its progressor; it is
                            // subscribed only for the duration of the query.
                            objContactQueryMsgHandler.Subscribe();

                            try
                            {
                                // Query Group & Contact
                                iErrorCode = objContactManager.QueryContactAndGroup(strDeviceID, ref lstGroup, ref lstContact);
                            }
                            finally
                            {
                                // Also runs if QueryContactAndGroup throws, so the handler does
                                // not stay subscribed; OnCompleted is still skipped then.
                                objContactQueryMsgHandler.Unsubscribe();
                            }

                            // Cancellation is checked only here, after the query, and combines the
                            // Stop flag with the caller's progressor; a cancel overwrites the
                            // query's own code with -7 and skips the export.
                            if (OnProgressCancelled())
                            {
                                iErrorCode = -7;    // Cancelled by User.
                            }
                            else
                            {
                                OnProgressUpdated(1, null);

                                // Export as xml.
                                if (iErrorCode == 0 && lstContact != null && lstContact.Count > 0)
                                {
                                    // Reached only when the query returned 0 and found at least
                                    // one contact; with an empty result the run still succeeds but
                                    // writes no file.
                                    strFolder = System.IO.Path.Combine(strFolder, "Contacts.xml");
                                    iErrorCode = ExportToXml(lstContact, strFolder);
                                }

                                // At this point iErrorCode is the query's code or the export's, so
                                // a nonzero query code skips both the export and the success
                                // report.
                                if (iErrorCode == 0)
                                {
                                    OnProgressSucceed(TypeOfProcessor);
                                }
                            }
                        }
                    }
                }
            }

            // Every path that does not throw reaches this, including cancellation, and failure is
            // reported before the completion event.
            if (iErrorCode != 0)
            {
                objApplicationContext.WriteLog("ContactBackupProcessor : " + "Contact Backup Failed. Error Code : {0:D}", iErrorCode);

                OnProgressFailured(iErrorCode, TypeOfProcessor);
            }
            
            OnCompleted();

            objApplicationContext.WriteLog("ContactBackupProcessor : " + "Contact Backup Ended.");

            return iErrorCode;
        }

        public void Stop()
        {
            this.Interrupted = true;
        }

        private void OnStarted()
        {
            if (this.Progressor != null)
                this.Progressor.OnProgressStarted(TypeOfProcessor);
        }
        private void OnCompleted()
        {
            if (this.Progressor != null)
                this.Progressor.OnProgressCompleted(TypeOfProcessor);
        }

        // IProgressor의 파생 Method  
        public void OnProgressStarted(object obj)
        {
        }
        /// <summary>
        /// The started and completed calls that arrive through this interface do nothing, so the
        /// caller's progressor receives them only once, from OnStarted and OnCompleted.
        /// </summary>
        public void OnProgressCompleted(object obj)
        {
        }
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor != null)
                Progressor.OnProgressUpdated(dblProgress, args);
        }
        /// <summary>
        /// Ignores obj and always reports this processor's own type.
        /// </summary>
        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
                Progressor.OnProgressSucceed(TypeOfProcessor);
        }
        /// <summary>
        /// Passes iError through unchanged, but replaces obj with this processor's type.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }
        /// <summary>
        /// The local Stop flag takes precedence; the caller's progressor is asked only when Stop
        /// was not called.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = this.Interrupted;

            if (!bCancelled && this.Progressor != null)
                bCancelled = Progressor.OnProgressCancelled();

            return bCancelled;
        }

        /* Export */
        private int ExportToXml(List<ContactInfoWrapper> contacts, string path)
        {
            int iErrorCode = 0;

            // xml file로 저장.
            try
            {
                // Any exception from serialization becomes -8 and is logged, so the export step
                // never throws out of Process.
                ObjSerializer.SaveXml(path, contacts);
            }
            catch (Exception e)
            {
                // Failed.
                iErrorCode = -8;
                objApplicationContext.WriteLog("Device Contact Backup Processor : Serialize Failed. {0}", e.Message);
            }

            return iErrorCode;
        }
    } // : class
}

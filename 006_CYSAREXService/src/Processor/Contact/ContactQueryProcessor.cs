/*
 * Fetches the active device's contact groups and contacts and keeps them for GetGroups and
 * GetContacts. Process checks the contact manager, device service, active device and device ID,
 * and each failure gets its own code from -1 to -4. It then runs the query while an unawaited
 * background task reports timed progress. The results are stored only when the query returns 0;
 * otherwise the manager's code is reported as the failure. As in the backup processor, this class
 * is handed to the query message handler as its progressor. Stop only sets a flag, and Process
 * never checks it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.MessageHandler.Contact;

namespace CYSAREX.Service.Processor.Contact
{
    public class ContactQueryProcessor : IProcessor, IProgressor
    {
        /// <summary>
        /// Together with TICK_TOTAL this gives at most 50 ticks of 100 ms, about five seconds,
        /// reporting 0, 0.02, ... 0.98 and never 1.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        private const int TICK_TOTAL = 50;

        private ApplicationContext objApplicationContext;
        private CYSAREX.Foundation.IContactManager objContactManager;
        private CYSAREX.Service.Device.IDeviceService objDeviceService;
        private CYSAREX.Foundation.IEventAggregator objEventAggregator;

        // Constructors
        public ContactQueryProcessor(ApplicationContext objApplicationContext)
        {
            this.objApplicationContext = objApplicationContext;
            this.objContactManager = objApplicationContext.GetContactManager();
            this.objDeviceService = objApplicationContext.GetDeviceService();
            this.objEventAggregator = objApplicationContext.GetEventAggregator();
            
            this.TypeOfProcessor = ProcessorType.DeviceContactQuerier;
            this.Progressor = null;
            this.Interrupted = false;

            this.Groups = null;
            this.Contacts = null;
        }

        /// <summary>
        /// Groups and Contacts are cleared at the start of each run, so after a failed run the
        /// getters return null instead of an earlier result.
        /// </summary>
        void Initializer()
        {
            Progressor = null;
            Interrupted = false;

            Groups = null;
            Contacts = null;
        }

        // Properties
        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        // Query Result
        private List<GroupInfoWrapper> Groups { get; set; }
        private List<ContactInfoWrapper> Contacts { get; set; }

        // Methods
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public ulong Weight()
        {
            return 1024000;
        }

        public int Process(IProgressor progressor)
        {
            int iErrorCode = 0;
            
            Initializer();
            this.Progressor = progressor;

            objApplicationContext.WriteLog("ContactQueryProcessor : " + "Contact Query Started.");

            OnStarted();

            if (objContactManager == null)
            {
                iErrorCode = -1;
            }
            else if (objDeviceService == null)
            {
                iErrorCode = -2;
            }
            else
            {
                // Check device ID.
                IDeviceContext contextDevice = objDeviceService.ActiveDevice;
                if (contextDevice == null)
                {
                    iErrorCode = -3;
                }
                else
                {
                    string strDeviceID = objDeviceService.GetDeviceID(contextDevice);
                    if (string.IsNullOrEmpty(strDeviceID))
                    {
                        iErrorCode = -4;
                    }
                    else
                    {
                        // Progress Timer 시작.
                        bool bIsFinished = false;
                        // The task reads bIsFinished through the closure and checks it after each
                        // sleep. A fast query therefore ends the timed progress within one
                        // interval, and a slow one leaves it at 0.98.
                        Task.Factory.StartNew(() =>
                        {
                            for (int i = 0; i < TICK_TOTAL && !bIsFinished; ++i)
                            {
                                // For example, at i = 10 this reports 10 / 50 = 0.2.
                                OnProgressUpdated(i / (double)TICK_TOTAL, null);
                                System.Threading.Thread.Sleep(TIMER_INTERVAL);
                            }
                        });

                        MessageHandler.Contact.ContactQueryMsgHandler objContactQueryMsgHandler = new MessageHandler.Contact.ContactQueryMsgHandler(objEventAggregator, this);

                        List<GroupInfoWrapper> lstGroup = null;
                        List<ContactInfoWrapper> lstContact = null;

                        // Unsubscribe and the setting of the finished flag also run if the query
                        // throws, so the ticker stops early.
                        objContactQueryMsgHandler.Subscribe();

                        try
                        {
                            // Get contact.
                            iErrorCode = objContactManager.QueryContactAndGroup(strDeviceID, 
                                                                                ref lstGroup, 
                                                                                ref lstContact);
                        }
                        finally
                        {
                            objContactQueryMsgHandler.Unsubscribe();
                            bIsFinished = true;
                        }

                        // A nonzero code leaves Groups and Contacts null, as Initializer set them.
                        if (iErrorCode == 0)
                        {
                            // Query Success.
                            Groups = lstGroup;
                            Contacts = lstContact;
                        }

                        // Completion Flag on.
                        bIsFinished = true;
                    }
                }
            }

            // Success is reported whenever the query returned 0, even when it found no contacts,
            // and there is no code for cancellation.
            if (iErrorCode != 0)
            {
                objApplicationContext.WriteLog("ContactQueryProcessor : " + "Contact Query Failed. Error Code : {0:D}", iErrorCode);

                OnProgressFailured(iErrorCode, TypeOfProcessor);
            }
            else
            {
                OnProgressSucceed(TypeOfProcessor);
            }

            OnCompleted();

            objApplicationContext.WriteLog("ContactQueryProcessor : " + "Contact Query Ended.");

            return iErrorCode;
        }

        public void Stop()
        {
            this.Interrupted = true;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so the caller shares it until the next
        /// Process call clears the reference.
        /// </summary>
        public List<GroupInfoWrapper> GetGroups()
        {
            return Groups;
        }

        public List<ContactInfoWrapper> GetContacts()
        {
            return Contacts;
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
        public void OnProgressCompleted(object obj)
        {
        }
        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor != null)
                Progressor.OnProgressUpdated(dblProgress, args);
        }
        public void OnProgressSucceed(object obj)
        {
            if (this.Progressor != null)
                Progressor.OnProgressSucceed(TypeOfProcessor);
        }
        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }
        /// <summary>
        /// Process itself never calls this, so the Stop flag has an effect only where another
        /// caller checks it.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bCancelled = this.Interrupted;

            if (!bCancelled && this.Progressor != null)
                bCancelled = Progressor.OnProgressCancelled();

            return bCancelled;
        }
    }
}

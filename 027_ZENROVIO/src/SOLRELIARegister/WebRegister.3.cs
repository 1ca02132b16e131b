/*
 * Exposes completion events for the WebRegister SOAP client, one event per service operation, each
 * keeping its subscribers in a delegate field of its own. The accessors only add and remove
 * handlers.
 */
namespace ZENROVIO.SOLRELIARegister {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribing combines the handler into qw, and unsubscribing removes it; removing the
        /// last handler sets qw to null, and removing one never added leaves qw unchanged.
        /// </summary>
        public event ExitLoginCompletedEventHandler ExitLoginCompleted {
            add { qw += value; }
            remove { qw -= value; }
        }
        
        public event GetTSFactoryInfoCompletedEventHandler GetTSFactoryInfoCompleted {
            add { qx += value; }
            remove { qx -= value; }
        }
        
        /// <summary>
        /// Adding the same handler twice puts it in qy's invocation list twice, so a single removal
        /// leaves one copy subscribed.
        /// </summary>
        public event RegisterNewUserCompletedEventHandler RegisterNewUserCompleted {
            add { qy += value; }
            remove { qy -= value; }
        }
        
        public event InsertLanviRexAutoUpdateLogCompletedEventHandler InsertLanviRexAutoUpdateLogCompleted {
            add { qz += value; }
            remove { qz -= value; }
        }
        
        public event InsertLanviRexUsedLogCompletedEventHandler InsertLanviRexUsedLogCompleted {
            add { ra += value; }
            remove { ra -= value; }
        }
        
        /// <summary>
        /// This event has its own backing field, so its handlers never fire for
        /// InsertLanviRexUsedLogCompleted.
        /// </summary>
        public event InsertLanviRexUsedLogNewCompletedEventHandler InsertLanviRexUsedLogNewCompleted {
            add { rb += value; }
            remove { rb -= value; }
        }
        
        /// <summary>
        /// Removal takes out the last matching occurrence in rc's invocation list.
        /// </summary>
        public event GetMTCustomerIDCompletedEventHandler GetMTCustomerIDCompleted {
            add { rc += value; }
            remove { rc -= value; }
        }
        
        public event PreGenEncryptionTxtCompletedEventHandler PreGenEncryptionTxtCompleted {
            add { rd += value; }
            remove { rd -= value; }
        }
        
        /// <summary>
        /// When re is invoked as a multicast delegate, its handlers run in the order they were
        /// subscribed.
        /// </summary>
        public event GetSoftWareFunlistCompletedEventHandler GetSoftWareFunlistCompleted {
            add { re += value; }
            remove { re -= value; }
        }
        
        public event GetProFunListInfoCompletedEventHandler GetProFunListInfoCompleted {
            add { rf += value; }
            remove { rf -= value; }
        }
    }
}

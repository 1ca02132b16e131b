/*
 * Exposes ten public events on a SOAP-over-HTTP client class, declared in one part of a partial
 * class. Every event has explicit add and remove accessors, each pointing at its own distinct
 * member, ku through ld, so subscriptions to one event stay separate from the others. Nothing here
 * raises the events; this part only manages who is subscribed.
 */
namespace ZalveZa.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event TryRegister4SampleCompletedEventHandler TryRegister4SampleCompleted {
            // The add and remove accessors must name the same member; if they diverged, a handler
            // could be subscribed but never unsubscribed.
            add { ku += value; }
            remove { ku -= value; }
        }
        
        /// <remarks/>
        public event GetEncryptionTxtCompletedEventHandler GetEncryptionTxtCompleted {
            add { kv += value; }
            remove { kv -= value; }
        }
        
        /// <remarks/>
        public event GetMobliePhoneValidateCodeCompletedEventHandler GetMobliePhoneValidateCodeCompleted {
            add { kw += value; }
            remove { kw -= value; }
        }
        
        /// <remarks/>
        public event CheckRegInfo_AgentCompletedEventHandler CheckRegInfo_AgentCompleted {
            add { kx += value; }
            remove { kx -= value; }
        }
        
        /// <remarks/>
        public event ChangeOldCompletedEventHandler ChangeOldCompleted {
            add { ky += value; }
            remove { ky -= value; }
        }
        
        /// <remarks/>
        public event UpdateIsChangeCompletedEventHandler UpdateIsChangeCompleted {
            add { kz += value; }
            remove { kz -= value; }
        }
        
        /// <remarks/>
        public event ExitLoginCompletedEventHandler ExitLoginCompleted {
            add { la += value; }
            remove { la -= value; }
        }
        
        /// <remarks/>
        public event GetTSFactoryInfoCompletedEventHandler GetTSFactoryInfoCompleted {
            add { lb += value; }
            remove { lb -= value; }
        }
        
        /// <remarks/>
        public event RegisterNewUserCompletedEventHandler RegisterNewUserCompleted {
            add { lc += value; }
            remove { lc -= value; }
        }
        
        /// <remarks/>
        public event InsertLanviRexAutoUpdateLogCompletedEventHandler InsertLanviRexAutoUpdateLogCompleted {
            // When adding another event, give it a new member of its own, since reusing one would
            // merge its subscriptions with an existing event's.
            add { ld += value; }
            remove { ld -= value; }
        }
    }
}

/*
 * Adds ten public events to the partial SOAP client class, each with explicit add and remove
 * accessors. Each event keeps its subscribers in its own private delegate field, with
 * Delegate.Combine when subscribing and Delegate.Remove when unsubscribing. All accessors follow
 * the same pattern, so a new event needs its own field and its own matching pair.
 */
namespace ZalveZa.WebReference
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event InsertLanviRexUsedLogCompletedEventHandler InsertLanviRexUsedLogCompleted {
            add {
                // Combine appends the new handler to the invocation list, so handlers run in
                // subscription order. A null field plus h1 gives just h1, and adding h2 then gives
                // [h1, h2].
                this.le = ((InsertLanviRexUsedLogCompletedEventHandler)(System.Delegate.Combine(this.le, value)));
            }
            remove {
                // Remove takes out the last occurrence of the handler. Removing h1 from [h1, h2]
                // leaves [h2], and removing h2 after that stores null, so the field is null again
                // once no subscriber is left.
                this.le = ((InsertLanviRexUsedLogCompletedEventHandler)(System.Delegate.Remove(this.le, value)));
            }
        }
        
        /// <remarks/>
        public event InsertLanviRexUsedLogNewCompletedEventHandler InsertLanviRexUsedLogNewCompleted {
            add {
                // Subscribing the same handler twice stores it twice, and it will run twice until
                // it has been removed twice.
                this.lf = ((InsertLanviRexUsedLogNewCompletedEventHandler)(System.Delegate.Combine(this.lf, value)));
            }
            remove {
                // If the handler was never added, Remove returns the list unchanged, so
                // unsubscribing twice does not throw.
                this.lf = ((InsertLanviRexUsedLogNewCompletedEventHandler)(System.Delegate.Remove(this.lf, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateTSUserPWCompletedEventHandler UpdateTSUserPWCompleted {
            add {
                // The cast is needed because Combine returns the base Delegate type. Both
                // arguments have the same handler type here, so the cast holds.
                this.lg = ((UpdateTSUserPWCompletedEventHandler)(System.Delegate.Combine(this.lg, value)));
            }
            remove {
                this.lg = ((UpdateTSUserPWCompletedEventHandler)(System.Delegate.Remove(this.lg, value)));
            }
        }
        
        /// <remarks/>
        public event GetMTCustomerIDCompletedEventHandler GetMTCustomerIDCompleted {
            add {
                // Each event writes only its own field, so subscribers of one event never receive
                // another event's notifications.
                this.lh = ((GetMTCustomerIDCompletedEventHandler)(System.Delegate.Combine(this.lh, value)));
            }
            remove {
                this.lh = ((GetMTCustomerIDCompletedEventHandler)(System.Delegate.Remove(this.lh, value)));
            }
        }
        
        /// <remarks/>
        public event PreGenEncryptionTxtCompletedEventHandler PreGenEncryptionTxtCompleted {
            add {
                // Adding a null handler leaves the stored list unchanged.
                this.li = ((PreGenEncryptionTxtCompletedEventHandler)(System.Delegate.Combine(this.li, value)));
            }
            remove {
                this.li = ((PreGenEncryptionTxtCompletedEventHandler)(System.Delegate.Remove(this.li, value)));
            }
        }
        
        /// <remarks/>
        public event GetSoftWareFunlistCompletedEventHandler GetSoftWareFunlistCompleted {
            add {
                this.lj = ((GetSoftWareFunlistCompletedEventHandler)(System.Delegate.Combine(this.lj, value)));
            }
            remove {
                this.lj = ((GetSoftWareFunlistCompletedEventHandler)(System.Delegate.Remove(this.lj, value)));
            }
        }
        
        /// <remarks/>
        public event GetProFunListInfoCompletedEventHandler GetProFunListInfoCompleted {
            add {
                this.lk = ((GetProFunListInfoCompletedEventHandler)(System.Delegate.Combine(this.lk, value)));
            }
            remove {
                this.lk = ((GetProFunListInfoCompletedEventHandler)(System.Delegate.Remove(this.lk, value)));
            }
        }
        
        /// <remarks/>
        public event GetFactoryFunctionRegCompletedEventHandler GetFactoryFunctionRegCompleted {
            add {
                this.ll = ((GetFactoryFunctionRegCompletedEventHandler)(System.Delegate.Combine(this.ll, value)));
            }
            remove {
                this.ll = ((GetFactoryFunctionRegCompletedEventHandler)(System.Delegate.Remove(this.ll, value)));
            }
        }
        
        /// <remarks/>
        public event GetFunctionRegCompletedEventHandler GetFunctionRegCompleted {
            add {
                this.lm = ((GetFunctionRegCompletedEventHandler)(System.Delegate.Combine(this.lm, value)));
            }
            remove {
                this.lm = ((GetFunctionRegCompletedEventHandler)(System.Delegate.Remove(this.lm, value)));
            }
        }

        /// <remarks/>
        public event GetProReg4TableNameCompletedEventHandler GetProReg4TableNameCompleted {
            add {
                // The pattern is the same as above: the combined list replaces the field on each
                // subscription.
                this.ln = ((GetProReg4TableNameCompletedEventHandler)(System.Delegate.Combine(this.ln, value)));
            }
            remove {
                // The field is null again once its last handler is removed.
                this.ln = ((GetProReg4TableNameCompletedEventHandler)(System.Delegate.Remove(this.ln, value)));
            }
        }
    }
}

/*
 * Exposes ten completion events on the WebRegister SOAP client, each with custom add and remove
 * accessors that keep subscribers in a backing member of its own instead of a compiler-generated
 * field. These accessors only attach and detach handlers; nothing here raises any event. Warning
 * 1591, which flags public members without XML documentation, is off for this code and turned back
 * on at the end.
 */
#pragma warning disable 1591

namespace ZENROVIO.SOLRELIARegister {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribing combines the handler into rq, so the same handler added twice runs twice.
        /// Unsubscribing removes its last matching occurrence and changes nothing if it was never
        /// added.
        /// </summary>
        public event GetLanviRexWareTypeInfoCompletedEventHandler GetLanviRexWareTypeInfoCompleted {
            add {
                this.rq += value;
            }
            remove {
                this.rq -= value;
            }
        }
        
        public event VerifySoftWareIsForbidCompletedEventHandler VerifySoftWareIsForbidCompleted {
            add {
                this.rr += value;
            }
            remove {
                this.rr -= value;
            }
        }
        
        public event QueryInfo4DrawCompletedEventHandler QueryInfo4DrawCompleted {
            add {
                this.rs += value;
            }
            remove {
                this.rs -= value;
            }
        }
        
        public event QueryDistributorInfoByIDCompletedEventHandler QueryDistributorInfoByIDCompleted {
            add {
                this.rt += value;
            }
            remove {
                this.rt -= value;
            }
        }
        
        public event QueryDistributorInfoCompletedEventHandler QueryDistributorInfoCompleted {
            add {
                this.ru += value;
            }
            remove {
                this.ru -= value;
            }
        }
        
        public event InsertInfo4DrawCompletedEventHandler InsertInfo4DrawCompleted {
            add {
                this.rv += value;
            }
            remove {
                this.rv -= value;
            }
        }
        
        public event UpdateInfo4DrawCompletedEventHandler UpdateInfo4DrawCompleted {
            add {
                this.rw += value;
            }
            remove {
                this.rw -= value;
            }
        }
        
        public event ForbidSoftWareCompletedEventHandler ForbidSoftWareCompleted {
            add {
                this.rx += value;
            }
            remove {
                this.rx -= value;
            }
        }
        
        public event UnForbidSoftWareCompletedEventHandler UnForbidSoftWareCompleted {
            add {
                this.ry += value;
            }
            remove {
                this.ry -= value;
            }
        }
        
        /// <summary>
        /// Follows the same pattern with rz. Because each event uses a separate member, subscribing
        /// to one event never adds a handler to another.
        /// </summary>
        public event UpdateTSUserPWCompletedEventHandler UpdateTSUserPWCompleted {
            add {
                this.rz += value;
            }
            remove {
                this.rz -= value;
            }
        }
    }
}

#pragma warning restore 1591

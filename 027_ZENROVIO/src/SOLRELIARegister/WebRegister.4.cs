#pragma warning disable 1591

namespace ZENROVIO.SOLRELIARegister {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetFactoryFunctionRegCompletedEventHandler GetFactoryFunctionRegCompleted {
            add { ChangeHandler(ref rg, value, true); }
            remove { ChangeHandler(ref rg, value, false); }
        }
        
        /// <remarks/>
        public event GetFunctionRegCompletedEventHandler GetFunctionRegCompleted {
            add { ChangeHandler(ref rh, value, true); }
            remove { ChangeHandler(ref rh, value, false); }
        }
        
        /// <remarks/>
        public event GetProReg4TableNameCompletedEventHandler GetProReg4TableNameCompleted {
            add { ChangeHandler(ref ri, value, true); }
            remove { ChangeHandler(ref ri, value, false); }
        }
        
        /// <remarks/>
        public event GetRegCodeCompletedEventHandler GetRegCodeCompleted {
            add { ChangeHandler(ref rj, value, true); }
            remove { ChangeHandler(ref rj, value, false); }
        }
        
        /// <remarks/>
        public event OnloadBuyRecordsDataCompletedEventHandler OnloadBuyRecordsDataCompleted {
            add { ChangeHandler(ref rk, value, true); }
            remove { ChangeHandler(ref rk, value, false); }
        }
        
        /// <remarks/>
        public event UpdateBuyStatusCompletedEventHandler UpdateBuyStatusCompleted {
            add { ChangeHandler(ref rl, value, true); }
            remove { ChangeHandler(ref rl, value, false); }
        }
        
        /// <remarks/>
        public event GetFactoryCustomerCompletedEventHandler GetFactoryCustomerCompleted {
            add { ChangeHandler(ref rm, value, true); }
            remove { ChangeHandler(ref rm, value, false); }
        }
        
        /// <remarks/>
        public event GetTSBuyRecordCompletedEventHandler GetTSBuyRecordCompleted {
            add { ChangeHandler(ref rn, value, true); }
            remove { ChangeHandler(ref rn, value, false); }
        }
        
        /// <remarks/>
        public event AddTSProductFunctionRegCompletedEventHandler AddTSProductFunctionRegCompleted {
            add { ChangeHandler(ref ro, value, true); }
            remove { ChangeHandler(ref ro, value, false); }
        }
        
        /// <remarks/>
        public event AddProductInfo4CompletedEventHandler AddProductInfo4Completed {
            add { ChangeHandler(ref rp, value, true); }
            remove { ChangeHandler(ref rp, value, false); }
        }
        
        private static void ChangeHandler<T>(ref T handlerField, Delegate value, bool add) where T : class {
            T current = handlerField;
            T previous;
            do {
                previous = current;
                Delegate changed = add
                    ? Delegate.Combine((Delegate)(object)previous, value)
                    : Delegate.Remove((Delegate)(object)previous, value);
                current = System.Threading.Interlocked.CompareExchange<T>(ref handlerField, (T)(object)changed, previous);
            } while ((object)current != (object)previous);
        }
    }
}

#pragma warning restore 1591

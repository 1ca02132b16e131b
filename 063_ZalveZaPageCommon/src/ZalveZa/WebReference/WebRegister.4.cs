namespace ZalveZa.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event GetRegCodeCompletedEventHandler GetRegCodeCompleted
        {
            add {
                GetRegCodeCompletedEventHandler current = this.lo;
                GetRegCodeCompletedEventHandler original;
                do {
                    original = current;
                    GetRegCodeCompletedEventHandler combined = (GetRegCodeCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lo, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                GetRegCodeCompletedEventHandler current = this.lo;
                GetRegCodeCompletedEventHandler original;
                do {
                    original = current;
                    GetRegCodeCompletedEventHandler removed = (GetRegCodeCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lo, removed, original);
                }
                while ((object)current != (object)original);
            }
        }
        
        /// <remarks/>
        public event OnloadBuyRecordsDataCompletedEventHandler OnloadBuyRecordsDataCompleted
        {
            add {
                OnloadBuyRecordsDataCompletedEventHandler current = this.lp;
                OnloadBuyRecordsDataCompletedEventHandler original;
                do {
                    original = current;
                    OnloadBuyRecordsDataCompletedEventHandler combined = (OnloadBuyRecordsDataCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lp, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                OnloadBuyRecordsDataCompletedEventHandler current = this.lp;
                OnloadBuyRecordsDataCompletedEventHandler original;
                do {
                    original = current;
                    OnloadBuyRecordsDataCompletedEventHandler removed = (OnloadBuyRecordsDataCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lp, removed, original);
                }
                while ((object)current != (object)original);
            }
        }
        
        /// <remarks/>
        public event UpdateBuyStatusCompletedEventHandler UpdateBuyStatusCompleted
        {
            add {
                UpdateBuyStatusCompletedEventHandler current = this.lq;
                UpdateBuyStatusCompletedEventHandler original;
                do {
                    original = current;
                    UpdateBuyStatusCompletedEventHandler combined = (UpdateBuyStatusCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lq, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                UpdateBuyStatusCompletedEventHandler current = this.lq;
                UpdateBuyStatusCompletedEventHandler original;
                do {
                    original = current;
                    UpdateBuyStatusCompletedEventHandler removed = (UpdateBuyStatusCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lq, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event GetFactoryCustomerCompletedEventHandler GetFactoryCustomerCompleted {
            add {
                GetFactoryCustomerCompletedEventHandler current = this.lr;
                GetFactoryCustomerCompletedEventHandler original;
                do {
                    original = current;
                    GetFactoryCustomerCompletedEventHandler combined = (GetFactoryCustomerCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lr, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                GetFactoryCustomerCompletedEventHandler current = this.lr;
                GetFactoryCustomerCompletedEventHandler original;
                do {
                    original = current;
                    GetFactoryCustomerCompletedEventHandler removed = (GetFactoryCustomerCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lr, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event GetTSBuyRecordCompletedEventHandler GetTSBuyRecordCompleted {
            add {
                GetTSBuyRecordCompletedEventHandler current = this.ls;
                GetTSBuyRecordCompletedEventHandler original;
                do {
                    original = current;
                    GetTSBuyRecordCompletedEventHandler combined = (GetTSBuyRecordCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.ls, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                GetTSBuyRecordCompletedEventHandler current = this.ls;
                GetTSBuyRecordCompletedEventHandler original;
                do {
                    original = current;
                    GetTSBuyRecordCompletedEventHandler removed = (GetTSBuyRecordCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.ls, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event AddTSProductFunctionRegCompletedEventHandler AddTSProductFunctionRegCompleted {
            add {
                AddTSProductFunctionRegCompletedEventHandler current = this.lt;
                AddTSProductFunctionRegCompletedEventHandler original;
                do {
                    original = current;
                    AddTSProductFunctionRegCompletedEventHandler combined = (AddTSProductFunctionRegCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lt, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                AddTSProductFunctionRegCompletedEventHandler current = this.lt;
                AddTSProductFunctionRegCompletedEventHandler original;
                do {
                    original = current;
                    AddTSProductFunctionRegCompletedEventHandler removed = (AddTSProductFunctionRegCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lt, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event AddProductInfo4CompletedEventHandler AddProductInfo4Completed {
            add {
                AddProductInfo4CompletedEventHandler current = this.lu;
                AddProductInfo4CompletedEventHandler original;
                do {
                    original = current;
                    AddProductInfo4CompletedEventHandler combined = (AddProductInfo4CompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lu, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                AddProductInfo4CompletedEventHandler current = this.lu;
                AddProductInfo4CompletedEventHandler original;
                do {
                    original = current;
                    AddProductInfo4CompletedEventHandler removed = (AddProductInfo4CompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lu, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event GetLanviRexWareTypeInfoCompletedEventHandler GetLanviRexWareTypeInfoCompleted {
            add {
                GetLanviRexWareTypeInfoCompletedEventHandler current = this.lv;
                GetLanviRexWareTypeInfoCompletedEventHandler original;
                do {
                    original = current;
                    GetLanviRexWareTypeInfoCompletedEventHandler combined = (GetLanviRexWareTypeInfoCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lv, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                GetLanviRexWareTypeInfoCompletedEventHandler current = this.lv;
                GetLanviRexWareTypeInfoCompletedEventHandler original;
                do {
                    original = current;
                    GetLanviRexWareTypeInfoCompletedEventHandler removed = (GetLanviRexWareTypeInfoCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lv, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event VerifySoftWareIsForbidCompletedEventHandler VerifySoftWareIsForbidCompleted {
            add {
                VerifySoftWareIsForbidCompletedEventHandler current = this.lw;
                VerifySoftWareIsForbidCompletedEventHandler original;
                do {
                    original = current;
                    VerifySoftWareIsForbidCompletedEventHandler combined = (VerifySoftWareIsForbidCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lw, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                VerifySoftWareIsForbidCompletedEventHandler current = this.lw;
                VerifySoftWareIsForbidCompletedEventHandler original;
                do {
                    original = current;
                    VerifySoftWareIsForbidCompletedEventHandler removed = (VerifySoftWareIsForbidCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lw, removed, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <remarks/>
        public event SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted {
            add {
                SaveTSFactoryOrderStatisticsCompletedEventHandler current = this.lx;
                SaveTSFactoryOrderStatisticsCompletedEventHandler original;
                do {
                    original = current;
                    SaveTSFactoryOrderStatisticsCompletedEventHandler combined = (SaveTSFactoryOrderStatisticsCompletedEventHandler)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lx, combined, original);
                }
                while ((object)current != (object)original);
            }
            remove {
                SaveTSFactoryOrderStatisticsCompletedEventHandler current = this.lx;
                SaveTSFactoryOrderStatisticsCompletedEventHandler original;
                do {
                    original = current;
                    SaveTSFactoryOrderStatisticsCompletedEventHandler removed = (SaveTSFactoryOrderStatisticsCompletedEventHandler)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.lx, removed, original);
                }
                while ((object)current != (object)original);
            }
        }
    }
}

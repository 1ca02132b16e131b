namespace ZalveZa.ProductRegister {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Threading;
    


    public partial class NewWebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ChangeOld_NewCompletedEventHandler ChangeOld_NewCompletedEvent;

        private UpdateIsChangeCompletedEventHandler UpdateIsChangeCompletedEvent;

        private ExitLoginCompletedEventHandler ExitLoginCompletedEvent;

        private VerifySoftWareIsForbidCompletedEventHandler VerifySoftWareIsForbidCompletedEvent;

        private AddBuyRecordCompletedEventHandler AddBuyRecordCompletedEvent;

        private AddBuyRecordByProductCompletedEventHandler AddBuyRecordByProductCompletedEvent;

        private AddBuyRecordByProduct_AppCompletedEventHandler AddBuyRecordByProduct_AppCompletedEvent;

        private GetTSProductActivityCompletedEventHandler GetTSProductActivityCompletedEvent;

        private SaveSoftWareSerialCodeCompletedEventHandler SaveSoftWareSerialCodeCompletedEvent;

        private GetRegBySoftWareCompletedEventHandler GetRegBySoftWareCompletedEvent;

        public event ChangeOld_NewCompletedEventHandler ChangeOld_NewCompleted {
            add {
                ChangeOld_NewCompletedEventHandler current = ChangeOld_NewCompletedEvent;
                ChangeOld_NewCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangeOld_NewCompletedEventHandler updated = (ChangeOld_NewCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ChangeOld_NewCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ChangeOld_NewCompletedEventHandler current = ChangeOld_NewCompletedEvent;
                ChangeOld_NewCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangeOld_NewCompletedEventHandler updated = (ChangeOld_NewCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ChangeOld_NewCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event UpdateIsChangeCompletedEventHandler UpdateIsChangeCompleted {
            add {
                UpdateIsChangeCompletedEventHandler current = UpdateIsChangeCompletedEvent;
                UpdateIsChangeCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateIsChangeCompletedEventHandler updated = (UpdateIsChangeCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref UpdateIsChangeCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                UpdateIsChangeCompletedEventHandler current = UpdateIsChangeCompletedEvent;
                UpdateIsChangeCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateIsChangeCompletedEventHandler updated = (UpdateIsChangeCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref UpdateIsChangeCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event ExitLoginCompletedEventHandler ExitLoginCompleted {
            add {
                ExitLoginCompletedEventHandler current = ExitLoginCompletedEvent;
                ExitLoginCompletedEventHandler previous;
                do {
                    previous = current;
                    ExitLoginCompletedEventHandler updated = (ExitLoginCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ExitLoginCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ExitLoginCompletedEventHandler current = ExitLoginCompletedEvent;
                ExitLoginCompletedEventHandler previous;
                do {
                    previous = current;
                    ExitLoginCompletedEventHandler updated = (ExitLoginCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ExitLoginCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event VerifySoftWareIsForbidCompletedEventHandler VerifySoftWareIsForbidCompleted {
            add {
                VerifySoftWareIsForbidCompletedEventHandler current = VerifySoftWareIsForbidCompletedEvent;
                VerifySoftWareIsForbidCompletedEventHandler previous;
                do {
                    previous = current;
                    VerifySoftWareIsForbidCompletedEventHandler updated = (VerifySoftWareIsForbidCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref VerifySoftWareIsForbidCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                VerifySoftWareIsForbidCompletedEventHandler current = VerifySoftWareIsForbidCompletedEvent;
                VerifySoftWareIsForbidCompletedEventHandler previous;
                do {
                    previous = current;
                    VerifySoftWareIsForbidCompletedEventHandler updated = (VerifySoftWareIsForbidCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref VerifySoftWareIsForbidCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event AddBuyRecordCompletedEventHandler AddBuyRecordCompleted {
            add {
                AddBuyRecordCompletedEventHandler current = AddBuyRecordCompletedEvent;
                AddBuyRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordCompletedEventHandler updated = (AddBuyRecordCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                AddBuyRecordCompletedEventHandler current = AddBuyRecordCompletedEvent;
                AddBuyRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordCompletedEventHandler updated = (AddBuyRecordCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event AddBuyRecordByProductCompletedEventHandler AddBuyRecordByProductCompleted {
            add {
                AddBuyRecordByProductCompletedEventHandler current = AddBuyRecordByProductCompletedEvent;
                AddBuyRecordByProductCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProductCompletedEventHandler updated = (AddBuyRecordByProductCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordByProductCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                AddBuyRecordByProductCompletedEventHandler current = AddBuyRecordByProductCompletedEvent;
                AddBuyRecordByProductCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProductCompletedEventHandler updated = (AddBuyRecordByProductCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordByProductCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event AddBuyRecordByProduct_AppCompletedEventHandler AddBuyRecordByProduct_AppCompleted {
            add {
                AddBuyRecordByProduct_AppCompletedEventHandler current = AddBuyRecordByProduct_AppCompletedEvent;
                AddBuyRecordByProduct_AppCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProduct_AppCompletedEventHandler updated = (AddBuyRecordByProduct_AppCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordByProduct_AppCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                AddBuyRecordByProduct_AppCompletedEventHandler current = AddBuyRecordByProduct_AppCompletedEvent;
                AddBuyRecordByProduct_AppCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProduct_AppCompletedEventHandler updated = (AddBuyRecordByProduct_AppCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref AddBuyRecordByProduct_AppCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event GetTSProductActivityCompletedEventHandler GetTSProductActivityCompleted {
            add {
                GetTSProductActivityCompletedEventHandler current = GetTSProductActivityCompletedEvent;
                GetTSProductActivityCompletedEventHandler previous;
                do {
                    previous = current;
                    GetTSProductActivityCompletedEventHandler updated = (GetTSProductActivityCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref GetTSProductActivityCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                GetTSProductActivityCompletedEventHandler current = GetTSProductActivityCompletedEvent;
                GetTSProductActivityCompletedEventHandler previous;
                do {
                    previous = current;
                    GetTSProductActivityCompletedEventHandler updated = (GetTSProductActivityCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref GetTSProductActivityCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event SaveSoftWareSerialCodeCompletedEventHandler SaveSoftWareSerialCodeCompleted {
            add {
                SaveSoftWareSerialCodeCompletedEventHandler current = SaveSoftWareSerialCodeCompletedEvent;
                SaveSoftWareSerialCodeCompletedEventHandler previous;
                do {
                    previous = current;
                    SaveSoftWareSerialCodeCompletedEventHandler updated = (SaveSoftWareSerialCodeCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref SaveSoftWareSerialCodeCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                SaveSoftWareSerialCodeCompletedEventHandler current = SaveSoftWareSerialCodeCompletedEvent;
                SaveSoftWareSerialCodeCompletedEventHandler previous;
                do {
                    previous = current;
                    SaveSoftWareSerialCodeCompletedEventHandler updated = (SaveSoftWareSerialCodeCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref SaveSoftWareSerialCodeCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event GetRegBySoftWareCompletedEventHandler GetRegBySoftWareCompleted {
            add {
                GetRegBySoftWareCompletedEventHandler current = GetRegBySoftWareCompletedEvent;
                GetRegBySoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    GetRegBySoftWareCompletedEventHandler updated = (GetRegBySoftWareCompletedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref GetRegBySoftWareCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                GetRegBySoftWareCompletedEventHandler current = GetRegBySoftWareCompletedEvent;
                GetRegBySoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    GetRegBySoftWareCompletedEventHandler updated = (GetRegBySoftWareCompletedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref GetRegBySoftWareCompletedEvent, updated, previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}

namespace ZENROVIO.SOLRELIARegister {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event CheckPhoneCompletedEventHandler CheckPhoneCompleted {
            add {
                CheckPhoneCompletedEventHandler current = qm;
                CheckPhoneCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckPhoneCompletedEventHandler combined = (CheckPhoneCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckPhoneCompletedEventHandler>(ref qm, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckPhoneCompletedEventHandler current = qm;
                CheckPhoneCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckPhoneCompletedEventHandler reduced = (CheckPhoneCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckPhoneCompletedEventHandler>(ref qm, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event ChangePhoneCompletedEventHandler ChangePhoneCompleted {
            add {
                ChangePhoneCompletedEventHandler current = qn;
                ChangePhoneCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangePhoneCompletedEventHandler combined = (ChangePhoneCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ChangePhoneCompletedEventHandler>(ref qn, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ChangePhoneCompletedEventHandler current = qn;
                ChangePhoneCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangePhoneCompletedEventHandler reduced = (ChangePhoneCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ChangePhoneCompletedEventHandler>(ref qn, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event CheckRegInfoCompletedEventHandler CheckRegInfoCompleted {
            add {
                CheckRegInfoCompletedEventHandler current = qo;
                CheckRegInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegInfoCompletedEventHandler combined = (CheckRegInfoCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegInfoCompletedEventHandler>(ref qo, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckRegInfoCompletedEventHandler current = qo;
                CheckRegInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegInfoCompletedEventHandler reduced = (CheckRegInfoCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegInfoCompletedEventHandler>(ref qo, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event RegisterCompletedEventHandler RegisterCompleted {
            add {
                RegisterCompletedEventHandler current = qp;
                RegisterCompletedEventHandler previous;
                do {
                    previous = current;
                    RegisterCompletedEventHandler combined = (RegisterCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<RegisterCompletedEventHandler>(ref qp, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                RegisterCompletedEventHandler current = qp;
                RegisterCompletedEventHandler previous;
                do {
                    previous = current;
                    RegisterCompletedEventHandler reduced = (RegisterCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<RegisterCompletedEventHandler>(ref qp, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event CheckRegisterInfoCompletedEventHandler CheckRegisterInfoCompleted {
            add {
                CheckRegisterInfoCompletedEventHandler current = qq;
                CheckRegisterInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfoCompletedEventHandler combined = (CheckRegisterInfoCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfoCompletedEventHandler>(ref qq, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckRegisterInfoCompletedEventHandler current = qq;
                CheckRegisterInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfoCompletedEventHandler reduced = (CheckRegisterInfoCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfoCompletedEventHandler>(ref qq, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event CheckRegisterInfo4DealerCompletedEventHandler CheckRegisterInfo4DealerCompleted {
            add {
                CheckRegisterInfo4DealerCompletedEventHandler current = qr;
                CheckRegisterInfo4DealerCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfo4DealerCompletedEventHandler combined = (CheckRegisterInfo4DealerCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfo4DealerCompletedEventHandler>(ref qr, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckRegisterInfo4DealerCompletedEventHandler current = qr;
                CheckRegisterInfo4DealerCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfo4DealerCompletedEventHandler reduced = (CheckRegisterInfo4DealerCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfo4DealerCompletedEventHandler>(ref qr, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event CheckRegisterInfo4GuideCompletedEventHandler CheckRegisterInfo4GuideCompleted {
            add {
                CheckRegisterInfo4GuideCompletedEventHandler current = qs;
                CheckRegisterInfo4GuideCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfo4GuideCompletedEventHandler combined = (CheckRegisterInfo4GuideCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfo4GuideCompletedEventHandler>(ref qs, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckRegisterInfo4GuideCompletedEventHandler current = qs;
                CheckRegisterInfo4GuideCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckRegisterInfo4GuideCompletedEventHandler reduced = (CheckRegisterInfo4GuideCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckRegisterInfo4GuideCompletedEventHandler>(ref qs, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event TryRegister4DrawCompletedEventHandler TryRegister4DrawCompleted {
            add {
                TryRegister4DrawCompletedEventHandler current = qt;
                TryRegister4DrawCompletedEventHandler previous;
                do {
                    previous = current;
                    TryRegister4DrawCompletedEventHandler combined = (TryRegister4DrawCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4DrawCompletedEventHandler>(ref qt, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                TryRegister4DrawCompletedEventHandler current = qt;
                TryRegister4DrawCompletedEventHandler previous;
                do {
                    previous = current;
                    TryRegister4DrawCompletedEventHandler reduced = (TryRegister4DrawCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4DrawCompletedEventHandler>(ref qt, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event ChangeOldCompletedEventHandler ChangeOldCompleted {
            add {
                ChangeOldCompletedEventHandler current = qu;
                ChangeOldCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangeOldCompletedEventHandler combined = (ChangeOldCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ChangeOldCompletedEventHandler>(ref qu, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ChangeOldCompletedEventHandler current = qu;
                ChangeOldCompletedEventHandler previous;
                do {
                    previous = current;
                    ChangeOldCompletedEventHandler reduced = (ChangeOldCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ChangeOldCompletedEventHandler>(ref qu, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        public event UpdateIsChangeCompletedEventHandler UpdateIsChangeCompleted {
            add {
                UpdateIsChangeCompletedEventHandler current = qv;
                UpdateIsChangeCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateIsChangeCompletedEventHandler combined = (UpdateIsChangeCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<UpdateIsChangeCompletedEventHandler>(ref qv, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                UpdateIsChangeCompletedEventHandler current = qv;
                UpdateIsChangeCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateIsChangeCompletedEventHandler reduced = (UpdateIsChangeCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<UpdateIsChangeCompletedEventHandler>(ref qv, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}

#pragma warning disable 1591

namespace ZENROVIOWin.WebReference {
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event ExitLoginCompletedEventHandler ExitLoginCompleted {
            add {
                ExitLoginCompletedEventHandler current = jk;
                ExitLoginCompletedEventHandler previous;
                do {
                    previous = current;
                    ExitLoginCompletedEventHandler combined = (ExitLoginCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ExitLoginCompletedEventHandler>(ref jk, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                ExitLoginCompletedEventHandler current = jk;
                ExitLoginCompletedEventHandler previous;
                do {
                    previous = current;
                    ExitLoginCompletedEventHandler remaining = (ExitLoginCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<ExitLoginCompletedEventHandler>(ref jk, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event GetTSFactoryInfoCompletedEventHandler GetTSFactoryInfoCompleted {
            add {
                GetTSFactoryInfoCompletedEventHandler current = jl;
                GetTSFactoryInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    GetTSFactoryInfoCompletedEventHandler combined = (GetTSFactoryInfoCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetTSFactoryInfoCompletedEventHandler>(ref jl, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                GetTSFactoryInfoCompletedEventHandler current = jl;
                GetTSFactoryInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    GetTSFactoryInfoCompletedEventHandler remaining = (GetTSFactoryInfoCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetTSFactoryInfoCompletedEventHandler>(ref jl, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event RegisterNewUserCompletedEventHandler RegisterNewUserCompleted {
            add {
                RegisterNewUserCompletedEventHandler current = jm;
                RegisterNewUserCompletedEventHandler previous;
                do {
                    previous = current;
                    RegisterNewUserCompletedEventHandler combined = (RegisterNewUserCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<RegisterNewUserCompletedEventHandler>(ref jm, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                RegisterNewUserCompletedEventHandler current = jm;
                RegisterNewUserCompletedEventHandler previous;
                do {
                    previous = current;
                    RegisterNewUserCompletedEventHandler remaining = (RegisterNewUserCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<RegisterNewUserCompletedEventHandler>(ref jm, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event InsertLanviRexAutoUpdateLogCompletedEventHandler InsertLanviRexAutoUpdateLogCompleted {
            add {
                InsertLanviRexAutoUpdateLogCompletedEventHandler current = jn;
                InsertLanviRexAutoUpdateLogCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexAutoUpdateLogCompletedEventHandler combined = (InsertLanviRexAutoUpdateLogCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexAutoUpdateLogCompletedEventHandler>(ref jn, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                InsertLanviRexAutoUpdateLogCompletedEventHandler current = jn;
                InsertLanviRexAutoUpdateLogCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexAutoUpdateLogCompletedEventHandler remaining = (InsertLanviRexAutoUpdateLogCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexAutoUpdateLogCompletedEventHandler>(ref jn, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event InsertLanviRexUsedLogCompletedEventHandler InsertLanviRexUsedLogCompleted {
            add {
                InsertLanviRexUsedLogCompletedEventHandler current = jo;
                InsertLanviRexUsedLogCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexUsedLogCompletedEventHandler combined = (InsertLanviRexUsedLogCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexUsedLogCompletedEventHandler>(ref jo, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                InsertLanviRexUsedLogCompletedEventHandler current = jo;
                InsertLanviRexUsedLogCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexUsedLogCompletedEventHandler remaining = (InsertLanviRexUsedLogCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexUsedLogCompletedEventHandler>(ref jo, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event InsertLanviRexUsedLogNewCompletedEventHandler InsertLanviRexUsedLogNewCompleted {
            add {
                InsertLanviRexUsedLogNewCompletedEventHandler current = jp;
                InsertLanviRexUsedLogNewCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexUsedLogNewCompletedEventHandler combined = (InsertLanviRexUsedLogNewCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexUsedLogNewCompletedEventHandler>(ref jp, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                InsertLanviRexUsedLogNewCompletedEventHandler current = jp;
                InsertLanviRexUsedLogNewCompletedEventHandler previous;
                do {
                    previous = current;
                    InsertLanviRexUsedLogNewCompletedEventHandler remaining = (InsertLanviRexUsedLogNewCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<InsertLanviRexUsedLogNewCompletedEventHandler>(ref jp, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event UpdateTSUserPWCompletedEventHandler UpdateTSUserPWCompleted {
            add {
                UpdateTSUserPWCompletedEventHandler current = jq;
                UpdateTSUserPWCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateTSUserPWCompletedEventHandler combined = (UpdateTSUserPWCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<UpdateTSUserPWCompletedEventHandler>(ref jq, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                UpdateTSUserPWCompletedEventHandler current = jq;
                UpdateTSUserPWCompletedEventHandler previous;
                do {
                    previous = current;
                    UpdateTSUserPWCompletedEventHandler remaining = (UpdateTSUserPWCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<UpdateTSUserPWCompletedEventHandler>(ref jq, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event GetMTCustomerIDCompletedEventHandler GetMTCustomerIDCompleted {
            add {
                GetMTCustomerIDCompletedEventHandler current = jr;
                GetMTCustomerIDCompletedEventHandler previous;
                do {
                    previous = current;
                    GetMTCustomerIDCompletedEventHandler combined = (GetMTCustomerIDCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetMTCustomerIDCompletedEventHandler>(ref jr, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                GetMTCustomerIDCompletedEventHandler current = jr;
                GetMTCustomerIDCompletedEventHandler previous;
                do {
                    previous = current;
                    GetMTCustomerIDCompletedEventHandler remaining = (GetMTCustomerIDCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetMTCustomerIDCompletedEventHandler>(ref jr, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event PreGenEncryptionTxtCompletedEventHandler PreGenEncryptionTxtCompleted {
            add {
                PreGenEncryptionTxtCompletedEventHandler current = js;
                PreGenEncryptionTxtCompletedEventHandler previous;
                do {
                    previous = current;
                    PreGenEncryptionTxtCompletedEventHandler combined = (PreGenEncryptionTxtCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<PreGenEncryptionTxtCompletedEventHandler>(ref js, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                PreGenEncryptionTxtCompletedEventHandler current = js;
                PreGenEncryptionTxtCompletedEventHandler previous;
                do {
                    previous = current;
                    PreGenEncryptionTxtCompletedEventHandler remaining = (PreGenEncryptionTxtCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<PreGenEncryptionTxtCompletedEventHandler>(ref js, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
        
        public event GetSoftWareFunlistCompletedEventHandler GetSoftWareFunlistCompleted {
            add {
                GetSoftWareFunlistCompletedEventHandler current = jt;
                GetSoftWareFunlistCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSoftWareFunlistCompletedEventHandler combined = (GetSoftWareFunlistCompletedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetSoftWareFunlistCompletedEventHandler>(ref jt, combined, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
            remove {
                GetSoftWareFunlistCompletedEventHandler current = jt;
                GetSoftWareFunlistCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSoftWareFunlistCompletedEventHandler remaining = (GetSoftWareFunlistCompletedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetSoftWareFunlistCompletedEventHandler>(ref jt, remaining, previous);
                } while (!object.ReferenceEquals(current, previous));
            }
        }
    }
}

#pragma warning restore 1591

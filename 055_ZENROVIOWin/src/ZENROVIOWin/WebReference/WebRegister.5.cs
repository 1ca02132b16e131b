/*
 * Holds part of a SOAP web-service client: thread-safe add and remove accessors for several
 * operation-completion events, plus the blocking and non-blocking forms of the Login call. Each
 * event keeps its multicast delegate in its own field and changes it with an Interlocked
 * compare-and-swap loop, so handlers can be attached or detached from several threads without a
 * lock. Login sends its inputs through the base class Invoke and unpacks the returned array into
 * its return value and its ref and out parameters. LoginAsync starts the same request through
 * InvokeAsync, and a callback wraps the raw completion data in LoginCompletedEventArgs.
 */
namespace ZENROVIOWin.WebReference {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribing and unsubscribing use one optimistic loop: read the current delegate, build
        /// a new one from it, and publish it only if the field still holds what was read. If
        /// another thread changed the field in between, CompareExchange returns that newer value,
        /// the loop retries from it, and neither update is lost.
        /// </summary>
        public event UpdateBuyRecordByProductCompletedEventHandler UpdateBuyRecordByProductCompleted {
            add {
                // A stale first read is harmless, because the swap below rejects it and the loop
                // starts again from the value it finds.
                UpdateBuyRecordByProductCompletedEventHandler current = this.ko;
                UpdateBuyRecordByProductCompletedEventHandler original;
                do {
                    original = current;
                    // Combine leaves original untouched and returns a new delegate. When original
                    // is null the result is just value, so the first subscriber needs no special
                    // case.
                    UpdateBuyRecordByProductCompletedEventHandler combined = ((UpdateBuyRecordByProductCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    // CompareExchange writes combined only if the field still equals original, and
                    // it returns whatever it found. The loop test casts both sides to object so
                    // that it compares references; delegate equality would compare invocation
                    // lists and could take an equal but different delegate for no change.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ko, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                // Removal mirrors the add loop, with Remove in place of Combine.
                UpdateBuyRecordByProductCompletedEventHandler current = this.ko;
                UpdateBuyRecordByProductCompletedEventHandler original;
                do {
                    original = current;
                    // Remove drops the last occurrence of value from the invocation list. If value
                    // was never added, it returns original, so the swap succeeds and nothing
                    // changes. Removing the only handler leaves null.
                    UpdateBuyRecordByProductCompletedEventHandler reduced = ((UpdateBuyRecordByProductCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    // For example, two threads removing handlers A and B from A+B at once both
                    // read A+B. The first swap installs B; the second finds B instead of A+B,
                    // retries from B, and leaves null.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ko, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Same compare-and-swap subscription loop, on a separate field, so handlers of this event
        /// share no state with the other events.
        /// </summary>
        public event GetTSProductActivityCompletedEventHandler GetTSProductActivityCompleted {
            add {
                GetTSProductActivityCompletedEventHandler current = this.kp;
                GetTSProductActivityCompletedEventHandler original;
                do {
                    original = current;
                    GetTSProductActivityCompletedEventHandler combined = ((GetTSProductActivityCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kp, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                GetTSProductActivityCompletedEventHandler current = this.kp;
                GetTSProductActivityCompletedEventHandler original;
                do {
                    original = current;
                    GetTSProductActivityCompletedEventHandler reduced = ((GetTSProductActivityCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kp, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern; attaching or detaching here does not touch any other event's
        /// handlers.
        /// </summary>
        public event UploadRegSerialFileCompletedEventHandler UploadRegSerialFileCompleted {
            add {
                UploadRegSerialFileCompletedEventHandler current = this.kq;
                UploadRegSerialFileCompletedEventHandler original;
                do {
                    original = current;
                    UploadRegSerialFileCompletedEventHandler combined = ((UploadRegSerialFileCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kq, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                UploadRegSerialFileCompletedEventHandler current = this.kq;
                UploadRegSerialFileCompletedEventHandler original;
                do {
                    original = current;
                    UploadRegSerialFileCompletedEventHandler reduced = ((UploadRegSerialFileCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kq, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, with its own field.
        /// </summary>
        public event SaveSoftWareSerialCodeCompletedEventHandler SaveSoftWareSerialCodeCompleted {
            add {
                SaveSoftWareSerialCodeCompletedEventHandler current = this.kr;
                SaveSoftWareSerialCodeCompletedEventHandler original;
                do {
                    original = current;
                    SaveSoftWareSerialCodeCompletedEventHandler combined = ((SaveSoftWareSerialCodeCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kr, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                SaveSoftWareSerialCodeCompletedEventHandler current = this.kr;
                SaveSoftWareSerialCodeCompletedEventHandler original;
                do {
                    original = current;
                    SaveSoftWareSerialCodeCompletedEventHandler reduced = ((SaveSoftWareSerialCodeCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kr, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, with its own field.
        /// </summary>
        public event GetRegBySoftWareCompletedEventHandler GetRegBySoftWareCompleted {
            add {
                GetRegBySoftWareCompletedEventHandler current = this.ks;
                GetRegBySoftWareCompletedEventHandler original;
                do {
                    original = current;
                    GetRegBySoftWareCompletedEventHandler combined = ((GetRegBySoftWareCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ks, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                GetRegBySoftWareCompletedEventHandler current = this.ks;
                GetRegBySoftWareCompletedEventHandler original;
                do {
                    original = current;
                    GetRegBySoftWareCompletedEventHandler reduced = ((GetRegBySoftWareCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ks, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        public event GetRegVersionNoCompletedEventHandler GetRegVersionNoCompleted {
            add {
                GetRegVersionNoCompletedEventHandler current = this.kt;
                GetRegVersionNoCompletedEventHandler original;
                do {
                    original = current;
                    GetRegVersionNoCompletedEventHandler combined = ((GetRegVersionNoCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kt, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                GetRegVersionNoCompletedEventHandler current = this.kt;
                GetRegVersionNoCompletedEventHandler original;
                do {
                    original = current;
                    GetRegVersionNoCompletedEventHandler reduced = ((GetRegVersionNoCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kt, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern; a duplicate add makes the handler run twice, and each remove
        /// takes away one copy.
        /// </summary>
        public event CheckHasLinkCompletedEventHandler CheckHasLinkCompleted {
            add {
                CheckHasLinkCompletedEventHandler current = this.ku;
                CheckHasLinkCompletedEventHandler original;
                do {
                    original = current;
                    CheckHasLinkCompletedEventHandler combined = ((CheckHasLinkCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ku, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                CheckHasLinkCompletedEventHandler current = this.ku;
                CheckHasLinkCompletedEventHandler original;
                do {
                    original = current;
                    CheckHasLinkCompletedEventHandler reduced = ((CheckHasLinkCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ku, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        public event VerifySpecialSourceVersion_CommonCompletedEventHandler VerifySpecialSourceVersion_CommonCompleted {
            add {
                VerifySpecialSourceVersion_CommonCompletedEventHandler current = this.kv;
                VerifySpecialSourceVersion_CommonCompletedEventHandler original;
                do {
                    original = current;
                    VerifySpecialSourceVersion_CommonCompletedEventHandler combined = ((VerifySpecialSourceVersion_CommonCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kv, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                VerifySpecialSourceVersion_CommonCompletedEventHandler current = this.kv;
                VerifySpecialSourceVersion_CommonCompletedEventHandler original;
                do {
                    original = current;
                    VerifySpecialSourceVersion_CommonCompletedEventHandler reduced = ((VerifySpecialSourceVersion_CommonCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kv, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// Last of the event accessors, again with its own field and the same retry loop.
        /// </summary>
        public event GetSpecialSourceUrl_CommonCompletedEventHandler GetSpecialSourceUrl_CommonCompleted {
            add {
                GetSpecialSourceUrl_CommonCompletedEventHandler current = this.kw;
                GetSpecialSourceUrl_CommonCompletedEventHandler original;
                do {
                    original = current;
                    GetSpecialSourceUrl_CommonCompletedEventHandler combined = ((GetSpecialSourceUrl_CommonCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kw, combined, original);
                } while (((object)(current)) != ((object)(original)));
            }
            remove {
                GetSpecialSourceUrl_CommonCompletedEventHandler current = this.kw;
                GetSpecialSourceUrl_CommonCompletedEventHandler original;
                do {
                    original = current;
                    GetSpecialSourceUrl_CommonCompletedEventHandler reduced = ((GetSpecialSourceUrl_CommonCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.kw, reduced, original);
                } while (((object)(current)) != ((object)(original)));
            }
        }
        
        /// <summary>
        /// This attribute sends the value of the member named MySoapHeaderValue as a SOAP header
        /// with each Login request, using whatever that member holds when the call is made. The
        /// literal, wrapped style sends the parameters as child elements of one request element
        /// named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TSFactoryAccountID")]
        public long Login(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, ref long ProductUserFactoryID, out long TSUserID, out string strMsg) {
            // Only the six inputs are sent. ProductUserFactoryID goes both ways because it is ref,
            // while TSUserID and strMsg exist only in the reply.
            object[] results = this.Invoke("Login", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        ProductUserFactoryID});
            // Invoke puts the return value first, then each ref and out parameter in declaration
            // order: index 0 is the TSFactoryAccountID element, 1 the updated
            // ProductUserFactoryID, 2 TSUserID and 3 strMsg. These casts unbox, so a reply whose
            // types differ would throw InvalidCastException.
            ProductUserFactoryID = ((long)(results[1]));
            TSUserID = ((long)(results[2]));
            strMsg = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Passes null as the user state, so the completion event cannot tell this call apart from
        /// another one started the same way.
        /// </summary>
        public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID) {
            this.LoginAsync(TSUserTel, TSUserPassWord, SoftWareSerialCode, SoftWareType, CustomerType, ProductUserFactoryID, null);
        }
        
        /// <summary>
        /// Out values are not sent, and ProductUserFactoryID goes only as input. The reply values
        /// arrive later in the Results array of the completion event args, not through parameters.
        /// </summary>
        public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID, object userState) {
            // The callback delegate is created on the first asynchronous call and reused after
            // that, so every LoginAsync on this instance sends its completion to the same method.
            if ((this.fv == null)) {
                this.fv = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, the base class
            // passes an InvokeCompletedEventArgs, which carries userState, to the callback.
            this.InvokeAsync("Login", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        ProductUserFactoryID}, this.fv, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous Login finishes. When ij is null, the result and any error are
        /// dropped without notice.
        /// </summary>
        private void OnLoginOperationCompleted(object arg) {
            if ((this.ij != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is passed on unchanged, with the return value still at index 0
                // and the ref and out values after it. The error, cancel flag and user state are
                // copied as they arrived.
                this.ij(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

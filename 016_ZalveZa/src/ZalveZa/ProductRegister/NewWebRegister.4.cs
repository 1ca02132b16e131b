/*
 * Wraps four remote SOAP operations (LoginIn, LoginInOnShop, VerifyModuleTime,
 * CheckIsForceUpgrade) as client calls over HTTP, each in a blocking form and an event-based
 * asynchronous form. The blocking form hands the operation name and an argument array to the
 * inherited Invoke and returns the first result as a string. The asynchronous form lazily caches
 * one completion callback per operation in a field, starts InvokeAsync with it, and later raises a
 * handler stored in a second field with typed completion arguments. Six further completion events
 * use lock-free compare-and-swap loops to add and remove handlers without locking.
 */
namespace ZalveZa.ProductRegister {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class NewWebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The SoapHeader attribute attaches the member named MySoapHeaderValue to this request as
        /// a SOAP header, so that member must be set before the call if the service expects it.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LoginIn", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LoginIn(string TSUserTel, string TSUserPassWord) {
            // Invoke finds the proxy method by the name given here, so the string must equal this
            // method's name; the array order must match the parameter order.
            object[] results = this.Invoke("LoginIn", new object[] {
                        TSUserTel,
                        TSUserPassWord});
            // Invoke returns the response values in an array whose first element is the
            // operation's return value, cast here to string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Passing null as userState means the caller cannot tell this call's completion apart from
        /// other pending LoginIn calls by state.
        /// </summary>
        public void LoginInAsync(string TSUserTel, string TSUserPassWord) {
            this.LoginInAsync(TSUserTel, TSUserPassWord, null);
        }
        
        /// <summary>
        /// The completion callback is created once and reused for every later call, so repeated
        /// async calls do not allocate a new delegate.
        /// </summary>
        public void LoginInAsync(string TSUserTel, string TSUserPassWord, object userState) {
            if ((this.at == null)) {
                this.at = new System.Threading.SendOrPostCallback(this.OnLoginInOperationCompleted);
            }
            // InvokeAsync returns at once; when the response arrives or fails, the cached callback
            // receives an InvokeCompletedEventArgs carrying results, error, cancel flag and this
            // userState.
            this.InvokeAsync("LoginIn", new object[] {
                        TSUserTel,
                        TSUserPassWord}, this.at, userState);
        }
        
        /// <summary>
        /// Repackages the untyped completion data into LoginInCompletedEventArgs and passes it on,
        /// keeping the error and cancelled state so the handler can check them before reading a
        /// result.
        /// </summary>
        private void OnLoginInOperationCompleted(object arg) {
            // If no handler is set in cv, the completion is dropped silently and the result is
            // lost.
            if ((this.cv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cv(this, new LoginInCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike LoginIn, this operation has no SoapHeader attribute, so the MySoapHeaderValue
        /// header is not attached to its request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LoginInOnShop", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LoginInOnShop(string TSUserTel, string TSUserPassWord, string UserIP, string UserVersion) {
            // The four arguments are sent in this fixed order, which must match the method
            // signature that Invoke looks up by name.
            object[] results = this.Invoke("LoginInOnShop", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        UserIP,
                        UserVersion});
            return ((string)(results[0]));
        }
        
        public void LoginInOnShopAsync(string TSUserTel, string TSUserPassWord, string UserIP, string UserVersion) {
            this.LoginInOnShopAsync(TSUserTel, TSUserPassWord, UserIP, UserVersion, null);
        }
        
        /// <summary>
        /// Follows the same pattern as LoginInAsync, but caches its callback in au and reports
        /// through cw, so the two operations' completions stay separate.
        /// </summary>
        public void LoginInOnShopAsync(string TSUserTel, string TSUserPassWord, string UserIP, string UserVersion, object userState) {
            if ((this.au == null)) {
                this.au = new System.Threading.SendOrPostCallback(this.OnLoginInOnShopOperationCompleted);
            }
            this.InvokeAsync("LoginInOnShop", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        UserIP,
                        UserVersion}, this.au, userState);
        }
        
        /// <summary>
        /// Raises the cw handler only when one is set, wrapping the results, error, cancellation
        /// flag and user state in LoginInOnShopCompletedEventArgs.
        /// </summary>
        private void OnLoginInOnShopOperationCompleted(object arg) {
            if ((this.cw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cw(this, new LoginInOnShopCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The DateTime argument is serialized into the request by XmlSerializer, and this call
        /// also carries the MySoapHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerifyModuleTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string VerifyModuleTime(System.DateTime expireDate) {
            // A single-element argument array is passed, so the service sees exactly one
            // expireDate element.
            object[] results = this.Invoke("VerifyModuleTime", new object[] {
                        expireDate});
            return ((string)(results[0]));
        }
        
        public void VerifyModuleTimeAsync(System.DateTime expireDate) {
            this.VerifyModuleTimeAsync(expireDate, null);
        }
        
        /// <summary>
        /// Caches its completion callback in av on the first call; later calls reuse it and pass
        /// their own userState through.
        /// </summary>
        public void VerifyModuleTimeAsync(System.DateTime expireDate, object userState) {
            if ((this.av == null)) {
                this.av = new System.Threading.SendOrPostCallback(this.OnVerifyModuleTimeOperationCompleted);
            }
            this.InvokeAsync("VerifyModuleTime", new object[] {
                        expireDate}, this.av, userState);
        }
        
        /// <summary>
        /// Without a handler in cx, nothing is raised and any error from the call goes unreported.
        /// </summary>
        private void OnVerifyModuleTimeOperationCompleted(object arg) {
            if ((this.cx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cx(this, new VerifyModuleTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments, so the request body carries only the wrapper element, plus the
        /// MySoapHeaderValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckIsForceUpgrade", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckIsForceUpgrade() {
            // An empty array, not null, is passed to show that there are no parameters.
            object[] results = this.Invoke("CheckIsForceUpgrade", new object[0]);
            return ((string)(results[0]));
        }
        
        public void CheckIsForceUpgradeAsync() {
            this.CheckIsForceUpgradeAsync(null);
        }
        
        /// <summary>
        /// The callback in aw is built lazily, like the other operations, and is handed to
        /// InvokeAsync together with an empty argument array.
        /// </summary>
        public void CheckIsForceUpgradeAsync(object userState) {
            if ((this.aw == null)) {
                this.aw = new System.Threading.SendOrPostCallback(this.OnCheckIsForceUpgradeOperationCompleted);
            }
            this.InvokeAsync("CheckIsForceUpgrade", new object[0], this.aw, userState);
        }
        
        /// <summary>
        /// Forwards completion to the cy handler, if one is set, as
        /// CheckIsForceUpgradeCompletedEventArgs.
        /// </summary>
        private void OnCheckIsForceUpgradeOperationCompleted(object arg) {
            if ((this.cy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cy(this, new CheckIsForceUpgradeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Custom accessors keep handlers in eq and update it without a lock, so adding and
        /// removing from several threads at once cannot lose a handler.
        /// </summary>
        public event AddRENVATORPurchaseApplicationCompletedEventHandler AddRENVATORPurchaseApplicationCompleted {
            add {
                // The field is read once before the loop; each failed exchange then refreshes
                // current with the value another thread stored.
                AddRENVATORPurchaseApplicationCompletedEventHandler current = this.eq;
                AddRENVATORPurchaseApplicationCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Combine returns value alone when previous is null, so the first
                    // subscription needs no special case.
                    AddRENVATORPurchaseApplicationCompletedEventHandler combined = ((AddRENVATORPurchaseApplicationCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // CompareExchange stores combined only if eq still equals previous and returns
                    // what eq held; if another thread changed eq meanwhile, the loop repeats with
                    // that newer value. For example, if eq went from A to A+B between read and
                    // exchange, the returned A+B differs from A and the next pass combines onto
                    // A+B.
                    current = System.Threading.Interlocked.CompareExchange<AddRENVATORPurchaseApplicationCompletedEventHandler>(ref this.eq, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                AddRENVATORPurchaseApplicationCompletedEventHandler current = this.eq;
                AddRENVATORPurchaseApplicationCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Remove returns null when the last handler is removed, leaving eq
                    // null again; removing a handler that was never added returns previous
                    // unchanged, so the exchange succeeds with no effect.
                    AddRENVATORPurchaseApplicationCompletedEventHandler reduced = ((AddRENVATORPurchaseApplicationCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<AddRENVATORPurchaseApplicationCompletedEventHandler>(ref this.eq, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <summary>
        /// Same lock-free add and remove loop as above, here on the er field, so concurrent
        /// subscriptions to this event are never lost.
        /// </summary>
        public event RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler RENVATORPurchaseApplication_AddEmailAndMsgRecordCompleted {
            add {
                RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler current = this.er;
                RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler combined = ((RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler>(ref this.er, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler current = this.er;
                RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler reduced = ((RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler>(ref this.er, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <summary>
        /// Handlers for this event live in es and are updated by the same compare-and-swap retry
        /// loop.
        /// </summary>
        public event SendValidateCodeCompletedEventHandler SendValidateCodeCompleted {
            add {
                SendValidateCodeCompletedEventHandler current = this.es;
                SendValidateCodeCompletedEventHandler previous;
                do {
                    previous = current;
                    SendValidateCodeCompletedEventHandler combined = ((SendValidateCodeCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<SendValidateCodeCompletedEventHandler>(ref this.es, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                SendValidateCodeCompletedEventHandler current = this.es;
                SendValidateCodeCompletedEventHandler previous;
                do {
                    previous = current;
                    SendValidateCodeCompletedEventHandler reduced = ((SendValidateCodeCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<SendValidateCodeCompletedEventHandler>(ref this.es, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <summary>
        /// Uses et as its handler store, with identical retry-until-unchanged semantics for add and
        /// remove.
        /// </summary>
        public event CheckOrderFunctionCompletedEventHandler CheckOrderFunctionCompleted {
            add {
                CheckOrderFunctionCompletedEventHandler current = this.et;
                CheckOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckOrderFunctionCompletedEventHandler combined = ((CheckOrderFunctionCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<CheckOrderFunctionCompletedEventHandler>(ref this.et, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                CheckOrderFunctionCompletedEventHandler current = this.et;
                CheckOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckOrderFunctionCompletedEventHandler reduced = ((CheckOrderFunctionCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<CheckOrderFunctionCompletedEventHandler>(ref this.et, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <summary>
        /// Keeps its handlers in eu; each accessor retries until no other thread has replaced the
        /// field between read and exchange.
        /// </summary>
        public event GetSaasServerIPServerPortCompletedEventHandler GetSaasServerIPServerPortCompleted {
            add {
                GetSaasServerIPServerPortCompletedEventHandler current = this.eu;
                GetSaasServerIPServerPortCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSaasServerIPServerPortCompletedEventHandler combined = ((GetSaasServerIPServerPortCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetSaasServerIPServerPortCompletedEventHandler>(ref this.eu, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                GetSaasServerIPServerPortCompletedEventHandler current = this.eu;
                GetSaasServerIPServerPortCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSaasServerIPServerPortCompletedEventHandler reduced = ((GetSaasServerIPServerPortCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetSaasServerIPServerPortCompletedEventHandler>(ref this.eu, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <summary>
        /// Stores handlers in ev and follows the same lock-free pattern as the other five events in
        /// this file.
        /// </summary>
        public event GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler GetSaasServerIPAndPortByCustomerTypeCompleted {
            add {
                GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler current = this.ev;
                GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler combined = ((GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler>(ref this.ev, combined, previous);
                } while (((object)(current) != (object)(previous)));
            }
            remove {
                GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler current = this.ev;
                GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler previous;
                do {
                    previous = current;
                    GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler reduced = ((GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // The swap succeeds only if ev still holds previous; otherwise the loop
                    // retries with the value another thread stored.
                    current = System.Threading.Interlocked.CompareExchange<GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler>(ref this.ev, reduced, previous);
                } while (((object)(current) != (object)(previous)));
            }
        }
    }
}

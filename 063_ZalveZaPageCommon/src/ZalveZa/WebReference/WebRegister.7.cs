/*
 * Client calls for a SOAP web service, each remote operation offered in two forms. The blocking
 * form passes its arguments through Invoke and unpacks the returned object array into a return
 * value and out parameters. The ...Async pair passes the same argument array to InvokeAsync with a
 * callback that is created once and kept in a field. When an asynchronous call ends, the framework
 * hands an InvokeCompletedEventArgs to the matching On...OperationCompleted method, which wraps it
 * in an operation-specific event-args object and raises the delegate held in a field if one is
 * set. Two completion events have lock-free add and remove accessors that update their backing
 * fields by compare-and-exchange, and endpoint and transport settings come from the
 * SoapHttpClientProtocol base class.
 */
#pragma warning disable 1591

namespace ZalveZa.WebReference {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ForbidSoftWareCompletedEventHandler ForbidSoftWareCompleted {
            // Adds a handler without a lock: it combines the last seen delegate with value and
            // stores the result only if the field still holds that delegate. If another thread
            // changed the field in between, the loop repeats with the newer delegate, so no
            // concurrent subscription is lost. Delegates are immutable, so each attempt builds a
            // new invocation list rather than editing the old one.
            add {
                ForbidSoftWareCompletedEventHandler current = this.ms;
                ForbidSoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    ForbidSoftWareCompletedEventHandler combined = ((ForbidSoftWareCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // CompareExchange returns what the field held before the call, and that equals
                    // previous only when the swap took place, which is what ends the loop.
                    current = System.Threading.Interlocked.CompareExchange<ForbidSoftWareCompletedEventHandler>(ref this.ms, combined, previous);
                }
                while (((object)(current) != (object)(previous)));
            }
            // Mirrors add using Delegate.Remove, which drops the last occurrence of value and
            // returns the list unchanged if value is not in it, so removing an unknown handler
            // still finishes after one swap. Removing the only handler leaves null in the field.
            remove {
                ForbidSoftWareCompletedEventHandler current = this.ms;
                ForbidSoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    ForbidSoftWareCompletedEventHandler reduced = ((ForbidSoftWareCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<ForbidSoftWareCompletedEventHandler>(ref this.ms, reduced, previous);
                }
                while (((object)(current) != (object)(previous)));
            }
        }
        
        /// <remarks/>
        public event UnForbidSoftWareCompletedEventHandler UnForbidSoftWareCompleted {
            // Same compare-and-exchange pattern as ForbidSoftWareCompleted, but on a separate
            // field, so subscribing to one event does not change the other's invocation list.
            add {
                UnForbidSoftWareCompletedEventHandler current = this.mt;
                UnForbidSoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    UnForbidSoftWareCompletedEventHandler combined = ((UnForbidSoftWareCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<UnForbidSoftWareCompletedEventHandler>(ref this.mt, combined, previous);
                }
                while (((object)(current) != (object)(previous)));
            }
            remove {
                UnForbidSoftWareCompletedEventHandler current = this.mt;
                UnForbidSoftWareCompletedEventHandler previous;
                do {
                    previous = current;
                    UnForbidSoftWareCompletedEventHandler reduced = ((UnForbidSoftWareCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange<UnForbidSoftWareCompletedEventHandler>(ref this.mt, reduced, previous);
                }
                while (((object)(current) != (object)(previous)));
            }
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public long GetUserInfo(string TSUserTel, int CustomerType, short SoftWareType, out long TSFactoryAccountID, out long TSUserID, out string strMsg) {
            // Invoke sends the three arguments as wrapped request elements and blocks until the
            // response arrives, attaching the value of the member named in the SoapHeader
            // attribute as a header. A SOAP fault is thrown here as an exception, before any out
            // parameter is assigned.
            object[] results = this.Invoke("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType});
            // The response array holds the return value at index 0 and then the out parameters in
            // declaration order: index 1 is TSFactoryAccountID, 2 is TSUserID and 3 is strMsg. A
            // null slot would make the unboxing cast to long throw.
            TSFactoryAccountID = ((long)(results[1]));
            TSUserID = ((long)(results[2]));
            strMsg = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType) {
            // Passes a null userState, so the completion reports UserState as null and overlapping
            // calls cannot be told apart by it.
            this.GetUserInfoAsync(TSUserTel, CustomerType, SoftWareType, null);
        }
        
        /// <remarks/>
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType, object userState) {
            // The callback is built on the first call and reused for every later GetUserInfo call
            // on this instance. The check takes no lock, so two threads starting at once can each
            // create one; either ends up stored, and both target the same method.
            if ((this.ie == null)) {
                this.ie = new System.Threading.SendOrPostCallback(this.OnGetUserInfoOperationCompleted);
            }
            // InvokeAsync returns at once. When a response, fault or cancellation arrives, the
            // framework calls the stored callback with an InvokeCompletedEventArgs, on the
            // synchronization context captured when the call started.
            this.InvokeAsync("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType}, this.ie, userState);
        }
        
        /// <summary>
        /// Turns the framework's InvokeCompletedEventArgs into GetUserInfoCompletedEventArgs and
        /// passes along the same results array, error, cancellation flag and user state.
        /// </summary>
        private void OnGetUserInfoOperationCompleted(object arg) {
            // If no delegate is set, the completion is dropped and neither its results nor its
            // error are reported.
            if ((this.ko != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The error is passed along rather than thrown, so a failed call still raises the
                // delegate, and handlers have to check Error and Cancelled before reading results.
                this.ko(this, new GetUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BuyedEncryption", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable BuyedEncryption(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, out string strMsg) {
            // The array must follow the method's parameter order, because the framework pairs each
            // entry with a parameter by position to name its request element. Swapping
            // SoftWareSerialCode and FunctionCode, both strings, would send each value under the
            // other's name with no error.
            object[] results = this.Invoke("BuyedEncryption", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode});
            // Index 0 is the DataTable read from the response and index 1 is the only out value,
            // strMsg.
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void BuyedEncryptionAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode) {
            // Forwards with a null userState, like the other single-call overloads.
            this.BuyedEncryptionAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, FunctionCode, CustomerType, ActivationCode, null);
        }
        
        /// <remarks/>
        public void BuyedEncryptionAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, object userState) {
            // Same lazily built callback as GetUserInfoAsync, kept in its own field so that this
            // operation's completion reaches its own relay method.
            if ((this.ig == null)) {
                this.ig = new System.Threading.SendOrPostCallback(this.OnBuyedEncryptionOperationCompleted);
            }
            this.InvokeAsync("BuyedEncryption", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode}, this.ig, userState);
        }
        
        /// <summary>
        /// Same relay as OnGetUserInfoOperationCompleted, wrapping the outcome in
        /// BuyedEncryptionCompletedEventArgs.
        /// </summary>
        private void OnBuyedEncryptionOperationCompleted(object arg) {
            if ((this.kp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.kp(this, new BuyedEncryptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BuyedEncryption_DeadLine", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable BuyedEncryption_DeadLine(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, System.DateTime dtSetDeadLine, out string strMsg) {
            // Same as BuyedEncryption with dtSetDeadLine as a ninth element. XmlSerializer writes
            // the DateTime as xs:dateTime, and its Kind shapes the text: a Utc value ends in Z, a
            // Local value carries the machine's offset, and an Unspecified value carries none.
            object[] results = this.Invoke("BuyedEncryption_DeadLine", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode,
                        dtSetDeadLine});
            // The layout matches BuyedEncryption: the table at index 0 and strMsg at index 1.
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void BuyedEncryption_DeadLineAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, System.DateTime dtSetDeadLine) {
            // Forwards with a null userState.
            this.BuyedEncryption_DeadLineAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, FunctionCode, CustomerType, ActivationCode, dtSetDeadLine, null);
        }
        
        /// <remarks/>
        public void BuyedEncryption_DeadLineAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, System.DateTime dtSetDeadLine, object userState) {
            // Lazily created callback for this operation, on the same pattern as the other Async
            // methods.
            if ((this.ih == null)) {
                this.ih = new System.Threading.SendOrPostCallback(this.OnBuyedEncryption_DeadLineOperationCompleted);
            }
            this.InvokeAsync("BuyedEncryption_DeadLine", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode,
                        dtSetDeadLine}, this.ih, userState);
        }
        
        /// <summary>
        /// Relays the completion as BuyedEncryption_DeadLineCompletedEventArgs, provided a delegate
        /// is set.
        /// </summary>
        private void OnBuyedEncryption_DeadLineOperationCompleted(object arg) {
            if ((this.kq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.kq(this, new BuyedEncryption_DeadLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReadEncryption", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ReadEncryption(string SoftWareSerialCode, out string strMsg) {
            // Unlike every other operation here, ReadEncryption has no SoapHeader attribute, so
            // its request goes out without that header and carries only the serial code.
            object[] results = this.Invoke("ReadEncryption", new object[] {
                        SoftWareSerialCode});
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void ReadEncryptionAsync(string SoftWareSerialCode) {
            this.ReadEncryptionAsync(SoftWareSerialCode, null);
        }
        
        /// <remarks/>
        public void ReadEncryptionAsync(string SoftWareSerialCode, object userState) {
            // Same lazy callback setup, in a field separate from those of the other operations.
            if ((this.ii == null)) {
                this.ii = new System.Threading.SendOrPostCallback(this.OnReadEncryptionOperationCompleted);
            }
            this.InvokeAsync("ReadEncryption", new object[] {
                        SoftWareSerialCode}, this.ii, userState);
        }
        
        /// <summary>
        /// Relays the completion as ReadEncryptionCompletedEventArgs, provided a delegate is set.
        /// </summary>
        private void OnReadEncryptionOperationCompleted(object arg) {
            if ((this.kr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.kr(this, new ReadEncryptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Register", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string Register(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // Thirteen positional arguments, with several strings and shorts next to each other.
            // TSUserName and TSUserPassWord are both strings, for example, so swapping their
            // entries would still compile and send each value under the other's name.
            object[] results = this.Invoke("Register", new object[] {
                        TSFactoryAccountName,
                        TSFactoryAccountType,
                        TSFAE_Tel,
                        TSFAE_Address,
                        TSFactoryRegisterMan,
                        TSUserTel,
                        YQcode,
                        TSUserName,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareEncryptionType,
                        SoftWareType,
                        CustomerType});
            // Out values follow declaration order: TSUserID, then TSFactoryAccountID, then
            // ProductUserFactoryID. This is the reverse of GetUserInfo, which returns
            // TSFactoryAccountID before TSUserID.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            // Index 0 is the string return value, which the return attribute reads from a response
            // element named strMsg instead of the default result element name.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
            // Forwards all thirteen arguments unchanged with a null userState.
            this.RegisterAsync(TSFactoryAccountName, TSFactoryAccountType, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
        }
        
        /// <remarks/>
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
            // Builds this operation's completion callback on first use and reuses it afterwards.
            if ((this.ij == null)) {
                this.ij = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
            }
            this.InvokeAsync("Register", new object[] {
                        TSFactoryAccountName,
                        TSFactoryAccountType,
                        TSFAE_Tel,
                        TSFAE_Address,
                        TSFactoryRegisterMan,
                        TSUserTel,
                        YQcode,
                        TSUserName,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareEncryptionType,
                        SoftWareType,
                        CustomerType}, this.ij, userState);
        }
        
        /// <summary>
        /// Relays the completion as RegisterCompletedEventArgs, whose results array holds the
        /// message followed by the three identifiers.
        /// </summary>
        private void OnRegisterOperationCompleted(object arg) {
            if ((this.ks != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ks(this, new RegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TryRegister4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TryRegister4Draw(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, out string strMsg) {
            // Sends the same seven leading arguments as BuyedEncryption, without ActivationCode,
            // and expects a string result rather than a DataTable.
            object[] results = this.Invoke("TryRegister4Draw", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType});
            // Index 1 is strMsg and index 0 is the string returned by the service.
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TryRegister4DrawAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType) {
            // Forwards with a null userState.
            this.TryRegister4DrawAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, FunctionCode, CustomerType, null);
        }
        
        /// <remarks/>
        public void TryRegister4DrawAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, object userState) {
            // Lazily created callback for TryRegister4Draw, on the same pattern as the other
            // operations.
            if ((this.ik == null)) {
                this.ik = new System.Threading.SendOrPostCallback(this.OnTryRegister4DrawOperationCompleted);
            }
            this.InvokeAsync("TryRegister4Draw", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType}, this.ik, userState);
        }
        
        /// <summary>
        /// Relays the completion as TryRegister4DrawCompletedEventArgs, provided a delegate is set,
        /// and passes any error along without throwing.
        /// </summary>
        private void OnTryRegister4DrawOperationCompleted(object arg) {
            if ((this.kt != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.kt(this, new TryRegister4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591

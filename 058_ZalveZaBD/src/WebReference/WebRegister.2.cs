/*
 * A SOAP client that exposes the remote operations as ordinary methods, each in a blocking form
 * and an event-based asynchronous form. A blocking call packs its arguments into an object array
 * in parameter order and passes it to Invoke. It then unpacks the returned array: slot 0 holds the
 * return value and later slots hold the out or ref values in declaration order. An asynchronous
 * call lazily stores a SendOrPostCallback in a per-operation field and hands it to InvokeAsync.
 * When the call finishes, that callback raises the operation's event field with a typed
 * completed-args object.
 */
namespace ZalveZa.BD.WebReference {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Custom accessors keep the handler list in the field jht and update it without a lock.
        /// Each update builds a new delegate and publishes it only if no other thread has replaced
        /// the field in the meantime.
        /// </summary>
        public event SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted {
            add {
                // Takes one snapshot of the current handler list; the loop below starts from it
                // and refreshes it whenever a race is lost.
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_Old = this.jht;
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_Prev;
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_New;
                do {
                    SaveTSFactoryOrderStatisticsCompleted_Prev = SaveTSFactoryOrderStatisticsCompleted_Old;
                    // Delegate.Combine returns a new delegate and leaves the snapshot untouched.
                    // If the snapshot is null, the result is just value, so the first subscriber
                    // needs no special case.
                    SaveTSFactoryOrderStatisticsCompleted_New = (SaveTSFactoryOrderStatisticsCompletedEventHandler)System.Delegate.Combine(SaveTSFactoryOrderStatisticsCompleted_Prev, value);
                    // The new list is written only if jht still holds Prev, and the value actually
                    // found is returned either way. Example: thread A reads list L, thread B then
                    // stores L+h2, and A's exchange sees L+h2 instead of L. A's write is skipped
                    // and A loops again, combining onto L+h2, so neither handler is lost.
                    SaveTSFactoryOrderStatisticsCompleted_Old = System.Threading.Interlocked.CompareExchange(ref this.jht, SaveTSFactoryOrderStatisticsCompleted_New, SaveTSFactoryOrderStatisticsCompleted_Prev);
                }
                while (!((object)SaveTSFactoryOrderStatisticsCompleted_Old == (object)SaveTSFactoryOrderStatisticsCompleted_Prev));
            }
            remove {
                // The same snapshot-and-retry pattern as add, so a concurrent add and remove
                // cannot overwrite each other.
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_Old = this.jht;
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_Prev;
                SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted_New;
                do {
                    SaveTSFactoryOrderStatisticsCompleted_Prev = SaveTSFactoryOrderStatisticsCompleted_Old;
                    // Delegate.Remove drops the last matching occurrence of value. If value is not
                    // subscribed, it returns the list unchanged. Removing the only handler yields
                    // null, which leaves the event empty again.
                    SaveTSFactoryOrderStatisticsCompleted_New = (SaveTSFactoryOrderStatisticsCompletedEventHandler)System.Delegate.Remove(SaveTSFactoryOrderStatisticsCompleted_Prev, value);
                    // If another thread changed jht after the snapshot, the exchange fails and the
                    // removal is recomputed against the newer list.
                    SaveTSFactoryOrderStatisticsCompleted_Old = System.Threading.Interlocked.CompareExchange(ref this.jht, SaveTSFactoryOrderStatisticsCompleted_New, SaveTSFactoryOrderStatisticsCompleted_Prev);
                }
                while (!((object)SaveTSFactoryOrderStatisticsCompleted_Old == (object)SaveTSFactoryOrderStatisticsCompleted_Prev));
            }
        }
        
        /// <summary>
        /// Document/literal, wrapped: the request and response are each wrapped in one element
        /// named after the operation. The SoapHeader attribute makes the proxy send the
        /// MySoapHeaderValue member as a SOAP header on this call, so it must be set beforehand.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public long GetUserInfo(string TSUserTel, int CustomerType, short SoftWareType, out long TSFactoryAccountID, out long TSUserID, out string strMsg) {
            // Argument order must match the parameter order of this method, because the proxy maps
            // array positions onto the declared parameters when it serializes the request.
            object[] results = this.Invoke("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType});
            // The response array follows the declaration order of the out parameters: slot 1 is
            // TSFactoryAccountID, slot 2 is TSUserID and slot 3 is strMsg. Unboxing a null slot to
            // long throws NullReferenceException.
            TSFactoryAccountID = ((long)(results[1]));
            TSUserID = ((long)(results[2]));
            strMsg = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The convenience overload passes a null userState.
        /// </summary>
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType) {
            this.GetUserInfoAsync(TSUserTel, CustomerType, SoftWareType, null);
        }
        
        /// <summary>
        /// Runs the same request as GetUserInfo without blocking. The out values arrive later
        /// inside GetUserInfoCompletedEventArgs.
        /// </summary>
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType, object userState) {
            // The callback delegate is created on first use and kept in jed, so later calls reuse
            // the same instance.
            if ((this.jed == null)) {
                this.jed = new System.Threading.SendOrPostCallback(this.OnGetUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType}, this.jed, userState);
        }
        
        /// <summary>
        /// Completion callback for GetUserInfoAsync. It receives the InvokeCompletedEventArgs built
        /// by the base class and re-raises it as the typed event stored in jfz.
        /// </summary>
        private void OnGetUserInfoOperationCompleted(object arg) {
            // With no subscriber, the result is dropped, and so is any error or cancellation;
            // nothing is thrown.
            if ((this.jfz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is handed over unchanged together with Error, Cancelled
                // and UserState, so the args object reads the same slots as the blocking method.
                this.jfz(this, new GetUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the MySoapHeaderValue header like GetUserInfo. The eight request arguments must
        /// stay in the order shown in the Invoke array below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BuyedEncryption", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public System.Data.DataTable BuyedEncryption(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, out string strMsg) {
            // Eight arguments go out in declaration order; the response carries a DataTable in
            // slot 0 and the message text in slot 1.
            object[] results = this.Invoke("BuyedEncryption", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode});
            // A cast to string accepts null, so a missing message yields null instead of an
            // exception.
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState to the full overload.
        /// </summary>
        public void BuyedEncryptionAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode) {
            this.BuyedEncryptionAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, FunctionCode, CustomerType, ActivationCode, null);
        }
        
        public void BuyedEncryptionAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, string ActivationCode, object userState) {
            // Cached in jee on first asynchronous call and reused afterwards.
            if ((this.jee == null)) {
                this.jee = new System.Threading.SendOrPostCallback(this.OnBuyedEncryptionOperationCompleted);
            }
            this.InvokeAsync("BuyedEncryption", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType,
                        ActivationCode}, this.jee, userState);
        }
        
        /// <summary>
        /// Raises the event held in jga with BuyedEncryptionCompletedEventArgs, but only when a
        /// handler is attached.
        /// </summary>
        private void OnBuyedEncryptionOperationCompleted(object arg) {
            if ((this.jga != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jga(this, new BuyedEncryptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the other operations shown here, this one has no SoapHeader attribute, so
        /// MySoapHeaderValue is not sent with the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReadEncryption", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ReadEncryption(string SoftWareSerialCode, out string strMsg) {
            // One argument in, and the response carries the table in slot 0 and the message in
            // slot 1.
            object[] results = this.Invoke("ReadEncryption", new object[] {
                        SoftWareSerialCode});
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void ReadEncryptionAsync(string SoftWareSerialCode) {
            this.ReadEncryptionAsync(SoftWareSerialCode, null);
        }
        
        public void ReadEncryptionAsync(string SoftWareSerialCode, object userState) {
            // The callback is cached in jef, which is separate from the other operations' fields
            // so each completion reaches its own handler.
            if ((this.jef == null)) {
                this.jef = new System.Threading.SendOrPostCallback(this.OnReadEncryptionOperationCompleted);
            }
            this.InvokeAsync("ReadEncryption", new object[] {
                        SoftWareSerialCode}, this.jef, userState);
        }
        
        /// <summary>
        /// Completion for ReadEncryptionAsync; it forwards to the jgb event when one is attached.
        /// </summary>
        private void OnReadEncryptionOperationCompleted(object arg) {
            if ((this.jgb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgb(this, new ReadEncryptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on the return value makes the proxy read the result from an
        /// element named dtReg instead of the default result element name. Renaming it on one side
        /// only breaks deserialization.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEncryptionTxt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("dtReg")]
        public System.Data.DataTable GetEncryptionTxt(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short IsChange, out string strMsg) {
            // Five arguments in declaration order; slot 0 is the table and slot 1 is strMsg.
            object[] results = this.Invoke("GetEncryptionTxt", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        ProductUserFactoryID,
                        TSFactoryAccountID,
                        IsChange});
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void GetEncryptionTxtAsync(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short IsChange) {
            this.GetEncryptionTxtAsync(SoftWareType, SoftWareSerialCode, ProductUserFactoryID, TSFactoryAccountID, IsChange, null);
        }
        
        public void GetEncryptionTxtAsync(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short IsChange, object userState) {
            // The callback is created once and stored in jeg.
            if ((this.jeg == null)) {
                this.jeg = new System.Threading.SendOrPostCallback(this.OnGetEncryptionTxtOperationCompleted);
            }
            this.InvokeAsync("GetEncryptionTxt", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        ProductUserFactoryID,
                        TSFactoryAccountID,
                        IsChange}, this.jeg, userState);
        }
        
        /// <summary>
        /// Raises jgc with GetEncryptionTxtCompletedEventArgs when subscribed; otherwise the
        /// outcome is discarded.
        /// </summary>
        private void OnGetEncryptionTxtOperationCompleted(object arg) {
            if ((this.jgc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgc(this, new GetEncryptionTxtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The boolean return and two out strings come back in one response: slot 0 is the flag,
        /// slot 1 is ValidateCode and slot 2 is strError.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMobliePhoneValidateCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool GetMobliePhoneValidateCode(string TSManagerMoblie, string Ciphertext, out string ValidateCode, out string strError) {
            // Only the two input strings are sent; out parameters are never part of the request
            // array.
            object[] results = this.Invoke("GetMobliePhoneValidateCode", new object[] {
                        TSManagerMoblie,
                        Ciphertext});
            ValidateCode = ((string)(results[1]));
            strError = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void GetMobliePhoneValidateCodeAsync(string TSManagerMoblie, string Ciphertext) {
            this.GetMobliePhoneValidateCodeAsync(TSManagerMoblie, Ciphertext, null);
        }
        
        public void GetMobliePhoneValidateCodeAsync(string TSManagerMoblie, string Ciphertext, object userState) {
            // The callback is kept in jeh after first use.
            if ((this.jeh == null)) {
                this.jeh = new System.Threading.SendOrPostCallback(this.OnGetMobliePhoneValidateCodeOperationCompleted);
            }
            this.InvokeAsync("GetMobliePhoneValidateCode", new object[] {
                        TSManagerMoblie,
                        Ciphertext}, this.jeh, userState);
        }
        
        /// <summary>
        /// Completion for GetMobliePhoneValidateCodeAsync; it forwards the result through the jgd
        /// event.
        /// </summary>
        private void OnGetMobliePhoneValidateCodeOperationCompleted(object arg) {
            if ((this.jgd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgd(this, new GetMobliePhoneValidateCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return value is read from an element named TSFactoryAccountID. ProductUserFactoryID
        /// is passed by ref, so it is sent in the request and then replaced with the value the
        /// response returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("TSFactoryAccountID")]
        public long Login(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, ref long ProductUserFactoryID, out long TSUserID, out string strMsg) {
            // The ref parameter is the sixth request argument, after CustomerType. Out parameters
            // such as TSUserID and strMsg are not sent.
            object[] results = this.Invoke("Login", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        ProductUserFactoryID});
            // The caller's ProductUserFactoryID is overwritten from slot 1. Example: passing 0 and
            // receiving 42 leaves the caller's variable at 42.
            ProductUserFactoryID = ((long)(results[1]));
            TSUserID = ((long)(results[2]));
            strMsg = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form takes ProductUserFactoryID by value, so the updated value reaches
        /// the caller only through LoginCompletedEventArgs.
        /// </summary>
        public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID) {
            this.LoginAsync(TSUserTel, TSUserPassWord, SoftWareSerialCode, SoftWareType, CustomerType, ProductUserFactoryID, null);
        }
        
        public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID, object userState) {
            // The callback is stored in jei and reused for later Login calls.
            if ((this.jei == null)) {
                this.jei = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        TSUserTel,
                        TSUserPassWord,
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        ProductUserFactoryID}, this.jei, userState);
        }
        
        /// <summary>
        /// Completion for LoginAsync; it raises jge when a handler is attached.
        /// </summary>
        private void OnLoginOperationCompleted(object arg) {
            if ((this.jge != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jge(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a boolean in slot 0 and the message text in slot 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckPhone", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool CheckPhone(short SoftWareType, string SoftWareSerialCode, string TSUserTel, out string strMsg) {
            // Three arguments in declaration order: SoftWareType, SoftWareSerialCode, TSUserTel.
            object[] results = this.Invoke("CheckPhone", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        TSUserTel});
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        public void CheckPhoneAsync(short SoftWareType, string SoftWareSerialCode, string TSUserTel) {
            this.CheckPhoneAsync(SoftWareType, SoftWareSerialCode, TSUserTel, null);
        }
        
        public void CheckPhoneAsync(short SoftWareType, string SoftWareSerialCode, string TSUserTel, object userState) {
            // The callback is created once and kept in jej.
            if ((this.jej == null)) {
                this.jej = new System.Threading.SendOrPostCallback(this.OnCheckPhoneOperationCompleted);
            }
            this.InvokeAsync("CheckPhone", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        TSUserTel}, this.jej, userState);
        }
        
        /// <summary>
        /// Completion for CheckPhoneAsync; it forwards the outcome through the jgf event, and
        /// nothing happens when no handler is attached.
        /// </summary>
        private void OnCheckPhoneOperationCompleted(object arg) {
            if ((this.jgf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgf(this, new CheckPhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

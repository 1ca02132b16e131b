/*
 * Wraps a remote SOAP web service so the application can call its registration and licensing
 * operations either blocking or in the background. Each operation gets a synchronous method that
 * calls Invoke and unpacks the returned object array, Async overloads that call InvokeAsync, and a
 * private completion method that turns the library's InvokeCompletedEventArgs into an
 * operation-specific args object. Each async overload creates its SendOrPostCallback on first use,
 * stores it in its own field and reuses it later. That callback raises the matching delegate field
 * only when the field is non-null. Every operation shown is marked to send the SOAP header held by
 * the member named MySoapHeaderValue.
 */
namespace ZENROVIOWin.WebReference {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts UpdateInfo4Draw without blocking and returns at once. The outcome arrives later
        /// through the delegate in iu, via OnUpdateInfo4DrawOperationCompleted. userState travels
        /// unchanged into the completed args, so a caller running several calls at once can tell
        /// their results apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateInfo4DrawAsync(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName, object userState) {
            // The callback is built on the first async call and reused after that, so repeated
            // calls do not allocate a new delegate each time.
            if ((this.ge == null)) {
                this.ge = new System.Threading.SendOrPostCallback(this.OnUpdateInfo4DrawOperationCompleted);
            }
            // The serializer matches these values to the service parameters by position, so the
            // array must keep the same order as the method's parameter list.
            this.InvokeAsync("UpdateInfo4Draw", new object[] {
                        LanviRexWareProductID,
                        SoftWareSerialCode,
                        DistributorName}, this.ge, userState);
        }
        
        /// <summary>
        /// Runs when an UpdateInfo4Draw call started by the async method finishes. If iu is null,
        /// the result is dropped without notice. A failed or cancelled call is reported through the
        /// Error and Cancelled values of the args rather than thrown here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUpdateInfo4DrawOperationCompleted(object arg) {
            if ((this.iu != null)) {
                // The cast holds because InvokeAsync passes an InvokeCompletedEventArgs to the
                // callback it was given.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iu(this, new UpdateInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call to ForbidSoftWare. Document-literal with wrapped parameters means the
        /// product ID is sent inside an element named after the operation. The return attribute
        /// reads the reply from the strMsg element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ForbidSoftWare", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ForbidSoftWare(long LanviRexWareProductID) {
            // Invoke blocks until the response is parsed. A SOAP fault or transport failure comes
            // out of this call as an exception, before any result is read.
            object[] results = this.Invoke("ForbidSoftWare", new object[] {
                        LanviRexWareProductID});
            // The reply message is the only result, so index 0 is the whole answer.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForbidSoftWareAsync(long LanviRexWareProductID) {
            this.ForbidSoftWareAsync(LanviRexWareProductID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForbidSoftWareAsync(long LanviRexWareProductID, object userState) {
            // Same lazy, reused callback pattern as the other async methods, here held in gf.
            if ((this.gf == null)) {
                this.gf = new System.Threading.SendOrPostCallback(this.OnForbidSoftWareOperationCompleted);
            }
            this.InvokeAsync("ForbidSoftWare", new object[] {
                        LanviRexWareProductID}, this.gf, userState);
        }
        
        /// <summary>
        /// Raises iv with ForbidSoftWareCompletedEventArgs only when iv is non-null. An error from
        /// the server is carried in the args, not thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnForbidSoftWareOperationCompleted(object arg) {
            if ((this.iv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iv(this, new ForbidSoftWareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirror of ForbidSoftWare with the same single product ID argument and strMsg reply,
        /// calling the UnForbidSoftWare operation instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UnForbidSoftWare", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UnForbidSoftWare(long LanviRexWareProductID) {
            // Blocks until the reply arrives; faults surface as exceptions from Invoke.
            object[] results = this.Invoke("UnForbidSoftWare", new object[] {
                        LanviRexWareProductID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Overload that starts the call with a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnForbidSoftWareAsync(long LanviRexWareProductID) {
            this.UnForbidSoftWareAsync(LanviRexWareProductID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnForbidSoftWareAsync(long LanviRexWareProductID, object userState) {
            // The callback in gg is created once and reused by every later UnForbidSoftWare async
            // call.
            if ((this.gg == null)) {
                this.gg = new System.Threading.SendOrPostCallback(this.OnUnForbidSoftWareOperationCompleted);
            }
            this.InvokeAsync("UnForbidSoftWare", new object[] {
                        LanviRexWareProductID}, this.gg, userState);
        }
        
        /// <summary>
        /// Forwards the finished call to iw as UnForbidSoftWareCompletedEventArgs, or does nothing
        /// when iw is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUnForbidSoftWareOperationCompleted(object arg) {
            if ((this.iw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iw(this, new UnForbidSoftWareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request as CheckRegInfo with AgentID appended as a thirteenth value. The reply
        /// carries the strMsg message plus three IDs returned as out parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegInfo_Agent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CheckRegInfo_Agent(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, long AgentID, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // Position matters: AgentID must stay last, after CustomerType, for the service to
            // read it as AgentID.
            object[] results = this.Invoke("CheckRegInfo_Agent", new object[] {
                        TSFactoryAccountName,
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
                        CustomerType,
                        AgentID});
            // Invoke returns the return value first, then the out values in declaration order.
            // With four results, index 1 is TSUserID, 2 is TSFactoryAccountID and 3 is
            // ProductUserFactoryID. Each unboxing cast needs a boxed long at that slot.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            // The message is read last, though it sits at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Delegates to the full overload with a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfo_AgentAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, long AgentID) {
            this.CheckRegInfo_AgentAsync(TSFactoryAccountName, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, AgentID, null);
        }
        
        /// <summary>
        /// Async form of CheckRegInfo_Agent; its out values are not returned here but reach the
        /// handler through CheckRegInfo_AgentCompletedEventArgs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfo_AgentAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, long AgentID, object userState) {
            // The callback in gh is built on first use and shared by later CheckRegInfo_Agent
            // async calls.
            if ((this.gh == null)) {
                this.gh = new System.Threading.SendOrPostCallback(this.OnCheckRegInfo_AgentOperationCompleted);
            }
            this.InvokeAsync("CheckRegInfo_Agent", new object[] {
                        TSFactoryAccountName,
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
                        CustomerType,
                        AgentID}, this.gh, userState);
        }
        
        /// <summary>
        /// Raises ix only when it is non-null. The handler reads the message and the three IDs from
        /// the wrapped Results array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegInfo_AgentOperationCompleted(object arg) {
            if ((this.ix != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ix(this, new CheckRegInfo_AgentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends twelve registration values and gets back the strMsg message plus the same three
        /// IDs as CheckRegInfo_Agent, without an agent ID.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CheckRegInfo(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // The twelve values must stay in the order of the method's parameters.
            object[] results = this.Invoke("CheckRegInfo", new object[] {
                        TSFactoryAccountName,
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
            // Same slot layout as CheckRegInfo_Agent: message at 0, then TSUserID,
            // TSFactoryAccountID and ProductUserFactoryID at 1 to 3.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
            this.CheckRegInfoAsync(TSFactoryAccountName, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
            // Lazily created callback, kept in gi for reuse.
            if ((this.gi == null)) {
                this.gi = new System.Threading.SendOrPostCallback(this.OnCheckRegInfoOperationCompleted);
            }
            this.InvokeAsync("CheckRegInfo", new object[] {
                        TSFactoryAccountName,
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
                        CustomerType}, this.gi, userState);
        }
        
        /// <summary>
        /// Wraps the finished call in CheckRegInfoCompletedEventArgs for iy, and skips the call
        /// when iy is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegInfoOperationCompleted(object arg) {
            if ((this.iy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iy(this, new CheckRegInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Differs from CheckRegInfo by an extra TSFactoryAccountType sent as the second value,
        /// right after the account name. The three IDs come back as out parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Register", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Register(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // TSFactoryAccountType sits second here, so every later value is shifted by one
            // compared with the CheckRegInfo array.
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
            // Out values follow the same order as the other registration calls: user ID, factory
            // account ID, then product-user factory ID.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
            this.RegisterAsync(TSFactoryAccountName, TSFactoryAccountType, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
        }
        
        /// <summary>
        /// Async form of Register, taking the same thirteen values in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
            // The callback in gj is made once and reused.
            if ((this.gj == null)) {
                this.gj = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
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
                        CustomerType}, this.gj, userState);
        }
        
        /// <summary>
        /// Hands the finished Register call to iz as RegisterCompletedEventArgs when iz is
        /// non-null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRegisterOperationCompleted(object arg) {
            if ((this.iz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.iz(this, new RegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up an account by phone number, customer type and software type. Unlike the other
        /// operations, there is no strMsg return attribute: it returns a long, and the message
        /// comes back as the last out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long GetUserInfo(string TSUserTel, int CustomerType, short SoftWareType, out long TSFactoryAccountID, out long TSUserID, out string strMsg) {
            // Only three request values are sent, in the order of the method's parameters.
            object[] results = this.Invoke("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType});
            // The slot order is not the same as in the registration calls: TSFactoryAccountID is
            // at index 1 and TSUserID at index 2. Both are long, so swapping them would compile
            // and give wrong IDs without any error.
            TSFactoryAccountID = ((long)(results[1]));
            TSUserID = ((long)(results[2]));
            // The message is a string at the last slot, so it uses a reference cast rather than
            // unboxing.
            strMsg = ((string)(results[3]));
            // The long return value is read from index 0 like any other return value.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Overload that passes a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType) {
            this.GetUserInfoAsync(TSUserTel, CustomerType, SoftWareType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUserInfoAsync(string TSUserTel, int CustomerType, short SoftWareType, object userState) {
            // The callback in gk is created on the first GetUserInfo async call.
            if ((this.gk == null)) {
                this.gk = new System.Threading.SendOrPostCallback(this.OnGetUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetUserInfo", new object[] {
                        TSUserTel,
                        CustomerType,
                        SoftWareType}, this.gk, userState);
        }
        
        /// <summary>
        /// Builds GetUserInfoCompletedEventArgs from the raw results and raises ja, or drops the
        /// result when ja is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetUserInfoOperationCompleted(object arg) {
            if ((this.ja != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ja(this, new GetUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

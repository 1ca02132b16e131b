/*
 * Wraps a SOAP web service as a client, giving each remote operation one blocking call and a pair
 * of asynchronous calls. A blocking method packs its arguments, in declared order, into an object
 * array and passes it to the base class Invoke. It then unpacks the response array, where the
 * return value sits at index 0 and any out message at index 1. An asynchronous overload without
 * state forwards null to the full overload. The full overload creates a per-operation
 * SendOrPostCallback once, caches it in a field and starts InvokeAsync; the base class later calls
 * the matching private completion method, which wraps the results in a typed args object and
 * passes it to a delegate field if one is set. Most operations also carry the MySoapHeaderValue
 * header, which is read from that member as each request is built, so it needs its value before
 * those calls.
 */
namespace ZENROVIOWin.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeOldAsync(short SoftWareType, int CustomerType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short SoftWareEncryptionType, long ProductUserID, short IsChange, string TSSpecialCode, string TSRegisterCode, int OldReType, string parmClientName, long AgentID, object userState) {
            // The callback is built on the first asynchronous ChangeOld call and kept in gs, so
            // every later call on this instance reuses it instead of allocating a new delegate.
            if ((this.gs == null)) {
                this.gs = new System.Threading.SendOrPostCallback(this.OnChangeOldOperationCompleted);
            }
            // The string names the synchronous ChangeOld method of this class, and the base class
            // reads that method's SOAP attributes to build the request, so the name and the
            // argument order here must match it. The thirteen values become child elements of the
            // wrapped request in this order. userState comes back in the completion args. The base
            // class rejects a non-null userState that a pending call already uses, and that same
            // value can be passed to CancelAsync to cancel this call.
            this.InvokeAsync("ChangeOld", new object[] {
                        SoftWareType,
                        CustomerType,
                        SoftWareSerialCode,
                        ProductUserFactoryID,
                        TSFactoryAccountID,
                        SoftWareEncryptionType,
                        ProductUserID,
                        IsChange,
                        TSSpecialCode,
                        TSRegisterCode,
                        OldReType,
                        parmClientName,
                        AgentID}, this.gs, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous ChangeOld call ends, whether it succeeded, failed or was
        /// cancelled. It runs on the synchronization context that was current when InvokeAsync
        /// started, so a call started on a UI thread completes back on that thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnChangeOldOperationCompleted(object e) {
            // When ji is null the method returns without doing anything, and no code sees the
            // results or any error of the call.
            if ((this.ji != null)) {
                // The base class posts an InvokeCompletedEventArgs for calls started with
                // InvokeAsync, so the cast matches what arrives here.
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args so a handler can read a typed result. After a failure, Error holds the
                // exception and Results may hold no response.
                this.ji(this, new ChangeOldCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateIsChange", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateIsChange(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, out string strMsg) {
            // Blocks until the response arrives. A SOAP fault from the server is thrown from here
            // as a SoapException, before strMsg is assigned. Because the request is
            // document/literal wrapped, each parameter name becomes an element name in the
            // request, so renaming a parameter changes what the server receives.
            object[] results = this.Invoke("UpdateIsChange", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        ProductUserFactoryID});
            // Out parameters follow the return value in the results array, so strMsg is at index
            // 1. For example, a response carrying true and the message "ok" gives results {true,
            // "ok"}, so the method returns true and sets strMsg to "ok".
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateIsChangeAsync(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID) {
            // Passing null as userState means the completion args later carry a null UserState.
            this.UpdateIsChangeAsync(SoftWareType, SoftWareSerialCode, ProductUserFactoryID, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateIsChangeAsync(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, object userState) {
            // Created on the first asynchronous UpdateIsChange call and kept in gt; later calls
            // reuse it.
            if ((this.gt == null)) {
                this.gt = new System.Threading.SendOrPostCallback(this.OnUpdateIsChangeOperationCompleted);
            }
            // Sends the same three values in the same order as the blocking UpdateIsChange, whose
            // attributes, including the header, also shape this request.
            this.InvokeAsync("UpdateIsChange", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        ProductUserFactoryID}, this.gt, userState);
        }
        
        /// <summary>
        /// Completion for UpdateIsChange. The typed args wrap the same Results layout that the
        /// blocking call unpacks, with the boolean first and the message second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUpdateIsChangeOperationCompleted(object e) {
            // No call is made when jj is null.
            if ((this.jj != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jj(this, new UpdateIsChangeCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExitLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExitLogin(out string strMsg) {
            // ExitLogin takes no parameters, so the wrapped request holds only its operation
            // element, and the MySoapHeaderValue header carries the request data.
            object[] results = this.Invoke("ExitLogin", new object[0]);
            // Same layout as UpdateIsChange: the message at index 1, the boolean result at index
            // 0.
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExitLoginAsync() {
            // Forwards with a null state, so the completion args carry no UserState.
            this.ExitLoginAsync(null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExitLoginAsync(object userState) {
            // gu caches the completion callback for ExitLogin after the first asynchronous call.
            if ((this.gu == null)) {
                this.gu = new System.Threading.SendOrPostCallback(this.OnExitLoginOperationCompleted);
            }
            // The empty array matches the parameterless blocking method that the name "ExitLogin"
            // points the base class to.
            this.InvokeAsync("ExitLogin", new object[0], this.gu, userState);
        }
        
        /// <summary>
        /// Completion for ExitLogin, posted back on the context that started the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnExitLoginOperationCompleted(object e) {
            // Nothing happens when jk is null.
            if ((this.jk != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jk(this, new ExitLoginCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTSFactoryInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetTSFactoryInfo(long TSUserID, out string strMsg) {
            // TSUserID is the only element in the request body.
            object[] results = this.Invoke("GetTSFactoryInfo", new object[] {
                        TSUserID});
            strMsg = ((string)(results[1]));
            // The base class has already deserialized the response element into a DataTable, so
            // the cast only restores its static type; the message at index 1 is set first.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetTSFactoryInfoAsync(long TSUserID) {
            // Forwards with a null state.
            this.GetTSFactoryInfoAsync(TSUserID, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetTSFactoryInfoAsync(long TSUserID, object userState) {
            // gv holds the GetTSFactoryInfo callback, created once and then reused.
            if ((this.gv == null)) {
                this.gv = new System.Threading.SendOrPostCallback(this.OnGetTSFactoryInfoOperationCompleted);
            }
            this.InvokeAsync("GetTSFactoryInfo", new object[] {
                        TSUserID}, this.gv, userState);
        }
        
        /// <summary>
        /// Completion for GetTSFactoryInfo; the table in Results is handed to jl through the typed
        /// args.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetTSFactoryInfoOperationCompleted(object e) {
            if ((this.jl != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jl(this, new GetTSFactoryInfoCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterNewUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RegisterNewUser(string TSUserName, string NewTSUserTel, string TSUserPassWord, string FactoryRegisterTel, out string strMsg) {
            // RegisterNewUser has no SoapHeader attribute, so its request carries no
            // MySoapHeaderValue header and does not depend on that member. The four strings go out
            // as elements in this order.
            object[] results = this.Invoke("RegisterNewUser", new object[] {
                        TSUserName,
                        NewTSUserTel,
                        TSUserPassWord,
                        FactoryRegisterTel});
            // The out message is at index 1 and the boolean outcome at index 0, in the same layout
            // as the other boolean operations.
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterNewUserAsync(string TSUserName, string NewTSUserTel, string TSUserPassWord, string FactoryRegisterTel) {
            // Forwards with a null state.
            this.RegisterNewUserAsync(TSUserName, NewTSUserTel, TSUserPassWord, FactoryRegisterTel, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterNewUserAsync(string TSUserName, string NewTSUserTel, string TSUserPassWord, string FactoryRegisterTel, object userState) {
            // gw caches the RegisterNewUser callback after the first asynchronous call.
            if ((this.gw == null)) {
                this.gw = new System.Threading.SendOrPostCallback(this.OnRegisterNewUserOperationCompleted);
            }
            this.InvokeAsync("RegisterNewUser", new object[] {
                        TSUserName,
                        NewTSUserTel,
                        TSUserPassWord,
                        FactoryRegisterTel}, this.gw, userState);
        }
        
        /// <summary>
        /// Completion for RegisterNewUser; when jm is null the outcome is not passed on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRegisterNewUserOperationCompleted(object e) {
            if ((this.jm != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jm(this, new RegisterNewUserCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertLanviRexAutoUpdateLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string InsertLanviRexAutoUpdateLog(string SoftWareSerialCode, string CurrentVersion, string UpGradeVersion, int CustomerType, int SoftWareType) {
            // The response carries only a string, read from the element named strMsg by the return
            // attribute. There are no out parameters, so results holds a single entry.
            object[] results = this.Invoke("InsertLanviRexAutoUpdateLog", new object[] {
                        SoftWareSerialCode,
                        CurrentVersion,
                        UpGradeVersion,
                        CustomerType,
                        SoftWareType});
            // results[0] is the strMsg string; no separate boolean comes back with it.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexAutoUpdateLogAsync(string SoftWareSerialCode, string CurrentVersion, string UpGradeVersion, int CustomerType, int SoftWareType) {
            // Forwards with a null state.
            this.InsertLanviRexAutoUpdateLogAsync(SoftWareSerialCode, CurrentVersion, UpGradeVersion, CustomerType, SoftWareType, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexAutoUpdateLogAsync(string SoftWareSerialCode, string CurrentVersion, string UpGradeVersion, int CustomerType, int SoftWareType, object userState) {
            // gx caches the callback for this log operation.
            if ((this.gx == null)) {
                this.gx = new System.Threading.SendOrPostCallback(this.OnInsertLanviRexAutoUpdateLogOperationCompleted);
            }
            // Five values in the same order as the blocking call: the serial code, the two version
            // strings, then the two int codes.
            this.InvokeAsync("InsertLanviRexAutoUpdateLog", new object[] {
                        SoftWareSerialCode,
                        CurrentVersion,
                        UpGradeVersion,
                        CustomerType,
                        SoftWareType}, this.gx, userState);
        }
        
        /// <summary>
        /// Completion for InsertLanviRexAutoUpdateLog; jn receives the typed args only when it is
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInsertLanviRexAutoUpdateLogOperationCompleted(object e) {
            if ((this.jn != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jn(this, new InsertLanviRexAutoUpdateLogCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertLanviRexUsedLog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string InsertLanviRexUsedLog(string SoftWareSerialCode, int SoftWareType, string SoftRemark, string UserLoginName, string UserVersion) {
            // Same shape as InsertLanviRexAutoUpdateLog: five inputs and one string back from the
            // strMsg element. The order differs, with SoftWareType second here.
            object[] results = this.Invoke("InsertLanviRexUsedLog", new object[] {
                        SoftWareSerialCode,
                        SoftWareType,
                        SoftRemark,
                        UserLoginName,
                        UserVersion});
            // Index 0 is the strMsg string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexUsedLogAsync(string SoftWareSerialCode, int SoftWareType, string SoftRemark, string UserLoginName, string UserVersion) {
            // Forwards with a null state.
            this.InsertLanviRexUsedLogAsync(SoftWareSerialCode, SoftWareType, SoftRemark, UserLoginName, UserVersion, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexUsedLogAsync(string SoftWareSerialCode, int SoftWareType, string SoftRemark, string UserLoginName, string UserVersion, object userState) {
            // gy caches the callback for InsertLanviRexUsedLog.
            if ((this.gy == null)) {
                this.gy = new System.Threading.SendOrPostCallback(this.OnInsertLanviRexUsedLogOperationCompleted);
            }
            this.InvokeAsync("InsertLanviRexUsedLog", new object[] {
                        SoftWareSerialCode,
                        SoftWareType,
                        SoftRemark,
                        UserLoginName,
                        UserVersion}, this.gy, userState);
        }
        
        /// <summary>
        /// Completion for InsertLanviRexUsedLog, raised through jo when it is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInsertLanviRexUsedLogOperationCompleted(object e) {
            if ((this.jo != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jo(this, new InsertLanviRexUsedLogCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertLanviRexUsedLogNew", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string InsertLanviRexUsedLogNew(string SoftWareSerialCode, int SoftWareType, int CustomerType, string SoftRemark, long AgentID, string UserLoginName, string UserVersion) {
            // This takes the same log fields as InsertLanviRexUsedLog, plus CustomerType and AgentID
            // in positions three and five. The two operations are separate endpoints, so keep
            // their argument orders distinct.
            object[] results = this.Invoke("InsertLanviRexUsedLogNew", new object[] {
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        SoftRemark,
                        AgentID,
                        UserLoginName,
                        UserVersion});
            // As with the other log operations, index 0 holds the strMsg string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexUsedLogNewAsync(string SoftWareSerialCode, int SoftWareType, int CustomerType, string SoftRemark, long AgentID, string UserLoginName, string UserVersion) {
            // Forwards with a null state.
            this.InsertLanviRexUsedLogNewAsync(SoftWareSerialCode, SoftWareType, CustomerType, SoftRemark, AgentID, UserLoginName, UserVersion, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertLanviRexUsedLogNewAsync(string SoftWareSerialCode, int SoftWareType, int CustomerType, string SoftRemark, long AgentID, string UserLoginName, string UserVersion, object userState) {
            // gz caches the callback for InsertLanviRexUsedLogNew, separate from gy, so each log
            // operation has its own completion path.
            if ((this.gz == null)) {
                this.gz = new System.Threading.SendOrPostCallback(this.OnInsertLanviRexUsedLogNewOperationCompleted);
            }
            // The seven values must keep exactly the order of the blocking overload, because the
            // base class builds the request from that method's parameter list.
            this.InvokeAsync("InsertLanviRexUsedLogNew", new object[] {
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        SoftRemark,
                        AgentID,
                        UserLoginName,
                        UserVersion}, this.gz, userState);
        }
        
        /// <summary>
        /// Completion for InsertLanviRexUsedLogNew; jp receives the typed args only when it is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInsertLanviRexUsedLogNewOperationCompleted(object e) {
            if ((this.jp != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                this.jp(this, new InsertLanviRexUsedLogNewCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTSUserPW", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UpdateTSUserPW(string TSUserTel, string PassWord) {
            // Sends TSUserTel and PassWord as two request elements, together with the
            // MySoapHeaderValue header.
            object[] results = this.Invoke("UpdateTSUserPW", new object[] {
                        TSUserTel,
                        PassWord});
            // Unlike the log operations there is no return attribute, so the string is read from
            // the default result element, whose name is the method name with Result appended.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTSUserPWAsync(string TSUserTel, string PassWord) {
            // Forwards with a null state.
            this.UpdateTSUserPWAsync(TSUserTel, PassWord, null);
        }
        
        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTSUserPWAsync(string TSUserTel, string PassWord, object userState) {
            // ha caches the UpdateTSUserPW callback after the first asynchronous call.
            if ((this.ha == null)) {
                this.ha = new System.Threading.SendOrPostCallback(this.OnUpdateTSUserPWOperationCompleted);
            }
            // Same two values and order as the blocking UpdateTSUserPW.
            this.InvokeAsync("UpdateTSUserPW", new object[] {
                        TSUserTel,
                        PassWord}, this.ha, userState);
        }
        
        /// <summary>
        /// Completion for UpdateTSUserPW, posted on the context that started the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUpdateTSUserPWOperationCompleted(object e) {
            if ((this.jq != null)) {
                InvokeCompletedEventArgs args = ((InvokeCompletedEventArgs)(e));
                // The string result in Results reaches jq through the typed args, together with
                // any Error and the Cancelled flag.
                this.jq(this, new UpdateTSUserPWCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
    }
}

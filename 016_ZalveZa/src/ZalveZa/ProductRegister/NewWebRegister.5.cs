/*
 * A SOAP client proxy for a remote product-register service, spread over partial files; this part
 * covers record lookup and update, identity clearing, sample rooms, recharge, charge mode and
 * hosted customer data. Each operation has a blocking method, two Async overloads and a private
 * completion handler. The blocking method passes its arguments to Invoke and casts the returned
 * array. The Async overload builds a SendOrPostCallback once, keeps it in a per-operation field
 * and passes it to InvokeAsync. When the call ends, the handler wraps the outcome in a typed
 * event-args object and hands it on. Set the member named MySoapHeaderValue before any call,
 * because each operation sends it as a SOAP header.
 */
namespace ZalveZa.ProductRegister {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class NewWebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// InvokeAsync runs this handler when an InsertTSDataStatistics call ends. It does nothing
        /// when eb is null, so a call with no target set still runs but its result is dropped.
        /// </summary>
        private void OnInsertTSDataStatisticsOperationCompleted(object e) {
            if ((this.eb != null)) {
                // The async plumbing always passes an InvokeCompletedEventArgs, which is boxed as
                // object to fit the SendOrPostCallback signature.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                // Results, Error, Cancelled and UserState are passed on unchanged. A fault or
                // cancellation goes to the receiver inside the args rather than being thrown here.
                this.eb(this, new InsertTSDataStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBadApplyRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public System.Data.DataTable GetBadApplyRecord(string strWhere) {
            // strWhere goes into the wrapped request unchanged. Invoke blocks until the reply
            // arrives and throws if the server returns a SOAP fault.
            object[] results = this.Invoke("GetBadApplyRecord", new object[] {
                        strWhere});
            // Element 0 of the reply array is the operation's return value. A nil reply gives a
            // null table instead of an exception.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetBadApplyRecordAsync(string strWhere) {
            // This overload passes a null userState, so the completion args carry no caller token.
            this.GetBadApplyRecordAsync(strWhere, null);
        }
        
        /// <remarks/>
        public void GetBadApplyRecordAsync(string strWhere, object userState) {
            // The delegate is created on the first async call and reused on later ones. Each
            // operation keeps its own field so its completions reach its own handler.
            if ((this.ca == null)) {
                this.ca = new System.Threading.SendOrPostCallback(this.OnGetBadApplyRecordOperationCompleted);
            }
            // Returns at once. The reply later arrives through the callback in ca along with the
            // caller's userState.
            this.InvokeAsync("GetBadApplyRecord", new object[] {
                        strWhere}, this.ca, userState);
        }
        
        /// <summary>
        /// Runs when a GetBadApplyRecord async call ends. It forwards the outcome only when ec is
        /// non-null.
        /// </summary>
        private void OnGetBadApplyRecordOperationCompleted(object e) {
            if ((this.ec != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                // Results holds the table at element 0 for the typed args to read. On error,
                // Results is not meant to be read.
                this.ec(this, new GetBadApplyRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBadApplyRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string UpdateBadApplyRecord(long TSBuyRecordID) {
            // The long ID is boxed into the argument array and serialised as the single wrapped
            // parameter.
            object[] results = this.Invoke("UpdateBadApplyRecord", new object[] {
                        TSBuyRecordID});
            // A null reply string stays null. A reply of another type would throw
            // InvalidCastException here.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateBadApplyRecordAsync(long TSBuyRecordID) {
            // This overload fixes userState to null and otherwise matches the blocking overload.
            this.UpdateBadApplyRecordAsync(TSBuyRecordID, null);
        }
        
        /// <remarks/>
        public void UpdateBadApplyRecordAsync(long TSBuyRecordID, object userState) {
            // This uses field cb, which is separate from ca, so update completions never reach the
            // lookup handler.
            if ((this.cb == null)) {
                this.cb = new System.Threading.SendOrPostCallback(this.OnUpdateBadApplyRecordOperationCompleted);
            }
            // The same ID array used by the blocking path, sent without blocking.
            this.InvokeAsync("UpdateBadApplyRecord", new object[] {
                        TSBuyRecordID}, this.cb, userState);
        }
        
        /// <summary>
        /// Forwards the update outcome through ed and skips it when ed is null.
        /// </summary>
        private void OnUpdateBadApplyRecordOperationCompleted(object e) {
            if ((this.ed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.ed(this, new UpdateBadApplyRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClearSoftIdentify", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string GetClearSoftIdentify() {
            // The operation has no parameters, so an empty array is passed and the request element
            // carries no child values.
            object[] results = this.Invoke("GetClearSoftIdentify", new object[0]);
            // The string reply is at element 0 here as well.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetClearSoftIdentifyAsync() {
            // This overload delegates with a null userState.
            this.GetClearSoftIdentifyAsync(null);
        }
        
        /// <remarks/>
        public void GetClearSoftIdentifyAsync(object userState) {
            // The cached callback in cc is built only on the first call.
            if ((this.cc == null)) {
                this.cc = new System.Threading.SendOrPostCallback(this.OnGetClearSoftIdentifyOperationCompleted);
            }
            // Like the blocking call, this sends an empty argument array.
            this.InvokeAsync("GetClearSoftIdentify", new object[0], this.cc, userState);
        }
        
        /// <summary>
        /// Forwards the GetClearSoftIdentify outcome only when ee is set.
        /// </summary>
        private void OnGetClearSoftIdentifyOperationCompleted(object e) {
            if ((this.ee != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.ee(this, new GetClearSoftIdentifyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GiveDrawSampleRoom", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string GiveDrawSampleRoom(long TSFactoryAccountID, long TSUserID, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType) {
            // The array order must match the method's parameter order, because Invoke maps
            // elements to the wrapped request by position. For example, element 3 is
            // SoftWareSerialCode.
            object[] results = this.Invoke("GiveDrawSampleRoom", new object[] {
                        TSFactoryAccountID,
                        TSUserID,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType});
            // Only element 0 is read, because the operation has no out parameters.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GiveDrawSampleRoomAsync(long TSFactoryAccountID, long TSUserID, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType) {
            // This passes all five values through unchanged and adds a null userState.
            this.GiveDrawSampleRoomAsync(TSFactoryAccountID, TSUserID, SoftWareEncryptionType, SoftWareSerialCode, CustomerType, null);
        }
        
        /// <remarks/>
        public void GiveDrawSampleRoomAsync(long TSFactoryAccountID, long TSUserID, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, object userState) {
            // The callback in cd is created lazily, once per proxy instance.
            if ((this.cd == null)) {
                this.cd = new System.Threading.SendOrPostCallback(this.OnGiveDrawSampleRoomOperationCompleted);
            }
            // This uses the same five-element order as the blocking call, so the two paths send
            // identical requests.
            this.InvokeAsync("GiveDrawSampleRoom", new object[] {
                        TSFactoryAccountID,
                        TSUserID,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType}, this.cd, userState);
        }
        
        /// <summary>
        /// Wraps the GiveDrawSampleRoom outcome for ef and drops it when ef is null.
        /// </summary>
        private void OnGiveDrawSampleRoomOperationCompleted(object e) {
            if ((this.ef != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.ef(this, new GiveDrawSampleRoomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GiveRecharge", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string GiveRecharge(string ParmData) {
            // ParmData goes out as one string parameter. Any structure inside it is left to the
            // service to read.
            object[] results = this.Invoke("GiveRecharge", new object[] {
                        ParmData});
            // The reply string is returned as received, with no checks on the client side.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GiveRechargeAsync(string ParmData) {
            // This overload delegates with a null userState.
            this.GiveRechargeAsync(ParmData, null);
        }
        
        /// <remarks/>
        public void GiveRechargeAsync(string ParmData, object userState) {
            // The callback is created once and stored in ce for later GiveRecharge calls.
            if ((this.ce == null)) {
                this.ce = new System.Threading.SendOrPostCallback(this.OnGiveRechargeOperationCompleted);
            }
            // Returns at once. The reply goes to OnGiveRechargeOperationCompleted through ce.
            this.InvokeAsync("GiveRecharge", new object[] {
                        ParmData}, this.ce, userState);
        }
        
        /// <summary>
        /// Forwards the recharge outcome through eg, including any Error or Cancelled state.
        /// </summary>
        private void OnGiveRechargeOperationCompleted(object e) {
            if ((this.eg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.eg(this, new GiveRechargeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateIsAllowClear", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string UpdateIsAllowClear() {
            // The call takes no arguments, and element 0 holds the reply string.
            object[] results = this.Invoke("UpdateIsAllowClear", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateIsAllowClearAsync() {
            // This overload delegates with a null userState.
            this.UpdateIsAllowClearAsync(null);
        }
        
        /// <remarks/>
        public void UpdateIsAllowClearAsync(object userState) {
            // The callback in cf is created lazily and reused.
            if ((this.cf == null)) {
                this.cf = new System.Threading.SendOrPostCallback(this.OnUpdateIsAllowClearOperationCompleted);
            }
            this.InvokeAsync("UpdateIsAllowClear", new object[0], this.cf, userState);
        }
        
        /// <summary>
        /// Forwards the UpdateIsAllowClear outcome through eh when eh is non-null.
        /// </summary>
        private void OnUpdateIsAllowClearOperationCompleted(object e) {
            if ((this.eh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.eh(this, new UpdateIsAllowClearCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckFunctionByFactory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string CheckFunctionByFactory() {
            // A parameterless call whose string reply is at element 0.
            object[] results = this.Invoke("CheckFunctionByFactory", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckFunctionByFactoryAsync() {
            // This overload delegates with a null userState.
            this.CheckFunctionByFactoryAsync(null);
        }
        
        /// <remarks/>
        public void CheckFunctionByFactoryAsync(object userState) {
            // The callback in cg is created once and kept for later calls.
            if ((this.cg == null)) {
                this.cg = new System.Threading.SendOrPostCallback(this.OnCheckFunctionByFactoryOperationCompleted);
            }
            this.InvokeAsync("CheckFunctionByFactory", new object[0], this.cg, userState);
        }
        
        /// <summary>
        /// Forwards the CheckFunctionByFactory outcome through ei when ei is set.
        /// </summary>
        private void OnCheckFunctionByFactoryOperationCompleted(object e) {
            if ((this.ei != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.ei(this, new CheckFunctionByFactoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrderChargeMode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string GetOrderChargeMode() {
            // A parameterless call whose string reply is taken from element 0.
            object[] results = this.Invoke("GetOrderChargeMode", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrderChargeModeAsync() {
            // This overload delegates with a null userState.
            this.GetOrderChargeModeAsync(null);
        }
        
        /// <remarks/>
        public void GetOrderChargeModeAsync(object userState) {
            // The callback in ch is created lazily and reused.
            if ((this.ch == null)) {
                this.ch = new System.Threading.SendOrPostCallback(this.OnGetOrderChargeModeOperationCompleted);
            }
            this.InvokeAsync("GetOrderChargeMode", new object[0], this.ch, userState);
        }
        
        /// <summary>
        /// Forwards the GetOrderChargeMode outcome through ej when ej is non-null.
        /// </summary>
        private void OnGetOrderChargeModeOperationCompleted(object e) {
            if ((this.ej != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(e));
                this.ej(this, new GetOrderChargeModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSaasCustomerData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string GetSaasCustomerData(bool IsAnnualFee, out string ServerIP, out int Port, out string DBName, out System.DateTime ExpireDate, out System.DateTime SystemDate, out bool IsConnection, out System.Data.DataTable dtSaasFactoryResult) {
            // Only IsAnnualFee is sent. The out parameters are filled from the reply, which holds
            // eight elements in declaration order.
            object[] results = this.Invoke("GetSaasCustomerData", new object[] {
                        IsAnnualFee});
            // Elements 1 to 7 map to the out parameters in declaration order, so a reply of {"ok",
            // "host", 1433, "db", d1, d2, true, table} sets Port to 1433 and IsConnection to true.
            ServerIP = ((string)(results[1]));
            // Unboxing a missing value into int, DateTime or bool throws NullReferenceException. A
            // string or table would simply become null.
            Port = ((int)(results[2]));
            DBName = ((string)(results[3]));
            ExpireDate = ((System.DateTime)(results[4]));
            SystemDate = ((System.DateTime)(results[5]));
            IsConnection = ((bool)(results[6]));
            dtSaasFactoryResult = ((System.Data.DataTable)(results[7]));
            // The string return value is read last. It comes from element 0 even though the out
            // values were assigned first.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSaasCustomerDataAsync(bool IsAnnualFee) {
            // This overload delegates with a null userState.
            this.GetSaasCustomerDataAsync(IsAnnualFee, null);
        }
        
        /// <remarks/>
        public void GetSaasCustomerDataAsync(bool IsAnnualFee, object userState) {
            // As in the other async methods, the callback is built on first use and kept in ci.
            if ((this.ci == null)) {
                // The target passed here is gk.
                this.ci = new System.Threading.SendOrPostCallback(this.gk);
            }
            // Only IsAnnualFee is sent. The out values come back inside the completion's Results
            // rather than through parameters.
            this.InvokeAsync("GetSaasCustomerData", new object[] {
                        IsAnnualFee}, this.ci, userState);
        }
    }
}

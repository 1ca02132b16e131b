/*
 * Exposes operations of a remote SOAP registration service as methods on the WebRegister client,
 * callable either as blocking calls or as event-based asynchronous calls. Blocking methods pass
 * their arguments in order to the base Invoke and unpack the returned object array. In that array,
 * index 0 holds the return value and later indices hold the out parameters in declaration order.
 * Asynchronous methods cache a SendOrPostCallback in a per-operation field on first use and start
 * the call with InvokeAsync. On completion, the matching On...Completed handler wraps the base
 * completion data in an operation-specific args object and invokes a per-operation field with it
 * when that field is set. Overloads without userState forward to the overload that takes it,
 * passing null.
 */
namespace ZalveZa.WebReference {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetProFunListInfoAsync(string strField, string strWhere, object userState) {
            // The callback is created only on the first asynchronous call and then kept in jd for
            // the life of this client, so later calls reuse the same delegate instead of
            // allocating a new one each time.
            if ((this.jd == null)) {
                // The delegate points at the private handler below, which the base class calls
                // once the SOAP response has arrived or the call has failed or been cancelled.
                this.jd = new System.Threading.SendOrPostCallback(this.OnGetProFunListInfoOperationCompleted);
            }
            // The operation name is looked up against the method of that name on this client type
            // to find its SOAP action and serialization settings, so the string and the method
            // name must stay identical; the argument array order must match that method's
            // parameter order.
            this.InvokeAsync("GetProFunListInfo", new object[] {
                        strField,
                        strWhere}, this.jd, userState);
        }
        
        /// <summary>
        /// Called by the base class with an InvokeCompletedEventArgs, on the context captured when
        /// InvokeAsync started, so handlers raised from here run where the caller started the call
        /// rather than on an I/O thread.
        /// </summary>
        private void OnGetProFunListInfoOperationCompleted(object arg) {
            // When lk is null, the completed result, including any error, is dropped without
            // notice; nothing is stored for later retrieval.
            if ((this.lk != null)) {
                // The cast holds because the base class always hands this handler an
                // InvokeCompletedEventArgs, not a plain object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are into the typed
                // args, so a failed call still reaches the handler with Error set and it is up to
                // the handler to check it before reading results.
                this.lk(this, new GetProFunListInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFactoryFunctionReg", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetFactoryFunctionReg(string strField, string strWhere, out string strMsg) {
            // Blocks the calling thread until the whole response has been read; a SOAP fault from
            // the server surfaces as an exception here instead of a return value, so strMsg is
            // left unassigned in that case.
            object[] results = this.Invoke("GetFactoryFunctionReg", new object[] {
                        strField,
                        strWhere});
            // Index 1 is the first out parameter in the response; with one out parameter the array
            // has two entries, for example [table, "message"].
            strMsg = ((string)(results[1]));
            // The DataTable is rebuilt on the client from the XML schema and data sent by the
            // server; a null element yields null rather than an empty table.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFactoryFunctionRegAsync(string strField, string strWhere) {
            // Passing null as userState gives the completion handler a null UserState, so callers
            // starting several calls at once cannot tell the completions apart through UserState.
            this.GetFactoryFunctionRegAsync(strField, strWhere, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFactoryFunctionRegAsync(string strField, string strWhere, object userState) {
            // Same lazy caching as the other asynchronous methods; je is used only for this
            // operation.
            if ((this.je == null)) {
                this.je = new System.Threading.SendOrPostCallback(this.OnGetFactoryFunctionRegOperationCompleted);
            }
            // The userState object travels with the call and comes back as UserState in the
            // completion args, letting a caller match a result to the call that produced it.
            this.InvokeAsync("GetFactoryFunctionReg", new object[] {
                        strField,
                        strWhere}, this.je, userState);
        }

        /// <summary>
        /// Converts the base completion data into GetFactoryFunctionRegCompletedEventArgs so that
        /// handlers can read the table and message through typed members.
        /// </summary>
        private void OnGetFactoryFunctionRegOperationCompleted(object arg) {
            // No handler attached in ll means the result is discarded.
            if ((this.ll != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed on is this client instance, not the object that raised the
                // base completion.
                this.ll(this, new GetFactoryFunctionRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFunctionReg", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetFunctionReg(string strField, string strWhere, out string strMsg) {
            // Same request shape as GetFactoryFunctionReg: field list first, then filter, both
            // sent as strings with no client-side checking, so empty or null values go to the
            // server unchanged.
            object[] results = this.Invoke("GetFunctionReg", new object[] {
                        strField,
                        strWhere});
            // The message comes from index 1 and is assigned before the table is returned; a
            // server that sends no message element yields null here.
            strMsg = ((string)(results[1]));
            // Index 0 is the return element of the response, deserialized as a DataTable.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFunctionRegAsync(string strField, string strWhere) {
            // Forwards with a null userState; see the three-argument overload for how the call is
            // started.
            this.GetFunctionRegAsync(strField, strWhere, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFunctionRegAsync(string strField, string strWhere, object userState) {
            // jf caches the callback for GetFunctionReg only; each operation keeps its own field
            // so that completions are routed to the right handler.
            if ((this.jf == null)) {
                this.jf = new System.Threading.SendOrPostCallback(this.OnGetFunctionRegOperationCompleted);
            }
            // Arguments are packed in the same order as the blocking method's parameters, because
            // the serializer maps them by position.
            this.InvokeAsync("GetFunctionReg", new object[] {
                        strField,
                        strWhere}, this.jf, userState);
        }
        
        /// <summary>
        /// Raised on completion of GetFunctionReg; wraps the result in
        /// GetFunctionRegCompletedEventArgs.
        /// </summary>
        private void OnGetFunctionRegOperationCompleted(object arg) {
            // The null check on lm keeps an unsubscribed client from throwing when a response
            // comes back.
            if ((this.lm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed through, so handlers see failures here instead of
                // as exceptions.
                this.lm(this, new GetFunctionRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProReg4TableName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetProReg4TableName(string strField, string strWhere) {
            // This operation has no out parameters, so the response array carries only the return
            // value.
            object[] results = this.Invoke("GetProReg4TableName", new object[] {
                        strField,
                        strWhere});
            // Only index 0 is read; for example a response of [table] yields that table directly.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetProReg4TableNameAsync(string strField, string strWhere) {
            // Forwards with a null userState to the overload below.
            this.GetProReg4TableNameAsync(strField, strWhere, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetProReg4TableNameAsync(string strField, string strWhere, object userState) {
            // jg holds the callback for GetProReg4TableName, created on first use.
            if ((this.jg == null)) {
                this.jg = new System.Threading.SendOrPostCallback(this.OnGetProReg4TableNameOperationCompleted);
            }
            // The name passed here must match the blocking method name so that the base class
            // finds the right SOAP metadata.
            this.InvokeAsync("GetProReg4TableName", new object[] {
                        strField,
                        strWhere}, this.jg, userState);
        }
        
        /// <summary>
        /// Wraps the base completion data for GetProReg4TableName and raises it through ln.
        /// </summary>
        private void OnGetProReg4TableNameOperationCompleted(object arg) {
            // When ln is null the completion is ignored.
            if ((this.ln != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState is the object given to GetProReg4TableNameAsync, or null when the
                // two-argument overload was used.
                this.ln(this, new GetProReg4TableNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRegCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TSSpecialCode")]
        public string GetRegCode(string TSSerialCode, int TSSystemType, out string TSRegisterCode, out string strMsg) {
            // Because of the SoapHeaderAttribute, the member named MySoapHeaderValue is serialized
            // as a SOAP header on this request; if that member is unset, no such header is sent.
            object[] results = this.Invoke("GetRegCode", new object[] {
                        TSSerialCode,
                        TSSystemType});
            // The response carries three values: index 0 is the element named TSSpecialCode, index
            // 1 is TSRegisterCode and index 2 is strMsg, for example ["S", "R", "ok"] gives
            // TSRegisterCode "R".
            TSRegisterCode = ((string)(results[1]));
            // strMsg sits at index 2 here, not 1 as in the other methods, because TSRegisterCode
            // comes first in the parameter list.
            strMsg = ((string)(results[2]));
            // The return value is read from the response element named TSSpecialCode, as set by
            // the XmlElementAttribute on the return value.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetRegCodeAsync(string TSSerialCode, int TSSystemType) {
            // Forwards with a null userState; the integer system type is passed through unchanged.
            this.GetRegCodeAsync(TSSerialCode, TSSystemType, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetRegCodeAsync(string TSSerialCode, int TSSystemType, object userState) {
            // jh caches the callback for GetRegCode; the SOAP header declared on the blocking
            // method also applies to the asynchronous call, since both use the same operation
            // name.
            if ((this.jh == null)) {
                this.jh = new System.Threading.SendOrPostCallback(this.OnGetRegCodeOperationCompleted);
            }
            // TSSystemType is boxed into the argument array and serialized as an integer element.
            this.InvokeAsync("GetRegCode", new object[] {
                        TSSerialCode,
                        TSSystemType}, this.jh, userState);
        }
        
        /// <summary>
        /// Raised on completion of GetRegCode; the typed args give handlers access to all three
        /// result values.
        /// </summary>
        private void OnGetRegCodeOperationCompleted(object arg) {
            // Without a handler in lo the returned codes are lost.
            if ((this.lo != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array, including the two out values, is handed to
                // GetRegCodeCompletedEventArgs.
                this.lo(this, new GetRegCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OnloadBuyRecordsData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OnloadBuyRecordsData(string strSearchWhere, int iPageSize, int iPageIndex, string IsNeedUDiskBuyStatus, int iSelectType) {
            // Five arguments are sent in parameter order: filter text, page size, page index, a
            // flag string and a selection type; the paging values go to the server as given, with
            // no range check here.
            object[] results = this.Invoke("OnloadBuyRecordsData", new object[] {
                        strSearchWhere,
                        iPageSize,
                        iPageIndex,
                        IsNeedUDiskBuyStatus,
                        iSelectType});
            // The result is a single string; this method has no out parameters, so only index 0
            // exists.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void OnloadBuyRecordsDataAsync(string strSearchWhere, int iPageSize, int iPageIndex, string IsNeedUDiskBuyStatus, int iSelectType) {
            // Forwards all five paging and filter arguments with a null userState.
            this.OnloadBuyRecordsDataAsync(strSearchWhere, iPageSize, iPageIndex, IsNeedUDiskBuyStatus, iSelectType, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void OnloadBuyRecordsDataAsync(string strSearchWhere, int iPageSize, int iPageIndex, string IsNeedUDiskBuyStatus, int iSelectType, object userState) {
            // ji caches the callback for OnloadBuyRecordsData on first use.
            if ((this.ji == null)) {
                this.ji = new System.Threading.SendOrPostCallback(this.OnOnloadBuyRecordsDataOperationCompleted);
            }
            // The argument array must list the five values in the same order as the blocking
            // method, or they would be serialized under the wrong element names.
            this.InvokeAsync("OnloadBuyRecordsData", new object[] {
                        strSearchWhere,
                        iPageSize,
                        iPageIndex,
                        IsNeedUDiskBuyStatus,
                        iSelectType}, this.ji, userState);
        }
        
        /// <summary>
        /// Raised on completion of OnloadBuyRecordsData; the handler name doubles the On prefix
        /// because the operation name itself starts with Onload.
        /// </summary>
        private void OnOnloadBuyRecordsDataOperationCompleted(object arg) {
            // When lp is null, the returned string is discarded.
            if ((this.lp != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the base results through in OnloadBuyRecordsDataCompletedEventArgs.
                this.lp(this, new OnloadBuyRecordsDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBuyStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBuyStatus(short BuyStatus, long TSBuyRecordID, out string strMsg) {
            // BuyStatus is sent as a 16-bit value and TSBuyRecordID as a 64-bit value, matching
            // the server's parameter types.
            object[] results = this.Invoke("UpdateBuyStatus", new object[] {
                        BuyStatus,
                        TSBuyRecordID});
            // strMsg is taken from index 1, after the boolean result.
            strMsg = ((string)(results[1]));
            // The cast unboxes index 0, so it needs a boxed bool there; a null element would throw
            // instead of giving false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void UpdateBuyStatusAsync(short BuyStatus, long TSBuyRecordID) {
            // Forwards with a null userState.
            this.UpdateBuyStatusAsync(BuyStatus, TSBuyRecordID, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void UpdateBuyStatusAsync(short BuyStatus, long TSBuyRecordID, object userState) {
            // jj holds the callback for UpdateBuyStatus.
            if ((this.jj == null)) {
                this.jj = new System.Threading.SendOrPostCallback(this.OnUpdateBuyStatusOperationCompleted);
            }
            // The status and record id are sent in this order, matching the blocking method.
            this.InvokeAsync("UpdateBuyStatus", new object[] {
                        BuyStatus,
                        TSBuyRecordID}, this.jj, userState);
        }
        
        /// <summary>
        /// Raised on completion of UpdateBuyStatus; handlers read the success flag and message from
        /// the typed args.
        /// </summary>
        private void OnUpdateBuyStatusOperationCompleted(object arg) {
            // With no handler in lq the outcome of the update is not reported anywhere.
            if ((this.lq != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is passed on, so a failed update reaches the handler with Error set rather
                // than as a thrown exception.
                this.lq(this, new UpdateBuyStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFactoryCustomer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetFactoryCustomer(string strField, string strWhere) {
            // Sends field list and filter as strings; the server decides how they are used.
            object[] results = this.Invoke("GetFactoryCustomer", new object[] {
                        strField,
                        strWhere});
            // Only the returned table is read from index 0; there is no message output for this
            // operation.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFactoryCustomerAsync(string strField, string strWhere) {
            // Forwards with a null userState.
            this.GetFactoryCustomerAsync(strField, strWhere, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetFactoryCustomerAsync(string strField, string strWhere, object userState) {
            // jk caches the callback for GetFactoryCustomer.
            if ((this.jk == null)) {
                this.jk = new System.Threading.SendOrPostCallback(this.OnGetFactoryCustomerOperationCompleted);
            }
            // The operation name must match the blocking method for the metadata lookup.
            this.InvokeAsync("GetFactoryCustomer", new object[] {
                        strField,
                        strWhere}, this.jk, userState);
        }
        
        /// <summary>
        /// Raised on completion of GetFactoryCustomer and wraps the result for lr.
        /// </summary>
        private void OnGetFactoryCustomerOperationCompleted(object arg) {
            // Skipped silently when lr is null.
            if ((this.lr != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results pass through unchanged into GetFactoryCustomerCompletedEventArgs.
                this.lr(this, new GetFactoryCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTSBuyRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetTSBuyRecord(string strField, string strWhere) {
            // Same two string arguments as the other table queries, sent in order.
            object[] results = this.Invoke("GetTSBuyRecord", new object[] {
                        strField,
                        strWhere});
            // Reads the table from index 0; no out parameters.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetTSBuyRecordAsync(string strField, string strWhere) {
            // Forwards with a null userState.
            this.GetTSBuyRecordAsync(strField, strWhere, null);
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void GetTSBuyRecordAsync(string strField, string strWhere, object userState) {
            // jl caches the callback for GetTSBuyRecord.
            if ((this.jl == null)) {
                this.jl = new System.Threading.SendOrPostCallback(this.OnGetTSBuyRecordOperationCompleted);
            }
            // userState is returned in the completion args.
            this.InvokeAsync("GetTSBuyRecord", new object[] {
                        strField,
                        strWhere}, this.jl, userState);
        }
        
        /// <summary>
        /// Raised on completion of GetTSBuyRecord and wraps the result for ls.
        /// </summary>
        private void OnGetTSBuyRecordOperationCompleted(object arg) {
            // Skipped when ls is null.
            if ((this.ls != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled is passed on so a handler can tell a cancelled call from one that
                // failed.
                this.ls(this, new GetTSBuyRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddTSProductFunctionReg", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddTSProductFunctionReg(string SoftWareSerialCode, long LanviRexWareProductID, System.DateTime DeadLine, long ProductUserFactoryID, short TSRegisterStatus, string NewEncryptionTxt, out string strMsg) {
            // Six arguments are sent in parameter order; DeadLine travels as an XML dateTime value
            // and the ids as 64-bit integers.
            object[] results = this.Invoke("AddTSProductFunctionReg", new object[] {
                        SoftWareSerialCode,
                        LanviRexWareProductID,
                        DeadLine,
                        ProductUserFactoryID,
                        TSRegisterStatus,
                        NewEncryptionTxt});
            // The message is read from index 1 before the id is unboxed, so it is assigned even if
            // the unboxing that follows throws.
            strMsg = ((string)(results[1]));
            // Index 0 must hold a boxed long; unboxing a null or differently typed value throws.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast", Justification="Upgrading will require a method signature change that would be a breaking change inside" +
            " partial classes that contain CodeDOM generated code.")]
        public void AddTSProductFunctionRegAsync(string SoftWareSerialCode, long LanviRexWareProductID, System.DateTime DeadLine, long ProductUserFactoryID, short TSRegisterStatus, string NewEncryptionTxt) {
            // Forwards all six arguments with a null userState to the overload that takes one.
            this.AddTSProductFunctionRegAsync(SoftWareSerialCode, LanviRexWareProductID, DeadLine, ProductUserFactoryID, TSRegisterStatus, NewEncryptionTxt, null);
        }
    }
}

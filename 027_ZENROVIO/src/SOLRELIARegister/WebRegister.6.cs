/*
 * Client for a SOAP web service: each operation has a blocking method that hands its arguments, in
 * declared order, to the base class's Invoke and casts the returned object array into its result
 * and out values. Each operation also has a pair of Async overloads that create a completion
 * callback on first use, keep it in a field for every later call, and pass it with a caller token
 * to InvokeAsync. When the call finishes, the matching handler wraps the base class's
 * InvokeCompletedEventArgs in an operation-specific args object and calls a delegate field with
 * it, if one is set. Warning 1591, for public members without XML documentation, is switched off
 * here and restored at the end.
 */
#pragma warning disable 1591

namespace ZENROVIO.SOLRELIARegister {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts QueryDistributorInfo without blocking; the three arguments go in the same
        /// positions as the operation's parameters, because the base class serializes the array by
        /// position against the method found under the name string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void QueryDistributorInfoAsync(int CustomerType, string DistributorName, int IsForbidden, object userState) {
            // The callback is built only on the first async call and reused from then on, so
            // repeated calls do not allocate a new delegate.
            if ((this.py == null)) {
                this.py = new System.Threading.SendOrPostCallback(this.OnQueryDistributorInfoOperationCompleted);
            }
            // userState is handed back in the completion args and is the key CancelAsync uses to
            // find this call; the base class rejects a second pending call that uses the same
            // state object.
            this.InvokeAsync("QueryDistributorInfo", new object[] {
                        CustomerType,
                        DistributorName,
                        IsForbidden}, this.py, userState);
        }
        
        /// <summary>
        /// Runs when the QueryDistributorInfo call ends, whether it succeeded, failed or was
        /// cancelled; InvokeAsync posts it through the synchronization context that was current
        /// when the call started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnQueryDistributorInfoOperationCompleted(object arg) {
            // With no delegate assigned, the outcome, including any Error, is dropped without
            // notice.
            if ((this.ru != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged, so the typed args
                // can read the reply from the same Results array a blocking call would get.
                this.ru(this, new QueryDistributorInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the MySoapHeaderValue member as a SOAP header, and posts a wrapped, literal
        /// document message; the reply's return element is read under the name given in the return
        /// attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertInfo4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LanviRexWareProductID")]
        public long InsertInfo4Draw(int CustomerType, string SoftWareSerialCode, string DistributorName, out string strMsg) {
            // Blocks until the reply arrives; only the three in-parameters are sent, since out
            // parameters take no part in the request.
            object[] results = this.Invoke("InsertInfo4Draw", new object[] {
                        CustomerType,
                        SoftWareSerialCode,
                        DistributorName});
            // The reply array puts the return value at index 0 and the out parameters after it in
            // declared order, so strMsg comes from index 1.
            strMsg = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Passes a null state, so only one call through this overload should be pending at a time;
        /// the base class turns a null state into one shared token, and a second pending call with
        /// that token is rejected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertInfo4DrawAsync(int CustomerType, string SoftWareSerialCode, string DistributorName) {
            this.InsertInfo4DrawAsync(CustomerType, SoftWareSerialCode, DistributorName, null);
        }
        
        /// <summary>
        /// Same argument order as the blocking InsertInfo4Draw, which lets the reply be read by the
        /// same rules once the call completes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertInfo4DrawAsync(int CustomerType, string SoftWareSerialCode, string DistributorName, object userState) {
            // Created once and reused for all later InsertInfo4Draw async calls.
            if ((this.pz == null)) {
                this.pz = new System.Threading.SendOrPostCallback(this.OnInsertInfo4DrawOperationCompleted);
            }
            this.InvokeAsync("InsertInfo4Draw", new object[] {
                        CustomerType,
                        SoftWareSerialCode,
                        DistributorName}, this.pz, userState);
        }
        
        /// <summary>
        /// Completion handler for InsertInfo4Draw; the typed args are built only if a delegate is
        /// assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInsertInfo4DrawOperationCompleted(object arg) {
            if ((this.rv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array passed on holds the product ID at index 0 and the message at
                // index 1, as in the blocking method.
                this.rv(this, new InsertInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the product ID returned by InsertInfo4Draw together with the serial code and
        /// distributor name; the header and message layout are the same as for the other
        /// operations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateInfo4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string UpdateInfo4Draw(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName) {
            // No out parameters here, so the reply array holds only the returned string.
            object[] results = this.Invoke("UpdateInfo4Draw", new object[] {
                        LanviRexWareProductID,
                        SoftWareSerialCode,
                        DistributorName});
            // A cast of a null entry to string gives null rather than throwing, so an empty reply
            // element comes back as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut; the same one-pending-call limit as the other null-state overloads
        /// applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateInfo4DrawAsync(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName) {
            this.UpdateInfo4DrawAsync(LanviRexWareProductID, SoftWareSerialCode, DistributorName, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateInfo4DrawAsync(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName, object userState) {
            // The field is filled on first use and reused afterwards.
            if ((this.qa == null)) {
                this.qa = new System.Threading.SendOrPostCallback(this.OnUpdateInfo4DrawOperationCompleted);
            }
            this.InvokeAsync("UpdateInfo4Draw", new object[] {
                        LanviRexWareProductID,
                        SoftWareSerialCode,
                        DistributorName}, this.qa, userState);
        }
        
        /// <summary>
        /// Raises the UpdateInfo4Draw completion only when a delegate is set; otherwise the result
        /// is discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUpdateInfo4DrawOperationCompleted(object arg) {
            if ((this.rw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rw(this, new UpdateInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only a product ID and returns one message string, in the same wrapped literal
        /// layout with the MySoapHeaderValue header.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ForbidSoftWare", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string ForbidSoftWare(long LanviRexWareProductID) {
            // The one-element array matches the operation's single parameter.
            object[] results = this.Invoke("ForbidSoftWare", new object[] {
                        LanviRexWareProductID});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut for ForbidSoftWare.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForbidSoftWareAsync(long LanviRexWareProductID) {
            this.ForbidSoftWareAsync(LanviRexWareProductID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForbidSoftWareAsync(long LanviRexWareProductID, object userState) {
            // The callback is created once and kept for every later ForbidSoftWare async call.
            if ((this.qb == null)) {
                this.qb = new System.Threading.SendOrPostCallback(this.OnForbidSoftWareOperationCompleted);
            }
            this.InvokeAsync("ForbidSoftWare", new object[] {
                        LanviRexWareProductID}, this.qb, userState);
        }
        
        /// <summary>
        /// Handles ForbidSoftWare completion; the message string is at index 0 of the Results array
        /// passed on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnForbidSoftWareOperationCompleted(object arg) {
            if ((this.rx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rx(this, new ForbidSoftWareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same shape as ForbidSoftWare: one product ID in, one message string out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UnForbidSoftWare", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string UnForbidSoftWare(long LanviRexWareProductID) {
            // The argument array is laid out exactly as in ForbidSoftWare, with only the operation
            // name differing.
            object[] results = this.Invoke("UnForbidSoftWare", new object[] {
                        LanviRexWareProductID});
            return ((string)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnForbidSoftWareAsync(long LanviRexWareProductID) {
            // Null-state shortcut for UnForbidSoftWare.
            this.UnForbidSoftWareAsync(LanviRexWareProductID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnForbidSoftWareAsync(long LanviRexWareProductID, object userState) {
            // Reused after the first call, like the other callback fields.
            if ((this.qc == null)) {
                this.qc = new System.Threading.SendOrPostCallback(this.OnUnForbidSoftWareOperationCompleted);
            }
            this.InvokeAsync("UnForbidSoftWare", new object[] {
                        LanviRexWareProductID}, this.qc, userState);
        }
        
        /// <summary>
        /// Handles UnForbidSoftWare completion in the same way as the other handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUnForbidSoftWareOperationCompleted(object arg) {
            if ((this.ry != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ry(this, new UnForbidSoftWareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has no return-element attribute, so the reply's return element is looked up under the
        /// default name derived from the method name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTSUserPW", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateTSUserPW(string TSUserTel, string PassWord) {
            // Phone value first, password second; swapping them would send each value under the
            // other parameter's element.
            object[] results = this.Invoke("UpdateTSUserPW", new object[] {
                        TSUserTel,
                        PassWord});
            // The single string reply is at index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut for UpdateTSUserPW.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTSUserPWAsync(string TSUserTel, string PassWord) {
            this.UpdateTSUserPWAsync(TSUserTel, PassWord, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTSUserPWAsync(string TSUserTel, string PassWord, object userState) {
            // Created on first use, then reused.
            if ((this.qd == null)) {
                this.qd = new System.Threading.SendOrPostCallback(this.OnUpdateTSUserPWOperationCompleted);
            }
            this.InvokeAsync("UpdateTSUserPW", new object[] {
                        TSUserTel,
                        PassWord}, this.qd, userState);
        }
        
        /// <summary>
        /// Handles UpdateTSUserPW completion; the args carry the reply string in Results.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnUpdateTSUserPWOperationCompleted(object arg) {
            if ((this.rz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.rz(this, new UpdateTSUserPWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The order in which the attributes are listed makes no difference: the call gets the same
        /// header and document layout as the other operations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTSFactoryOrderStatistics", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool SaveTSFactoryOrderStatistics(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea, out string Message) {
            // Sends five values in declared order; SumArea is a decimal and is serialized as an
            // XML decimal, so it keeps its exact value.
            object[] results = this.Invoke("SaveTSFactoryOrderStatistics", new object[] {
                        SoftWareSerialCode,
                        BillMonth,
                        BillCount,
                        SumInvoiceQty,
                        SumArea});
            // The out Message is at index 1 and the bool result at index 0, following the same
            // return-then-out layout as InsertInfo4Draw.
            Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveTSFactoryOrderStatisticsAsync(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea) {
            // Null-state shortcut for SaveTSFactoryOrderStatistics.
            this.SaveTSFactoryOrderStatisticsAsync(SoftWareSerialCode, BillMonth, BillCount, SumInvoiceQty, SumArea, null);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveTSFactoryOrderStatisticsAsync(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea, object userState) {
            // The callback is cached in its own field, apart from those of the other operations,
            // so each operation's completion goes to its own handler.
            if ((this.qe == null)) {
                this.qe = new System.Threading.SendOrPostCallback(this.OnSaveTSFactoryOrderStatisticsOperationCompleted);
            }
            this.InvokeAsync("SaveTSFactoryOrderStatistics", new object[] {
                        SoftWareSerialCode,
                        BillMonth,
                        BillCount,
                        SumInvoiceQty,
                        SumArea}, this.qe, userState);
        }
        
        /// <summary>
        /// Raises the SaveTSFactoryOrderStatistics completion; the Results array holds the bool at
        /// index 0 and the message at index 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveTSFactoryOrderStatisticsOperationCompleted(object arg) {
            if ((this.sa != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sa(this, new SaveTSFactoryOrderStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Hides the base method and forwards to it; the pending call registered under userState is
        /// cancelled, and its handler later reports Cancelled as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        /// <summary>
        /// Returns true only for a non-empty URL whose host is localhost, in any letter case, on
        /// port 1024 or above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty strings return false before any parsing, so new Uri is never given
            // them.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Throws UriFormatException for a relative or malformed URL; when no port is written,
            // the scheme's default port is used, such as 80 for http.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591

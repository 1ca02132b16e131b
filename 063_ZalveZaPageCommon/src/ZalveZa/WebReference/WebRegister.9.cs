/*
 * Exposes remote SOAP operations as typed C# methods, each in up to three forms: a blocking call,
 * an asynchronous start without caller state, and an asynchronous start with caller state, plus a
 * private completion method. A blocking call packs its arguments into an object array in the order
 * the request element expects, sends it through Invoke, and unpacks the returned array: index 0
 * holds the return value, and later indexes hold the out parameters in declaration order. An
 * asynchronous start caches a callback delegate in a per-operation field on first use and passes
 * it to InvokeAsync. When the call ends, that callback casts the raw completion arguments and,
 * only if the matching handler field is set, forwards a typed completion object built from
 * Results, Error, Cancelled and UserState. Operations marked with the header attribute also send
 * the value of the member named MySoapHeaderValue.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
namespace ZalveZa.WebReference {
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts AddTSProductFunctionReg without blocking the caller. The six arguments are packed
        /// in the operation's request order, and userState comes back unchanged in the completion
        /// arguments so a caller can match each completion to the call that started it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTSProductFunctionRegAsync(string SoftWareSerialCode, long LanviRexWareProductID, System.DateTime DeadLine, long ProductUserFactoryID, short TSRegisterStatus, string NewEncryptionTxt, object userState) {
            // jm is created on first use and reused afterwards, so repeated calls share one
            // delegate instead of allocating a new one each time.
            if ((this.jm == null)) {
                this.jm = new System.Threading.SendOrPostCallback(this.OnAddTSProductFunctionRegOperationCompleted);
            }
            // InvokeAsync returns at once. The reply, fault or cancellation arrives later through
            // jm, raised on the synchronization context that was current when the call started. A
            // non-null userState already used by another pending call is refused by the base
            // class.
            this.InvokeAsync("AddTSProductFunctionReg", new object[] {
                        SoftWareSerialCode,
                        LanviRexWareProductID,
                        DeadLine,
                        ProductUserFactoryID,
                        TSRegisterStatus,
                        NewEncryptionTxt}, this.jm, userState);
        }
        
        /// <summary>
        /// Runs when an AddTSProductFunctionReg call started above ends, whether it succeeded,
        /// failed or was cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddTSProductFunctionRegOperationCompleted(object arg) {
            // If lt is null, the outcome is dropped here, including any error, because nothing
            // else in this method reports it.
            if ((this.lt != null)) {
                // arg comes from InvokeAsync through jm, and that path delivers an
                // InvokeCompletedEventArgs, so the cast matches what the base class passes.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed through unchanged, so the handler must check them
                // before trusting Results.
                this.lt(this, new AddTSProductFunctionRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends AddProductInfo4 and waits for the reply on the calling thread. The attribute sets
        /// the SOAP action and wraps the twelve arguments as child elements of one literal request
        /// element. A fault or transport error surfaces as an exception from Invoke, in which case
        /// strMsg stays unassigned and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddProductInfo4", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddProductInfo4(string ProductTableName, string SoftWareSerialCode, int UserCounts, int WorkStationCount, short TSRegisterStatus, string EncryptionTxt, short SoftWareEncryptionType, long ProductUserFactoryID, long TSUserID, long TSFactoryAccountID, short IsChange, int CustomerType, out string strMsg) {
            // Array order must match the wrapped request's parameter order. Swapping two entries
            // of the same type, such as TSUserID and TSFactoryAccountID, would send wrong values
            // without any error.
            object[] results = this.Invoke("AddProductInfo4", new object[] {
                        ProductTableName,
                        SoftWareSerialCode,
                        UserCounts,
                        WorkStationCount,
                        TSRegisterStatus,
                        EncryptionTxt,
                        SoftWareEncryptionType,
                        ProductUserFactoryID,
                        TSUserID,
                        TSFactoryAccountID,
                        IsChange,
                        CustomerType});
            // Out values follow the return value in the response array, so strMsg is read from
            // index 1. Example: a reply carrying 42 and a text becomes {42L, text}; the method
            // sets strMsg to the text and returns 42.
            strMsg = ((string)(results[1]));
            return ((long)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState, so the completion carries UserState null and cannot be
        /// told apart from other null-state calls by its state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddProductInfo4Async(string ProductTableName, string SoftWareSerialCode, int UserCounts, int WorkStationCount, short TSRegisterStatus, string EncryptionTxt, short SoftWareEncryptionType, long ProductUserFactoryID, long TSUserID, long TSFactoryAccountID, short IsChange, int CustomerType) {
            this.AddProductInfo4Async(ProductTableName, SoftWareSerialCode, UserCounts, WorkStationCount, TSRegisterStatus, EncryptionTxt, SoftWareEncryptionType, ProductUserFactoryID, TSUserID, TSFactoryAccountID, IsChange, CustomerType, null);
        }
        
        /// <summary>
        /// In the asynchronous form strMsg is not a parameter. It comes back in the completion's
        /// Results at index 1, next to the long result at index 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddProductInfo4Async(string ProductTableName, string SoftWareSerialCode, int UserCounts, int WorkStationCount, short TSRegisterStatus, string EncryptionTxt, short SoftWareEncryptionType, long ProductUserFactoryID, long TSUserID, long TSFactoryAccountID, short IsChange, int CustomerType, object userState) {
            // jn follows the same caching as jm but is bound to the AddProductInfo4 completion
            // method. Each operation needs its own field because the callback decides which typed
            // wrapper is built.
            if ((this.jn == null)) {
                this.jn = new System.Threading.SendOrPostCallback(this.OnAddProductInfo4OperationCompleted);
            }
            // Keep this array in the same order as in the blocking AddProductInfo4 above, since
            // both target the same operation.
            this.InvokeAsync("AddProductInfo4", new object[] {
                        ProductTableName,
                        SoftWareSerialCode,
                        UserCounts,
                        WorkStationCount,
                        TSRegisterStatus,
                        EncryptionTxt,
                        SoftWareEncryptionType,
                        ProductUserFactoryID,
                        TSUserID,
                        TSFactoryAccountID,
                        IsChange,
                        CustomerType}, this.jn, userState);
        }
        
        /// <summary>
        /// Completion target for AddProductInfo4 calls started through InvokeAsync with jn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnAddProductInfo4OperationCompleted(object arg) {
            // Without a handler in lu, the reply and any error are discarded.
            if ((this.lu != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed over, so the wrapper has access to both the
                // long result and strMsg.
                this.lu(this, new AddProductInfo4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches a DataTable for the strings strField and strWhere and returns the server's
        /// message through msg. No header attribute is applied here, so MySoapHeaderValue is not
        /// sent with this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLanviRexWareTypeInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetLanviRexWareTypeInfo(string strField, string strWhere, out string msg) {
            // strField and strWhere travel as plain strings; nothing here checks or shapes them
            // before sending.
            object[] results = this.Invoke("GetLanviRexWareTypeInfo", new object[] {
                        strField,
                        strWhere});
            // msg is read from index 1, and index 0 is deserialized into a DataTable by the XML
            // serializer before the cast.
            msg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetLanviRexWareTypeInfoAsync(string strField, string strWhere) {
            // A null userState means this overload's completions carry no caller state.
            this.GetLanviRexWareTypeInfoAsync(strField, strWhere, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetLanviRexWareTypeInfoAsync(string strField, string strWhere, object userState) {
            // jo is cached the same way as the other callback fields and routes only to the
            // GetLanviRexWareTypeInfo completion method.
            if ((this.jo == null)) {
                this.jo = new System.Threading.SendOrPostCallback(this.OnGetLanviRexWareTypeInfoOperationCompleted);
            }
            // msg is not passed in; it arrives later at index 1 of the completion Results.
            this.InvokeAsync("GetLanviRexWareTypeInfo", new object[] {
                        strField,
                        strWhere}, this.jo, userState);
        }
        
        /// <summary>
        /// This is the completion target for GetLanviRexWareTypeInfo async calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetLanviRexWareTypeInfoOperationCompleted(object arg) {
            // lv is checked before the cast, so when no handler is set the completion argument is
            // never inspected.
            if ((this.lv != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lv(this, new GetLanviRexWareTypeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Asks whether the given serial code is forbidden, returning a bool and a message in
        /// strMsg. The header attribute adds the current value of MySoapHeaderValue to the request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerifySoftWareIsForbid", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool VerifySoftWareIsForbid(string strSoftWareSerialCode, out string strMsg) {
            // The request carries a single argument, so the array has one element.
            object[] results = this.Invoke("VerifySoftWareIsForbid", new object[] {
                        strSoftWareSerialCode});
            // strMsg comes from index 1 and the bool from index 0. A reply of {true, text} returns
            // true with strMsg set to the text.
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void VerifySoftWareIsForbidAsync(string strSoftWareSerialCode) {
            // Null-state overload; it passes null as userState.
            this.VerifySoftWareIsForbidAsync(strSoftWareSerialCode, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void VerifySoftWareIsForbidAsync(string strSoftWareSerialCode, object userState) {
            // jp binds the VerifySoftWareIsForbid completion method and is built only once per
            // proxy instance.
            if ((this.jp == null)) {
                this.jp = new System.Threading.SendOrPostCallback(this.OnVerifySoftWareIsForbidOperationCompleted);
            }
            // The header value is read when the request is sent, so changing MySoapHeaderValue
            // after this call returns may not affect it.
            this.InvokeAsync("VerifySoftWareIsForbid", new object[] {
                        strSoftWareSerialCode}, this.jp, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnVerifySoftWareIsForbidOperationCompleted(object arg) {
            // With lw unset, the bool answer and message are lost.
            if ((this.lw != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results keeps the bool at index 0 and the message at index 1 for the typed
                // wrapper.
                this.lw(this, new VerifySoftWareIsForbidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one month's order totals for a serial code and returns a success flag plus
        /// Message. BillMonth is sent as a string, and SumArea as a decimal, so no floating-point
        /// rounding is added on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTSFactoryOrderStatistics", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool SaveTSFactoryOrderStatistics(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea, out string Message) {
            // Order here is serial code, month, bill count, invoice quantity, area. BillCount and
            // SumInvoiceQty are both int, so swapping them would go unnoticed.
            object[] results = this.Invoke("SaveTSFactoryOrderStatistics", new object[] {
                        SoftWareSerialCode,
                        BillMonth,
                        BillCount,
                        SumInvoiceQty,
                        SumArea});
            // Message is read from index 1, after the bool result at index 0.
            Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveTSFactoryOrderStatisticsAsync(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea) {
            // Passes null as userState to the full overload below.
            this.SaveTSFactoryOrderStatisticsAsync(SoftWareSerialCode, BillMonth, BillCount, SumInvoiceQty, SumArea, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveTSFactoryOrderStatisticsAsync(string SoftWareSerialCode, string BillMonth, int BillCount, int SumInvoiceQty, decimal SumArea, object userState) {
            // jq is tied to the SaveTSFactoryOrderStatistics completion method.
            if ((this.jq == null)) {
                this.jq = new System.Threading.SendOrPostCallback(this.OnSaveTSFactoryOrderStatisticsOperationCompleted);
            }
            // Same five values in the same order as the blocking call, followed by the cached
            // callback and userState.
            this.InvokeAsync("SaveTSFactoryOrderStatistics", new object[] {
                        SoftWareSerialCode,
                        BillMonth,
                        BillCount,
                        SumInvoiceQty,
                        SumArea}, this.jq, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSaveTSFactoryOrderStatisticsOperationCompleted(object arg) {
            // Without lx, neither success nor failure of the save is reported.
            if ((this.lx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapper receives Results with the bool at index 0 and Message at index 1.
                this.lx(this, new SaveTSFactoryOrderStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute maps the int result to a response element named DeadLine. The value
        /// returned here is therefore read from DeadLine, while TSRegisterStatus comes from its own
        /// element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckHasOrderFunction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeadLine")]
        public int CheckHasOrderFunction(long ProductUserFactoryID, out short TSRegisterStatus) {
            // Only ProductUserFactoryID is sent; TSRegisterStatus is output only.
            object[] results = this.Invoke("CheckHasOrderFunction", new object[] {
                        ProductUserFactoryID});
            // The cast unboxes index 1 directly to short, which depends on the serializer
            // producing a short for that element.
            TSRegisterStatus = ((short)(results[1]));
            return ((int)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckHasOrderFunctionAsync(long ProductUserFactoryID) {
            // Null-state overload of CheckHasOrderFunctionAsync.
            this.CheckHasOrderFunctionAsync(ProductUserFactoryID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckHasOrderFunctionAsync(long ProductUserFactoryID, object userState) {
            // jr is cached on first use and routes to the CheckHasOrderFunction completion method.
            if ((this.jr == null)) {
                this.jr = new System.Threading.SendOrPostCallback(this.OnCheckHasOrderFunctionOperationCompleted);
            }
            this.InvokeAsync("CheckHasOrderFunction", new object[] {
                        ProductUserFactoryID}, this.jr, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckHasOrderFunctionOperationCompleted(object arg) {
            // When ly is null, the DeadLine value and status are discarded.
            if ((this.ly != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ly(this, new CheckHasOrderFunctionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like CheckHasOrderFunction but with a second out value. The int result is again bound to
        /// the DeadLine element, and dtDeadLine is a separate DateTime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckOrderFunction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeadLine")]
        public int CheckOrderFunction(long ProductUserFactoryID, out short TSRegisterStatus, out System.DateTime dtDeadLine) {
            // One input, three outputs: the response array is {DeadLine int, TSRegisterStatus,
            // dtDeadLine}.
            object[] results = this.Invoke("CheckOrderFunction", new object[] {
                        ProductUserFactoryID});
            TSRegisterStatus = ((short)(results[1]));
            // dtDeadLine sits at index 2 because out parameters follow declaration order after the
            // return value.
            dtDeadLine = ((System.DateTime)(results[2]));
            return ((int)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckOrderFunctionAsync(long ProductUserFactoryID) {
            this.CheckOrderFunctionAsync(ProductUserFactoryID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckOrderFunctionAsync(long ProductUserFactoryID, object userState) {
            // js binds the CheckOrderFunction completion method.
            if ((this.js == null)) {
                this.js = new System.Threading.SendOrPostCallback(this.OnCheckOrderFunctionOperationCompleted);
            }
            this.InvokeAsync("CheckOrderFunction", new object[] {
                        ProductUserFactoryID}, this.js, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckOrderFunctionOperationCompleted(object arg) {
            // Without lz, all three returned values are lost.
            if ((this.lz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries three entries here, matching indexes 0, 1 and 2 of the blocking
                // call.
                this.lz(this, new CheckOrderFunctionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has no out parameters, so the response array holds only the DataTable at index 0. The
        /// header value is sent with the request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAgentInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetAgentInfo(long AgentID) {
            object[] results = this.Invoke("GetAgentInfo", new object[] {
                        AgentID});
            // A reply with no table leaves a null at index 0, which the cast passes through as
            // null.
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetAgentInfoAsync(long AgentID) {
            this.GetAgentInfoAsync(AgentID, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetAgentInfoAsync(long AgentID, object userState) {
            // jt binds the GetAgentInfo completion method.
            if ((this.jt == null)) {
                this.jt = new System.Threading.SendOrPostCallback(this.OnGetAgentInfoOperationCompleted);
            }
            this.InvokeAsync("GetAgentInfo", new object[] {
                        AgentID}, this.jt, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetAgentInfoOperationCompleted(object arg) {
            // Without ma, the fetched table is discarded.
            if ((this.ma != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ma(this, new GetAgentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a long from index 0 with no message out value. The three arguments are sent in
        /// the order serial code, user ID, software type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MergeFactory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long MergeFactory(string SoftWareSerialCode, long ProductUserID, int SoftWareType) {
            // ProductUserID is a long and SoftWareType an int, so their types keep those two from
            // being swapped unnoticed.
            object[] results = this.Invoke("MergeFactory", new object[] {
                        SoftWareSerialCode,
                        ProductUserID,
                        SoftWareType});
            return ((long)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeFactoryAsync(string SoftWareSerialCode, long ProductUserID, int SoftWareType) {
            this.MergeFactoryAsync(SoftWareSerialCode, ProductUserID, SoftWareType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeFactoryAsync(string SoftWareSerialCode, long ProductUserID, int SoftWareType, object userState) {
            // ju binds the MergeFactory completion method and is reused for later calls.
            if ((this.ju == null)) {
                this.ju = new System.Threading.SendOrPostCallback(this.OnMergeFactoryOperationCompleted);
            }
            // Arguments go in the same order as the blocking MergeFactory.
            this.InvokeAsync("MergeFactory", new object[] {
                        SoftWareSerialCode,
                        ProductUserID,
                        SoftWareType}, this.ju, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMergeFactoryOperationCompleted(object arg) {
            // Without mb, the long result of the merge is not reported.
            if ((this.mb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapper receives Results holding only the long at index 0.
                this.mb(this, new MergeFactoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning disable 1591

namespace ZalveZa.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when an async CheckRegisterInfo call finishes. If mj is null the result is dropped
        /// without error, so a caller that attaches nothing to mj never sees the outcome.
        /// </summary>
        private void OnCheckRegisterInfoOperationCompleted(object e) {
            if ((this.mj != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                // The typed args keep the raw Results array plus Error, Cancelled and UserState,
                // so a failed or cancelled call still reaches mj, carrying its Error or Cancelled
                // flag.
                this.mj(this, new CheckRegisterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckPhone", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public bool CheckPhone(short SoftWareType, string SoftWareSerialCode, string TSUserTel, out string strMsg) {
            // Invoke blocks until the response arrives and throws on a SOAP fault. The argument
            // order here must match the parameter order in the service's wrapped request element.
            object[] results = this.Invoke("CheckPhone", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        TSUserTel});
            // Invoke places the return value at index 0 and out parameters after it in declaration
            // order, so index 1 is strMsg.
            strMsg = ((string)(results[1]));
            // Unboxing to bool throws if results[0] is null, whereas the string cast above simply
            // yields null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckPhoneAsync(short SoftWareType, string SoftWareSerialCode, string TSUserTel) {
            // Forwards with a null userState, so callers cannot tell apart overlapping calls made
            // through this overload.
            this.CheckPhoneAsync(SoftWareType, SoftWareSerialCode, TSUserTel, null);
        }
        
        /// <remarks/>
        public void CheckPhoneAsync(short SoftWareType, string SoftWareSerialCode, string TSUserTel, object userState) {
            // The callback is built on the first async call and reused by every later one, so
            // repeated calls do not allocate a new delegate.
            if ((this.kd == null)) {
                this.kd = new System.Threading.SendOrPostCallback(this.OnCheckPhoneOperationCompleted);
            }
            // Returns at once. A non-null userState must be unique among calls that are still
            // pending, because the base class keys outstanding operations by it.
            this.InvokeAsync("CheckPhone", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        TSUserTel}, this.kd, userState);
        }
        
        /// <summary>
        /// Same completion path as above, but for CheckPhone and the mk field.
        /// CheckPhoneCompletedEventArgs gets the full Results array, with the bool at index 0 and
        /// strMsg at index 1.
        /// </summary>
        private void OnCheckPhoneOperationCompleted(object e) {
            if ((this.mk != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mk(this, new CheckPhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo4Guide", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public System.Data.DataTable CheckRegisterInfo4Guide(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer, out string strMsg) {
            // The two long IDs and two short flags are serialized by their declared CLR types, so
            // the widths here must agree with what the service expects.
            object[] results = this.Invoke("CheckRegisterInfo4Guide", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        IsDealer});
            // strMsg comes back as the second element because it is the only out parameter.
            strMsg = ((string)(results[1]));
            // A reference cast, so a null table from the service comes through as null rather than
            // throwing.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void CheckRegisterInfo4GuideAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer) {
            // Delegates with a null userState.
            this.CheckRegisterInfo4GuideAsync(TSUserID, ProductUserFactoryID, SoftWareType, IsDealer, null);
        }
        
        /// <remarks/>
        public void CheckRegisterInfo4GuideAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer, object userState) {
            // Lazy creation of the completion callback for this operation, stored in ke.
            if ((this.ke == null)) {
                this.ke = new System.Threading.SendOrPostCallback(this.OnCheckRegisterInfo4GuideOperationCompleted);
            }
            // The argument array mirrors the synchronous call exactly, so the two paths send the
            // same request.
            this.InvokeAsync("CheckRegisterInfo4Guide", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        IsDealer}, this.ke, userState);
        }
        
        /// <summary>
        /// Completion for CheckRegisterInfo4Guide. Nothing is raised unless ml is set.
        /// </summary>
        private void OnCheckRegisterInfo4GuideOperationCompleted(object e) {
            if ((this.ml != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.ml(this, new CheckRegisterInfo4GuideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo4Dealer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        public string CheckRegisterInfo4Dealer(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType, long AgentID, string strFollowName, out string strMsg) {
            // Nine inputs go out in this exact order. Swapping two values of the same type, such
            // as the long IDs or the two ints, would still compile but send wrong data.
            object[] results = this.Invoke("CheckRegisterInfo4Dealer", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType,
                        strSupplierType,
                        AgentID,
                        strFollowName});
            // strMsg is the only out value, at index 1.
            strMsg = ((string)(results[1]));
            // The result is a string, and a null response element leaves it null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckRegisterInfo4DealerAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType, long AgentID, string strFollowName) {
            // Passes null as the userState.
            this.CheckRegisterInfo4DealerAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, CustomerType, strSupplierType, AgentID, strFollowName, null);
        }
        
        /// <remarks/>
        public void CheckRegisterInfo4DealerAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType, long AgentID, string strFollowName, object userState) {
            // Creates the callback once and stores it in kf.
            if ((this.kf == null)) {
                this.kf = new System.Threading.SendOrPostCallback(this.OnCheckRegisterInfo4DealerOperationCompleted);
            }
            // Same nine values in the same order as the blocking call.
            this.InvokeAsync("CheckRegisterInfo4Dealer", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType,
                        strSupplierType,
                        AgentID,
                        strFollowName}, this.kf, userState);
        }
        
        /// <summary>
        /// Completion for CheckRegisterInfo4Dealer. It wraps the results for mm only when mm is
        /// non-null.
        /// </summary>
        private void OnCheckRegisterInfo4DealerOperationCompleted(object e) {
            if ((this.mm != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mm(this, new CheckRegisterInfo4DealerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryInfo4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("dtProduceInfo")]
        public System.Data.DataTable QueryInfo4Draw(int CustomerType) {
            // The return attribute reads the table from a response element named dtProduceInfo
            // instead of the default result element name. With no out parameter, the results array
            // has only index 0.
            object[] results = this.Invoke("QueryInfo4Draw", new object[] {
                        CustomerType});
            // A null table in the response gives null here.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void QueryInfo4DrawAsync(int CustomerType) {
            // Uses a null userState.
            this.QueryInfo4DrawAsync(CustomerType, null);
        }
        
        /// <remarks/>
        public void QueryInfo4DrawAsync(int CustomerType, object userState) {
            // Callback created on first use and kept in kg.
            if ((this.kg == null)) {
                this.kg = new System.Threading.SendOrPostCallback(this.OnQueryInfo4DrawOperationCompleted);
            }
            // A single-element argument array. Its length must match the operation's parameter
            // count.
            this.InvokeAsync("QueryInfo4Draw", new object[] {
                        CustomerType}, this.kg, userState);
        }
        
        /// <summary>
        /// Completion for QueryInfo4Draw, raised through mn if set.
        /// </summary>
        private void OnQueryInfo4DrawOperationCompleted(object e) {
            if ((this.mn != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mn(this, new QueryInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryDistributorInfoByID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("dtProduceInfo")]
        public System.Data.DataTable QueryDistributorInfoByID(long LanviRexWareProductID, out string strMsg) {
            // The product ID is the only input. The table is again read from the dtProduceInfo
            // element.
            object[] results = this.Invoke("QueryDistributorInfoByID", new object[] {
                        LanviRexWareProductID});
            // The out message follows the table in the results array.
            strMsg = ((string)(results[1]));
            // The reference cast lets a null table through.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void QueryDistributorInfoByIDAsync(long LanviRexWareProductID) {
            // Forwards with a null userState.
            this.QueryDistributorInfoByIDAsync(LanviRexWareProductID, null);
        }
        
        /// <remarks/>
        public void QueryDistributorInfoByIDAsync(long LanviRexWareProductID, object userState) {
            // Lazy callback kept in kh.
            if ((this.kh == null)) {
                this.kh = new System.Threading.SendOrPostCallback(this.OnQueryDistributorInfoByIDOperationCompleted);
            }
            // Sends the same single ID as the synchronous form.
            this.InvokeAsync("QueryDistributorInfoByID", new object[] {
                        LanviRexWareProductID}, this.kh, userState);
        }
        
        /// <summary>
        /// Completion for QueryDistributorInfoByID, raised through mo.
        /// </summary>
        private void OnQueryDistributorInfoByIDOperationCompleted(object e) {
            if ((this.mo != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mo(this, new QueryDistributorInfoByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryDistributorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("dtProduceInfo")]
        public System.Data.DataTable QueryDistributorInfo(int CustomerType, string DistributorName, int IsForbidden, out string strMsg) {
            // Sends a customer type, a name and an int flag. The result table comes from the
            // dtProduceInfo element.
            object[] results = this.Invoke("QueryDistributorInfo", new object[] {
                        CustomerType,
                        DistributorName,
                        IsForbidden});
            // strMsg is read from index 1, after the table.
            strMsg = ((string)(results[1]));
            // A null table is passed through without error.
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void QueryDistributorInfoAsync(int CustomerType, string DistributorName, int IsForbidden) {
            // Passes a null userState.
            this.QueryDistributorInfoAsync(CustomerType, DistributorName, IsForbidden, null);
        }
        
        /// <remarks/>
        public void QueryDistributorInfoAsync(int CustomerType, string DistributorName, int IsForbidden, object userState) {
            // Callback created on first use and stored in ki.
            if ((this.ki == null)) {
                this.ki = new System.Threading.SendOrPostCallback(this.OnQueryDistributorInfoOperationCompleted);
            }
            // Argument order matches the synchronous call.
            this.InvokeAsync("QueryDistributorInfo", new object[] {
                        CustomerType,
                        DistributorName,
                        IsForbidden}, this.ki, userState);
        }
        
        /// <summary>
        /// Completion for QueryDistributorInfo, raised through mp.
        /// </summary>
        private void OnQueryDistributorInfoOperationCompleted(object e) {
            if ((this.mp != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mp(this, new QueryDistributorInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertInfo4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("LanviRexWareProductID")]
        public long InsertInfo4Draw(int CustomerType, string SoftWareSerialCode, string DistributorName, out string strMsg) {
            // The XmlElement attribute reads the returned long from the LanviRexWareProductID
            // element, and strMsg comes second. The cast to long throws if results[0] is null.
            object[] results = this.Invoke("InsertInfo4Draw", new object[] {
                        CustomerType,
                        SoftWareSerialCode,
                        DistributorName});
            strMsg = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void InsertInfo4DrawAsync(int CustomerType, string SoftWareSerialCode, string DistributorName) {
            // Passes a null userState.
            this.InsertInfo4DrawAsync(CustomerType, SoftWareSerialCode, DistributorName, null);
        }
        
        /// <remarks/>
        public void InsertInfo4DrawAsync(int CustomerType, string SoftWareSerialCode, string DistributorName, object userState) {
            // Lazy callback kept in kj.
            if ((this.kj == null)) {
                this.kj = new System.Threading.SendOrPostCallback(this.OnInsertInfo4DrawOperationCompleted);
            }
            // Sends the same three values as the blocking insert.
            this.InvokeAsync("InsertInfo4Draw", new object[] {
                        CustomerType,
                        SoftWareSerialCode,
                        DistributorName}, this.kj, userState);
        }
        
        /// <summary>
        /// Completion for InsertInfo4Draw. InsertInfo4DrawCompletedEventArgs gets the raw array,
        /// with the long at index 0.
        /// </summary>
        private void OnInsertInfo4DrawOperationCompleted(object e) {
            if ((this.mq != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mq(this, new InsertInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateInfo4Draw", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string UpdateInfo4Draw(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName) {
            // The return attribute maps the response element named strMsg onto the return value.
            // Here the message is the result itself, not an out parameter, so the array holds one
            // item.
            object[] results = this.Invoke("UpdateInfo4Draw", new object[] {
                        LanviRexWareProductID,
                        SoftWareSerialCode,
                        DistributorName});
            // A missing message element yields null rather than an exception.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateInfo4DrawAsync(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName) {
            // Forwards with a null userState.
            this.UpdateInfo4DrawAsync(LanviRexWareProductID, SoftWareSerialCode, DistributorName, null);
        }
        
        /// <remarks/>
        public void UpdateInfo4DrawAsync(long LanviRexWareProductID, string SoftWareSerialCode, string DistributorName, object userState) {
            // Creates the callback once and stores it in kk.
            if ((this.kk == null)) {
                this.kk = new System.Threading.SendOrPostCallback(this.OnUpdateInfo4DrawOperationCompleted);
            }
            // Same three arguments in the same order as the synchronous update.
            this.InvokeAsync("UpdateInfo4Draw", new object[] {
                        LanviRexWareProductID,
                        SoftWareSerialCode,
                        DistributorName}, this.kk, userState);
        }
        
        /// <summary>
        /// Completion for UpdateInfo4Draw, raised through mr when set.
        /// </summary>
        private void OnUpdateInfo4DrawOperationCompleted(object e) {
            if ((this.mr != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(e));
                this.mr(this, new UpdateInfo4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ForbidSoftWare", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string ForbidSoftWare(long LanviRexWareProductID) {
            // Takes only the product ID. As with the update, the reply message is read from the
            // strMsg element as the return value.
            object[] results = this.Invoke("ForbidSoftWare", new object[] {
                        LanviRexWareProductID});
            // Index 0 is the message string, and null is possible.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ForbidSoftWareAsync(long LanviRexWareProductID) {
            // Supplies null as the userState and leaves the callback setup to the overload that
            // takes one.
            this.ForbidSoftWareAsync(LanviRexWareProductID, null);
        }
    }
}

#pragma warning restore 1591

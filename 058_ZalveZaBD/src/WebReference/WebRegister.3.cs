/*
 * Client-side SOAP calls to a registration service: changing a phone number, checking registration
 * data, registering, a guide lookup and a trial registration. Each remote operation has three
 * parts. A blocking method calls Invoke and splits the returned object array into a return value
 * and out parameters. An Async overload pair starts InvokeAsync with a completion callback cached
 * in a field. A private completion method wraps the framework's InvokeCompletedEventArgs in an
 * operation-specific args object and calls the matching handler field. Each operation carries the
 * MySoapHeaderValue member as a SOAP header, and blocking calls throw on faults while async calls
 * report them through the Error property.
 */
namespace ZalveZa.BD.WebReference
{
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Invoke serializes ThisPhone and UpdatePhone as wrapped literal XML under the ChangePhone
        /// action and blocks until the reply is decoded. The decoded array puts the return value
        /// first and then the out parameters. No return element name is given, so the bool is read
        /// from the default ChangePhoneResult element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangePhone", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangePhone(string ThisPhone, string UpdatePhone, out string strMsg) {
            // Array positions are matched to this method's in-parameters, so the order here must
            // follow the signature.
            object[] results = this.Invoke("ChangePhone", new object[] {
                        ThisPhone,
                        UpdatePhone});
            // Index 1 is the only out parameter. For example, a reply decoded as { true, "done" }
            // returns true and sets strMsg to "done". Both casts need the reply elements to have
            // exactly these types.
            strMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with no user state, so the completion args carry a null UserState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangePhoneAsync(string ThisPhone, string UpdatePhone) {
            this.ChangePhoneAsync(ThisPhone, UpdatePhone, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangePhoneAsync(string ThisPhone, string UpdatePhone, object userState) {
            // The callback delegate is built on first use and then reused by every later
            // ChangePhone async call on this proxy instance.
            if ((this.jek == null)) {
                this.jek = new System.Threading.SendOrPostCallback(this.OnChangePhoneOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply arrives or fails, jek is posted to the
            // synchronization context captured at this call, so on a UI thread the handler runs on
            // that thread.
            this.InvokeAsync("ChangePhone", new object[] {
                        ThisPhone,
                        UpdatePhone}, this.jek, userState);
        }
        
        /// <summary>
        /// Runs once for each ChangePhone async call that has finished, whether it succeeded,
        /// faulted or was cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnChangePhoneOperationCompleted(object arg) {
            // With no handler attached, the outcome is dropped, including any error.
            if ((this.jgg != null)) {
                // The framework passes InvokeCompletedEventArgs to this callback. Its Results
                // array has the same layout as the one the blocking call unpacks.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are passed through unchanged. A subscriber can
                // therefore tell faults and cancellations from normal replies and match each reply
                // to the userState it supplied.
                this.jgg(this, new ChangePhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute makes the response element strMsg the return value, so the message
        /// text is the result and three identifiers come back as out parameters. Twelve inputs are
        /// sent; the two shorts and the int are written as numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string CheckRegInfo(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // Twelve values are listed in signature order, since Invoke matches them to parameters
            // by position.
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
            // After index 0, the results follow the out parameters in declaration order. For
            // example, { "ok", 12L, 34L, 56L } sets TSUserID to 12, TSFactoryAccountID to 34 and
            // ProductUserFactoryID to 56, and returns "ok". Each unboxing cast needs a boxed long.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts CheckRegInfo with no user state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
            this.CheckRegInfoAsync(TSFactoryAccountName, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
            // The callback is created lazily, as for ChangePhone, but kept in its own field, jel,
            // so CheckRegInfo completions reach only their own handler.
            if ((this.jel == null)) {
                this.jel = new System.Threading.SendOrPostCallback(this.OnCheckRegInfoOperationCompleted);
            }
            // InvokeAsync finds the CheckRegInfo signature by name and matches this array to it by
            // position, so this list must match the blocking call's list value for value.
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
                        CustomerType}, this.jel, userState);
        }
        
        /// <summary>
        /// Delivers a finished CheckRegInfo async call to the jgh handler, if one is attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegInfoOperationCompleted(object arg) {
            // If nothing is attached, the result is ignored.
            if ((this.jgh != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapped Results keep the blocking layout: the strMsg text first, then the
                // three ids.
                this.jgh(this, new CheckRegInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Works like CheckRegInfo, with TSFactoryAccountType added as the second input. The return
        /// value again comes from the strMsg element, and the same three ids follow as out values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Register", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string Register(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
            // Thirteen inputs. TSFactoryAccountType sits at position 1 and moves every later value
            // down by one, so this order must match the signature exactly.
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
            // The extra input does not shift these indices, because the results array holds only
            // the return value and the out parameters; the mapping is the same as in CheckRegInfo.
            TSUserID = ((long)(results[1]));
            TSFactoryAccountID = ((long)(results[2]));
            ProductUserFactoryID = ((long)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts Register with no user state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
            this.RegisterAsync(TSFactoryAccountName, TSFactoryAccountType, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterAsync(string TSFactoryAccountName, short TSFactoryAccountType, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
            // The Register callback is cached in jem on first use.
            if ((this.jem == null)) {
                this.jem = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
            }
            // Must list the same thirteen values, in the same order, as the blocking Register
            // call.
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
                        CustomerType}, this.jem, userState);
        }
        
        /// <summary>
        /// Called for each finished Register async call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRegisterOperationCompleted(object arg) {
            // Without a jgi handler, the outcome is not reported.
            if ((this.jgi != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results still hold the message first and then the three ids.
                this.jgi(this, new RegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here strMsg is an out parameter, not the return element, so the string result comes from
        /// the default CheckRegisterInfoResult element. SoftWareEncryptionType is declared int in
        /// this signature but short in CheckRegInfo and Register; the XML type sent follows each
        /// declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckRegisterInfo(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, out string strMsg) {
            // Six inputs, ids first, in signature order.
            object[] results = this.Invoke("CheckRegisterInfo", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType});
            // For example, a reply decoded as { "A1", "ok" } returns "A1" and sets strMsg to "ok".
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts CheckRegisterInfo with no user state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfoAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType) {
            this.CheckRegisterInfoAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, CustomerType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfoAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, object userState) {
            // The cached callback lives in jen and is built only once.
            if ((this.jen == null)) {
                this.jen = new System.Threading.SendOrPostCallback(this.OnCheckRegisterInfoOperationCompleted);
            }
            // Same six values in the same order as the blocking version.
            this.InvokeAsync("CheckRegisterInfo", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType}, this.jen, userState);
        }
        
        /// <summary>
        /// Passes a finished CheckRegisterInfo async call to the jgj handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegisterInfoOperationCompleted(object arg) {
            // If no handler is set, nothing is reported.
            if ((this.jgj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgj(this, new CheckRegisterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The same inputs as CheckRegisterInfo, plus strSupplierType as the seventh and last
        /// value. The result and the out message are read exactly as for CheckRegisterInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo4Dealer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckRegisterInfo4Dealer(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType, out string strMsg) {
            // strSupplierType must stay at the end of the array to match its place in the
            // signature.
            object[] results = this.Invoke("CheckRegisterInfo4Dealer", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType,
                        strSupplierType});
            // Index 1 is the message, and index 0 is the CheckRegisterInfo4DealerResult text.
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfo4DealerAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType) {
            // Starts the dealer check with no user state.
            this.CheckRegisterInfo4DealerAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, CustomerType, strSupplierType, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfo4DealerAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, string strSupplierType, object userState) {
            // The dealer check uses its own cached callback, jeo.
            if ((this.jeo == null)) {
                this.jeo = new System.Threading.SendOrPostCallback(this.OnCheckRegisterInfo4DealerOperationCompleted);
            }
            // The seven values follow the signature order, ending with strSupplierType.
            this.InvokeAsync("CheckRegisterInfo4Dealer", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        CustomerType,
                        strSupplierType}, this.jeo, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegisterInfo4DealerOperationCompleted(object arg) {
            // The jgk handler receives dealer check completions; with none attached, they are
            // dropped.
            if ((this.jgk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgk(this, new CheckRegisterInfo4DealerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends four inputs and returns a DataTable, which DataTable's own XML serialization
        /// support reads from the response element. IsDealer is sent as a short, and the message
        /// comes back through out strMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo4Guide", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable CheckRegisterInfo4Guide(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer, out string strMsg) {
            // Four inputs, in the order the signature declares them.
            object[] results = this.Invoke("CheckRegisterInfo4Guide", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        IsDealer});
            // Casting a null results[0] gives a null DataTable without throwing, so callers may
            // receive no table even when strMsg is set.
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfo4GuideAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer) {
            // Starts the guide lookup with no user state.
            this.CheckRegisterInfo4GuideAsync(TSUserID, ProductUserFactoryID, SoftWareType, IsDealer, null);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckRegisterInfo4GuideAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, short IsDealer, object userState) {
            // The guide lookup callback is cached in jep after its first use.
            if ((this.jep == null)) {
                this.jep = new System.Threading.SendOrPostCallback(this.OnCheckRegisterInfo4GuideOperationCompleted);
            }
            // Same four values as the blocking call, in the same order.
            this.InvokeAsync("CheckRegisterInfo4Guide", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        IsDealer}, this.jep, userState);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCheckRegisterInfo4GuideOperationCompleted(object arg) {
            // Guide lookup completions go to jgl. Their Results carry the DataTable at index 0 and
            // the message at index 1.
            if ((this.jgl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.jgl(this, new CheckRegisterInfo4GuideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Seven inputs, with FunctionCode sixth and CustomerType last. The string result comes
        /// from the default TryRegister4DrawResult element, and the message comes through out
        /// strMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TryRegister4Draw", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TryRegister4Draw(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, out string strMsg)
        {
            // FunctionCode must sit between SoftWareSerialCode and CustomerType here, because the
            // values are matched by position.
            object[] results = this.Invoke("TryRegister4Draw", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType });
            // Index 1 holds the message and index 0 the returned string, as in the other check
            // calls.
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TryRegister4DrawAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType)
        {
            // Starts the trial registration call with no user state.
            this.TryRegister4DrawAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, FunctionCode, CustomerType, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TryRegister4DrawAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, string FunctionCode, int CustomerType, object userState)
        {
            // The callback field jeq is filled once and reused by later calls.
            if ((this.jeq == null))
            {
                this.jeq = new System.Threading.SendOrPostCallback(this.OnTryRegister4DrawOperationCompleted);
            }
            // Same seven values, in the same order, as the blocking TryRegister4Draw.
            this.InvokeAsync("TryRegister4Draw", new object[] {
                        TSUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SoftWareEncryptionType,
                        SoftWareSerialCode,
                        FunctionCode,
                        CustomerType}, this.jeq, userState);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTryRegister4DrawOperationCompleted(object arg)
        {
            // With no jgm handler attached, the completion is discarded.
            if ((this.jgm != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged, so the subscriber checks
                // Error before reading the results.
                this.jgm(this, new TryRegister4DrawCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

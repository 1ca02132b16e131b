/*
 * Exposes the operations of a purchase-and-registration SOAP web service as typed methods on
 * WebRegister, which extends SoapHttpClientProtocol. Each operation has a blocking method that
 * calls Invoke and unpacks the returned object array. It also has an async overload that forwards
 * a null userState, and a full async overload that caches a SendOrPostCallback in its own field
 * and calls InvokeAsync. When an async call ends, the framework posts to that callback, which
 * wraps the generic InvokeCompletedEventArgs in an operation-specific args object. It then raises
 * that operation's delegate field, if one is attached.
 */
namespace ZalveZa.WebReference
{
	using System.Web.Services;
	using System.ComponentModel;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	using System.Data;

	public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The SoapHeader attribute makes the framework send this class's MySoapHeaderValue member
        /// as a SOAP header with the request. SoapDocumentMethod fixes the action URI, the request
        /// and response namespaces, and wrapped literal encoding. The call blocks until the
        /// response is parsed. A SOAP fault or transport failure comes out of Invoke as an
        /// exception, so neither the return value nor ErrorMsg is produced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddBuyRecord", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string AddBuyRecord(long TSUserID, int SoftWareType, double BuyAmount, int BuyQty, string FunDescription, string SoftWareSerialCode, long ProductUserFactoryID, string CustomerName, string CustomerPhone, string CustomerAddress, long TSInnerUserID, int AgentID, int CustomerType, out string ErrorMsg) {
			// The framework pairs array slots with the method's parameters by position. The
			// thirteen values must therefore stay in declaration order, or values are serialized
			// under the wrong element names.
			object[] results = this.Invoke("AddBuyRecord", new object[] {
						TSUserID,
						SoftWareType,
						BuyAmount,
						BuyQty,
						FunDescription,
						SoftWareSerialCode,
						ProductUserFactoryID,
						CustomerName,
						CustomerPhone,
						CustomerAddress,
						TSInnerUserID,
						AgentID,
						CustomerType});
			// The response array holds the return value at index 0, followed by each out or ref
			// parameter in declaration order. For this two-element response, index 0 is the
			// returned string and index 1 is ErrorMsg.
			ErrorMsg = ((string)(results[1]));
			return ((string)(results[0]));
		}
		
        /// <summary>
        /// Starts the same request with userState null, so a handler cannot tell apart overlapping
        /// calls made through this overload by their state. NoInlining on these methods keeps each
        /// one as its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddBuyRecordAsync(long TSUserID, int SoftWareType, double BuyAmount, int BuyQty, string FunDescription, string SoftWareSerialCode, long ProductUserFactoryID, string CustomerName, string CustomerPhone, string CustomerAddress, long TSInnerUserID, int AgentID, int CustomerType) {
			this.AddBuyRecordAsync(TSUserID, SoftWareType, BuyAmount, BuyQty, FunDescription, SoftWareSerialCode, ProductUserFactoryID, CustomerName, CustomerPhone, CustomerAddress, TSInnerUserID, AgentID, CustomerType, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddBuyRecordAsync(long TSUserID, int SoftWareType, double BuyAmount, int BuyQty, string FunDescription, string SoftWareSerialCode, long ProductUserFactoryID, string CustomerName, string CustomerPhone, string CustomerAddress, long TSInnerUserID, int AgentID, int CustomerType, object userState) {
			// The delegate is created on the first async call and reused afterwards. Every
			// AddBuyRecord async call therefore completes through
			// OnAddBuyRecordOperationCompleted.
			if ((this.jv == null)) {
				this.jv = new System.Threading.SendOrPostCallback(this.OnAddBuyRecordOperationCompleted);
			}
			// InvokeAsync returns at once. The outcome is delivered later through jv, posted to
			// the synchronization context captured when the call began, and userState comes back
			// unchanged in the completion args.
			this.InvokeAsync("AddBuyRecord", new object[] {
						TSUserID,
						SoftWareType,
						BuyAmount,
						BuyQty,
						FunDescription,
						SoftWareSerialCode,
						ProductUserFactoryID,
						CustomerName,
						CustomerPhone,
						CustomerAddress,
						TSInnerUserID,
						AgentID,
						CustomerType}, this.jv, userState);
		}
		
        /// <summary>
        /// Runs after success, failure or cancellation alike. If mc is null, the outcome is
        /// discarded, including any error. Otherwise the raw results, error, cancel flag and
        /// userState are copied into AddBuyRecordCompletedEventArgs, and mc is invoked with this
        /// client as the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAddBuyRecordOperationCompleted(object arg) {
			if ((this.mc != null)) {
				// The cast holds because the framework hands the completion callback an
				// InvokeCompletedEventArgs.
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.mc(this, new AddBuyRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends a whole DataTable as the only request part. DataTable implements IXmlSerializable,
        /// so its schema and rows are written inside the request element. The string result and
        /// ErrorMsg are unpacked the same way as in AddBuyRecord.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddBuyRecordByProduct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string AddBuyRecordByProduct(System.Data.DataTable dtData, out string ErrorMsg) {
			object[] results = this.Invoke("AddBuyRecordByProduct", new object[] {
						dtData});
			// Index 1 is the single out parameter, and index 0 is the return value.
			ErrorMsg = ((string)(results[1]));
			return ((string)(results[0]));
		}
		
        /// <summary>
        /// Forwards with a null userState to the full overload below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddBuyRecordByProductAsync(System.Data.DataTable dtData) {
			this.AddBuyRecordByProductAsync(dtData, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddBuyRecordByProductAsync(System.Data.DataTable dtData, object userState) {
			// jw is filled on first use and reused, tying these calls to
			// OnAddBuyRecordByProductOperationCompleted.
			if ((this.jw == null)) {
				this.jw = new System.Threading.SendOrPostCallback(this.OnAddBuyRecordByProductOperationCompleted);
			}
			this.InvokeAsync("AddBuyRecordByProduct", new object[] {
						dtData}, this.jw, userState);
		}
		
        /// <summary>
        /// Raises md only when something is attached; otherwise the result or error is dropped
        /// without notice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAddBuyRecordByProductOperationCompleted(object arg) {
			if ((this.md != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.md(this, new AddBuyRecordByProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends five values: the software type, user id, record id, amount, and a count passed as
        /// a string rather than a number. The service returns a string, with ErrorMsg as the only
        /// out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBuyRecordByProduct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string UpdateBuyRecordByProduct(int SoftWareType, long TSUserID, long TSBuyRecordID, double BuyAmount, string BuyCountStr, out string ErrorMsg) {
			// The array order must match the parameter order above, because the framework maps
			// slots to parameters by index.
			object[] results = this.Invoke("UpdateBuyRecordByProduct", new object[] {
						SoftWareType,
						TSUserID,
						TSBuyRecordID,
						BuyAmount,
						BuyCountStr});
			// The response is two elements: the returned string at index 0 and ErrorMsg at index
			// 1.
			ErrorMsg = ((string)(results[1]));
			return ((string)(results[0]));
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateBuyRecordByProductAsync(int SoftWareType, long TSUserID, long TSBuyRecordID, double BuyAmount, string BuyCountStr) {
			// Null userState overload; it behaves otherwise like the full async form.
			this.UpdateBuyRecordByProductAsync(SoftWareType, TSUserID, TSBuyRecordID, BuyAmount, BuyCountStr, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateBuyRecordByProductAsync(int SoftWareType, long TSUserID, long TSBuyRecordID, double BuyAmount, string BuyCountStr, object userState) {
			// Caches the completion delegate in jx on the first call.
			if ((this.jx == null)) {
				this.jx = new System.Threading.SendOrPostCallback(this.OnUpdateBuyRecordByProductOperationCompleted);
			}
			this.InvokeAsync("UpdateBuyRecordByProduct", new object[] {
						SoftWareType,
						TSUserID,
						TSBuyRecordID,
						BuyAmount,
						BuyCountStr}, this.jx, userState);
		}
		
        /// <summary>
        /// Builds UpdateBuyRecordByProductCompletedEventArgs from the raw completion data, and only
        /// if me has a subscriber.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnUpdateBuyRecordByProductOperationCompleted(object arg) {
			if ((this.me != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.me(this, new UpdateBuyRecordByProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Takes a single id and has no out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTSProductActivity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetTSProductActivity(long LanviRexWareProductID) {
			object[] results = this.Invoke("GetTSProductActivity", new object[] {
						LanviRexWareProductID});
			// With no out parameters, the response array carries only the return value, so index 0
			// is the whole result.
			return ((string)(results[0]));
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetTSProductActivityAsync(long LanviRexWareProductID) {
			this.GetTSProductActivityAsync(LanviRexWareProductID, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetTSProductActivityAsync(long LanviRexWareProductID, object userState) {
			// jy holds the callback after the first async call, so later calls share one delegate
			// instance.
			if ((this.jy == null)) {
				this.jy = new System.Threading.SendOrPostCallback(this.OnGetTSProductActivityOperationCompleted);
			}
			this.InvokeAsync("GetTSProductActivity", new object[] {
						LanviRexWareProductID}, this.jy, userState);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetTSProductActivityOperationCompleted(object arg) {
			// With no delegate in mf, the completion is ignored.
			if ((this.mf != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.mf(this, new GetTSProductActivityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// The return attribute names the response element TSFactoryAccountID, so the returned long
        /// is read from that element instead of a default result name. ProductUserFactoryID is ref:
        /// its current value goes out with the request and is replaced by the value in the
        /// response.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("TSFactoryAccountID")]
        public long Login(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, ref long ProductUserFactoryID, out long TSUserID, out string strMsg) {
			// ProductUserFactoryID is the last request element because it is both sent and
			// received. The four other inputs precede it in declaration order.
			object[] results = this.Invoke("Login", new object[] {
						TSUserTel,
						TSUserPassWord,
						SoftWareSerialCode,
						SoftWareType,
						CustomerType,
						ProductUserFactoryID});
			// The response is unpacked by position. For the four elements, index 0 is the returned
			// TSFactoryAccountID, 1 the updated ProductUserFactoryID, 2 TSUserID and 3 strMsg. The
			// unboxing casts require each element to arrive as exactly long or string.
			ProductUserFactoryID = ((long)(results[1]));
			TSUserID = ((long)(results[2]));
			strMsg = ((string)(results[3]));
			return ((long)(results[0]));
		}
		
        /// <summary>
        /// Here ProductUserFactoryID is passed by value, so the async form can only send it. The
        /// server's updated value reaches the caller only inside the results array given to
        /// LoginCompletedEventArgs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID) {
			this.LoginAsync(TSUserTel, TSUserPassWord, SoftWareSerialCode, SoftWareType, CustomerType, ProductUserFactoryID, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoginAsync(string TSUserTel, string TSUserPassWord, string SoftWareSerialCode, short SoftWareType, int CustomerType, long ProductUserFactoryID, object userState) {
			// jz is created once and binds every Login async call to OnLoginOperationCompleted.
			if ((this.jz == null)) {
				this.jz = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
			}
			this.InvokeAsync("Login", new object[] {
						TSUserTel,
						TSUserPassWord,
						SoftWareSerialCode,
						SoftWareType,
						CustomerType,
						ProductUserFactoryID}, this.jz, userState);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnLoginOperationCompleted(object arg) {
			// Raises mg with LoginCompletedEventArgs built from the raw results, error, cancel
			// flag and userState. Nothing happens when mg is null.
			if ((this.mg != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.mg(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends twelve registration values and returns a string whose response element is named
        /// strMsg by the return attribute. Three ids come back as out parameters.
        /// SoftWareEncryptionType and SoftWareType are short here, so values outside the short
        /// range cannot be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("strMsg")]
        public string CheckRegInfo(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, out long TSUserID, out long TSFactoryAccountID, out long ProductUserFactoryID) {
			// The order of these twelve slots is the contract with the service; inserting or
			// moving one shifts every later value onto the wrong parameter.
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
			// Response layout: index 0 is the strMsg string, then TSUserID at 1,
			// TSFactoryAccountID at 2 and ProductUserFactoryID at 3, following the order the out
			// parameters are declared.
			TSUserID = ((long)(results[1]));
			TSFactoryAccountID = ((long)(results[2]));
			ProductUserFactoryID = ((long)(results[3]));
			return ((string)(results[0]));
		}
		
        /// <summary>
        /// Null userState forwarding overload for the registration check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType) {
			this.CheckRegInfoAsync(TSFactoryAccountName, TSFAE_Tel, TSFAE_Address, TSFactoryRegisterMan, TSUserTel, YQcode, TSUserName, TSUserPassWord, SoftWareSerialCode, SoftWareEncryptionType, SoftWareType, CustomerType, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckRegInfoAsync(string TSFactoryAccountName, string TSFAE_Tel, string TSFAE_Address, string TSFactoryRegisterMan, string TSUserTel, string YQcode, string TSUserName, string TSUserPassWord, string SoftWareSerialCode, short SoftWareEncryptionType, short SoftWareType, int CustomerType, object userState) {
			// ka caches the completion delegate so repeated calls do not allocate a new one.
			if ((this.ka == null)) {
				this.ka = new System.Threading.SendOrPostCallback(this.OnCheckRegInfoOperationCompleted);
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
						CustomerType}, this.ka, userState);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCheckRegInfoOperationCompleted(object arg) {
			// Forwards the completion to mh as CheckRegInfoCompletedEventArgs when a handler is
			// attached, and drops it otherwise.
			if ((this.mh != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.mh(this, new CheckRegInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Returns a bool taken from index 0. The message comes back in strMsg at index 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangePhone", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool ChangePhone(string ThisPhone, string UpdatePhone, out string strMsg) {
			object[] results = this.Invoke("ChangePhone", new object[] {
						ThisPhone,
						UpdatePhone});
			// The message is read before the flag is returned. Both come from the same response,
			// so the order of these two statements does not matter.
			strMsg = ((string)(results[1]));
			return ((bool)(results[0]));
		}
		
        /// <summary>
        /// Null userState overload for the phone change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ChangePhoneAsync(string ThisPhone, string UpdatePhone) {
			this.ChangePhoneAsync(ThisPhone, UpdatePhone, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ChangePhoneAsync(string ThisPhone, string UpdatePhone, object userState) {
			// kb is filled on first use and ties every ChangePhone async call to
			// OnChangePhoneOperationCompleted.
			if ((this.kb == null)) {
				this.kb = new System.Threading.SendOrPostCallback(this.OnChangePhoneOperationCompleted);
			}
			this.InvokeAsync("ChangePhone", new object[] {
						ThisPhone,
						UpdatePhone}, this.kb, userState);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnChangePhoneOperationCompleted(object arg) {
			// Only an attached mi receives ChangePhoneCompletedEventArgs; otherwise the outcome is
			// lost.
			if ((this.mi != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.mi(this, new ChangePhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends eight values and returns a string, with strMsg as the one out parameter at index
        /// 1. SoftWareEncryptionType is an int here, unlike the short used by CheckRegInfo, so the
        /// two calls are not interchangeable at the type level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string CheckRegisterInfo(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, long AgentID, string strFollowName, out string strMsg) {
			// Slots follow declaration order, ending with AgentID as a long and strFollowName.
			object[] results = this.Invoke("CheckRegisterInfo", new object[] {
						TSUserID,
						ProductUserFactoryID,
						SoftWareType,
						SoftWareEncryptionType,
						SoftWareSerialCode,
						CustomerType,
						AgentID,
						strFollowName});
			strMsg = ((string)(results[1]));
			return ((string)(results[0]));
		}
		
        /// <summary>
        /// Forwards to the full overload with a null userState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckRegisterInfoAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, long AgentID, string strFollowName) {
			this.CheckRegisterInfoAsync(TSUserID, ProductUserFactoryID, SoftWareType, SoftWareEncryptionType, SoftWareSerialCode, CustomerType, AgentID, strFollowName, null);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckRegisterInfoAsync(long TSUserID, long ProductUserFactoryID, short SoftWareType, int SoftWareEncryptionType, string SoftWareSerialCode, int CustomerType, long AgentID, string strFollowName, object userState) {
			// The callback cached in kc is bound to oq, so completion of every CheckRegisterInfo
			// async call is routed through oq.
			if ((this.kc == null)) {
				this.kc = new System.Threading.SendOrPostCallback(this.oq);
			}
			// As with the other async calls, this returns immediately, and userState is handed
			// back unchanged when kc is invoked.
			this.InvokeAsync("CheckRegisterInfo", new object[] {
						TSUserID,
						ProductUserFactoryID,
						SoftWareType,
						SoftWareEncryptionType,
						SoftWareSerialCode,
						CustomerType,
						AgentID,
						strFollowName}, this.kc, userState);
		}
	}
}

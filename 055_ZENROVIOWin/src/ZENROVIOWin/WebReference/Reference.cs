namespace ZENROVIOWin.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeRegisterCompleted(object handler, object sender, object args) {
            ((RegisterCompletedEventHandler)handler).Invoke(sender, (RegisterCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetUserInfoCompleted(object handler, object sender, object args) {
            ((GetUserInfoCompletedEventHandler)handler).Invoke(sender, (GetUserInfoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeBuyedEncryptionCompleted(object handler, object sender, object args) {
            ((BuyedEncryptionCompletedEventHandler)handler).Invoke(sender, (BuyedEncryptionCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeBuyedEncryptionDeadLineCompleted(object handler, object sender, object args) {
            ((BuyedEncryption_DeadLineCompletedEventHandler)handler).Invoke(sender, (BuyedEncryption_DeadLineCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeReadEncryptionCompleted(object handler, object sender, object args) {
            ((ReadEncryptionCompletedEventHandler)handler).Invoke(sender, (ReadEncryptionCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeTryRegister4DrawCompleted(object handler, object sender, object args) {
            ((TryRegister4DrawCompletedEventHandler)handler).Invoke(sender, (TryRegister4DrawCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeTryRegister4SampleCompleted(object handler, object sender, object args) {
            ((TryRegister4SampleCompletedEventHandler)handler).Invoke(sender, (TryRegister4SampleCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetEncryptionTxtCompleted(object handler, object sender, object args) {
            ((GetEncryptionTxtCompletedEventHandler)handler).Invoke(sender, (GetEncryptionTxtCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetMobliePhoneValidateCodeCompleted(object handler, object sender, object args) {
            ((GetMobliePhoneValidateCodeCompletedEventHandler)handler).Invoke(sender, (GetMobliePhoneValidateCodeCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeChangeOldCompleted(object handler, object sender, object args) {
            ((ChangeOldCompletedEventHandler)handler).Invoke(sender, (ChangeOldCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeUpdateIsChangeCompleted(object handler, object sender, object args) {
            ((UpdateIsChangeCompletedEventHandler)handler).Invoke(sender, (UpdateIsChangeCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeExitLoginCompleted(object handler, object sender, object args) {
            ((ExitLoginCompletedEventHandler)handler).Invoke(sender, (ExitLoginCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetTSFactoryInfoCompleted(object handler, object sender, object args) {
            ((GetTSFactoryInfoCompletedEventHandler)handler).Invoke(sender, (GetTSFactoryInfoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeRegisterNewUserCompleted(object handler, object sender, object args) {
            ((RegisterNewUserCompletedEventHandler)handler).Invoke(sender, (RegisterNewUserCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeInsertLanviRexAutoUpdateLogCompleted(object handler, object sender, object args) {
            ((InsertLanviRexAutoUpdateLogCompletedEventHandler)handler).Invoke(sender, (InsertLanviRexAutoUpdateLogCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeInsertLanviRexUsedLogCompleted(object handler, object sender, object args) {
            ((InsertLanviRexUsedLogCompletedEventHandler)handler).Invoke(sender, (InsertLanviRexUsedLogCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeInsertLanviRexUsedLogNewCompleted(object handler, object sender, object args) {
            ((InsertLanviRexUsedLogNewCompletedEventHandler)handler).Invoke(sender, (InsertLanviRexUsedLogNewCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeUpdateTSUserPWCompleted(object handler, object sender, object args) {
            ((UpdateTSUserPWCompletedEventHandler)handler).Invoke(sender, (UpdateTSUserPWCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetMTCustomerIDCompleted(object handler, object sender, object args) {
            ((GetMTCustomerIDCompletedEventHandler)handler).Invoke(sender, (GetMTCustomerIDCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokePreGenEncryptionTxtCompleted(object handler, object sender, object args) {
            ((PreGenEncryptionTxtCompletedEventHandler)handler).Invoke(sender, (PreGenEncryptionTxtCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetSoftWareFunlistCompleted(object handler, object sender, object args) {
            ((GetSoftWareFunlistCompletedEventHandler)handler).Invoke(sender, (GetSoftWareFunlistCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetProFunListInfoCompleted(object handler, object sender, object args) {
            ((GetProFunListInfoCompletedEventHandler)handler).Invoke(sender, (GetProFunListInfoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetFactoryFunctionRegCompleted(object handler, object sender, object args) {
            ((GetFactoryFunctionRegCompletedEventHandler)handler).Invoke(sender, (GetFactoryFunctionRegCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetFunctionRegCompleted(object handler, object sender, object args) {
            ((GetFunctionRegCompletedEventHandler)handler).Invoke(sender, (GetFunctionRegCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetProReg4TableNameCompleted(object handler, object sender, object args) {
            ((GetProReg4TableNameCompletedEventHandler)handler).Invoke(sender, (GetProReg4TableNameCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetRegCodeCompleted(object handler, object sender, object args) {
            ((GetRegCodeCompletedEventHandler)handler).Invoke(sender, (GetRegCodeCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeOnloadBuyRecordsDataCompleted(object handler, object sender, object args) {
            ((OnloadBuyRecordsDataCompletedEventHandler)handler).Invoke(sender, (OnloadBuyRecordsDataCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeUpdateBuyStatusCompleted(object handler, object sender, object args) {
            ((UpdateBuyStatusCompletedEventHandler)handler).Invoke(sender, (UpdateBuyStatusCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetFactoryCustomerCompleted(object handler, object sender, object args) {
            ((GetFactoryCustomerCompletedEventHandler)handler).Invoke(sender, (GetFactoryCustomerCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetTSBuyRecordCompleted(object handler, object sender, object args) {
            ((GetTSBuyRecordCompletedEventHandler)handler).Invoke(sender, (GetTSBuyRecordCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeAddTSProductFunctionRegCompleted(object handler, object sender, object args) {
            ((AddTSProductFunctionRegCompletedEventHandler)handler).Invoke(sender, (AddTSProductFunctionRegCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeAddProductInfo4Completed(object handler, object sender, object args) {
            ((AddProductInfo4CompletedEventHandler)handler).Invoke(sender, (AddProductInfo4CompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetLanviRexWareTypeInfoCompleted(object handler, object sender, object args) {
            ((GetLanviRexWareTypeInfoCompletedEventHandler)handler).Invoke(sender, (GetLanviRexWareTypeInfoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeVerifySoftWareIsForbidCompleted(object handler, object sender, object args) {
            ((VerifySoftWareIsForbidCompletedEventHandler)handler).Invoke(sender, (VerifySoftWareIsForbidCompletedEventArgs)args);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeSaveTSFactoryOrderStatisticsCompleted(object handler, object sender, object args) {
            ((SaveTSFactoryOrderStatisticsCompletedEventHandler)handler).Invoke(sender, (SaveTSFactoryOrderStatisticsCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeCheckHasOrderFunctionCompleted(object handler, object sender, object args) {
            ((CheckHasOrderFunctionCompletedEventHandler)handler).Invoke(sender, (CheckHasOrderFunctionCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeCheckOrderFunctionCompleted(object handler, object sender, object args) {
            ((CheckOrderFunctionCompletedEventHandler)handler).Invoke(sender, (CheckOrderFunctionCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetAgentInfoCompleted(object handler, object sender, object args) {
            ((GetAgentInfoCompletedEventHandler)handler).Invoke(sender, (GetAgentInfoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeMergeFactoryCompleted(object handler, object sender, object args) {
            ((MergeFactoryCompletedEventHandler)handler).Invoke(sender, (MergeFactoryCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeAddBuyRecordCompleted(object handler, object sender, object args) {
            ((AddBuyRecordCompletedEventHandler)handler).Invoke(sender, (AddBuyRecordCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeAddBuyRecordByProductCompleted(object handler, object sender, object args) {
            ((AddBuyRecordByProductCompletedEventHandler)handler).Invoke(sender, (AddBuyRecordByProductCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeUpdateBuyRecordByProductCompleted(object handler, object sender, object args) {
            ((UpdateBuyRecordByProductCompletedEventHandler)handler).Invoke(sender, (UpdateBuyRecordByProductCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetTSProductActivityCompleted(object handler, object sender, object args) {
            ((GetTSProductActivityCompletedEventHandler)handler).Invoke(sender, (GetTSProductActivityCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeUploadRegSerialFileCompleted(object handler, object sender, object args) {
            ((UploadRegSerialFileCompletedEventHandler)handler).Invoke(sender, (UploadRegSerialFileCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeSaveSoftWareSerialCodeCompleted(object handler, object sender, object args) {
            ((SaveSoftWareSerialCodeCompletedEventHandler)handler).Invoke(sender, (SaveSoftWareSerialCodeCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetRegBySoftWareCompleted(object handler, object sender, object args) {
            ((GetRegBySoftWareCompletedEventHandler)handler).Invoke(sender, (GetRegBySoftWareCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetRegVersionNoCompleted(object handler, object sender, object args) {
            ((GetRegVersionNoCompletedEventHandler)handler).Invoke(sender, (GetRegVersionNoCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeCheckHasLinkCompleted(object handler, object sender, object args) {
            ((CheckHasLinkCompletedEventHandler)handler).Invoke(sender, (CheckHasLinkCompletedEventArgs)args);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeVerifySpecialSourceVersionCommonCompleted(object handler, object sender, object args) {
            ((VerifySpecialSourceVersion_CommonCompletedEventHandler)handler).Invoke(sender, (VerifySpecialSourceVersion_CommonCompletedEventArgs)args);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeGetSpecialSourceUrlCommonCompleted(object handler, object sender, object args) {
            ((GetSpecialSourceUrl_CommonCompletedEventHandler)handler).Invoke(sender, (GetSpecialSourceUrl_CommonCompletedEventArgs)args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CancelClientAsync(object client, object userState) {
            ((WebRegister)client).CancelAsync(userState);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right) {
            return (string)left == (string)right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetUriPort(object uri) {
            return ((System.Uri)uri).Port;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUriHost(object uri) {
            return ((System.Uri)uri).Host;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object strA, object strB, System.StringComparison comparison) {
            return string.Compare((string)strA, (string)strB, comparison);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string userNameField;
        
        private string passWordField;
        
        private string signatureField;
        
        private System.Xml.XmlAttribute[] anyAttrField;

        public string UserName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.userNameField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.userNameField = value;
            }
        }

        public string PassWord {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.passWordField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.passWordField = value;
            }
        }

        public string Signature {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.signatureField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.signatureField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.anyAttrField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.anyAttrField = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MySoapHeader() {
            InitializeRuntime();
            rc(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            l.z.chi();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public long Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((long)(this.results[0]));
            }
        }

        public long ProductUserFactoryID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((long)(this.results[1]));
            }
        }

        public long TSUserID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((long)(this.results[2]));
            }
        }

        public string strMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[3]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((LoginCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangePhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal ChangePhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((bool)(this.results[0]));
            }
        }

        public string strMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[1]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((ChangePhoneCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckRegisterInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal CheckRegisterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[0]));
            }
        }

        public string strMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[1]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((CheckRegisterInfoCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckPhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal CheckPhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((bool)(this.results[0]));
            }
        }

        public string strMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[1]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((CheckPhoneCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckRegisterInfo4DealerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal CheckRegisterInfo4DealerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[0]));
            }
        }

        public string strMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((string)(this.results[1]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((CheckRegisterInfo4DealerCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryInfo4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal QueryInfo4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                RaiseIfFailed(this);
                return ((System.Data.DataTable)(this.results[0]));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseIfFailed(object args) {
            ((QueryInfo4DrawCompletedEventArgs)args).RaiseExceptionIfNecessary();
        }
    }
}

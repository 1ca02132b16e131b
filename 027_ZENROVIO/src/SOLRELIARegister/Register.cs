namespace ZENROVIO.SOLRELIARegister {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeCheckRegisterInfoCompleted(object handler, object sender, object args) {
            ((CheckRegisterInfoCompletedEventHandler)(handler)).Invoke(sender, ((CheckRegisterInfoCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeCheckRegisterInfo4DealerCompleted(object handler, object sender, object args) {
            ((CheckRegisterInfo4DealerCompletedEventHandler)(handler)).Invoke(sender, ((CheckRegisterInfo4DealerCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeCheckRegisterInfo4GuideCompleted(object handler, object sender, object args) {
            ((CheckRegisterInfo4GuideCompletedEventHandler)(handler)).Invoke(sender, ((CheckRegisterInfo4GuideCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeTryRegister4DrawCompleted(object handler, object sender, object args) {
            ((TryRegister4DrawCompletedEventHandler)(handler)).Invoke(sender, ((TryRegister4DrawCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeChangeOldCompleted(object handler, object sender, object args) {
            ((ChangeOldCompletedEventHandler)(handler)).Invoke(sender, ((ChangeOldCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeUpdateIsChangeCompleted(object handler, object sender, object args) {
            ((UpdateIsChangeCompletedEventHandler)(handler)).Invoke(sender, ((UpdateIsChangeCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeExitLoginCompleted(object handler, object sender, object args) {
            ((ExitLoginCompletedEventHandler)(handler)).Invoke(sender, ((ExitLoginCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetTSFactoryInfoCompleted(object handler, object sender, object args) {
            ((GetTSFactoryInfoCompletedEventHandler)(handler)).Invoke(sender, ((GetTSFactoryInfoCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeRegisterNewUserCompleted(object handler, object sender, object args) {
            ((RegisterNewUserCompletedEventHandler)(handler)).Invoke(sender, ((RegisterNewUserCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeInsertLanviRexAutoUpdateLogCompleted(object handler, object sender, object args) {
            ((InsertLanviRexAutoUpdateLogCompletedEventHandler)(handler)).Invoke(sender, ((InsertLanviRexAutoUpdateLogCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeInsertLanviRexUsedLogCompleted(object handler, object sender, object args) {
            ((InsertLanviRexUsedLogCompletedEventHandler)(handler)).Invoke(sender, ((InsertLanviRexUsedLogCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeInsertLanviRexUsedLogNewCompleted(object handler, object sender, object args) {
            ((InsertLanviRexUsedLogNewCompletedEventHandler)(handler)).Invoke(sender, ((InsertLanviRexUsedLogNewCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetMTCustomerIDCompleted(object handler, object sender, object args) {
            ((GetMTCustomerIDCompletedEventHandler)(handler)).Invoke(sender, ((GetMTCustomerIDCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokePreGenEncryptionTxtCompleted(object handler, object sender, object args) {
            ((PreGenEncryptionTxtCompletedEventHandler)(handler)).Invoke(sender, ((PreGenEncryptionTxtCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetSoftWareFunlistCompleted(object handler, object sender, object args) {
            ((GetSoftWareFunlistCompletedEventHandler)(handler)).Invoke(sender, ((GetSoftWareFunlistCompletedEventArgs)(args)));
        }
        
        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetProFunListInfoCompleted(object handler, object sender, object args) {
            ((GetProFunListInfoCompletedEventHandler)(handler)).Invoke(sender, ((GetProFunListInfoCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetFactoryFunctionRegCompleted(object handler, object sender, object args) {
            ((GetFactoryFunctionRegCompletedEventHandler)(handler)).Invoke(sender, ((GetFactoryFunctionRegCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetFunctionRegCompleted(object handler, object sender, object args) {
            ((GetFunctionRegCompletedEventHandler)(handler)).Invoke(sender, ((GetFunctionRegCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetProReg4TableNameCompleted(object handler, object sender, object args) {
            ((GetProReg4TableNameCompletedEventHandler)(handler)).Invoke(sender, ((GetProReg4TableNameCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetRegCodeCompleted(object handler, object sender, object args) {
            ((GetRegCodeCompletedEventHandler)(handler)).Invoke(sender, ((GetRegCodeCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeOnloadBuyRecordsDataCompleted(object handler, object sender, object args) {
            ((OnloadBuyRecordsDataCompletedEventHandler)(handler)).Invoke(sender, ((OnloadBuyRecordsDataCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeUpdateBuyStatusCompleted(object handler, object sender, object args) {
            ((UpdateBuyStatusCompletedEventHandler)(handler)).Invoke(sender, ((UpdateBuyStatusCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetFactoryCustomerCompleted(object handler, object sender, object args) {
            ((GetFactoryCustomerCompletedEventHandler)(handler)).Invoke(sender, ((GetFactoryCustomerCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetTSBuyRecordCompleted(object handler, object sender, object args) {
            ((GetTSBuyRecordCompletedEventHandler)(handler)).Invoke(sender, ((GetTSBuyRecordCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeAddTSProductFunctionRegCompleted(object handler, object sender, object args) {
            ((AddTSProductFunctionRegCompletedEventHandler)(handler)).Invoke(sender, ((AddTSProductFunctionRegCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeAddProductInfo4Completed(object handler, object sender, object args) {
            ((AddProductInfo4CompletedEventHandler)(handler)).Invoke(sender, ((AddProductInfo4CompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeGetLanviRexWareTypeInfoCompleted(object handler, object sender, object args) {
            ((GetLanviRexWareTypeInfoCompletedEventHandler)(handler)).Invoke(sender, ((GetLanviRexWareTypeInfoCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeVerifySoftWareIsForbidCompleted(object handler, object sender, object args) {
            ((VerifySoftWareIsForbidCompletedEventHandler)(handler)).Invoke(sender, ((VerifySoftWareIsForbidCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeQueryInfo4DrawCompleted(object handler, object sender, object args) {
            ((QueryInfo4DrawCompletedEventHandler)(handler)).Invoke(sender, ((QueryInfo4DrawCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeQueryDistributorInfoByIDCompleted(object handler, object sender, object args) {
            ((QueryDistributorInfoByIDCompletedEventHandler)(handler)).Invoke(sender, ((QueryDistributorInfoByIDCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeQueryDistributorInfoCompleted(object handler, object sender, object args) {
            ((QueryDistributorInfoCompletedEventHandler)(handler)).Invoke(sender, ((QueryDistributorInfoCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeInsertInfo4DrawCompleted(object handler, object sender, object args) {
            ((InsertInfo4DrawCompletedEventHandler)(handler)).Invoke(sender, ((InsertInfo4DrawCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeUpdateInfo4DrawCompleted(object handler, object sender, object args) {
            ((UpdateInfo4DrawCompletedEventHandler)(handler)).Invoke(sender, ((UpdateInfo4DrawCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeForbidSoftWareCompleted(object handler, object sender, object args) {
            ((ForbidSoftWareCompletedEventHandler)(handler)).Invoke(sender, ((ForbidSoftWareCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeUnForbidSoftWareCompleted(object handler, object sender, object args) {
            ((UnForbidSoftWareCompletedEventHandler)(handler)).Invoke(sender, ((UnForbidSoftWareCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeUpdateTSUserPWCompleted(object handler, object sender, object args) {
            ((UpdateTSUserPWCompletedEventHandler)(handler)).Invoke(sender, ((UpdateTSUserPWCompletedEventArgs)(args)));
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
        internal static void InvokeSaveTSFactoryOrderStatisticsCompleted(object handler, object sender, object args) {
            ((SaveTSFactoryOrderStatisticsCompletedEventHandler)(handler)).Invoke(sender, ((SaveTSFactoryOrderStatisticsCompletedEventArgs)(args)));
        }

        internal static void InvokeCancelAsync(object client, object userState) {
            ((WebRegister)(client)).CancelAsync(userState);
        }

        internal static bool StringsEqual(object left, object right) {
            return ((string)(left)) == ((string)(right));
        }

        internal static int GetUriPort(object uri) {
            return ((System.Uri)(uri)).Port;
        }

        internal static object GetUriHost(object uri) {
            return ((System.Uri)(uri)).Host;
        }

        internal static int CompareStrings(object strA, object strB, System.StringComparison comparisonType) {
            return string.Compare(((string)(strA)), ((string)(strB)), comparisonType);
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    public class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string userNameField;

        private string passWordField;

        private string signatureField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string UserName {
            get {
                return userNameField;
            }
            set {
                userNameField = value;
            }
        }
        
        public string PassWord {
            get {
                return passWordField;
            }
            set {
                passWordField = value;
            }
        }

        public string Signature {
            get {
                return signatureField;
            }
            set {
                signatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return anyAttrField;
            }
            set {
                anyAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
        
        public long TSFactoryAccountID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[1]));
            }
        }
        
        public long TSUserID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[2]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BuyedEncryptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadEncryptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetEncryptionTxtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMobliePhoneValidateCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ValidateCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
        
        public long ProductUserFactoryID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[1]));
            }
        }
        
        public long TSUserID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[2]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckPhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChangePhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string strMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}

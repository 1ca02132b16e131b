namespace ZalveZa.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebRegisterSoap", Namespace="http://tempuri.org/")]
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private MySoapHeader mySoapHeaderField;
        
        private System.Threading.SendOrPostCallback GetUserInfoOperationCompleted;

        private System.Threading.SendOrPostCallback BuyedEncryptionOperationCompleted;

        private System.Threading.SendOrPostCallback BuyedEncryption_DeadLineOperationCompleted;

        private System.Threading.SendOrPostCallback ReadEncryptionOperationCompleted;

        private System.Threading.SendOrPostCallback RegisterOperationCompleted;

        private System.Threading.SendOrPostCallback TryRegister4DrawOperationCompleted;

        private System.Threading.SendOrPostCallback TryRegister4SampleOperationCompleted;

        private System.Threading.SendOrPostCallback GetEncryptionTxtOperationCompleted;

        private System.Threading.SendOrPostCallback GetMobliePhoneValidateCodeOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegInfo_AgentOperationCompleted;

        private System.Threading.SendOrPostCallback ChangeOldOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateIsChangeOperationCompleted;

        private System.Threading.SendOrPostCallback ExitLoginOperationCompleted;

        private System.Threading.SendOrPostCallback GetTSFactoryInfoOperationCompleted;

        private System.Threading.SendOrPostCallback RegisterNewUserOperationCompleted;

        private System.Threading.SendOrPostCallback InsertLanviRexAutoUpdateLogOperationCompleted;

        private System.Threading.SendOrPostCallback InsertLanviRexUsedLogOperationCompleted;

        private System.Threading.SendOrPostCallback InsertLanviRexUsedLogNewOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateTSUserPWOperationCompleted;

        private System.Threading.SendOrPostCallback GetMTCustomerIDOperationCompleted;

        private System.Threading.SendOrPostCallback PreGenEncryptionTxtOperationCompleted;

        private System.Threading.SendOrPostCallback GetSoftWareFunlistOperationCompleted;

        private System.Threading.SendOrPostCallback GetProFunListInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetFactoryFunctionRegOperationCompleted;

        private System.Threading.SendOrPostCallback GetFunctionRegOperationCompleted;

        private System.Threading.SendOrPostCallback GetProReg4TableNameOperationCompleted;

        private System.Threading.SendOrPostCallback GetRegCodeOperationCompleted;

        private System.Threading.SendOrPostCallback OnloadBuyRecordsDataOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateBuyStatusOperationCompleted;

        private System.Threading.SendOrPostCallback GetFactoryCustomerOperationCompleted;

        private System.Threading.SendOrPostCallback GetTSBuyRecordOperationCompleted;

        private System.Threading.SendOrPostCallback AddTSProductFunctionRegOperationCompleted;

        private System.Threading.SendOrPostCallback AddProductInfo4OperationCompleted;

        private System.Threading.SendOrPostCallback GetLanviRexWareTypeInfoOperationCompleted;

        private System.Threading.SendOrPostCallback VerifySoftWareIsForbidOperationCompleted;

        private System.Threading.SendOrPostCallback SaveTSFactoryOrderStatisticsOperationCompleted;

        private System.Threading.SendOrPostCallback CheckHasOrderFunctionOperationCompleted;

        private System.Threading.SendOrPostCallback CheckOrderFunctionOperationCompleted;

        private System.Threading.SendOrPostCallback GetAgentInfoOperationCompleted;

        private System.Threading.SendOrPostCallback MergeFactoryOperationCompleted;

        private System.Threading.SendOrPostCallback AddBuyRecordOperationCompleted;

        private System.Threading.SendOrPostCallback AddBuyRecordByProductOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateBuyRecordByProductOperationCompleted;

        private System.Threading.SendOrPostCallback GetTSProductActivityOperationCompleted;

        private System.Threading.SendOrPostCallback LoginOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegInfoOperationCompleted;

        private System.Threading.SendOrPostCallback ChangePhoneOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegisterInfoOperationCompleted;

        private System.Threading.SendOrPostCallback CheckPhoneOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegisterInfo4GuideOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegisterInfo4DealerOperationCompleted;

        private System.Threading.SendOrPostCallback QueryInfo4DrawOperationCompleted;

        private System.Threading.SendOrPostCallback QueryDistributorInfoByIDOperationCompleted;

        private System.Threading.SendOrPostCallback QueryDistributorInfoOperationCompleted;

        private System.Threading.SendOrPostCallback InsertInfo4DrawOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateInfo4DrawOperationCompleted;

        private System.Threading.SendOrPostCallback ForbidSoftWareOperationCompleted;

        private System.Threading.SendOrPostCallback UnForbidSoftWareOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WebRegister() {
            this.Url = global::ZalveZa.Properties.Settings.Default.ZalveZa_WebReference_WebRegister;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public MySoapHeader MySoapHeaderValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.mySoapHeaderField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.mySoapHeaderField = value;
            }
        }

        public new string Url {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return base.Url;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return base.UseDefaultCredentials;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetUserInfoCompletedEventHandler GetUserInfoCompleted;
        
        public event BuyedEncryptionCompletedEventHandler BuyedEncryptionCompleted;
        
        public event BuyedEncryption_DeadLineCompletedEventHandler BuyedEncryption_DeadLineCompleted;
        
        public event ReadEncryptionCompletedEventHandler ReadEncryptionCompleted;
        
        public event RegisterCompletedEventHandler RegisterCompleted;
        
        public event TryRegister4DrawCompletedEventHandler TryRegister4DrawCompleted;
    }
}

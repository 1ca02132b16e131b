namespace ZENROVIOWin.WebReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebRegisterSoap", Namespace="http://tempuri.org/")]
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private MySoapHeader mySoapHeaderValueField;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePhoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegisterInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPhoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegisterInfo4DealerOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryInfo4DrawOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDistributorInfoByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDistributorInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertInfo4DrawOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateInfo4DrawOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForbidSoftWareOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnForbidSoftWareOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegInfo_AgentOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckRegInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuyedEncryptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback BuyedEncryption_DeadLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadEncryptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TryRegister4DrawOperationCompleted;
        
        private System.Threading.SendOrPostCallback TryRegister4SampleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEncryptionTxtOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMobliePhoneValidateCodeOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback UploadRegSerialFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSoftWareSerialCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegBySoftWareOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRegVersionNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckHasLinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifySpecialSourceVersion_CommonOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialSourceUrl_CommonOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WebRegister() {
            this.Url = ((string)(CYSAREX.Helpers.DB.GetComponentConnectionStr()));
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public MySoapHeader MySoapHeaderValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.mySoapHeaderValueField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.mySoapHeaderValueField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event ChangePhoneCompletedEventHandler ChangePhoneCompleted;

        /// <remarks/>
        public event CheckRegisterInfoCompletedEventHandler CheckRegisterInfoCompleted;
        
        /// <remarks/>
        public event CheckPhoneCompletedEventHandler CheckPhoneCompleted;
        
        /// <remarks/>
        public event CheckRegisterInfo4DealerCompletedEventHandler CheckRegisterInfo4DealerCompleted;
    }
}

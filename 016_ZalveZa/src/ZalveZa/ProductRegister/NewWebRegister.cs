namespace ZalveZa.ProductRegister {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NewWebRegisterSoap", Namespace="http://tempuri.org/")]
    public partial class NewWebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private MySoapHeader mySoapHeaderValueField;

        private System.Threading.SendOrPostCallback LoginInOperationCompleted;

        private System.Threading.SendOrPostCallback LoginInOnShopOperationCompleted;

        private System.Threading.SendOrPostCallback VerifyModuleTimeOperationCompleted;

        private System.Threading.SendOrPostCallback CheckIsForceUpgradeOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebConnectionOperationCompleted;

        private System.Threading.SendOrPostCallback InsertLanviRexUsedLogNewOperationCompleted;

        private System.Threading.SendOrPostCallback ChangePhoneOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegisterInfo4DealerOperationCompleted;

        private System.Threading.SendOrPostCallback CheckRegInfo_AgentOperationCompleted;

        private System.Threading.SendOrPostCallback GetUserInfoOperationCompleted;

        private System.Threading.SendOrPostCallback GetTSFactoryIDOperationCompleted;

        private System.Threading.SendOrPostCallback SubmitAddPayOrderOperationCompleted;

        private System.Threading.SendOrPostCallback TryRegister4DrawOperationCompleted;

        private System.Threading.SendOrPostCallback GetEncryptionTxt_NewOperationCompleted;

        private System.Threading.SendOrPostCallback GetMobliePhoneValidateCodeOperationCompleted;

        private System.Threading.SendOrPostCallback GetEmailValidateCodeOperationCompleted;

        private System.Threading.SendOrPostCallback ChangeOld_NewOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateIsChangeOperationCompleted;

        private System.Threading.SendOrPostCallback ExitLoginOperationCompleted;

        private System.Threading.SendOrPostCallback VerifySoftWareIsForbidOperationCompleted;

        private System.Threading.SendOrPostCallback AddBuyRecordOperationCompleted;

        private System.Threading.SendOrPostCallback AddBuyRecordByProductOperationCompleted;

        private System.Threading.SendOrPostCallback AddBuyRecordByProduct_AppOperationCompleted;

        private System.Threading.SendOrPostCallback GetTSProductActivityOperationCompleted;

        private System.Threading.SendOrPostCallback SaveSoftWareSerialCodeOperationCompleted;

        private System.Threading.SendOrPostCallback GetRegBySoftWareOperationCompleted;

        private System.Threading.SendOrPostCallback GetRegBinOperationCompleted;

        private System.Threading.SendOrPostCallback GetRegVersionOperationCompleted;

        private System.Threading.SendOrPostCallback VerifySpecialSourceVersion_CommonOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpecialSourceUrl_CommonOperationCompleted;

        private System.Threading.SendOrPostCallback SaveMaterilInfoOperationCompleted;

        private System.Threading.SendOrPostCallback InsertTSDataStatisticsOperationCompleted;

        private System.Threading.SendOrPostCallback GetBadApplyRecordOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateBadApplyRecordOperationCompleted;

        private System.Threading.SendOrPostCallback GetClearSoftIdentifyOperationCompleted;

        private System.Threading.SendOrPostCallback GiveDrawSampleRoomOperationCompleted;

        private System.Threading.SendOrPostCallback GiveRechargeOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateIsAllowClearOperationCompleted;

        private System.Threading.SendOrPostCallback CheckFunctionByFactoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetOrderChargeModeOperationCompleted;

        private System.Threading.SendOrPostCallback GetSaasCustomerDataOperationCompleted;

        private System.Threading.SendOrPostCallback InsertTSERPSoftUsedLogOperationCompleted;

        private System.Threading.SendOrPostCallback RENVATORLoginInOperationCompleted;

        private System.Threading.SendOrPostCallback MTGTSERPUserLogoutOperationCompleted;

        private System.Threading.SendOrPostCallback GetSaasAnnualFeeRecordOperationCompleted;

        private System.Threading.SendOrPostCallback SendTryUserEmailOperationCompleted;

        private System.Threading.SendOrPostCallback AddRENVATORPurchaseApplicationOperationCompleted;

        private System.Threading.SendOrPostCallback RENVATORPurchaseApplication_AddEmailAndMsgRecordOperationCompleted;

        private System.Threading.SendOrPostCallback SendValidateCodeOperationCompleted;

        private System.Threading.SendOrPostCallback CheckOrderFunctionOperationCompleted;

        private System.Threading.SendOrPostCallback GetSaasServerIPServerPortOperationCompleted;

        private System.Threading.SendOrPostCallback GetSaasServerIPAndPortByCustomerTypeOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public NewWebRegister() {
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public MySoapHeader MySoapHeaderValue {
            get {
                return this.mySoapHeaderValueField;
            }
            set {
                this.mySoapHeaderValueField = value;
            }
        }

        public string Url {
            get {
                return base.Url;
            }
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
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event LoginInCompletedEventHandler LoginInCompleted;
        
        public event LoginInOnShopCompletedEventHandler LoginInOnShopCompleted;
        
        public event VerifyModuleTimeCompletedEventHandler VerifyModuleTimeCompleted;
        
        public event CheckIsForceUpgradeCompletedEventHandler CheckIsForceUpgradeCompleted;

        public event GetWebConnectionCompletedEventHandler GetWebConnectionCompleted;
        
        public event InsertLanviRexUsedLogNewCompletedEventHandler InsertLanviRexUsedLogNewCompleted;
    }
}

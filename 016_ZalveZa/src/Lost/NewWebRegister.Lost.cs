// Lost pieces of the NewWebRegister SOAP proxy (the registration service, a licence server): the fields its
// event accessors and async calls use, the two operations AppHelper calls, the SOAP header, the completion
// delegates and the result classes that are not in the other pieces. The service's address is the setting
// [webservice] NewWebRegister of TSTestURL.ini (see AppHelper.InitRegisterService); here it points at the
// refusing stand-in stubs/RegisterService on 127.0.0.1.
namespace ZalveZa.ProductRegister {
    using System;
    using System.ComponentModel;
    using System.Threading;

    public partial class NewWebRegister {
        private SendOrPostCallback at, au, av, aw, ca, cb, cc, cd, ce, cf, cg, ch, ci;
        private InsertTSDataStatisticsCompletedEventHandler eb;
        private GetBadApplyRecordCompletedEventHandler ec;
        private UpdateBadApplyRecordCompletedEventHandler ed;
        private GetClearSoftIdentifyCompletedEventHandler ee;
        private GiveDrawSampleRoomCompletedEventHandler ef;
        private AddRENVATORPurchaseApplicationCompletedEventHandler eq;
        private RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler er;
        private SendValidateCodeCompletedEventHandler es;
        private CheckOrderFunctionCompletedEventHandler et;
        private GetSaasServerIPServerPortCompletedEventHandler eu;
        private GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler ev;

        // The completion methods raise these under their short names; they are the public events' handlers.
        private LoginInCompletedEventHandler cv { get { return this.LoginInCompleted; } }
        private LoginInOnShopCompletedEventHandler cw { get { return this.LoginInOnShopCompleted; } }
        private VerifyModuleTimeCompletedEventHandler cx { get { return this.VerifyModuleTimeCompleted; } }
        private CheckIsForceUpgradeCompletedEventHandler cy { get { return this.CheckIsForceUpgradeCompleted; } }
        private GiveRechargeCompletedEventHandler eg { get { return this.GiveRechargeCompleted; } }
        private UpdateIsAllowClearCompletedEventHandler eh { get { return this.UpdateIsAllowClearCompleted; } }
        private CheckFunctionByFactoryCompletedEventHandler ei { get { return this.CheckFunctionByFactoryCompleted; } }
        private GetOrderChargeModeCompletedEventHandler ej { get { return this.GetOrderChargeModeCompleted; } }

        private void gk(object arg) {
            if ((this.GetSaasCustomerDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSaasCustomerDataCompleted(this, new GetSaasCustomerDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWebConnection", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetWebConnection() {
            object[] results = this.Invoke("GetWebConnection", new object[0]);
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSaasServerIPAndPortByCustomerType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSaasServerIPAndPortByCustomerType(int CustomerType) {
            object[] results = this.Invoke("GetSaasServerIPAndPortByCustomerType", new object[] {
                        CustomerType});
            return ((string)(results[0]));
        }
    }

    /// <summary>The SOAP header every call carries: the calling product.</summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        public string SoftWareForm { get; set; }
    }
    public delegate void GetOrderChargeModeCompletedEventHandler(object sender, GetOrderChargeModeCompletedEventArgs e);
    public delegate void GetRegBySoftWareCompletedEventHandler(object sender, GetRegBySoftWareCompletedEventArgs e);
    public delegate void GetSaasAnnualFeeRecordCompletedEventHandler(object sender, GetSaasAnnualFeeRecordCompletedEventArgs e);
    public delegate void GetSaasCustomerDataCompletedEventHandler(object sender, GetSaasCustomerDataCompletedEventArgs e);
    public delegate void GetSaasServerIPAndPortByCustomerTypeCompletedEventHandler(object sender, GetSaasServerIPAndPortByCustomerTypeCompletedEventArgs e);
    public delegate void GetSaasServerIPServerPortCompletedEventHandler(object sender, GetSaasServerIPServerPortCompletedEventArgs e);
    public delegate void GetTSProductActivityCompletedEventHandler(object sender, GetTSProductActivityCompletedEventArgs e);
    public delegate void GetWebConnectionCompletedEventHandler(object sender, GetWebConnectionCompletedEventArgs e);
    public delegate void GiveRechargeCompletedEventHandler(object sender, GiveRechargeCompletedEventArgs e);
    public delegate void InsertLanviRexUsedLogNewCompletedEventHandler(object sender, InsertLanviRexUsedLogNewCompletedEventArgs e);
    public delegate void InsertTSERPSoftUsedLogCompletedEventHandler(object sender, InsertTSERPSoftUsedLogCompletedEventArgs e);
    public delegate void LoginInCompletedEventHandler(object sender, LoginInCompletedEventArgs e);
    public delegate void LoginInOnShopCompletedEventHandler(object sender, LoginInOnShopCompletedEventArgs e);
    public delegate void MTGTSERPUserLogoutCompletedEventHandler(object sender, MTGTSERPUserLogoutCompletedEventArgs e);
    public delegate void RENVATORLoginInCompletedEventHandler(object sender, RENVATORLoginInCompletedEventArgs e);
    public delegate void RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventHandler(object sender, RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventArgs e);
    public delegate void SaveSoftWareSerialCodeCompletedEventHandler(object sender, SaveSoftWareSerialCodeCompletedEventArgs e);
    public delegate void SendTryUserEmailCompletedEventHandler(object sender, SendTryUserEmailCompletedEventArgs e);
    public delegate void SendValidateCodeCompletedEventHandler(object sender, SendValidateCodeCompletedEventArgs e);
    public delegate void UpdateIsAllowClearCompletedEventHandler(object sender, UpdateIsAllowClearCompletedEventArgs e);
    public delegate void UpdateIsChangeCompletedEventHandler(object sender, UpdateIsChangeCompletedEventArgs e);
    public delegate void VerifyModuleTimeCompletedEventHandler(object sender, VerifyModuleTimeCompletedEventArgs e);
    public delegate void VerifySoftWareIsForbidCompletedEventHandler(object sender, VerifySoftWareIsForbidCompletedEventArgs e);
    public delegate void InsertTSDataStatisticsCompletedEventHandler(object sender, InsertTSDataStatisticsCompletedEventArgs e);
    public delegate void UpdateBadApplyRecordCompletedEventHandler(object sender, UpdateBadApplyRecordCompletedEventArgs e);
    public delegate void GiveDrawSampleRoomCompletedEventHandler(object sender, GiveDrawSampleRoomCompletedEventArgs e);

    public partial class AddBuyRecordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddBuyRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class AddBuyRecordByProductCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddBuyRecordByProductCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class AddBuyRecordByProduct_AppCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddBuyRecordByProduct_AppCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class AddRENVATORPurchaseApplicationCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddRENVATORPurchaseApplicationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class ChangeOld_NewCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ChangeOld_NewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class ChangePhoneCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ChangePhoneCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class CheckFunctionByFactoryCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckFunctionByFactoryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class CheckIsForceUpgradeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckIsForceUpgradeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class CheckOrderFunctionCompletedEventArgs {
        internal CheckOrderFunctionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class CheckRegInfo_AgentCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegInfo_AgentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class CheckRegisterInfo4DealerCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegisterInfo4DealerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class ExitLoginCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ExitLoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetBadApplyRecordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetBadApplyRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetClearSoftIdentifyCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetClearSoftIdentifyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetOrderChargeModeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetOrderChargeModeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetRegBySoftWareCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetRegBySoftWareCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetSaasAnnualFeeRecordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetSaasAnnualFeeRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetSaasCustomerDataCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetSaasCustomerDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetSaasServerIPAndPortByCustomerTypeCompletedEventArgs {
        internal GetSaasServerIPAndPortByCustomerTypeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetSaasServerIPServerPortCompletedEventArgs {
        internal GetSaasServerIPServerPortCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetTSProductActivityCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetTSProductActivityCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GetWebConnectionCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetWebConnectionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GiveDrawSampleRoomCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GiveDrawSampleRoomCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class GiveRechargeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GiveRechargeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class InsertLanviRexUsedLogNewCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertLanviRexUsedLogNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class InsertTSDataStatisticsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertTSDataStatisticsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class InsertTSERPSoftUsedLogCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertTSERPSoftUsedLogCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class LoginInCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal LoginInCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class LoginInOnShopCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal LoginInOnShopCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class MTGTSERPUserLogoutCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal MTGTSERPUserLogoutCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class RENVATORLoginInCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal RENVATORLoginInCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventArgs {
        internal RENVATORPurchaseApplication_AddEmailAndMsgRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class SaveSoftWareSerialCodeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal SaveSoftWareSerialCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class SendTryUserEmailCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal SendTryUserEmailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class SendValidateCodeCompletedEventArgs {
        internal SendValidateCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class UpdateBadApplyRecordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateBadApplyRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class UpdateIsAllowClearCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateIsAllowClearCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class UpdateIsChangeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateIsChangeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class VerifyModuleTimeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal VerifyModuleTimeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public partial class VerifySoftWareIsForbidCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal VerifySoftWareIsForbidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

}

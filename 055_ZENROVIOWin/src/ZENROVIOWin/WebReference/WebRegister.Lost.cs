// Lost pieces of the WebRegister SOAP proxy: the fields its event accessors and callbacks use, the
// completion delegates and the result classes that are not in the other pieces.
namespace ZENROVIOWin.WebReference {

    public partial class WebRegister {
        private System.Threading.SendOrPostCallback fv;
        private System.Threading.SendOrPostCallback ge;
        private System.Threading.SendOrPostCallback gf;
        private System.Threading.SendOrPostCallback gg;
        private System.Threading.SendOrPostCallback gh;
        private System.Threading.SendOrPostCallback gi;
        private System.Threading.SendOrPostCallback gj;
        private System.Threading.SendOrPostCallback gk;
        private System.Threading.SendOrPostCallback gs;
        private System.Threading.SendOrPostCallback gt;
        private System.Threading.SendOrPostCallback gu;
        private System.Threading.SendOrPostCallback gv;
        private System.Threading.SendOrPostCallback gw;
        private System.Threading.SendOrPostCallback gx;
        private System.Threading.SendOrPostCallback gy;
        private System.Threading.SendOrPostCallback gz;
        private System.Threading.SendOrPostCallback ha;
        private LoginCompletedEventHandler ij;
        private QueryInfo4DrawCompletedEventHandler ip;
        private QueryDistributorInfoByIDCompletedEventHandler iq;
        private QueryDistributorInfoCompletedEventHandler ir;
        private InsertInfo4DrawCompletedEventHandler it;
        private UpdateInfo4DrawCompletedEventHandler iu;
        private ForbidSoftWareCompletedEventHandler iv;
        private UnForbidSoftWareCompletedEventHandler iw;
        private CheckRegInfo_AgentCompletedEventHandler ix;
        private CheckRegInfoCompletedEventHandler iy;
        private RegisterCompletedEventHandler iz;
        private GetUserInfoCompletedEventHandler ja;
        private BuyedEncryptionCompletedEventHandler jb;
        private BuyedEncryption_DeadLineCompletedEventHandler jc;
        private ReadEncryptionCompletedEventHandler jd;
        private TryRegister4DrawCompletedEventHandler je;
        private TryRegister4SampleCompletedEventHandler jf;
        private GetEncryptionTxtCompletedEventHandler jg;
        private GetMobliePhoneValidateCodeCompletedEventHandler jh;
        private ChangeOldCompletedEventHandler ji;
        private UpdateIsChangeCompletedEventHandler jj;
        private ExitLoginCompletedEventHandler jk;
        private GetTSFactoryInfoCompletedEventHandler jl;
        private RegisterNewUserCompletedEventHandler jm;
        private InsertLanviRexAutoUpdateLogCompletedEventHandler jn;
        private InsertLanviRexUsedLogCompletedEventHandler jo;
        private InsertLanviRexUsedLogNewCompletedEventHandler jp;
        private UpdateTSUserPWCompletedEventHandler jq;
        private GetMTCustomerIDCompletedEventHandler jr;
        private PreGenEncryptionTxtCompletedEventHandler js;
        private GetSoftWareFunlistCompletedEventHandler jt;
        private AddProductInfo4CompletedEventHandler ke;
        private GetLanviRexWareTypeInfoCompletedEventHandler kf;
        private VerifySoftWareIsForbidCompletedEventHandler kg;
        private SaveTSFactoryOrderStatisticsCompletedEventHandler kh;
        private CheckHasOrderFunctionCompletedEventHandler ki;
        private CheckOrderFunctionCompletedEventHandler kj;
        private GetAgentInfoCompletedEventHandler kk;
        private MergeFactoryCompletedEventHandler kl;
        private AddBuyRecordCompletedEventHandler km;
        private AddBuyRecordByProductCompletedEventHandler kn;
        private UpdateBuyRecordByProductCompletedEventHandler ko;
        private GetTSProductActivityCompletedEventHandler kp;
        private UploadRegSerialFileCompletedEventHandler kq;
        private SaveSoftWareSerialCodeCompletedEventHandler kr;
        private GetRegBySoftWareCompletedEventHandler ks;
        private GetRegVersionNoCompletedEventHandler kt;
        private CheckHasLinkCompletedEventHandler ku;
        private VerifySpecialSourceVersion_CommonCompletedEventHandler kv;
        private GetSpecialSourceUrl_CommonCompletedEventHandler kw;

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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEncryptionTxt", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetEncryptionTxt(short SoftWareType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short IsReInstall, out string strMsg) {
            object[] results = this.Invoke("GetEncryptionTxt", new object[] {
                        SoftWareType,
                        SoftWareSerialCode,
                        ProductUserFactoryID,
                        TSFactoryAccountID,
                        IsReInstall});
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangeOld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ChangeOld(short SoftWareType, int CustomerType, string SoftWareSerialCode, long ProductUserFactoryID, long TSFactoryAccountID, short SoftWareEncryptionType, long ProductUserID, short IsChange, string TSSpecialCode, string TSRegisterCode, int OldReType, string parmClientName, long AgentID, out string strMsg) {
            object[] results = this.Invoke("ChangeOld", new object[] {
                        SoftWareType,
                        CustomerType,
                        SoftWareSerialCode,
                        ProductUserFactoryID,
                        TSFactoryAccountID,
                        SoftWareEncryptionType,
                        ProductUserID,
                        IsChange,
                        TSSpecialCode,
                        TSRegisterCode,
                        OldReType,
                        parmClientName,
                        AgentID});
            strMsg = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckRegisterInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckRegisterInfo(long ProductUserID, long ProductUserFactoryID, short SoftWareType, short SysType, string SoftWareSerialCode, int CustomerType, long AgentID, string FollowManager, out string strMsg) {
            object[] results = this.Invoke("CheckRegisterInfo", new object[] {
                        ProductUserID,
                        ProductUserFactoryID,
                        SoftWareType,
                        SysType,
                        SoftWareSerialCode,
                        CustomerType,
                        AgentID,
                        FollowManager});
            strMsg = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("MySoapHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMobliePhoneValidateCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetMobliePhoneValidateCode(string MobilePhone, string Sign, out string strCode, out string strMsg) {
            object[] results = this.Invoke("GetMobliePhoneValidateCode", new object[] {
                        MobilePhone,
                        Sign});
            strCode = ((string)(results[0]));
            strMsg = ((string)(results[1]));
        }
    }

    public delegate void AddBuyRecordCompletedEventHandler(object sender, AddBuyRecordCompletedEventArgs e);
    public delegate void AddBuyRecordByProductCompletedEventHandler(object sender, AddBuyRecordByProductCompletedEventArgs e);
    public delegate void AddProductInfo4CompletedEventHandler(object sender, AddProductInfo4CompletedEventArgs e);
    public delegate void AddTSProductFunctionRegCompletedEventHandler(object sender, AddTSProductFunctionRegCompletedEventArgs e);
    public delegate void BuyedEncryptionCompletedEventHandler(object sender, BuyedEncryptionCompletedEventArgs e);
    public delegate void BuyedEncryption_DeadLineCompletedEventHandler(object sender, BuyedEncryption_DeadLineCompletedEventArgs e);
    public delegate void ChangeOldCompletedEventHandler(object sender, ChangeOldCompletedEventArgs e);
    public delegate void ChangePhoneCompletedEventHandler(object sender, ChangePhoneCompletedEventArgs e);
    public delegate void CheckHasLinkCompletedEventHandler(object sender, CheckHasLinkCompletedEventArgs e);
    public delegate void CheckHasOrderFunctionCompletedEventHandler(object sender, CheckHasOrderFunctionCompletedEventArgs e);
    public delegate void CheckOrderFunctionCompletedEventHandler(object sender, CheckOrderFunctionCompletedEventArgs e);
    public delegate void CheckPhoneCompletedEventHandler(object sender, CheckPhoneCompletedEventArgs e);
    public delegate void CheckRegInfoCompletedEventHandler(object sender, CheckRegInfoCompletedEventArgs e);
    public delegate void CheckRegInfo_AgentCompletedEventHandler(object sender, CheckRegInfo_AgentCompletedEventArgs e);
    public delegate void CheckRegisterInfoCompletedEventHandler(object sender, CheckRegisterInfoCompletedEventArgs e);
    public delegate void CheckRegisterInfo4DealerCompletedEventHandler(object sender, CheckRegisterInfo4DealerCompletedEventArgs e);
    public delegate void ExitLoginCompletedEventHandler(object sender, ExitLoginCompletedEventArgs e);
    public delegate void ForbidSoftWareCompletedEventHandler(object sender, ForbidSoftWareCompletedEventArgs e);
    public delegate void GetAgentInfoCompletedEventHandler(object sender, GetAgentInfoCompletedEventArgs e);
    public delegate void GetEncryptionTxtCompletedEventHandler(object sender, GetEncryptionTxtCompletedEventArgs e);
    public delegate void GetFactoryCustomerCompletedEventHandler(object sender, GetFactoryCustomerCompletedEventArgs e);
    public delegate void GetFactoryFunctionRegCompletedEventHandler(object sender, GetFactoryFunctionRegCompletedEventArgs e);
    public delegate void GetFunctionRegCompletedEventHandler(object sender, GetFunctionRegCompletedEventArgs e);
    public delegate void GetLanviRexWareTypeInfoCompletedEventHandler(object sender, GetLanviRexWareTypeInfoCompletedEventArgs e);
    public delegate void GetMTCustomerIDCompletedEventHandler(object sender, GetMTCustomerIDCompletedEventArgs e);
    public delegate void GetMobliePhoneValidateCodeCompletedEventHandler(object sender, GetMobliePhoneValidateCodeCompletedEventArgs e);
    public delegate void GetProFunListInfoCompletedEventHandler(object sender, GetProFunListInfoCompletedEventArgs e);
    public delegate void GetProReg4TableNameCompletedEventHandler(object sender, GetProReg4TableNameCompletedEventArgs e);
    public delegate void GetRegBySoftWareCompletedEventHandler(object sender, GetRegBySoftWareCompletedEventArgs e);
    public delegate void GetRegCodeCompletedEventHandler(object sender, GetRegCodeCompletedEventArgs e);
    public delegate void GetRegVersionNoCompletedEventHandler(object sender, GetRegVersionNoCompletedEventArgs e);
    public delegate void GetSoftWareFunlistCompletedEventHandler(object sender, GetSoftWareFunlistCompletedEventArgs e);
    public delegate void GetSpecialSourceUrl_CommonCompletedEventHandler(object sender, GetSpecialSourceUrl_CommonCompletedEventArgs e);
    public delegate void GetTSBuyRecordCompletedEventHandler(object sender, GetTSBuyRecordCompletedEventArgs e);
    public delegate void GetTSFactoryInfoCompletedEventHandler(object sender, GetTSFactoryInfoCompletedEventArgs e);
    public delegate void GetTSProductActivityCompletedEventHandler(object sender, GetTSProductActivityCompletedEventArgs e);
    public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);
    public delegate void InsertInfo4DrawCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void InsertLanviRexAutoUpdateLogCompletedEventHandler(object sender, InsertLanviRexAutoUpdateLogCompletedEventArgs e);
    public delegate void InsertLanviRexUsedLogCompletedEventHandler(object sender, InsertLanviRexUsedLogCompletedEventArgs e);
    public delegate void InsertLanviRexUsedLogNewCompletedEventHandler(object sender, InsertLanviRexUsedLogNewCompletedEventArgs e);
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public delegate void MergeFactoryCompletedEventHandler(object sender, MergeFactoryCompletedEventArgs e);
    public delegate void OnloadBuyRecordsDataCompletedEventHandler(object sender, OnloadBuyRecordsDataCompletedEventArgs e);
    public delegate void PreGenEncryptionTxtCompletedEventHandler(object sender, PreGenEncryptionTxtCompletedEventArgs e);
    public delegate void QueryDistributorInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void QueryDistributorInfoByIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    public delegate void QueryInfo4DrawCompletedEventHandler(object sender, QueryInfo4DrawCompletedEventArgs e);
    public delegate void ReadEncryptionCompletedEventHandler(object sender, ReadEncryptionCompletedEventArgs e);
    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
    public delegate void RegisterNewUserCompletedEventHandler(object sender, RegisterNewUserCompletedEventArgs e);
    public delegate void SaveSoftWareSerialCodeCompletedEventHandler(object sender, SaveSoftWareSerialCodeCompletedEventArgs e);
    public delegate void SaveTSFactoryOrderStatisticsCompletedEventHandler(object sender, SaveTSFactoryOrderStatisticsCompletedEventArgs e);
    public delegate void TryRegister4DrawCompletedEventHandler(object sender, TryRegister4DrawCompletedEventArgs e);
    public delegate void TryRegister4SampleCompletedEventHandler(object sender, TryRegister4SampleCompletedEventArgs e);
    public delegate void UnForbidSoftWareCompletedEventHandler(object sender, UnForbidSoftWareCompletedEventArgs e);
    public delegate void UpdateBuyRecordByProductCompletedEventHandler(object sender, UpdateBuyRecordByProductCompletedEventArgs e);
    public delegate void UpdateBuyStatusCompletedEventHandler(object sender, UpdateBuyStatusCompletedEventArgs e);
    public delegate void UpdateInfo4DrawCompletedEventHandler(object sender, UpdateInfo4DrawCompletedEventArgs e);
    public delegate void UpdateIsChangeCompletedEventHandler(object sender, UpdateIsChangeCompletedEventArgs e);
    public delegate void UpdateTSUserPWCompletedEventHandler(object sender, UpdateTSUserPWCompletedEventArgs e);
    public delegate void UploadRegSerialFileCompletedEventHandler(object sender, UploadRegSerialFileCompletedEventArgs e);
    public delegate void VerifySoftWareIsForbidCompletedEventHandler(object sender, VerifySoftWareIsForbidCompletedEventArgs e);
    public delegate void VerifySpecialSourceVersion_CommonCompletedEventHandler(object sender, VerifySpecialSourceVersion_CommonCompletedEventArgs e);
    public class BuyedEncryptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BuyedEncryptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class BuyedEncryption_DeadLineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BuyedEncryption_DeadLineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class ChangeOldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeOldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegInfo_AgentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegInfo_AgentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class ExitLoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExitLoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class ForbidSoftWareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ForbidSoftWareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetEncryptionTxtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEncryptionTxtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetFactoryCustomerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFactoryCustomerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetFactoryFunctionRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFactoryFunctionRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetFunctionRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFunctionRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetMTCustomerIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMTCustomerIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetMobliePhoneValidateCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMobliePhoneValidateCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetProFunListInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProFunListInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetProReg4TableNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProReg4TableNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetRegCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRegCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetSoftWareFunlistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSoftWareFunlistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetTSBuyRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSBuyRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetTSFactoryInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSFactoryInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUserInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class InsertLanviRexAutoUpdateLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertLanviRexAutoUpdateLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class InsertLanviRexUsedLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertLanviRexUsedLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class InsertLanviRexUsedLogNewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertLanviRexUsedLogNewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class OnloadBuyRecordsDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OnloadBuyRecordsDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class PreGenEncryptionTxtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PreGenEncryptionTxtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class ReadEncryptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadEncryptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class RegisterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class RegisterNewUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterNewUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class TryRegister4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TryRegister4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class TryRegister4SampleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TryRegister4SampleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UnForbidSoftWareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnForbidSoftWareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateBuyStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateBuyStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateInfo4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateInfo4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateIsChangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateIsChangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateTSUserPWCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateTSUserPWCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}

namespace ZENROVIOWin.WebReference {
    public partial class MySoapHeader {
        /// <summary>Per-instance start-up hook of the obfuscator; nothing to do here.</summary>
        private static void rc(MySoapHeader header) {
        }
    }
}

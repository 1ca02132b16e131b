// Lost pieces of the registration service's SOAP proxy (WebRegister): the backing fields its events and
// asynchronous calls use, the completion delegates, the result classes and the SOAP header that the
// other pieces name but no file holds, declared from their use.
namespace ZalveZa.WebReference {

    public partial class WebRegister {
        private System.Threading.SendOrPostCallback ie;
        private System.Threading.SendOrPostCallback ig;
        private System.Threading.SendOrPostCallback ih;
        private System.Threading.SendOrPostCallback ii;
        private System.Threading.SendOrPostCallback ij;
        private System.Threading.SendOrPostCallback ik;
        private System.Threading.SendOrPostCallback jd;
        private System.Threading.SendOrPostCallback je;
        private System.Threading.SendOrPostCallback jf;
        private System.Threading.SendOrPostCallback jg;
        private System.Threading.SendOrPostCallback jh;
        private System.Threading.SendOrPostCallback ji;
        private System.Threading.SendOrPostCallback jj;
        private System.Threading.SendOrPostCallback jk;
        private System.Threading.SendOrPostCallback jl;
        private System.Threading.SendOrPostCallback jm;
        private System.Threading.SendOrPostCallback jn;
        private System.Threading.SendOrPostCallback jo;
        private System.Threading.SendOrPostCallback jp;
        private System.Threading.SendOrPostCallback jq;
        private System.Threading.SendOrPostCallback jr;
        private System.Threading.SendOrPostCallback js;
        private System.Threading.SendOrPostCallback jt;
        private System.Threading.SendOrPostCallback ju;
        private System.Threading.SendOrPostCallback jv;
        private System.Threading.SendOrPostCallback jw;
        private System.Threading.SendOrPostCallback jx;
        private System.Threading.SendOrPostCallback jy;
        private System.Threading.SendOrPostCallback jz;
        private System.Threading.SendOrPostCallback ka;
        private System.Threading.SendOrPostCallback kb;
        private System.Threading.SendOrPostCallback kc;
        private System.Threading.SendOrPostCallback kd;
        private System.Threading.SendOrPostCallback ke;
        private System.Threading.SendOrPostCallback kf;
        private System.Threading.SendOrPostCallback kg;
        private System.Threading.SendOrPostCallback kh;
        private System.Threading.SendOrPostCallback ki;
        private System.Threading.SendOrPostCallback kj;
        private System.Threading.SendOrPostCallback kk;
        private GetUserInfoCompletedEventHandler ko;
        private BuyedEncryptionCompletedEventHandler kp;
        private BuyedEncryption_DeadLineCompletedEventHandler kq;
        private ReadEncryptionCompletedEventHandler kr;
        private RegisterCompletedEventHandler ks;
        private TryRegister4DrawCompletedEventHandler kt;
        private TryRegister4SampleCompletedEventHandler ku;
        private GetEncryptionTxtCompletedEventHandler kv;
        private GetMobliePhoneValidateCodeCompletedEventHandler kw;
        private CheckRegInfo_AgentCompletedEventHandler kx;
        private ChangeOldCompletedEventHandler ky;
        private UpdateIsChangeCompletedEventHandler kz;
        private ExitLoginCompletedEventHandler la;
        private GetTSFactoryInfoCompletedEventHandler lb;
        private RegisterNewUserCompletedEventHandler lc;
        private InsertLanviRexAutoUpdateLogCompletedEventHandler ld;
        private InsertLanviRexUsedLogCompletedEventHandler le;
        private InsertLanviRexUsedLogNewCompletedEventHandler lf;
        private UpdateTSUserPWCompletedEventHandler lg;
        private GetMTCustomerIDCompletedEventHandler lh;
        private PreGenEncryptionTxtCompletedEventHandler li;
        private GetSoftWareFunlistCompletedEventHandler lj;
        private GetProFunListInfoCompletedEventHandler lk;
        private GetFactoryFunctionRegCompletedEventHandler ll;
        private GetFunctionRegCompletedEventHandler lm;
        private GetProReg4TableNameCompletedEventHandler ln;
        private GetRegCodeCompletedEventHandler lo;
        private OnloadBuyRecordsDataCompletedEventHandler lp;
        private UpdateBuyStatusCompletedEventHandler lq;
        private GetFactoryCustomerCompletedEventHandler lr;
        private GetTSBuyRecordCompletedEventHandler ls;
        private AddTSProductFunctionRegCompletedEventHandler lt;
        private AddProductInfo4CompletedEventHandler lu;
        private GetLanviRexWareTypeInfoCompletedEventHandler lv;
        private VerifySoftWareIsForbidCompletedEventHandler lw;
        private SaveTSFactoryOrderStatisticsCompletedEventHandler lx;
        private CheckHasOrderFunctionCompletedEventHandler ly;
        private CheckOrderFunctionCompletedEventHandler lz;
        private GetAgentInfoCompletedEventHandler ma;
        private MergeFactoryCompletedEventHandler mb;
        private AddBuyRecordCompletedEventHandler mc;
        private AddBuyRecordByProductCompletedEventHandler md;
        private UpdateBuyRecordByProductCompletedEventHandler me;
        private GetTSProductActivityCompletedEventHandler mf;
        private LoginCompletedEventHandler mg;
        private CheckRegInfoCompletedEventHandler mh;
        private ChangePhoneCompletedEventHandler mi;
        private CheckRegisterInfoCompletedEventHandler mj;
        private CheckPhoneCompletedEventHandler mk;
        private CheckRegisterInfo4GuideCompletedEventHandler ml;
        private CheckRegisterInfo4DealerCompletedEventHandler mm;
        private QueryInfo4DrawCompletedEventHandler mn;
        private QueryDistributorInfoByIDCompletedEventHandler mo;
        private QueryDistributorInfoCompletedEventHandler mp;
        private InsertInfo4DrawCompletedEventHandler mq;
        private UpdateInfo4DrawCompletedEventHandler mr;
        private ForbidSoftWareCompletedEventHandler ms;
        private UnForbidSoftWareCompletedEventHandler mt;

        private void oq(object arg) {
            if ((this.CheckRegisterInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckRegisterInfoCompleted(this, new CheckRegisterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertLanviRexUsedLogNew", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertLanviRexUsedLogNew(string SoftWareSerialCode, int SoftWareType, int CustomerType, string SoftRemark, long AgentID, string UserLoginName) {
            object[] results = this.Invoke("InsertLanviRexUsedLogNew", new object[] {
                        SoftWareSerialCode,
                        SoftWareType,
                        CustomerType,
                        SoftRemark,
                        AgentID,
                        UserLoginName});
            return ((string)(results[0]));
        }

        public void ForbidSoftWareAsync(long LanviRexWareProductID, object userState) {
            if ((this.ForbidSoftWareOperationCompleted == null)) {
                this.ForbidSoftWareOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForbidSoftWareOperationCompleted);
            }
            this.InvokeAsync("ForbidSoftWare", new object[] {
                        LanviRexWareProductID}, this.ForbidSoftWareOperationCompleted, userState);
        }

        private void OnForbidSoftWareOperationCompleted(object arg) {
            if ((this.ms != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ms(this, new ForbidSoftWareCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    public delegate void AddBuyRecordByProductCompletedEventHandler(object sender, AddBuyRecordByProductCompletedEventArgs e);
    public delegate void AddBuyRecordCompletedEventHandler(object sender, AddBuyRecordCompletedEventArgs e);
    public delegate void AddProductInfo4CompletedEventHandler(object sender, AddProductInfo4CompletedEventArgs e);
    public delegate void AddTSProductFunctionRegCompletedEventHandler(object sender, AddTSProductFunctionRegCompletedEventArgs e);
    public delegate void BuyedEncryptionCompletedEventHandler(object sender, BuyedEncryptionCompletedEventArgs e);
    public delegate void BuyedEncryption_DeadLineCompletedEventHandler(object sender, BuyedEncryption_DeadLineCompletedEventArgs e);
    public delegate void ChangeOldCompletedEventHandler(object sender, ChangeOldCompletedEventArgs e);
    public delegate void ChangePhoneCompletedEventHandler(object sender, ChangePhoneCompletedEventArgs e);
    public delegate void CheckHasOrderFunctionCompletedEventHandler(object sender, CheckHasOrderFunctionCompletedEventArgs e);
    public delegate void CheckOrderFunctionCompletedEventHandler(object sender, CheckOrderFunctionCompletedEventArgs e);
    public delegate void CheckPhoneCompletedEventHandler(object sender, CheckPhoneCompletedEventArgs e);
    public delegate void CheckRegInfoCompletedEventHandler(object sender, CheckRegInfoCompletedEventArgs e);
    public delegate void CheckRegInfo_AgentCompletedEventHandler(object sender, CheckRegInfo_AgentCompletedEventArgs e);
    public delegate void CheckRegisterInfo4DealerCompletedEventHandler(object sender, CheckRegisterInfo4DealerCompletedEventArgs e);
    public delegate void CheckRegisterInfo4GuideCompletedEventHandler(object sender, CheckRegisterInfo4GuideCompletedEventArgs e);
    public delegate void CheckRegisterInfoCompletedEventHandler(object sender, CheckRegisterInfoCompletedEventArgs e);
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
    public delegate void GetRegCodeCompletedEventHandler(object sender, GetRegCodeCompletedEventArgs e);
    public delegate void GetSoftWareFunlistCompletedEventHandler(object sender, GetSoftWareFunlistCompletedEventArgs e);
    public delegate void GetTSBuyRecordCompletedEventHandler(object sender, GetTSBuyRecordCompletedEventArgs e);
    public delegate void GetTSFactoryInfoCompletedEventHandler(object sender, GetTSFactoryInfoCompletedEventArgs e);
    public delegate void GetTSProductActivityCompletedEventHandler(object sender, GetTSProductActivityCompletedEventArgs e);
    public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);
    public delegate void InsertInfo4DrawCompletedEventHandler(object sender, InsertInfo4DrawCompletedEventArgs e);
    public delegate void InsertLanviRexAutoUpdateLogCompletedEventHandler(object sender, InsertLanviRexAutoUpdateLogCompletedEventArgs e);
    public delegate void InsertLanviRexUsedLogCompletedEventHandler(object sender, InsertLanviRexUsedLogCompletedEventArgs e);
    public delegate void InsertLanviRexUsedLogNewCompletedEventHandler(object sender, InsertLanviRexUsedLogNewCompletedEventArgs e);
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public delegate void MergeFactoryCompletedEventHandler(object sender, MergeFactoryCompletedEventArgs e);
    public delegate void OnloadBuyRecordsDataCompletedEventHandler(object sender, OnloadBuyRecordsDataCompletedEventArgs e);
    public delegate void PreGenEncryptionTxtCompletedEventHandler(object sender, PreGenEncryptionTxtCompletedEventArgs e);
    public delegate void QueryDistributorInfoByIDCompletedEventHandler(object sender, QueryDistributorInfoByIDCompletedEventArgs e);
    public delegate void QueryDistributorInfoCompletedEventHandler(object sender, QueryDistributorInfoCompletedEventArgs e);
    public delegate void QueryInfo4DrawCompletedEventHandler(object sender, QueryInfo4DrawCompletedEventArgs e);
    public delegate void ReadEncryptionCompletedEventHandler(object sender, ReadEncryptionCompletedEventArgs e);
    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
    public delegate void RegisterNewUserCompletedEventHandler(object sender, RegisterNewUserCompletedEventArgs e);
    public delegate void SaveTSFactoryOrderStatisticsCompletedEventHandler(object sender, SaveTSFactoryOrderStatisticsCompletedEventArgs e);
    public delegate void TryRegister4DrawCompletedEventHandler(object sender, TryRegister4DrawCompletedEventArgs e);
    public delegate void TryRegister4SampleCompletedEventHandler(object sender, TryRegister4SampleCompletedEventArgs e);
    public delegate void UnForbidSoftWareCompletedEventHandler(object sender, UnForbidSoftWareCompletedEventArgs e);
    public delegate void UpdateBuyRecordByProductCompletedEventHandler(object sender, UpdateBuyRecordByProductCompletedEventArgs e);
    public delegate void UpdateBuyStatusCompletedEventHandler(object sender, UpdateBuyStatusCompletedEventArgs e);
    public delegate void UpdateInfo4DrawCompletedEventHandler(object sender, UpdateInfo4DrawCompletedEventArgs e);
    public delegate void UpdateIsChangeCompletedEventHandler(object sender, UpdateIsChangeCompletedEventArgs e);
    public delegate void UpdateTSUserPWCompletedEventHandler(object sender, UpdateTSUserPWCompletedEventArgs e);
    public delegate void VerifySoftWareIsForbidCompletedEventHandler(object sender, VerifySoftWareIsForbidCompletedEventArgs e);

    public class AddBuyRecordByProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddBuyRecordByProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class AddBuyRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddBuyRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class AddProductInfo4CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddProductInfo4CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class AddTSProductFunctionRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddTSProductFunctionRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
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
    public class ChangePhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangePhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckHasOrderFunctionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckHasOrderFunctionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckOrderFunctionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckOrderFunctionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckPhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckPhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegisterInfo4DealerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegisterInfo4DealerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegisterInfo4GuideCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegisterInfo4GuideCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class CheckRegisterInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRegisterInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetAgentInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAgentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class GetLanviRexWareTypeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLanviRexWareTypeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class GetTSBuyRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSBuyRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetTSProductActivityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSProductActivityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUserInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class InsertInfo4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InsertInfo4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class MergeFactoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MergeFactoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class OnloadBuyRecordsDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OnloadBuyRecordsDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class QueryDistributorInfoByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDistributorInfoByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class QueryDistributorInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDistributorInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class QueryInfo4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryInfo4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class SaveTSFactoryOrderStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveTSFactoryOrderStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class TryRegister4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TryRegister4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateBuyRecordByProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateBuyRecordByProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class VerifySoftWareIsForbidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VerifySoftWareIsForbidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string Signature { get; set; }
        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr { get; set; }
    }
    public class ChangeOldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeOldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class GetSoftWareFunlistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetSoftWareFunlistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetTSFactoryInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSFactoryInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class PreGenEncryptionTxtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PreGenEncryptionTxtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class RegisterNewUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RegisterNewUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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

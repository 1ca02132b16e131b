// Lost pieces of the SOAP proxy WebRegister (the registration service client): the completion delegates and
// event-argument constructors its generated code names, and the backing members (obfuscated names) that its
// events and async calls use. Written from their use in the pieces beside this file; nothing more.
namespace ZENROVIO.SOLRELIARegister {
    using System;
    using System.ComponentModel;
    using System.Threading;

    public partial class WebRegister {
        private CheckPhoneCompletedEventHandler qm;
        private ChangePhoneCompletedEventHandler qn;
        private CheckRegInfoCompletedEventHandler qo;
        private RegisterCompletedEventHandler qp;
        private CheckRegisterInfoCompletedEventHandler qq;
        private CheckRegisterInfo4DealerCompletedEventHandler qr;
        private CheckRegisterInfo4GuideCompletedEventHandler qs;
        private TryRegister4DrawCompletedEventHandler qt;
        private ChangeOldCompletedEventHandler qu;
        private UpdateIsChangeCompletedEventHandler qv;
        private ExitLoginCompletedEventHandler qw;
        private GetTSFactoryInfoCompletedEventHandler qx;
        private RegisterNewUserCompletedEventHandler qy;
        private InsertLanviRexAutoUpdateLogCompletedEventHandler qz;
        private InsertLanviRexUsedLogCompletedEventHandler ra;
        private InsertLanviRexUsedLogNewCompletedEventHandler rb;
        private GetMTCustomerIDCompletedEventHandler rc;
        private PreGenEncryptionTxtCompletedEventHandler rd;
        private GetSoftWareFunlistCompletedEventHandler re;
        private GetProFunListInfoCompletedEventHandler rf;
        private GetFactoryFunctionRegCompletedEventHandler rg;
        private GetFunctionRegCompletedEventHandler rh;
        private GetProReg4TableNameCompletedEventHandler ri;
        private GetRegCodeCompletedEventHandler rj;
        private OnloadBuyRecordsDataCompletedEventHandler rk;
        private UpdateBuyStatusCompletedEventHandler rl;
        private GetFactoryCustomerCompletedEventHandler rm;
        private GetTSBuyRecordCompletedEventHandler rn;
        private AddTSProductFunctionRegCompletedEventHandler ro;
        private AddProductInfo4CompletedEventHandler rp;
        private GetLanviRexWareTypeInfoCompletedEventHandler rq;
        private VerifySoftWareIsForbidCompletedEventHandler rr;
        private QueryInfo4DrawCompletedEventHandler rs;
        private QueryDistributorInfoByIDCompletedEventHandler rt;
        private QueryDistributorInfoCompletedEventHandler ru;
        private InsertInfo4DrawCompletedEventHandler rv;
        private UpdateInfo4DrawCompletedEventHandler rw;
        private ForbidSoftWareCompletedEventHandler rx;
        private UnForbidSoftWareCompletedEventHandler ry;
        private UpdateTSUserPWCompletedEventHandler rz;
        private SaveTSFactoryOrderStatisticsCompletedEventHandler sa;
        private SendOrPostCallback py;
        private SendOrPostCallback pz;
        private SendOrPostCallback qa;
        private SendOrPostCallback qb;
        private SendOrPostCallback qc;
        private SendOrPostCallback qd;
        private SendOrPostCallback qe;
    }

    public delegate void AddProductInfo4CompletedEventHandler(object sender, AddProductInfo4CompletedEventArgs e);

    public partial class AddProductInfo4CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddProductInfo4CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void AddTSProductFunctionRegCompletedEventHandler(object sender, AddTSProductFunctionRegCompletedEventArgs e);

    public partial class AddTSProductFunctionRegCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal AddTSProductFunctionRegCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void BuyedEncryptionCompletedEventHandler(object sender, BuyedEncryptionCompletedEventArgs e);

    public partial class BuyedEncryptionCompletedEventArgs {
        internal BuyedEncryptionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void ChangeOldCompletedEventHandler(object sender, ChangeOldCompletedEventArgs e);

    public partial class ChangeOldCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ChangeOldCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void ChangePhoneCompletedEventHandler(object sender, ChangePhoneCompletedEventArgs e);

    public partial class ChangePhoneCompletedEventArgs {
        internal ChangePhoneCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void CheckPhoneCompletedEventHandler(object sender, CheckPhoneCompletedEventArgs e);

    public partial class CheckPhoneCompletedEventArgs {
        internal CheckPhoneCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void CheckRegInfoCompletedEventHandler(object sender, CheckRegInfoCompletedEventArgs e);

    public partial class CheckRegInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void CheckRegisterInfoCompletedEventHandler(object sender, CheckRegisterInfoCompletedEventArgs e);

    public partial class CheckRegisterInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegisterInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void CheckRegisterInfo4DealerCompletedEventHandler(object sender, CheckRegisterInfo4DealerCompletedEventArgs e);

    public partial class CheckRegisterInfo4DealerCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegisterInfo4DealerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void CheckRegisterInfo4GuideCompletedEventHandler(object sender, CheckRegisterInfo4GuideCompletedEventArgs e);

    public partial class CheckRegisterInfo4GuideCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal CheckRegisterInfo4GuideCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void ExitLoginCompletedEventHandler(object sender, ExitLoginCompletedEventArgs e);

    public partial class ExitLoginCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ExitLoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void ForbidSoftWareCompletedEventHandler(object sender, ForbidSoftWareCompletedEventArgs e);

    public partial class ForbidSoftWareCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal ForbidSoftWareCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetEncryptionTxtCompletedEventHandler(object sender, GetEncryptionTxtCompletedEventArgs e);

    public partial class GetEncryptionTxtCompletedEventArgs {
        internal GetEncryptionTxtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetFactoryCustomerCompletedEventHandler(object sender, GetFactoryCustomerCompletedEventArgs e);

    public partial class GetFactoryCustomerCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetFactoryCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetFactoryFunctionRegCompletedEventHandler(object sender, GetFactoryFunctionRegCompletedEventArgs e);

    public partial class GetFactoryFunctionRegCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetFactoryFunctionRegCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetFunctionRegCompletedEventHandler(object sender, GetFunctionRegCompletedEventArgs e);

    public partial class GetFunctionRegCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetFunctionRegCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetLanviRexWareTypeInfoCompletedEventHandler(object sender, GetLanviRexWareTypeInfoCompletedEventArgs e);

    public partial class GetLanviRexWareTypeInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetLanviRexWareTypeInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetMTCustomerIDCompletedEventHandler(object sender, GetMTCustomerIDCompletedEventArgs e);

    public partial class GetMTCustomerIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetMTCustomerIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetMobliePhoneValidateCodeCompletedEventHandler(object sender, GetMobliePhoneValidateCodeCompletedEventArgs e);

    public partial class GetMobliePhoneValidateCodeCompletedEventArgs {
        internal GetMobliePhoneValidateCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetProFunListInfoCompletedEventHandler(object sender, GetProFunListInfoCompletedEventArgs e);

    public partial class GetProFunListInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetProFunListInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetProReg4TableNameCompletedEventHandler(object sender, GetProReg4TableNameCompletedEventArgs e);

    public partial class GetProReg4TableNameCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetProReg4TableNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetRegCodeCompletedEventHandler(object sender, GetRegCodeCompletedEventArgs e);

    public partial class GetRegCodeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetRegCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetSoftWareFunlistCompletedEventHandler(object sender, GetSoftWareFunlistCompletedEventArgs e);

    public partial class GetSoftWareFunlistCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetSoftWareFunlistCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetTSBuyRecordCompletedEventHandler(object sender, GetTSBuyRecordCompletedEventArgs e);

    public partial class GetTSBuyRecordCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetTSBuyRecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetTSFactoryInfoCompletedEventHandler(object sender, GetTSFactoryInfoCompletedEventArgs e);

    public partial class GetTSFactoryInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal GetTSFactoryInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);

    public partial class GetUserInfoCompletedEventArgs {
        internal GetUserInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void InsertInfo4DrawCompletedEventHandler(object sender, InsertInfo4DrawCompletedEventArgs e);

    public partial class InsertInfo4DrawCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertInfo4DrawCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void InsertLanviRexAutoUpdateLogCompletedEventHandler(object sender, InsertLanviRexAutoUpdateLogCompletedEventArgs e);

    public partial class InsertLanviRexAutoUpdateLogCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertLanviRexAutoUpdateLogCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void InsertLanviRexUsedLogCompletedEventHandler(object sender, InsertLanviRexUsedLogCompletedEventArgs e);

    public partial class InsertLanviRexUsedLogCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertLanviRexUsedLogCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void InsertLanviRexUsedLogNewCompletedEventHandler(object sender, InsertLanviRexUsedLogNewCompletedEventArgs e);

    public partial class InsertLanviRexUsedLogNewCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal InsertLanviRexUsedLogNewCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public partial class LoginCompletedEventArgs {
        internal LoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void OnloadBuyRecordsDataCompletedEventHandler(object sender, OnloadBuyRecordsDataCompletedEventArgs e);

    public partial class OnloadBuyRecordsDataCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal OnloadBuyRecordsDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void PreGenEncryptionTxtCompletedEventHandler(object sender, PreGenEncryptionTxtCompletedEventArgs e);

    public partial class PreGenEncryptionTxtCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal PreGenEncryptionTxtCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void QueryDistributorInfoCompletedEventHandler(object sender, QueryDistributorInfoCompletedEventArgs e);

    public partial class QueryDistributorInfoCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal QueryDistributorInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void QueryDistributorInfoByIDCompletedEventHandler(object sender, QueryDistributorInfoByIDCompletedEventArgs e);

    public partial class QueryDistributorInfoByIDCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal QueryDistributorInfoByIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void QueryInfo4DrawCompletedEventHandler(object sender, QueryInfo4DrawCompletedEventArgs e);

    public partial class QueryInfo4DrawCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal QueryInfo4DrawCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void ReadEncryptionCompletedEventHandler(object sender, ReadEncryptionCompletedEventArgs e);

    public partial class ReadEncryptionCompletedEventArgs {
        internal ReadEncryptionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);

    public partial class RegisterCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal RegisterCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void RegisterNewUserCompletedEventHandler(object sender, RegisterNewUserCompletedEventArgs e);

    public partial class RegisterNewUserCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal RegisterNewUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void SaveTSFactoryOrderStatisticsCompletedEventHandler(object sender, SaveTSFactoryOrderStatisticsCompletedEventArgs e);

    public partial class SaveTSFactoryOrderStatisticsCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal SaveTSFactoryOrderStatisticsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void TryRegister4DrawCompletedEventHandler(object sender, TryRegister4DrawCompletedEventArgs e);

    public partial class TryRegister4DrawCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal TryRegister4DrawCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void UnForbidSoftWareCompletedEventHandler(object sender, UnForbidSoftWareCompletedEventArgs e);

    public partial class UnForbidSoftWareCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UnForbidSoftWareCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void UpdateBuyStatusCompletedEventHandler(object sender, UpdateBuyStatusCompletedEventArgs e);

    public partial class UpdateBuyStatusCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateBuyStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void UpdateInfo4DrawCompletedEventHandler(object sender, UpdateInfo4DrawCompletedEventArgs e);

    public partial class UpdateInfo4DrawCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateInfo4DrawCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void UpdateIsChangeCompletedEventHandler(object sender, UpdateIsChangeCompletedEventArgs e);

    public partial class UpdateIsChangeCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateIsChangeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void UpdateTSUserPWCompletedEventHandler(object sender, UpdateTSUserPWCompletedEventArgs e);

    public partial class UpdateTSUserPWCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal UpdateTSUserPWCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }

    public delegate void VerifySoftWareIsForbidCompletedEventHandler(object sender, VerifySoftWareIsForbidCompletedEventArgs e);

    public partial class VerifySoftWareIsForbidCompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;

        internal VerifySoftWareIsForbidCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}

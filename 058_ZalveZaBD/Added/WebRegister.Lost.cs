// Lost pieces of the registration service's SOAP proxy (WebRegister): the backing fields its events and
// asynchronous calls use, the completion delegates, the result classes and the SOAP header that the
// other pieces name but no file holds, declared from their use.
namespace ZalveZa.BD.WebReference {

    public partial class WebRegister {
        public MySoapHeader MySoapHeaderValue { get; set; }

        public WebRegister() {
            this.Url = global::ZalveZa.Properties.Settings.Default.ZalveZa_BD_WebReference_WebRegister;
        }

        private System.Threading.SendOrPostCallback jed;
        private System.Threading.SendOrPostCallback jee;
        private System.Threading.SendOrPostCallback jef;
        private System.Threading.SendOrPostCallback jeg;
        private System.Threading.SendOrPostCallback jeh;
        private System.Threading.SendOrPostCallback jei;
        private System.Threading.SendOrPostCallback jej;
        private System.Threading.SendOrPostCallback jek;
        private System.Threading.SendOrPostCallback jel;
        private System.Threading.SendOrPostCallback jem;
        private System.Threading.SendOrPostCallback jen;
        private System.Threading.SendOrPostCallback jeo;
        private System.Threading.SendOrPostCallback jep;
        private System.Threading.SendOrPostCallback jeq;
        private GetUserInfoCompletedEventHandler jfz;
        private BuyedEncryptionCompletedEventHandler jga;
        private ReadEncryptionCompletedEventHandler jgb;
        private GetEncryptionTxtCompletedEventHandler jgc;
        private GetMobliePhoneValidateCodeCompletedEventHandler jgd;
        private LoginCompletedEventHandler jge;
        private CheckPhoneCompletedEventHandler jgf;
        private ChangePhoneCompletedEventHandler jgg;
        private CheckRegInfoCompletedEventHandler jgh;
        private RegisterCompletedEventHandler jgi;
        private CheckRegisterInfoCompletedEventHandler jgj;
        private CheckRegisterInfo4DealerCompletedEventHandler jgk;
        private CheckRegisterInfo4GuideCompletedEventHandler jgl;
        private TryRegister4DrawCompletedEventHandler jgm;
        private ChangeOldCompletedEventHandler jgn;
        private UpdateIsChangeCompletedEventHandler jgo;
        private SaveTSFactoryOrderStatisticsCompletedEventHandler jht;
    }

    public delegate void ChangeOldCompletedEventHandler(object sender, ChangeOldCompletedEventArgs e);
    public delegate void ChangePhoneCompletedEventHandler(object sender, ChangePhoneCompletedEventArgs e);
    public delegate void CheckPhoneCompletedEventHandler(object sender, CheckPhoneCompletedEventArgs e);
    public delegate void CheckRegInfoCompletedEventHandler(object sender, CheckRegInfoCompletedEventArgs e);
    public delegate void CheckRegisterInfo4DealerCompletedEventHandler(object sender, CheckRegisterInfo4DealerCompletedEventArgs e);
    public delegate void CheckRegisterInfo4GuideCompletedEventHandler(object sender, CheckRegisterInfo4GuideCompletedEventArgs e);
    public delegate void CheckRegisterInfoCompletedEventHandler(object sender, CheckRegisterInfoCompletedEventArgs e);
    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
    public delegate void SaveTSFactoryOrderStatisticsCompletedEventHandler(object sender, SaveTSFactoryOrderStatisticsCompletedEventArgs e);
    public delegate void TryRegister4DrawCompletedEventHandler(object sender, TryRegister4DrawCompletedEventArgs e);
    public delegate void UpdateIsChangeCompletedEventHandler(object sender, UpdateIsChangeCompletedEventArgs e);

    public class BuyedEncryptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BuyedEncryptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class ChangePhoneCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangePhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class GetEncryptionTxtCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetEncryptionTxtCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetMobliePhoneValidateCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetMobliePhoneValidateCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class GetUserInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUserInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public class TryRegister4DrawCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TryRegister4DrawCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
    public delegate void BuyedEncryptionCompletedEventHandler(object sender, BuyedEncryptionCompletedEventArgs e);
    public delegate void GetEncryptionTxtCompletedEventHandler(object sender, GetEncryptionTxtCompletedEventArgs e);
    public delegate void GetMobliePhoneValidateCodeCompletedEventHandler(object sender, GetMobliePhoneValidateCodeCompletedEventArgs e);
    public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public delegate void ReadEncryptionCompletedEventHandler(object sender, ReadEncryptionCompletedEventArgs e);
    public class ChangeOldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChangeOldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    public class UpdateIsChangeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateIsChangeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}

// Lost pieces of BD's serial-number web-service client: the SOAP proxy class ZENROVIO.WebService.WebService
// (wsdl.exe output; only the two operations BLLBDWebService calls) whose completion delegates are in
// src/ZENROVIO/WebService, their event-args classes, and the disk ID that BLLBDWebService sends.
// The service is the vendor's (its address is the first line of QALink.ini beside the assembly); no
// stand-in answers here, so the check it makes stays in force.
namespace ZENROVIO.WebService {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    [WebServiceBinding(Name = "WebServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class WebService : SoapHttpClientProtocol {
        public WebService(string url) {
            this.Url = url;
        }

        [SoapDocumentMethod("http://tempuri.org/CheckSerialNumber", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckSerialNumber(string SerialNumber) {
            object[] results = this.Invoke("CheckSerialNumber", new object[] { SerialNumber });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetUserInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserInfo(string SerialNumber, int CompanyType, string LoginName) {
            object[] results = this.Invoke("GetUserInfo", new object[] { SerialNumber, CompanyType, LoginName });
            return ((string)(results[0]));
        }
    }

    public class CheckSerialNumberCompletedEventArgs : AsyncCompletedEventArgs {
        internal CheckSerialNumberCompletedEventArgs(System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class GetUserInfoCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetUserInfoCompletedEventArgs(System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }
}

namespace ZalveZa.Encryptor {
    using ZENROVIO.Setting;

    internal static class RegDBTools {
        /// <summary>This computer's disk serial: the machine serial of SettingHelper.GetSerial.</summary>
        internal static string GetDiskID() {
            string serial;
            bool rockey;
            SettingHelper.GetSerial(out serial, out rockey);
            return serial;
        }
    }
}

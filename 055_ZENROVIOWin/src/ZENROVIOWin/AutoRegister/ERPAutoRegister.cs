// The lost client class of the auto-register SOAP service (ERPAutoRegister.asmx), with the calls the
// forms make; its result classes are in AutoRegister.cs.
namespace ZENROVIOWin.AutoRegister {

    [System.Web.Services.WebServiceBindingAttribute(Name="ERPAutoRegisterSoap", Namespace="http://tempuri.org/")]
    public class ERPAutoRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public ERPAutoRegister() {
            this.Url = d.q.dx();
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TestLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestLink() {
            object[] results = this.Invoke("TestLink", new object[0]);
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRegisterCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetRegisterCode(string TSSerialCode, out string TSSpecialCode, out string TSRegisterCode, out string strError) {
            object[] results = this.Invoke("GetRegisterCode", new object[] { TSSerialCode });
            TSSpecialCode = ((string)(results[1]));
            TSRegisterCode = ((string)(results[2]));
            strError = ((string)(results[3]));
            return ((bool)(results[0]));
        }
    }
}

namespace ZENROVIOWin.WebReferenceQA {

    /// <summary>The lost client class of the question-and-answer service, with the one call the forms make.</summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSoap", Namespace="http://tempuri.org/")]
    public class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public WebService() {
            this.Url = ZENROVIOWin.Properties.Settings.Default.TS_DWWin_Register_WebReferenceQA_WebService;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddCompany", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddCompany(string Company, string MobilePhone, string Address, string SerialCode, string Type) {
            this.Invoke("AddCompany", new object[] { Company, MobilePhone, Address, SerialCode, Type });
        }
    }
}

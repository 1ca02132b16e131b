// A stand-in for the material-sale web service proxy (web_MaterialSale.MaterialSale, outside code: in
// no file). Only the members MaterialSaleHelper calls, each a SOAP call to its Url (its setting, this
// machine, unless the helper sets the supplier's), where the refusing stand-in of stubs/RegisterService
// answers every call with a fault.
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ZalveZa.web_MaterialSale
{
    [System.Web.Services.WebServiceBindingAttribute(Name = "MaterialSaleSoap", Namespace = "http://tempuri.org/")]
    public class MaterialSale : SoapHttpClientProtocol
    {
        public MaterialSale()
        {
            this.Url = global::ZalveZa.Properties.Settings.Default.ZalveZa_web_MaterialSale_MaterialSale;
        }

        [SoapDocumentMethod("http://tempuri.org/HelloWorld", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string HelloWorld()
        {
            return (string)this.Invoke("HelloWorld", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/PushOrder2MTV", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PushOrder2MTV(string SoftwareSerial, DataTable DTDetail, out string strMsg)
        {
            object[] results = this.Invoke("PushOrder2MTV", new object[] { SoftwareSerial, DTDetail });
            strMsg = (string)results[1];
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetBDNCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetBDNCode(string ItemNCodes)
        {
            return (DataTable)this.Invoke("GetBDNCode", new object[] { ItemNCodes })[0];
        }
    }
}

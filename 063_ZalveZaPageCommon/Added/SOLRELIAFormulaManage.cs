// A stand-in for the vendor's formula-purchase web service proxy (WR_SOLRELIAFormulaManage, outside
// code: in no file). Only the members WebServiceHelper calls, each a SOAP call to the address of its
// setting, this machine, where the refusing stand-in of stubs/RegisterService answers every call with a fault.
using System;
using System.Data;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ZalveZa.WR_SOLRELIAFormulaManage
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class MySoapHeader : SoapHeader
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string Signature { get; set; }
    }

    [System.Web.Services.WebServiceBindingAttribute(Name = "SOLRELIAFormulaManageSoap", Namespace = "http://tempuri.org/")]
    public class SOLRELIAFormulaManage : SoapHttpClientProtocol
    {
        public MySoapHeader MySoapHeaderValue;

        public SOLRELIAFormulaManage()
        {
            this.Url = global::ZalveZa.Properties.Settings.Default.ZalveZa_WR_SOLRELIAFormulaManage_SOLRELIAFormulaManage;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUnUsedQty", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetUnUsedQty(string SoftwareSerial, out string strMsg)
        {
            object[] results = this.Invoke("GetUnUsedQty", new object[] { SoftwareSerial });
            strMsg = (string)results[1];
            return (int)results[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/SaveUsedQty", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SaveUsedQty(string SoftwareSerial, string LoginName, long ServerItemNCodeID, long ClientItemNCodeID)
        {
            return (string)this.Invoke("SaveUsedQty", new object[] { SoftwareSerial, LoginName, ServerItemNCodeID, ClientItemNCodeID })[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetSOLRELIAFormulaBought", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetSOLRELIAFormulaBought(string SoftwareSerial, out string strMsg)
        {
            object[] results = this.Invoke("GetSOLRELIAFormulaBought", new object[] { SoftwareSerial });
            strMsg = (string)results[1];
            return (DataTable)results[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllPriceSet", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetAllPriceSet(out string strMsg)
        {
            object[] results = this.Invoke("GetAllPriceSet", new object[0]);
            strMsg = (string)results[1];
            return (DataTable)results[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetScanStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetScanStatus(string SoftwareSerial, out string strMsg)
        {
            strMsg = (string)this.Invoke("GetScanStatus", new object[] { SoftwareSerial })[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetSystemDateTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DateTime GetSystemDateTime(out string strMsg)
        {
            object[] results = this.Invoke("GetSystemDateTime", new object[0]);
            strMsg = (string)results[1];
            return (DateTime)results[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetProductDelivery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataTable GetProductDelivery(string SoftwareSerial, out string strMsg)
        {
            object[] results = this.Invoke("GetProductDelivery", new object[] { SoftwareSerial });
            strMsg = (string)results[1];
            return (DataTable)results[0];
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/SetProductDelivery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetProductDelivery(string SerialNumber, bool CustomerAffirm, DateTime CustomerNotAffirmTime)
        {
            return (string)this.Invoke("SetProductDelivery", new object[] { SerialNumber, CustomerAffirm, CustomerNotAffirmTime })[0];
        }
    }
}

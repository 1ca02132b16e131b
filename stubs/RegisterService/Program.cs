// A stand-in for the vendor's registration web service (WebRegister.asmx, SOAP 1.1 on http://tempuri.org/).
// It is a licence server, so this stand-in refuses every call: GetEncryptionTxt returns no key table,
// CheckRegInfo_Agent returns a refusal message, every other operation a SOAP fault.
// Usage: mono RegisterService.exe [port]   (listens on http://127.0.0.1:port/, default 8071)
using System;
using System.IO;
using System.Net;
using System.Text;

namespace RegisterService
{
    internal static class Program
    {
        private const string Refusal = "本机未获授权：注册服务拒绝了该请求。";

        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8071;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("RegisterService refusing on http://127.0.0.1:{0}/", port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
                string operation = action.Substring(action.LastIndexOf('/') + 1);
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    reader.ReadToEnd();
                Console.WriteLine("{0} {1} -> refused", context.Request.Url.AbsolutePath, operation);
                string body;
                if (operation == "GetEncryptionTxt")
                    body = "<GetEncryptionTxtResponse xmlns=\"http://tempuri.org/\"><strMsg>" + Refusal + "</strMsg></GetEncryptionTxtResponse>";
                else if (operation == "CheckRegInfo_Agent")
                    body = "<CheckRegInfo_AgentResponse xmlns=\"http://tempuri.org/\"><CheckRegInfo_AgentResult>" + Refusal + "</CheckRegInfo_AgentResult></CheckRegInfo_AgentResponse>";
                else
                {
                    body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Refusal + "</faultstring></soap:Fault>";
                    context.Response.StatusCode = 500;
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}

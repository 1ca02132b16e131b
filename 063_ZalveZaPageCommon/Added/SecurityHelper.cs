// The signature of the registration services' SOAP header (WebServiceHelper): the user name and
// password RSA-encrypted for the service. The service's public key is in no file, so the text is
// encrypted with a key pair of this process only: no service can read it back, and no signature passes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZalveZa.PageCommon
{
    public static class SecurityHelper
    {
        public static class SafetyRsa
        {
            private static readonly RSACryptoServiceProvider Key = new RSACryptoServiceProvider(1024);

            public static string Encrypt(string text)
            {
                lock (Key)
                    return Convert.ToBase64String(Key.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }
    }
}

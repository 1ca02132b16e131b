// A stand-in for the device toolkit's iTunesPackageHelper (CYSAREX.Implement), which 006's iTunesService asks
// whether a downloaded iTunes installer may be kept. It keeps a package only when it is a Windows program whose
// Authenticode certificate names Apple Inc. as its organisation (the certificate chain is not walked here).
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace CYSAREX.Implement
{
    public static class iTunesPackageHelper
    {
        public static bool Check(string packageFile)
        {
            try
            {
                using (var f = File.OpenRead(packageFile))
                {
                    if (f.ReadByte() != 'M' || f.ReadByte() != 'Z') return false;
                }
                var cert = X509Certificate.CreateFromSignedFile(packageFile);
                return cert.Subject.IndexOf("O=Apple Inc.", StringComparison.Ordinal) >= 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

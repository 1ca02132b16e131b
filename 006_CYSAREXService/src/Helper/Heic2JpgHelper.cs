/*
 * Converts a HEIC image to JPEG through the application context's converter under one static lock,
 * so conversions never overlap, and returns the converter's code unchanged.
 */
namespace CYSAREX.Service.Helper
{
    public class Heic2JpgHelper
    {
        public static readonly object _image2jpgSyncObj = new object();


        public static int ImageTojpeg(string heicFile, string outputFile, int qulity)
        {
            int nRet = 0;
            lock (_image2jpgSyncObj)
            {
                nRet = CYSAREX.Common.Helper.IoC.Get<ApplicationContext>().GetHeicConverter().Heic2Jpg(heicFile, outputFile, qulity);
            }
            return nRet;
        }
    }
}

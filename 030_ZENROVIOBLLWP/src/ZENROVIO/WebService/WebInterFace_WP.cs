// A stand-in for the WP web service proxy (WebInterFace_WP.asmx at BLLSetting.WebServiceURL) that
// BLLWPItemWindowHeader uploads window pictures through. The service is outside this project: the stand-in
// refuses every upload.
using System.Data;

namespace ZENROVIO.WebService
{
    public class WebInterFace_WP
    {
        public string Url { get; set; }

        public WebInterFace_WP(string url)
        {
            Url = url;
        }

        /// <summary>Refused: no window picture reaches the outside service.</summary>
        public bool UploadWindowPictures(DataTable dtWindowPic)
        {
            return false;
        }
    }
}

// The series pages' upload button (visible only in the publishing mode "1", CMSystemSetting's menu 91): its handler
// is in no file, and the upload went to the vendor's series server, which is not rebuilt. Declared from its use.
using System;

namespace ZalveZa.CM
{
    public partial class CMFactorySeries
    {
        private void btnUpload_Click(object sender, EventArgs e)
        {
        }
    }

    public partial class CMProductSeries
    {
        private void btnUpload_Click(object sender, EventArgs e)
        {
        }
    }
}

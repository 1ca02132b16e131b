using System.Windows.Forms;

namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// 【专用类】 -辅助中心上传进度详情类
    /// </summary>
	public partial class BTUploadProcess : System.Windows.Forms.Form
    { 

    }
}

using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.CM.Controls;
namespace ZalveZa.CM
{
	public partial class CMCalculateResult_q : ZalveZa.UIBase.UIPageBase
	{
        private IContainer components = null;
        private Panel pnlAll;
        private TSCMButton btnSave;
        private Panel pnlButton;
        private TSCMButton btnCalculate;
	}
}

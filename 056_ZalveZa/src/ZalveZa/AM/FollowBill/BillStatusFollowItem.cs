/*
 * Keeps the state the painting code reads: status picks the dot colour, the caption is centred,
 * and the description draws one line per carriage return.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AM.Enums;

namespace ZalveZa.AM.FollowBill
{
    public partial class BillStatusFollowItem : UserControl
    {
        #region Private Define
        private bool IsMouserEnter;
        private EBillFollowStatus followstatus;
        private string followdescription = "";
        private Image followitemimage = null;
        private string followitemcapion = "";
        #endregion
    }
}

// Fields of SM pages that their pieces use and no piece declares, typed from their use.
namespace ZalveZa.SM.ModifyBill
{
    public partial class ModifyBillCenter_q
    {
        /// <summary>The grid row whose figures were read last; -1 before any row was read.</summary>
        private int gridSelectedIndex = -1;
    }
}

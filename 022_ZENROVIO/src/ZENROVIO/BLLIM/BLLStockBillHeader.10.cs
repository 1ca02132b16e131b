/*
 * Declares private nested helper types for the stock bill header logic that hold state used by
 * later steps. Two of them run the same three calls through the owning instance: unapprove a bill,
 * update an out-stock bill's price, then approve the bill again, all with one DALExecuteArgs.
 * DataLoadContext only groups fields for loading data.
 */
using System.Data;
using System.Security.Cryptography;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLSBBase;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;
using ZENROVIO.IBLLIM;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLMM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALPT;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLTRM;
using ZENROVIO.TRM.BLLInterfaceDB;

using ZENROVIO.Base;
using ZENROVIO.Install;
/*--
* 模块描述：仓库单据头业务逻辑类
--*/
namespace ZENROVIO.BLLIM
{
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLIM.IBLLStockBillHeader
    {
        /// <summary>
        /// Pairs a bill id with the header instance whose methods act on it; DetailRecalcItem
        /// reaches both through its Approval field.
        /// </summary>
        private sealed class ApprovalContext
        {
            public t_BigID BillId;
            public BLLStockBillHeader Owner;
        }

        private sealed class DetailRecalcItem
        {
            public long BillIdValue;
            public long SourceBillId;
            public t_Price UnitPrice;
            public ApprovalContext Approval;

            /// <summary>
            /// The price changes between unapprove and approve, so the bill is unapproved while it
            /// is repriced; BillIdValue is passed to both approval calls, while the price is
            /// written against SourceBillId instead.
            /// </summary>
            internal void ApproveOrUnapprove(DALExecuteArgs args)
            {
                Approval.Owner.IMStockBillHeader_UnApprove(args, Approval.BillId, new t_BigID(BillIdValue));
                Approval.Owner.mIMStockBillHeader.UpdateOutStockBillPrice(args, new t_BigID(SourceBillId), UnitPrice);
                Approval.Owner.IMStockBillHeader_Approve(args, Approval.BillId, new t_BigID(BillIdValue));
            }
        }

        private sealed class ApproveOutStockContext
        {
            public t_BigID BillId;
            public t_BigID ApproveBillId;
            public t_BigID PriceBillId;
            public t_Price Price;
            public BLLStockBillHeader Header;

            /// <summary>
            /// Same order as DetailRecalcItem, but every id comes from its own field, so the bill
            /// approved (ApproveBillId) and the bill repriced (PriceBillId) are set separately.
            /// </summary>
            internal void ApproveWithPriceUpdate(DALExecuteArgs args)
            {
                Header.IMStockBillHeader_UnApprove(args, BillId, ApproveBillId);
                Header.mIMStockBillHeader.UpdateOutStockBillPrice(args, PriceBillId, Price);
                Header.IMStockBillHeader_Approve(args, BillId, ApproveBillId);
            }
        }

        private sealed partial class DataLoadContext
        {
            public DataTable Table;
            public t_BigID FirstBillId;
            public t_BigID SecondBillId;
            public t_BigID ThirdBillId;
            public bool IsLoaded;
            public t_BigID LookupId;
            public string Label;
            public BLLStockBillHeader Owner;
        }
    }
}

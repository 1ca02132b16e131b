using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 单据附件: the codes 063's attachment pages and helpers call and no file serves (ImagePage_d's save and delete,
    /// CommonHelper's Save* of pictures and the company logo): 49904 saves a bill's attachment, 49903 removes it,
    /// through 043's DALBDAccessory (interface in 032).
    /// </summary>
    public class BLLBDAccessory : BLLCommon.BLLObjectBase
    {
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 49903: return "Delete";
                case 49904: return "Save";
                default: return "";
            }
        }

        /// <summary>删除</summary>
        public void Delete(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName)
        {
            ((IDALBDAccessory)GetDAL("ZENROVIO.DALMSSQLBD.DALBDAccessory")).Delete(args, AccessoryBillID, AccessoryBillType, AccessoryFileName);
        }

        /// <summary>保存</summary>
        public void Save(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName,
            t_Desc AccessoryDesc, t_nText AccessoryContent)
        {
            ((IDALBDAccessory)GetDAL("ZENROVIO.DALMSSQLBD.DALBDAccessory")).Save(args, AccessoryBillID, AccessoryBillType, AccessoryFileName,
                AccessoryDesc, AccessoryContent);
        }
    }
}

using ZENROVIO.DALProfile;
using ZENROVIO.IDALPM;
using ZENROVIO.BLLCommon;
using C = ZENROVIO.DALFactoryPM.DataOpeartion;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPM
{
    /// <summary>
    /// A purchase application's line (PM's page 39010, its lines object 20103): a new line or a line's edit saved with its
    /// application.
    /// </summary>
    public class BLLApplicationDetail : BLLObjectBase
    {
        public IDALApplicationDetail mApplicationDetail;

        public BLLApplicationDetail()
        {
            mApplicationDetail = C.CreateApplicationDetail();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Method = "";
            switch (iSPType)
            {
                case 2010300:
                    Method = "Insert";
                    break;
                case 2010301:
                    Method = "Update";
                    break;
                default:
                    break;
            }
            return Method;
        }

        public void Insert(DALExecuteArgs args, t_BigID ApplicationNo, out t_BigID ApplicationDetialID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
                           t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty ApplyQty, t_Qty SndApplyQty, t_Float SndUOMRate)
        {
            mApplicationDetail.Insert(args, ApplicationNo, out ApplicationDetialID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ApplyQty, SndApplyQty, SndUOMRate);
        }

        public void Update(DALExecuteArgs args, t_BigID ApplicationDetialID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
                           t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty ApplyQty, t_Qty SndApplyQty, t_Float SndUOMRate)
        {
            mApplicationDetail.Update(args, ApplicationDetialID, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, ApplyQty, SndApplyQty, SndUOMRate);
        }
    }
}

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    /// <summary>
    /// 单据附件: the text attachments of a bill (dbo.BDAccessory, one a bill ID, type and file name), as 063's pages save
    /// them (49904) and remove them (49903); they are read through select type 49802.
    /// </summary>
    public interface IDALBDAccessory
    {
        void Delete(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName);

        void Save(DALExecuteArgs args, t_BigID AccessoryBillID, t_Status AccessoryBillType, t_nDesc AccessoryFileName,
            t_Desc AccessoryDesc, t_nText AccessoryContent);
    }
}

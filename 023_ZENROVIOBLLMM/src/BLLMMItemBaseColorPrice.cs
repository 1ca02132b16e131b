/*
 * Saves one color price. A positive incoming ID is updated; otherwise a new row is inserted and
 * its ID is handed back through the ref parameter. Both paths stamp the login user and today's
 * date, and then call DeleteNotExists.
 */
using System;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLMM
{
    public class BLLMMItemBaseColorPrice : BLLObjectBase
    {
        public ZENROVIO.IDALMM.IDALMMItemBaseColorPrice mMMItemBaseColorPrice;

        public BLLMMItemBaseColorPrice()
        {
            this.mMMItemBaseColorPrice = (ZENROVIO.IDALMM.IDALMMItemBaseColorPrice)DataOpeartion.CreateMMItemBaseColorPrice();
        }

        /// <summary>
        /// Only code 1025500 maps to "Update"; any other code gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strProc = "";
            switch (iSPType)
            {
                case 1025500:
                    strProc = "Update";
                    break;
            }

            return strProc;
        }
        #region 更新

        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID ColorPriceID, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Price ColorPrice)
        {
            CYSAREX.DWPUB.BLL.t_nUser nuser = new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName);
            // Formatting as "yyyy-MM-dd" and parsing back drops the time of day, so the audit
            // value is midnight today.
            CYSAREX.DWPUB.BLL.t_DTSmall AuditDatetime = new CYSAREX.DWPUB.BLL.t_DTSmall(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")));
            // IDs of zero or below count as new records.
            if (ColorPriceID.Value>0)
            {
                mMMItemBaseColorPrice.Update(args, ColorPriceID, NCodeItemID, ColorPrice, nuser, AuditDatetime);
            }
            else 
            {
                mMMItemBaseColorPrice.Insert(args, out ColorPriceID, NCodeItemID, ColorPrice, nuser, AuditDatetime);
            }
            mMMItemBaseColorPrice.DeleteNotExists(args);
        }
        #endregion
    }
}

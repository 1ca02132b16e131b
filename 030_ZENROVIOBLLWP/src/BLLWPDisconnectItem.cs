/*
 * Business-layer wrapper for disconnect-item records. The constructor gets a data-access object
 * from a factory, and each public method passes its arguments on to that object. OnGetSPTypeMethod
 * maps three numeric codes to the names of the insert, update and delete methods. Insert also runs
 * a follow-up data-layer update keyed by the newly assigned ID.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Constant;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;


namespace ZENROVIO.BLLWP
{
    public class BLLWPDisconnectItem : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor and shared by every method below.
        /// </summary>
        IDALWPDisconnectItem dao;
        public BLLWPDisconnectItem()
            : base()
        {
            dao = (IDALWPDisconnectItem)DataOpeartion.CreateWPDisconnectItem();
        }
        /// <summary>
        /// Example: 1231301 yields "WPDisconnectItem_Update", while an unlisted code such as
        /// 1231303 falls to default and yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string rtnValue = "";

            switch (iSPType)
            {
                case 1231300:
                    rtnValue = "WPDisconnectItem_Insert";
                    break;

                case 1231301:
                    rtnValue = "WPDisconnectItem_Update";
                    break;

                case 1231302:
                    rtnValue = "WPDisconnectItem_Delete";
                    break;

                default:
                    break;
            }

            return rtnValue;
        }
        #region 增删改方法
        public void WPDisconnectItem_Insert(DALExecuteArgs args, out t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_Qty PreLength, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_nDesc FaceAName, t_nDesc FaceBName, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength)
        {
            // The data layer takes PreLength after the two Child...2 IDs, not in this method's
            // order, so keep that mapping when editing either signature.
            dao.Insert(args, out DisconnectItemID, ItemNCodeID, ChildAItemNCodeID, ChildBItemNCodeID, Connect1ItemNCodeID, Connect2ItemNCodeID, Connect3ItemNCodeID, ChildA2ItemNCodeID, ChildB2ItemNCodeID, FaceAName, FaceBName, PreLength, FaceALength, FaceBLength, FaceAroundLength);
            // Must follow Insert, since it needs the DisconnectItemID that Insert assigns through
            // the out parameter.
            dao.VerifyWPNotDisconnectColourLacquer_Update(args, DisconnectItemID);
        }

        public void WPDisconnectItem_Update(DALExecuteArgs args, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_Qty PreLength, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_nDesc FaceAName, t_nDesc FaceBName, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength)
        {
            // PreLength is moved the same way as in insert, and no follow-up call is made here.
            dao.Update(args, DisconnectItemID, ItemNCodeID, ChildAItemNCodeID, ChildBItemNCodeID, Connect1ItemNCodeID, Connect2ItemNCodeID, Connect3ItemNCodeID, ChildA2ItemNCodeID, ChildB2ItemNCodeID, FaceAName, FaceBName, PreLength, FaceALength, FaceBLength, FaceAroundLength);
        }


        public void WPDisconnectItem_Delete(DALExecuteArgs args, t_BigID DisconnectItemID)
        {
            dao.Delete(args, DisconnectItemID);
        }



        /// <summary>
        /// Does nothing here; insert calls the data layer's method of this name directly instead.
        /// </summary>
        public void VerifyWPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID DisconnectItemID)
        {
        }
        #endregion
    }
}

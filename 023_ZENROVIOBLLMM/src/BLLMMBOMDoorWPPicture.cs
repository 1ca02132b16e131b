/*
 * Business logic for a BOMDoorWPPicture main record and its parameter and detail child rows. The
 * constructor gets one data-access object per table from the DataOpeartion factory. Insert and
 * update pass straight through to the main-table access object. Delete and copy each run their
 * steps inside DBHelper.ExecInTrans so the steps that touch the main and child rows share one
 * transaction. OnGetSPTypeMethod maps numeric type codes to the names of these operations.
 */
using System;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorWPPicture : ZENROVIO.BLLCommon.BLLObjectBase 
    {
        /// <summary>
        /// The three access objects are created once in the constructor and reused by every call on
        /// this instance.
        /// </summary>
        private IDALMMBOMDoorWPPicture idalObj;
        private IDALMMBOMDoorWPPictureParm idalParmObj;
        private IDALMMBOMDoorWPPictureDetail idalDetailObj;

        #region "构造函数"
        public BLLMMBOMDoorWPPicture()
        {
            // The casts run at construction, so a factory result of another type throws here
            // rather than on first use.
            idalObj = (IDALMMBOMDoorWPPicture)DataOpeartion.CreateMMBOMDoorWPPicture();
            idalParmObj = (IDALMMBOMDoorWPPictureParm)DataOpeartion.CreateMMBOMDoorWPPictureParm();
            idalDetailObj = (IDALMMBOMDoorWPPictureDetail)DataOpeartion.CreateMMBOMDoorWPPictureDetail();
        }
        #endregion
        
        #region "增、修、删、查"
                #region "增加"
        /// <summary>
        /// The output ID is set to null and then filled by the data layer. This call is not wrapped
        /// in ExecInTrans, so it runs under whatever transaction state args already carries.
        /// </summary>
        public void BLLMMBOMDoorWPPicture_Insert(DALExecuteArgs args, out t_BigID BOMDoorWPPictureID, t_Desc BOMDoorWPPictureName)
        {
           
                /*
                 * 注意：
                 * 把PK设为空传进去，整个过程中不可修改其值.
                 * 这样，后续的Detail表的增加等操作，可以直接用这个跟随整个过程.
                 * */
                
                BOMDoorWPPictureID = null;
                   
                ((IDALMMBOMDoorWPPicture)idalObj).MMBOMDoorWPPicture_Insert(args, out BOMDoorWPPictureID, BOMDoorWPPictureName);                    
        }
        #endregion

        #region "修改"

        /// <summary>
        /// Update changes only the name of the given ID; parameter and detail rows are left as they
        /// are.
        /// </summary>
        public void BLLMMBOMDoorWPPicture_Update(DALExecuteArgs args, t_BigID BOMDoorWPPictureID, t_Desc BOMDoorWPPictureName)
        {
           
                ((IDALMMBOMDoorWPPicture)idalObj).MMBOMDoorWPPicture_Update(args, BOMDoorWPPictureID, BOMDoorWPPictureName);                    
        }
        #endregion

        #region "删除"
        public void BLLMMBOMDoorWPPicture_Delete(DALExecuteArgs args, t_BigID BOMDoorWPPictureID)
        {
                       
            #region 删除时再次验证是否使用
            bool bIfUsed = false;
            // The usage check runs with args before the transaction starts, not inside the
            // delegate.
            if (((IDALMMBOMDoorWPPicture)idalObj).MMBOMDoorWPPicture_VerifyIfUsed(args, BOMDoorWPPictureID))
            {
                bIfUsed = true;
            }

            if (bIfUsed)
            {
                // The message says the scheme is already in use and cannot be deleted.
                throw new Exception("该方案已被使用,不能进行删除.");
            }
            #endregion
            /*
             * 当且仅当主表明细表没有数据时，主表才可以删除成功.
             * */
            DBHelper.ExecInTransDelegate delegateTemp = delegate(DALExecuteArgs o)
            {
                #region 删除明细
               
                ((IDALMMBOMDoorWPPictureParm)idalParmObj).MMBOMDoorWPPictureParm_Delete(o, BOMDoorWPPictureID);
                
                ((IDALMMBOMDoorWPPictureDetail)idalDetailObj).MMBOMDoorWPPictureDetail_DeleteByBOMDoorWPPictureID(o, BOMDoorWPPictureID);
                #endregion

                #region 删除主表
                ((IDALMMBOMDoorWPPicture)idalObj).MMBOMDoorWPPicture_Delete(o, BOMDoorWPPictureID);
                #endregion

            };

            // All three deletes inside the delegate use the delegate's own args o, so they run
            // within the transaction that ExecInTrans sets up.
            DBHelper.ExecInTrans(args, delegateTemp);
        }

        #endregion

        #region "复制"
        /// <summary>
        /// Source detail rows are read with args before the transaction opens. Rows added to the
        /// source after this read are not copied.
        /// </summary>
        public void BLLMMBOMDoorWPPicture_Copy(DALExecuteArgs args, t_BigID BOMDoorWPPictureID_From, t_Desc BOMDoorWPPictureName)
        {
            /*
             * 当且仅当主表、明细表有数据且增加成功的情况下，才算复制成功.
             * */
            DataTable dtDetail = (DataTable)((IDALMMBOMDoorWPPictureDetail)idalDetailObj).MMBOMDoorWPPictureDetail_GetDetail(args, BOMDoorWPPictureID_From);
            DBHelper.ExecInTransDelegate delegateTemp = delegate(DALExecuteArgs o)
            {
                #region 复制主表(模板表)
                // The new main ID comes back from Insert. It is then the target for both the
                // parameter copy and each detail copy.
                t_BigID BOMDoorWPPictureID = null; 
                
                ((IDALMMBOMDoorWPPicture)idalObj).MMBOMDoorWPPicture_Insert(o, out BOMDoorWPPictureID, BOMDoorWPPictureName);
                        
                ((IDALMMBOMDoorWPPictureParm)idalParmObj).MMBOMDoorWPPictureParm_Copy(o, BOMDoorWPPictureID_From, BOMDoorWPPictureID);

                #endregion

                #region 复制明细表
                // If the source has no detail rows, only the main row and its parameters are
                // copied.
                foreach (DataRow drTempDetail in dtDetail.Rows)
                {
                    // For example, a row whose BOMDoorWPPictureDetailID is 57 becomes t_BigID(57)
                    // and is copied under the new main ID. A DBNull value makes Convert.ToInt64
                    // throw and stops the copy.
                    long iBOMDoorWPPictureDetailID = Convert.ToInt64(drTempDetail["BOMDoorWPPictureDetailID"]);
                    t_BigID BOMDoorWPPictureDetailID = null;
                    BOMDoorWPPictureDetailID = new t_BigID(iBOMDoorWPPictureDetailID);
                    ((IDALMMBOMDoorWPPictureDetail)idalDetailObj).MMBOMDoorWPPictureDetail_Copy(o, BOMDoorWPPictureDetailID, BOMDoorWPPictureID);
                }
                #endregion
            };

            DBHelper.ExecInTrans(args, delegateTemp);
        }
        #endregion
        #endregion

        /// <summary>
        /// Codes 2000400 to 2000403 map to Insert, Update, Delete and Copy in that order. Any other
        /// code returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sRes = "";
                        
            switch (iSPType)
            {
                case 2000400:
                    sRes = "BLLMMBOMDoorWPPicture_Insert";
                    break;
                case 2000401:
                    sRes = "BLLMMBOMDoorWPPicture_Update";
                    break;
                case 2000402:
                    sRes = "BLLMMBOMDoorWPPicture_Delete";
                    break;
                case 2000403:
                    sRes = "BLLMMBOMDoorWPPicture_Copy";
                    break;
                
                default:
                    
                    break;
            }
                        
            return sRes;
        }
        
    }
}

/*
 * Replaces the set of door and picture-code pairs attached to one picture record. The insert
 * method first deletes all existing pairs for that record through the data-access object, then
 * inserts one pair for each entry of a comma-separated list. A type code selects insert (2000600)
 * or delete (2000601) by method name.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorWPPictureParm : BLLObjectBase
    {
        private IDALMMBOMDoorWPPictureParm dal;

        #region 构造函数
        public BLLMMBOMDoorWPPictureParm()
        {
            dal = (IDALMMBOMDoorWPPictureParm)DataOpeartion.CreateMMBOMDoorWPPictureParm();
        }
        #endregion

        #region 重写类成员
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 2000600:
                    return "BLLMMBOMDoorWPPictureParm_Insert";
                case 2000601:
                    return "BLLMMBOMDoorWPPictureParm_Delete";
                default:
                    return "";
            }
        }
        #endregion

        public void BLLMMBOMDoorWPPictureParm_Insert(DALExecuteArgs args, t_BigID BOMDoorWPPictureID, t_nLongDesc BOMDoorParms)
        {
            #region branches 分支
            //处理门名称，找到用户选中的门名称，并处理拼成insert所需格式；
            string[] sBOM_DoorWP_Pic = BOMDoorParms.Value.Split(',');
            t_BigID BOMDoorID = new t_BigID();
            dal.MMBOMDoorWPPictureParm_Delete(args, BOMDoorWPPictureID);

            for (int h = 0; h <= sBOM_DoorWP_Pic.Length - 1; h++)
            {

                // Each entry has the form "doorID+code", so "101+A1,102+B2" gives door 101 with
                // code A1 and door 102 with code B2.
                object[] objArray = sBOM_DoorWP_Pic[h].Split('+');
                // Int64.Parse throws on an empty or non-numeric ID. Because the delete above has
                // already run, an empty list fails after the old pairs were removed.
                long BOMDoorID1 = Int64.Parse((string)objArray[0]);
                string WPPictureCode = (string)objArray[1];
                BOMDoorID.SetValueWithObject(BOMDoorID1);
                dal.MMBOMDoorWPPictureParm_Insert(args, BOMDoorWPPictureID, BOMDoorID, WPPictureCode);
            }                        
            #endregion
        }
        public void BLLMMBOMDoorWPPictureParm_Delete(DALExecuteArgs args, t_BigID BOMDoorWPPictureID)
        {
            dal.MMBOMDoorWPPictureParm_Delete(args, BOMDoorWPPictureID);
        }
    }
}

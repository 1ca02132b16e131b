/*
 * Business-layer pass-through for workshop color door-count records (卡班车间颜色门数). Insert, Update and
 * Delete each forward their arguments unchanged to the IDALMMItemColorDoorNum object the
 * constructor obtains from the DAL factory. A record is addressed by MMItemColorDoorNumID, which
 * Insert returns through its out parameter and Update and Delete take as input. Each record
 * carries a MeterialSeriesNCodeID, an ItemAttrib4 text and a DoorNumQty. OnGetSPTypeMethod maps
 * codes 1112200, 1112201 and 1112202 to the method names Insert, Update and Delete.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLCommon.Validate;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using System.Data.SqlClient;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLMM;
namespace ZENROVIO.BLLMM
{
    public class BLLMMItemColorDoorNum : BLLObjectBase
    {

        public IDALMMItemColorDoorNum mMMItemColorDoorNum;
        #region "构造和析构函数"

          /// <summary>
          /// 构造函数
          /// </summary>
        public BLLMMItemColorDoorNum()
        {
            // The cast throws InvalidCastException if the factory returns an object that does not
            // implement IDALMMItemColorDoorNum.
            mMMItemColorDoorNum = (IDALMMItemColorDoorNum)DataOpeartion.CreateMMItemColorDoorNum();
        }

        /// <summary>
        /// Codes outside the three listed fall to the default branch and yield an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strFunName = "";
            switch (iSPType)
            {
                case 1112200:
                    strFunName = "Insert";
                    break;
                case 1112201:
                    strFunName = "Update";
                    break;
                case 1112202:
                    strFunName = "Delete";
                    break;
                default:
                    break;
            }
            return strFunName;

        }
        #endregion

        #region "更新、新增、删除卡班车间颜色门数"
        #region 插入卡班车间颜色门数
        public void Insert(
           DALExecuteArgs args,
            out t_BigID MMItemColorDoorNumID,
            t_BigID MeterialSeriesNCodeID,
            t_nDesc ItemAttrib4,
            t_Qty DoorNumQty)
        {
            // MMItemColorDoorNumID is assigned by the DAL call; DoorNumQty and ItemAttrib4 are not
            // checked at this layer.
            mMMItemColorDoorNum.Insert(args, out MMItemColorDoorNumID, MeterialSeriesNCodeID, ItemAttrib4,  DoorNumQty);

        }
        #endregion
        #region 编辑卡班车间颜色门数
        public void Update(
           DALExecuteArgs args,
            t_BigID MMItemColorDoorNumID,
            t_BigID MeterialSeriesNCodeID,
            t_nDesc ItemAttrib4,
            t_Qty DoorNumQty)
        {
            // The whole record is rewritten from these arguments, so callers must pass every
            // field, not only the changed ones.
            mMMItemColorDoorNum.Update(args, MMItemColorDoorNumID, MeterialSeriesNCodeID, ItemAttrib4,  DoorNumQty);

        }
        #endregion
        #region 删除卡班车间颜色门数 
        public void Delete(
           DALExecuteArgs args,
            t_BigID MMItemColorDoorNumID
          )
        {
            // Only the ID is needed to remove the record; the other fields play no part.
            mMMItemColorDoorNum.Delete(args, MMItemColorDoorNumID);
        }

        #endregion
        #endregion
}
}

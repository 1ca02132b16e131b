/*
 * Business-layer wrapper for door parameter group headers that forwards each operation to one
 * data-access object created in the constructor. Insert and Update rebuild the code from the name,
 * ask the data layer whether a matching code or name exists, and throw instead of writing if so.
 * Delete and Copy pass straight through.
 */
using System;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 对象:经营系统-AsBLL-BLLMMBOMDoorParmGoupHeader
    /// </summary>
    public class BLLMMBOMDoorParmGoupHeader : BLLObjectBase
    {
        #region 构造函数
        /// <summary>
        /// Data-access object assigned in the constructor and used by every operation below.
        /// </summary>
        public IDALMM.IDALMMBOMDoorParmGoupHeader mMMBOMDoorParmGoupHeader; 
        public BLLMMBOMDoorParmGoupHeader()
        {
            // Registers this instance with the base class SQL logging before the data-access
            // object is created.
            this.OnLogSQLHandle(this);
            mMMBOMDoorParmGoupHeader = (IDALMM.IDALMMBOMDoorParmGoupHeader)DataOpeartion.CreateMMBOMDoorParmGoupHeader();
            return;
        }
        #endregion

        #region 得到存储过程类型的指定存储过程的名称
        /// <summary>
        /// Maps a stored-procedure type to an operation name. Any unlisted type, like
        /// OtherCollection1, yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Method = "";
            switch (iSPType)
            {
                case (int)SPType.Insert:
                    Method = "Insert";
                    break;
                case (int)SPType.MMBOMDoorParmGoupHeader_Update:
                    Method = "Update";
                    break;
                case (int)SPType.MMBOMDoorParmGoupHeader_Delete:
                    Method = "Delete";
                    break;
                case ((int)SPType.Copy):
                    Method = "Copy";
                    break;
                case (int)SPType.OtherCollection1:
                    Method = "";
                    break;
            }
            return Method;
        }
        #endregion

        #region 增加一条的分类信息

        public void Insert(DALExecuteArgs args, out t_BigID DoorParmGroupHeaderID, t_Code DoorParmGroupHeaderCode, t_nDesc DoorParmGroupHeaderName)
        {
            // The ID starts as null so the duplicate check treats the record as new. The data
            // layer's Insert then fills it in.
            DoorParmGroupHeaderID = null;
            // The caller's code argument is discarded and the code always equals the name's Value,
            // so a name of "A1" is stored with code "A1".
            DoorParmGroupHeaderCode = new t_Code(DoorParmGroupHeaderName.Value);
            if (mMMBOMDoorParmGoupHeader.VerifyIfExists(args, DoorParmGroupHeaderID, DoorParmGroupHeaderCode, DoorParmGroupHeaderName))
            {
                throw new Exception("该参数分组编码或者名称已存在，添加失败！");
            }

            mMMBOMDoorParmGoupHeader.Insert(args, out DoorParmGroupHeaderID, DoorParmGroupHeaderCode, DoorParmGroupHeaderName);
        }

        #endregion

        #region 修改记录的分类信息

        public void Update(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID, t_Code DoorParmGroupHeaderCode, t_nDesc DoorParmGroupHeaderName)
        {
            // As in Insert, the code is rebuilt from the name. Here the existing ID goes to the
            // duplicate check with it.
            DoorParmGroupHeaderCode = new t_Code(DoorParmGroupHeaderName.Value);
            if (mMMBOMDoorParmGoupHeader.VerifyIfExists(args, DoorParmGroupHeaderID, DoorParmGroupHeaderCode, DoorParmGroupHeaderName))
            {
                throw new Exception("该参数分组编码或者名称已存在，修改失败！");
            }
            mMMBOMDoorParmGoupHeader.Update(args, DoorParmGroupHeaderID, DoorParmGroupHeaderCode, DoorParmGroupHeaderName);
        }

        #endregion

        #region 删除对应于指定ID的记录信息

        /// <summary>
        /// Deletes by ID with no check in this layer.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID)
        {
            mMMBOMDoorParmGoupHeader.Delete(args, DoorParmGroupHeaderID);
        }

        #endregion

        #region 复制相应模板
        /// <summary>
        /// Passes both IDs unchanged to the data layer and makes no duplicate check, unlike Insert
        /// and Update.
        /// </summary>
        public void Copy(DALExecuteArgs args, t_BigID DoorParmGroupHeaderID, t_BigID DoorParmGroupHeaderIDOld)
        {
            mMMBOMDoorParmGoupHeader.Copy(args, DoorParmGroupHeaderID, DoorParmGroupHeaderIDOld);
        }

        #endregion
    }
}

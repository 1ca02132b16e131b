/*
 * Handles warehouse business rules using the warehouse and location data-access objects created by
 * DataOpeartion. Creating a warehouse also creates a location named after it. That location is
 * then set as the warehouse's default, and all three writes run inside one DBHelper.ExecInTrans
 * call. Update and delete first ask the warehouse data layer whether the record is a system
 * default. If it is, they throw TSDbException before the data layer is asked to change or remove
 * it.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALIM;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.Base.Service;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class BLLIMWarehouse : BLLObjectBase
    {
        private ZENROVIO.IDALIM.IDALIMWarehouse m_Warehouse;
        private ZENROVIO.IDALIM.IDALIMLocation m_Location;

        /// <summary>
        /// 构造函数初始化实例
        /// </summary>
        public BLLIMWarehouse()
        {
            // Both data objects come from the factory and are cast to their interfaces, so a
            // factory result of another type makes the constructor throw InvalidCastException.
            m_Warehouse = (IDALIMWarehouse)DataOpeartion.CreateIMWarehouse();
            m_Location = (IDALIMLocation)DataOpeartion.CreateIMLocation();
        }

        #region  重写GetSPTypeMethod接口
        /// <summary>
        /// Maps the numeric operation type given by the base class to the name of the method in
        /// this class that handles it; any code not listed yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType = "";
            switch (iSPType)
            {
                case 30401:
                    strSPType = "BLLIMWarehouse_Insert";
                    break;
                case 30402:
                    strSPType = "BLLIMWarehouse_Update";
                    break;
                case 30400:
                    strSPType = "BLLIMWarehouse_Delete";
                    break;
                default:
                    break;
            }
            return strSPType;
        }
        #endregion

        #region "1.新增仓库"

        /// <summary>
        /// 新增仓库
        /// </summary>
        /// <param name="args">执行数据库参数</param>
        /// <param name="NCodeItemID">仓库ID</param>
        /// <param name="NCodeClassID">编码类别</param>
        /// <param name="NCode">仓库编码</param>
        /// <param name="NCodeName">仓库名称</param>
        /// <param name="WarehouseItemType">仓库物料类型</param>
        /// <param name="WarehouseType">仓库类型</param>
        /// <param name="Description">备注</param>
        public void BLLIMWarehouse_Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName,t_Status WarehouseItemType, t_Status WarehouseType, t_nDesc Description)
        {
            // Whatever the caller passed in for NCode is discarded here, and the code produced by
            // the warehouse insert replaces it at the end.
            NCodeItemID = new t_BigID();
            t_BigID warehouseID = new t_BigID();
            NCode = new t_NumCode();
            t_NumCode warehouseCode = new t_NumCode();
            WarehouseType.IsNullToZero();
            // The default location is named after the warehouse: the name is trimmed at both ends
            // and "仓位" is appended, so " 主仓 " becomes "主仓仓位".
            t_nDesc locationName = new t_nDesc(NCodeName.Value.ToString().Trim() + "仓位");
            t_BigID locationID = new t_BigID();
            t_NumCode locationcode = new t_NumCode();

            // Order matters inside the transaction: the warehouse insert yields warehouseID, which
            // the location insert needs as its parent. The location insert then yields locationID,
            // which is written back as the warehouse's default location.
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(args,
                   delegate(DALExecuteArgs TransArgs)
                   {
                       m_Warehouse.DALIMWarehouse_Insert(TransArgs, out warehouseID, new t_ID(4), ref warehouseCode,
                            NCodeName, WarehouseItemType, WarehouseType, Description);
                       m_Location.DALIMLocation_Insert(TransArgs, out locationID, new t_ID(5), ref locationcode,
                                  locationName, Description, warehouseID);
                       m_Warehouse.DALIMWarehouse_UpdateDefaultLocation(TransArgs, warehouseID, locationID);
                   });

            // The out and ref results are filled only after ExecInTrans returns, so they hold the
            // ID and code produced by the warehouse insert.
            NCodeItemID.Value = warehouseID.Value;
            NCode.Value = warehouseCode.Value;
        }
         #endregion

        #region  "2.修改仓库"

        /// <summary>
        /// 修改仓库
        /// </summary>
        /// <param name="args">执行库参数</param>
        /// <param name="NCodeItemID">仓库ID</param>
        /// <param name="NCodeClassID">编码类别ID</param>
        /// <param name="NCode">仓库编码</param>
        /// <param name="NCodeName">仓库名称</param>
        /// <param name="DefaultLocationNCodeID">默认仓位ID</param>
        /// <param name="WarehouseItemType">仓库物料类型</param>
        /// <param name="WarehouseType">仓库类型</param>
        /// <param name="Description">备注</param>
        public void BLLIMWarehouse_Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_BigID DefaultLocationNCodeID, t_Status WarehouseItemType, t_Status WarehouseType, t_nDesc Description)
        {
            //如果该仓库是系统默认的，则不能修改
            if (m_Warehouse.DALIMWarehouse_VerifyIFSystemDefault(args, NCodeItemID))
            {
                // The system-default check runs before the update, so a default warehouse raises
                // this exception and the update call is never reached.
                throw new TSDbException(90010);
            }

                    // NCode is passed by reference, so any code the data layer sets on it is
                    // returned to the caller.
                    m_Warehouse.DALIMWarehouse_Update(args, NCodeItemID, NCodeClassID, ref NCode, NCodeName,DefaultLocationNCodeID, WarehouseItemType, WarehouseType, Description);
        }
        #endregion

        #region "3.删除仓库"
        /// <summary>
        /// 删除仓库
        /// </summary>
        /// <param name="args">执行库参数</param>
        /// <param name="NCodeItemID">仓库ID</param>
        public void BLLIMWarehouse_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID NCodeItemID)
        {
            //如果该仓库是系统默认的，则不能删除
            if (m_Warehouse.DALIMWarehouse_VerifyIFSystemDefault(args, NCodeItemID))
            {
                // A default warehouse stops here, before either the pre-delete verification or the
                // delete runs.
                throw new TSDbException(90011);
            }

                    // The pre-delete verification runs first; if it throws, the delete below is
                    // not attempted.
                    m_Warehouse.DALIMWarehouse_VerifyBeforeDelete(args, NCodeItemID);
            m_Warehouse.DALIMWarehouse_Delete(args, NCodeItemID);
        }
        #endregion
    }
}

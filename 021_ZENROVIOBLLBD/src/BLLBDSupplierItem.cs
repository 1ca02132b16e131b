/*
 * Adds a business layer over supplier item mappings, which link a supplier, an item, an ordered
 * product name and an ordered product code. Every database call goes through one data-access
 * object created in the constructor, and each call passes along the caller's DALExecuteArgs.
 * Insert and Update first query for a row with the same four key values and refuse to write a
 * duplicate. ShareSupplierConfig copies one supplier's rows to other suppliers by reusing Insert.
 * OnGetSPTypeMethod maps numeric SPType codes to the aliases used for these operations.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;

using DWPUB = CYSAREX.DWPUB.BLL;
using DWEnumCommon = CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 供应商物料管理
    /// </summary>
    public class BLLBDSupplierItem : BLLObjectBase
    {
        /// <summary>
        /// The DAL object comes from the DataOpeartion factory, and every query and write in this
        /// class uses it.
        /// </summary>
        public IDALBDSupplierItem mBDSupplierItem;

        /// <summary>
        /// 构造函数.
        /// </summary>
        public BLLBDSupplierItem()
        {
            // The factory result is cast right away, so a factory object that does not implement
            // IDALBDSupplierItem fails here with InvalidCastException rather than on a later call.
            mBDSupplierItem = (IDALBDSupplierItem)DataOpeartion.CreateBDSupplierItem();
        }

        /// <summary>
        /// 根据SPType获取存储过程别名.
        /// </summary>
        /// <param name="iSPType">存储过程标识</param>
        /// <returns>存储过程别名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spName = "";

            // Any SPType not listed falls to default and yields an empty string. The Get case
            // returns the full method name, while the other cases return a bare verb.
            switch (iSPType)
            {
                case (int)DWEnumCommon.SPType.BDSupplierItem_Insert:
                    spName = "Insert";
                    break;
                case (int)DWEnumCommon.SPType.BDSupplierItem_Update:
                    spName = "Update";
                    break;
                case (int)DWEnumCommon.SPType.BDSupplierItem_Delete:
                    spName = "Delete";
                    break;
                case (int)DWEnumCommon.SPType.BDSupplierItem_ShareSupplierConfig:
                    spName = "ShareSupplierConfig";
                    break;
                case (int)DWEnumCommon.SPType.BDSupplierItem_Get:
                    spName = "BDSupplierItem_Get";
                    break;
                default:
                    spName = "";
                    break;
            }
            return spName;
        }

        /// <summary>
        /// 新增.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="SupplierItemID">供应商物料ID.</param>
        /// <param name="SupplierNCodeID">供应商NCodeID.</param>
        /// <param name="ItemNCodeID">物料NCodeID.</param>
        /// <param name="SupplierItemName">订购产品名称.</param>
        /// <param name="SupplierItemNCode">订购产品代码.</param>
        /// <param name="Description">备注.</param>
        public void Insert(DALExecuteArgs args, out DWPUB.t_BigID SupplierItemID, DWPUB.t_BigID SupplierNCodeID, DWPUB.t_BigID ItemNCodeID,
            DWPUB.t_nDesc SupplierItemName, DWPUB.t_nDesc SupplierItemNCode, DWPUB.t_nDesc Description)
        {
            // Looks up existing rows with the same supplier, item, product name and product code,
            // which together form the duplicate key.
            DataTable selResult = (DataTable)mBDSupplierItem.BDSupplierItem_Get(args, SupplierNCodeID, ItemNCodeID, SupplierItemName, SupplierItemNCode);
            try
            {
                // A single matching row is enough to reject the insert, because no row may yet
                // hold this key.
                if (selResult.Rows.Count > 0)
                {
                    throw new Exception("该供应商物料设置已存在，添加失败！");
                }
            }
            finally
            {
                // The finally block disposes the lookup table even when the duplicate exception is
                // thrown, so nothing is inserted and nothing leaks.
                if (selResult != null)
                    selResult.Dispose();
            }
            mBDSupplierItem.Insert(args, out SupplierItemID, SupplierNCodeID, ItemNCodeID, SupplierItemName, SupplierItemNCode, Description);
        }

        /// <summary>
        /// 修改.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="SupplierItemID">供应商物料ID.</param>
        /// <param name="SupplierNCodeID">供应商NCodeID.</param>
        /// <param name="ItemNCodeID">物料NCodeID.</param>
        /// <param name="SupplierItemName">订购产品名称.</param>
        /// <param name="SupplierItemNCode">订购产品代码.</param>
        /// <param name="Description">备注.</param>
        public void Update(DALExecuteArgs args, DWPUB.t_BigID SupplierItemID, DWPUB.t_BigID SupplierNCodeID, DWPUB.t_BigID ItemNCodeID,
            DWPUB.t_nDesc SupplierItemName, DWPUB.t_nDesc SupplierItemNCode, DWPUB.t_nDesc Description)
        {
            DataTable selResult = (DataTable)mBDSupplierItem.BDSupplierItem_Get(args, SupplierNCodeID, ItemNCodeID, SupplierItemName, SupplierItemNCode);
            try
            {
                // A match is allowed when it is the record being edited. Only the first returned
                // row is compared: editing record 7 whose key matches record 7 passes, but a match
                // on record 9 throws.
                if (selResult.Rows.Count > 0)
                {
                    long selSupplierItemID = Convert.ToInt64(selResult.Rows[0]["SupplierItemID"]);
                    if (SupplierItemID.Value != selSupplierItemID)
                    {
                        throw new Exception("该供应商物料设置已存在，添加失败！");
                    }
                }
            }
            finally
            {
                if (selResult != null)
                    selResult.Dispose();
            }

            mBDSupplierItem.Update(args, SupplierItemID, SupplierNCodeID, ItemNCodeID, SupplierItemName, SupplierItemNCode, Description);
        }

        /// <summary>
        /// 删除.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="SupplierItemID">供应商物料ID.</param>
        public void Delete(DALExecuteArgs args, DWPUB.t_BigID SupplierItemID)
        {
            mBDSupplierItem.Delete(args, SupplierItemID);
        }

        /// <summary>
        /// 共享供应商物料设置.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="SupplierNCodeID">供应商NCodeID.</param>
        /// <param name="OBJShareToSupplier">目标供应商NCodeID列表.</param>
        public void ShareSupplierConfig(DALExecuteArgs args, DWPUB.t_BigID SupplierNCodeID, DWPUB.t_Object OBJShareToSupplier)
        {
            List<long> ShareToSupplier;

            // The list of target supplier NCodeIDs arrives boxed in a t_Object and is unwrapped
            // with as.
            ShareToSupplier = OBJShareToSupplier.Value as List<long>;

            // Loads every row of the source supplier once, and that set is reused for each target
            // supplier.
            DataTable dataSource = (DataTable)mBDSupplierItem.BDSupplierItem_Get(args, SupplierNCodeID);

            try
            {
                foreach (long ToSupplierNCodeID in ShareToSupplier)
                {
                    // Loads the target's existing rows so that rows the target already has can be
                    // skipped before calling Insert.
                    DataTable selResult = (DataTable)mBDSupplierItem.BDSupplierItem_Get(args, new DWPUB.t_BigID(ToSupplierNCodeID));

                    try
                    {
                        // The delegate receives the transaction's args as _e, and Insert is called
                        // with _e so that its duplicate check and its write run inside that call.
                        DBHelper.ExecInTransDelegate ExecDBHandle = delegate(DALExecuteArgs _e)
                        {
                            foreach (DataRow selRow in dataSource.Rows)
                            {
                                long selItemNCodeID = Convert.ToInt64(selRow["ItemNCodeID"]);
                                string selSupplierItemName = selRow["SupplierItemName"].ToString();
                                string selSupplierItemNCode = selRow["SupplierItemNCode"].ToString();
                                string selDescription = selRow["Description"].ToString();
                                // Single quotes are doubled so that names and codes containing
                                // apostrophes compare as literals in the DataView filter
                                // expression. For example, O'Brien becomes 'O''Brien'.
                                selResult.DefaultView.RowFilter = "ItemNCodeID=" + selItemNCodeID + " and SupplierItemName='" + selSupplierItemName.Replace("'", "''") + "' and SupplierItemNCode='" + selSupplierItemNCode.Replace("'", "''") + "'";

                                // Zero visible rows means the target has no row with this item,
                                // name and code, so the source row is copied along with its
                                // description.
                                if (selResult.DefaultView.Count == 0)
                                {
                                    DWPUB.t_BigID retSupplierItemID;
                                    this.Insert(_e, out retSupplierItemID, new DWPUB.t_BigID(ToSupplierNCodeID), new DWPUB.t_BigID(selItemNCodeID), new DWPUB.t_nDesc(selSupplierItemName), new DWPUB.t_nDesc(selSupplierItemNCode), new DWPUB.t_nDesc(selDescription));
                                }
                            }
                        };

                        // Each target supplier is handled in its own ExecInTrans call, one call
                        // per iteration of the loop.
                        DBHelper.ExecInTrans(args, ExecDBHandle);
                    }
                    finally
                    {
                        if (selResult != null)
                            selResult.Dispose();
                    }
                }
            }
            finally
            {
                // The source table is disposed only after every target has been processed, because
                // each delegate reads from it.
                if (dataSource != null)
                    dataSource.Dispose();
            }
        }

        /// <summary>
        /// 得到BDSupplierItem.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="SupplierNCodeID">供应商NCodeID.</param>
        /// <param name="MuitItemNCodeID">物料NCodeID集合.</param>
        public void BDSupplierItem_Get(DALExecuteArgs args, DWPUB.t_BigID SupplierNCodeID, DWPUB.t_nDesc MuitItemNCodeID)
        {
            DWPUB.t_Table tData;

            tData = new DWPUB.t_Table();

            // A null or empty ID set skips the query, so SelectResult receives whatever a new
            // t_Table holds.
            if (MuitItemNCodeID.Value != null && MuitItemNCodeID.Value != "")
            {
                tData.Value = (DataTable)mBDSupplierItem.BDSupplierItem_Get(args, SupplierNCodeID, MuitItemNCodeID);
            }

            // The result is handed back through args.SelectResult instead of a return value.
            args.SelectResult = tData.Value;
        }
    }
}

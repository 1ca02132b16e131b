/*
 * Serves cached purchase-material planning tables to clients, sending only the tables whose
 * versions differ from those the client already holds. The caller's database name is mapped to an
 * account index through DatabaseMonitor.dbAccountIds. That index selects a PMCManager from
 * PmcSynchronizer.Managers, which holds the current tables and their version numbers. A forced
 * refresh runs a PmcSynchronizer for that index before the manager is read. The reply is a list of
 * four DataTable copies in fixed order, with null in the place of any table that is not sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLIM;
using ZENROVIO.IDALIM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.BLLIM.PMC;
using CYSAREX.RMT.Base.Utils;
using CYSAREX.RMT.Base.Service;
using PmcSync;
using App.DatabaseMonitoring;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 采购物料控制
    /// </summary>
    public class BLLPurchaseMeterialControl : BLLObjectBase
    {
        public IDALPurchaseMeterialControl mPurchaseMeterialControl;
        public IDALBalWarehouse mBalWarehouse;

        /// <summary>
        /// OA采购物料库存远程方法调用的BLL
        /// </summary>
        public BLLPurchaseMeterialControl()
        {
            mPurchaseMeterialControl = (IDALPurchaseMeterialControl)DataOpeartion.CreatePurchaseMeterialControl();
            mBalWarehouse = (IDALBalWarehouse)DataOpeartion.CreateBalWarehouse();
        }

        /// <summary>
        /// 重载SPType名称
        /// </summary>
        /// <param name="iSPType">当前SQL操作类别</param>
        /// <returns>SPName的完整名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType = "";
            switch (iSPType)
            {
                // Only operation type 1020800 is mapped, to GetPMCData; every other code gives an
                // empty string.
                case 1020800:
                    strSPType = "GetPMCData";
                    break;
                default:
                    break;
            }
            return strSPType;
        }

        #region GetPMCData 获取采购物料 所有数据
        /// <summary>
        /// GetPMCData 获取采购物料 所有数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ClientPMCStockVersion">客户端采购进度库存量化表版本号</param>
        /// <param name="ClientPMCSMBillVersion">客户端采购进度配件成品料号表版本号</param>
        /// <param name="ClientPMCPurchseVersion">客户端采购进度料号采购状态表</param>
        /// <param name="IsReflesh">客户端是否强制刷新,默认0,如果为1,则重新同步并返回所有数据</param>
        /// <param name="NewPMCStockVersion">最新数据库中采购进度库存量化表版本号</param>
        /// <param name="NewPMCSMBillVersion">最新数据库中采购进度配件成品料号表版本号</param>
        /// <param name="NewPMCPurchseVersion">最新数据库中采购进度料号采购状态表</param>
        /// <param name="ObjLstDataOut">返回客户端接收的数据</param>
        public void GetPMCData
        (
            DALExecuteArgs args,
            t_BigID ClientPMCStockVersion,
            t_BigID ClientPMCSMBillVersion,
            t_BigID ClientPMCPurchseVersion,
            t_Bool IsReflesh,
            out t_BigID NewPMCStockVersion,
            out t_BigID NewPMCSMBillVersion,
            out t_BigID NewPMCPurchseVersion,
            out t_Object ObjLstDataOut
        )
        {
            // IsReflesh is normalised with IsNullToZero, and below only a value of exactly 1
            // counts as a forced refresh.
            IsReflesh.IsNullToZero();
            ObjLstDataOut = new t_Object();

            //返回的数据集包含        
            List<DataTable> tblLst = new List<DataTable>();
            t_Table tbl_Stock = new t_Table();
            t_Table tbl_SMBill = new t_Table();
            t_Table tbl_Suggest = new t_Table();
            t_Table tbl_Purchase = new t_Table();

            // Each new version starts as the client's own version. When a table is unchanged, or
            // no manager exists for this database, the client gets its own version back.
            NewPMCStockVersion = new t_BigID(ClientPMCStockVersion.Value);
            NewPMCSMBillVersion = new t_BigID(ClientPMCSMBillVersion.Value);
            NewPMCPurchseVersion = new t_BigID(ClientPMCPurchseVersion.Value);

            Dictionary<string, int> dbIndexes = DatabaseMonitor.dbAccountIds;
            Dictionary<int, PMCManager> managers = PmcSynchronizer.Managers;

            // TrimEnd with an empty array strips trailing white space before the lookup. An
            // unknown name, or an index without a manager, skips all lookups and the reply holds
            // four nulls.
            if (dbIndexes.ContainsKey(args.DBName.TrimEnd(new char[0])))
            {
                int dbIndex = dbIndexes[args.DBName.TrimEnd(new char[0])];
                if (managers.ContainsKey(dbIndex))
                {
                    if (IsReflesh.Value == 1) //强制刷新
                    {
                        // The forced sync runs before managers[dbIndex] is read below, so the
                        // versions compared next are taken after it finishes.
                        PmcSynchronizer synchronizer = new PmcSynchronizer(dbIndex);
                        synchronizer.ForceRefresh = true;
                        synchronizer.Synchronize();
                    }

                    PMCManager PMCManagerItem = managers[dbIndex];

                    #region //返回版本发生变化的数据
                    // Worked example: client stock version 5 and manager version 7 gives
                    // NewPMCStockVersion 7 and the stock table. If both are 7 and no refresh was
                    // asked, the version stays 7 and the stock slot is null.
                    if (ClientPMCStockVersion.Value != PMCManagerItem.StockVersion || IsReflesh.Value == 1)
                    {
                        NewPMCStockVersion.Value = PMCManagerItem.StockVersion;
                        tbl_Stock.Value = PMCManagerItem.StockTable;
                    }

                    // One version covers two tables, so a change in SmBillVersion sends both
                    // ItemTable and ChildTable together.
                    if (ClientPMCSMBillVersion.Value != PMCManagerItem.SmBillVersion || IsReflesh.Value == 1)
                    {
                        NewPMCSMBillVersion.Value = PMCManagerItem.SmBillVersion;
                        tbl_SMBill.Value = PMCManagerItem.ItemTable;
                        tbl_Suggest.Value = PMCManagerItem.ChildTable;
                    }

                    if (ClientPMCPurchseVersion.Value != PMCManagerItem.PurchaseVersion || IsReflesh.Value == 1)
                    {
                        NewPMCPurchseVersion.Value = PMCManagerItem.PurchaseVersion;
                        tbl_Purchase.Value = PMCManagerItem.PurchaseTable;
                    }
                    #endregion
                }
            }

            // Slots are always added in the order stock, item, child, purchase, so the client
            // finds each table by position. Copy() gives the client a separate DataTable with the
            // same schema and rows instead of the manager's shared table.
            tblLst.Add((DataTable)(tbl_Stock.Value == null ? null : tbl_Stock.Value.Copy()));
            tblLst.Add((DataTable)(tbl_SMBill.Value == null ? null : tbl_SMBill.Value.Copy()));
            tblLst.Add((DataTable)(tbl_Suggest.Value == null ? null : tbl_Suggest.Value.Copy()));
            tblLst.Add((DataTable)(tbl_Purchase.Value == null ? null : tbl_Purchase.Value.Copy()));
            ObjLstDataOut.Value = tblLst;
        }
        #endregion

    }
}

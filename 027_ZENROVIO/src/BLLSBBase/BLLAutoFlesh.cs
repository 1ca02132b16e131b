/*
 * Records which databases need their auto-flesh bill data reloaded and queues header and detail
 * bill IDs for refilling, keeping all shared state in the static BillCache, BillInfoLoader and
 * Alert holders. OnGetSPTypeMethod maps an SPType code to the name of the method to invoke.
 * ReloadBillInfo compares the caller's version with the version cached for its database and, when
 * they differ, hands back copies of the cached bill tables. StartReFlesh sets the database's
 * reload flag, then appends the IDs either to comma-separated strings on Alert or to Alert's ID
 * lists, depending on the flesh type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 自动补单类
    /// </summary>
    public class BLLAutoFlesh : BLLObjectBase,IBLLAutoFlesh
    {
        /// <summary>
        /// Static, so every instance shares it and concurrent appends to Alert.InvoiceNoString from
        /// different instances are serialized.
        /// </summary>
        internal static readonly object s_HeaderBillLock = new object();
        /// <summary>
        /// Static lock guarding Alert.DetailBillInvoiceDetailIDString, separate from the header
        /// lock so header and detail appends do not block each other.
        /// </summary>
        internal static readonly object s_DetailBillLock = new object();
        /// <summary>
        /// 初始化自动补单逻辑
        /// </summary>
        public BLLAutoFlesh() : base()
        {
        }

        /// <summary>
        /// 获取SPGroup对应的存储过程Code
        /// </summary>
        /// <param name="iSPType">SPGroup</param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any SPType other than the two handled below yields an empty method name.
            string strMethodName = "";

            if (iSPType == (int)SPType.AutoFlesh_Insert_LoginDBName)
            {
                strMethodName = "InsertLoginDBName";
            }
            else if (iSPType == (int)SPType.AutoFlesh_Q_ReloadBillInfo)
            {   //重新加载单据信息
                strMethodName = "ReloadBillInfo";
            }
            return strMethodName;
        }

        public void InsertLoginDBName(DALExecuteArgs args, t_nUser LoginName)
        {
        }

        /// <summary>
        /// 重新加载单据信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LoginName"></param>
        /// <param name="ReloadVersion">主、子单据最新版本</param>
        /// <param name="IsReload">是否重新加载单据数据</param>
        /// <param name="DictBillInfo">单据信息</param>
        public void ReloadBillInfo(DALExecuteArgs args, t_nUser LoginName,
            ref t_BigID ReloadVersion, out t_Bool IsReload, out t_Object DictBillInfo)
        {
            Dictionary<string, System.Data.DataSet> lockDataSet;
            Dictionary<string, System.Data.DataSet> dictDataSet;
            System.Data.DataSet dataSet;
            Dictionary<string, DataTable> dictBillInfo = null;

            // Outputs get defaults first, so every early return reports IsReload as 0.
            DictBillInfo = default(t_Object);
            IsReload = new t_Bool((byte?)0);

            // A database with no cached version is never reloaded.
            if (BillCache.IdCache.ContainsKey(args.DBName) == false)
            {
                return;
            }

            // Example: the caller passes 5 and IdCache holds 5, so nothing changed and the method
            // returns. A null version always falls through to a reload.
            if (ReloadVersion.Value.HasValue == true 
                && ReloadVersion.Value.Value == BillCache.IdCache[args.DBName])
            {
                return;
            }

            // Set before checking BillInfoCache, so IsReload can be 1 while DictBillInfo keeps its
            // default when the database has no cached DataSet.
            IsReload.Value = (byte)1;

            lockDataSet = BillCache.BillInfoCache;

            // Locks on the cache dictionary object itself, so the version read and the table
            // copies below form one consistent snapshot with respect to other code locking it.
            lock (lockDataSet)
            {
                dictDataSet = BillCache.BillInfoCache;
                // The caller's ref version becomes the current one, so its next call with this
                // value returns early until the cache version changes.
                ReloadVersion.Value = BillCache.IdCache[args.DBName];

                if (dictDataSet.ContainsKey(args.DBName))
                {   //重新加载
                    dataSet= dictDataSet[args.DBName];

                    dictBillInfo = new Dictionary<string, DataTable>();
                    // Copy duplicates structure and rows, so the caller's tables stay independent
                    // of later changes to the cached DataSet.
                    dictBillInfo.Add("HeaderBill", dataSet.Tables["HeaderBill"].Copy());
                    dictBillInfo.Add("DetailBill", dataSet.Tables["DetailBill"].Copy());
                    dictBillInfo.Add("MaterialSellBill", dataSet.Tables["MaterialSellBill"].Copy());
                    DictBillInfo.Value = dictBillInfo;
                }
            }
        }

        /// <summary>
        /// 启动数据库补单服务
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo">主单据ID</param>
        /// <param name="InvoiceDetailID">子单据ID</param>
        /// <param name="FleshType">补单类型</param>
        public void StartReFlesh(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_Status FleshType)
        {
            int? fleshtype;
            string billNo;
            List<long> taskList;
            bool getLock; 

            // Only databases already registered in ReloadFlags are handled.
            if (BillInfoLoader.ReloadFlags.ContainsKey(args.DBName) == false)
            {
                return;
            }

            // The flag is set even when neither ID has a value or the flesh type is neither 0 nor
            // 1.
            BillInfoLoader.ReloadFlags[args.DBName] = true;

            // A null flesh type stays null and matches neither branch below.
            fleshtype = FleshType.Value == null ? null : (int?)FleshType.Value;

            //主单据
            if (InvoiceNo.Value.HasValue)
            {
                if (fleshtype == 0)
                {
                    billNo = Alert.InvoiceNoString;

                    getLock = false;    //默认未取得锁
                    try
                    {
                        // Monitor.Enter sets getLock only once the lock is held, so the finally
                        // block releases it only in that case.
                        System.Threading.Monitor.Enter(s_HeaderBillLock, ref getLock);

                        // The comma goes only between entries: "" becomes "12", then "12,15".
                        if (Alert.InvoiceNoString != String.Empty)
                        {
                            Alert.InvoiceNoString += ",";
                        }

                        Alert.InvoiceNoString += InvoiceNo.Value;
                    }
                    finally
                    {
                        if (getLock == true)
                        {
                            System.Threading.Monitor.Exit(s_HeaderBillLock);
                        }
                    }
                }
                else if (fleshtype == 1)
                {
                    // The list read here is both locked and released, so Enter and Exit use the
                    // same object even if Alert.ListInvoiceNo is reassigned meanwhile.
                    taskList = Alert.ListInvoiceNo;

                    getLock = false;
                    try
                    {
                        System.Threading.Monitor.Enter(taskList, ref getLock);
                        Alert.ListInvoiceNo.Add(InvoiceNo.Value.Value);
                    }
                    finally
                    {
                        if (getLock == true)
                        {
                            System.Threading.Monitor.Exit(taskList);
                        }
                    }
                }
            }

            //子单据
            if (InvoiceDetailID.Value.HasValue == false)
            {
                return;
            }

            if (fleshtype == 0)
            {
                billNo = Alert.DetailBillInvoiceDetailIDString;

                getLock = false;    //默认未取得锁
                try
                {
                    System.Threading.Monitor.Enter(s_DetailBillLock, ref getLock);

                    if (Alert.DetailBillInvoiceDetailIDString != String.Empty)
                    {
                        Alert.DetailBillInvoiceDetailIDString += ",";
                    }

                    Alert.DetailBillInvoiceDetailIDString += InvoiceDetailID.Value;
                }
                finally
                {
                    if (getLock == true)
                    {
                        System.Threading.Monitor.Exit(s_DetailBillLock);
                    }
                }
            }
            else if (fleshtype == 1)
            {
                // Same pattern as the header list: the detail list instance is its own lock.
                taskList = Alert.ListInvoiceDetailID;

                getLock = false;
                try
                {
                    System.Threading.Monitor.Enter(taskList, ref getLock);
                    Alert.ListInvoiceDetailID.Add(InvoiceDetailID.Value.Value);
                }
                finally
                {
                    if (getLock == true)
                    {
                        System.Threading.Monitor.Exit(taskList);
                    }
                }
            }
        }
    }
}

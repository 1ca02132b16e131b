/*
 * Business logic for item records. The constructor gets three data-access objects from factories.
 * OnGetSPTypeMethod turns a numeric request code into the name of the method to run.
 * BatchImportData first removes "*" from the column names of three incoming tables and collects
 * their distinct codes into a BatchImportContext. It then runs the context's ImportMaterialBatch
 * inside a DBHelper transaction and raises one exception listing any errors the context collected.
 * ToBoolFlag turns loose values such as "1" or "true" into a 0/1 byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactory;
using ZENROVIO.IDAL;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMItemBase
    {
        #region "====变量定义====="

        //定义对象
        public IDALMMItemBase mMMItemBase;
        /// <summary>
        /// The constructor leaves these four business-object fields unset; BatchImportData assigns
        /// them through RaiseGetBLLObject before it starts the transaction, so other code should
        /// not expect them to be set before that.
        /// </summary>
        public IBLLBDNCode mIBLLBDNCode;
        public IBLLMM.IBLLMMItemCompany mIBLLMMItemCompany;
        public IDALMMUOM mMMUOM;
        public IBLLIM.IBLLStockBillHeader mIBLLIMStockBillHeader;
        public IBLLIM.IBLLStockBillDetail mIBLLIMStockBillDetail;
        public IDALBD.IDALBDNCode mBDNCode;
        #endregion"变量定义"
        #region"",

        /// <summary>
        /// 模块项目的类别的构造函数，用于初始化操作类的相关变量
        /// </summary>
        public BLLMMItemBase()
            : base()
        {

            // Only the data-access objects are created here; the business objects above are
            // fetched later by numeric code.
            mMMItemBase = ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMItemBase();
            mBDNCode=ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDNCode();
            mMMUOM = ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMUOM();
        }

        #endregion
        #region"SPType-SPMethod对应方法:"

        /// <summary>
        /// 通过SPType获得窗口方法Method的名称
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code not listed below falls through to default and returns this empty string.
            string rst = "";

            // Each case maps a request code to a method name, e.g. 1001907 gives
            // "BatchImportData", which names the method below. Some codes map to names of methods
            // that this class does not define.
            switch (iSPType)
            {
                case 1001900:
                    rst = "Insert";
                    break;
                case 1001901:
                    rst = "Update";
                    break;
                case 1001902:
                    rst = "GetItemProperty";
                    break;
                case 1001903:
                    rst = "Delete";
                    break;

                case 1001904:
                    rst = "GetContactTables";
                    break;

                case 1001905:
                    rst = "InsertMaterial";
                    break;

                case 1001906:
                    rst = "UpdateMaterial";
                    break;

                case 1001907:
                    rst = "BatchImportData";
                    break;

                case 1001908:
                    rst = "TransferMeterial";
                    break;
                case 1001909:
                    //MmItemMmCompany
                    rst = "IsItemCompanyExist";
                    break;
                case 1001910:
                        rst = "UpdateItemPropertyFullName";
                        break;
                case 1001911:
                        rst = "BLLMMItemBase_GetMinComputePriceArea";
                        break;
                
                case 1001912:
                            rst = "BLLMMItemBase_UpdateForbiddenToNetOrder";
                            break;

                case 2007600:
                    rst = "MMItemBase_WPDisconnectItem_Insert";
                    break;
                case 2007601:
                    rst = "MMItemBase_WPDisconnectItem_Update";
                    break;
                case 2007602:
                    rst = "MMItemBase_WPDisconnectItem_Delete";
                    break;

                case 1991600:
                    rst = "SMInvoiceDetailWindResult_Insert";
                    break;
                case 1991601:
                    rst = "SMInvoiceDetailWindSetting_Insert";
                    break;
                case 1991602:
                    rst = "SMInvoiceDetailWindGlass_Insert";
                    break;
                case 1991603:
                    rst = "SMInvoiceDetailWindStile_Insert";
                    break;
                case 1991604:
                    rst = "Deletewp";
                    break;
                case 1991605:
                    rst = "InsertWindPressure";
                    break;
                case 1991606:
                    rst = "InsertWindPressure1";
                    break;
                default:
                    break;

            }

            return rst;
        }



        #endregion"定义对象"

        /// <summary>
        /// 批量导入，先整理列名并收集各表中的编码，再在事务中导入
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="DTMeterial">物料table</param>
        /// <param name="DTGlass">玻璃table</param>
        /// <param name="DTFitting">配件table</param>
        public void BatchImportData(DALExecuteArgs args, t_Table DTMeterial, t_Table DTGlass, t_Table DTFitting)
        {
            // The context bundles the three tables, the execution arguments and the code maps. The
            // transaction runs context.ImportMaterialBatch rather than this method, so that method
            // reads everything it needs from the context.
            BatchImportContext context = new BatchImportContext();
            context.Owner = this;
            context.ItemTable = DTMeterial;
            context.CodeTable = DTGlass;
            context.FormulaTable = DTFitting;
            context.ExecuteArgs = args;

            // These lookups use numeric codes; each cast throws InvalidCastException if the
            // returned object does not implement the expected interface.
            mIBLLBDNCode = (IBLLBDNCode)RaiseGetBLLObject(1001700);
            mIBLLMMItemCompany = (IBLLMM.IBLLMMItemCompany)RaiseGetBLLObject(1016000);
            mIBLLIMStockBillHeader = (IBLLIM.IBLLStockBillHeader)RaiseGetBLLObject(1014300);
            mIBLLIMStockBillDetail = (IBLLIM.IBLLStockBillDetail)RaiseGetBLLObject(1014400);

            //验证物料的相关数据
            context.ItemIdMap = new Dictionary<string, long>();
            //验证玻璃
            context.CodeIdMap = new Dictionary<string, long>();
            //验证配件
            context.StatusIdMap = new Dictionary<string, long>();

            // Every map starts each key at 0; only the keys are filled here, from the three
            // tables' code columns.
            context.ItemCodeMap = new Dictionary<string, long>();
            context.NameIdMap = new Dictionary<string, long>();
            context.QtyIdMap = new Dictionary<string, long>();

            //物料：去掉列名中的 *
            int iMaxLine = DTMeterial.Value.Columns.Count;
            // Strips "*" from the headers so the plain-name lookups below work, e.g. "*BillCode"
            // becomes "BillCode". Without this, dr["BillCode"] throws ArgumentException for a
            // header still marked with "*". The rename changes the caller's DataTable itself.
            for (int i = 0; i < iMaxLine; i++)
            {
                DataColumn dcItemCode = (DataColumn)DTMeterial.Value.Columns[i];
                if (dcItemCode.ColumnName.Contains("*"))
                {
                    dcItemCode.ColumnName = dcItemCode.ColumnName.Replace("*", "");
                }
            }

            // Collects distinct bill codes and item codes. ContainsKey skips repeats, so three
            // rows with BillCode "A" add one key "A". A DBNull cell gives ToString() "", so blank
            // cells add an empty-string key.
            foreach (DataRow dr in DTMeterial.Value.Rows)
            {
                string BillCode = dr["BillCode"].ToString();
                string ItemCode = dr["ItemCode"].ToString();

                if (!context.ItemIdMap.ContainsKey(BillCode))
                {
                    context.ItemIdMap.Add(BillCode, 0);
                }
                if (!context.ItemCodeMap.ContainsKey(ItemCode))
                {
                    context.ItemCodeMap.Add(ItemCode, 0);
                }
            }

            //玻璃：去掉列名中的 *
            int glassline = DTGlass.Value.Columns.Count;
            // Same header clean-up for the glass table, which is then read by BillCode and Item
            // rather than ItemCode.
            for (int j = 0; j < glassline; j++)
            {
                DataColumn dcBillCode = (DataColumn)DTGlass.Value.Columns[j];
                if (dcBillCode.ColumnName.Contains("*"))
                {
                    dcBillCode.ColumnName = dcBillCode.ColumnName.Replace("*", "");
                }
            }

            // Glass bill codes go to CodeIdMap and item values to NameIdMap, with the same
            // duplicate skipping as above.
            foreach (DataRow dr in DTGlass.Value.Rows)
            {
                string BillCode = dr["BillCode"].ToString();
                string Item = dr["Item"].ToString();

                if (!context.CodeIdMap.ContainsKey(BillCode))
                {
                    context.CodeIdMap.Add(BillCode, 0);
                }
                if (!context.NameIdMap.ContainsKey(Item))
                {
                    context.NameIdMap.Add(Item, 0);
                }
            }

            //配件：去掉列名中的 *
            int fittingline = DTFitting.Value.Columns.Count;
            // Same header clean-up for the fittings table.
            for (int j = 0; j < fittingline; j++)
            {
                DataColumn dcBillCode = (DataColumn)DTFitting.Value.Columns[j];
                if (dcBillCode.ColumnName.Contains("*"))
                {
                    dcBillCode.ColumnName = dcBillCode.ColumnName.Replace("*", "");
                }
            }

            // Fitting bill codes go to StatusIdMap and item codes to QtyIdMap.
            foreach (DataRow dr in DTFitting.Value.Rows)
            {
                string BillCode = dr["BillCode"].ToString();
                string ItemCode = dr["ItemCode"].ToString();

                if (!context.StatusIdMap.ContainsKey(BillCode))
                {
                    context.StatusIdMap.Add(BillCode, 0);
                }
                if (!context.QtyIdMap.ContainsKey(ItemCode))
                {
                    context.QtyIdMap.Add(ItemCode, 0);
                }
            }

            // ItemName serves as the error text; it must start empty so that the check after the
            // transaction only sees text added during the import.
            context.ItemName = "";

            DBHelper.ExecInTransDelegate exec = new DBHelper.ExecInTransDelegate(context.ImportMaterialBatch);
            // ExecInTrans runs ImportMaterialBatch with the given arguments inside a database
            // transaction.
            DBHelper.ExecInTrans(args, exec);

            // This check runs only after the transaction call returns. Any text the import left in
            // ItemName is raised as one exception, prefixed with the import-error header.
            if (context.ItemName != "")
            {
                throw new Exception("导入数据过程中存在错误:\n" + context.ItemName);
            }
        }

        /// <summary>
        /// 将对象转换为标志值：1 或 "true" 为 1，其余为 0
        /// </summary>
        private byte ToBoolFlag(object o)
        {
            // Null, or a value whose text is empty (including DBNull), gives 0.
            if (o == null || o.ToString() == "")
            {
                return 0;
            }
            // The match is exact after ToString(): "1", "true" and "True" give 1; " 1", "yes" and
            // 2 give 0.
            if (o.ToString() == "1" || o.ToString().ToLower() == "true")
            {
                return 1;
            }
            return 0;
        }


    }
}

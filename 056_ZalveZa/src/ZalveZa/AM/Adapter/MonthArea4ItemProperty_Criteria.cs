/*
 * Builds the criteria for a monthly statistics grid and prepares the matching result adapter's
 * columns. OnEditorCreated caches the filter editors by field name, and PrepareCriteria reads
 * them, so it has to run later. PrepareCriteria first gives the result adapter the summed field
 * name. Next, getAllUsedItemProperty packs the editor values into a one-row table, sends it
 * through WSSynCaller.Execute, and returns the item properties used in the chosen year. Last,
 * initDisplayTable rebuilds the grid columns from those two values.
 */
namespace ZalveZa.AM.Adapter
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    /// <summary>
    /// 月区域四属性统计适配器
    /// </summary>
    public partial class MonthArea4ItemProperty_Criteria : AdapterCriteriaGrid
    {
        public MonthArea4ItemProperty_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // Each editor is looked up by its field name and cast to ITSEditor;
            // getAllUsedItemProperty reads their Value4DB, so these fields must be set before
            // criteria are prepared.
            this.CustomerNCodeID = (ITSEditor)base.GetEditor("CustomerNCodeID");//客户
            this.MakeBillEmpNCodeID = (ITSEditor)base.GetEditor("MakeBillEmpNCodeID");//制单人
            this.FiscalYear = (ITSEditor)base.GetEditor("FiscalYear");//年份
            this.RegionNCodeID = (ITSEditor)base.GetEditor("RegionNCodeID");//销售区域
            this.DepartmentNCodeID = (ITSEditor)base.GetEditor("DepartmentNCodeID");//部门 

            this.MarkUserNCodeID = (ITSEditor)base.GetEditor("MarkUserNCodeID");//主办
            this.StatisticsDateBy = (ITSEditor)base.GetEditor("StatisticsDateBy");//统计方式
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // The result adapter uses this name as a prefix for the per-property columns it adds,
            // for example DoorComputePriceQty_12.
            string strField2Sum = "DoorComputePriceQty";
            DateTime dtBillDate;
            DateTime dtBillDateTo = DateTime.Today;

            // The year text is joined with a time-of-day string, so a year value Y gives the range
            // Y-01-01 00:00:00 to Y-12-31 23:59:59; Convert.ToDateTime throws FormatException when
            // the joined text cannot be parsed.
            dtBillDate = Convert.ToDateTime(this.FiscalYear.Value4DB + "-01-01 00:00:00");
            dtBillDateTo = Convert.ToDateTime(this.FiscalYear.Value4DB + "-12-31 23:59:59");

            //初始化显示栏目信息
            MonthArea4ItemProperty_Result adapterResult = ((PresentationQuery)this.Presentation).AdapterResult as MonthArea4ItemProperty_Result;

            // This must be set before initDisplayTable, which finds the total column by this name
            // and prefixes every new column with it.
            adapterResult.mstrField4StatisticsSum = strField2Sum;

            // initDisplayTable adds one grid column for each row of this table, so the table has
            // to be filled before that call.
            adapterResult.mdtAllUsedItemProperty = getAllUsedItemProperty();

            //初始化显示域信息
            adapterResult.initDisplayTable();
        }


        /// <summary>
        /// 取得包含所有使用的属性的表  -- 当前年的
        /// </summary>
        /// <returns></returns>
        private DataTable getAllUsedItemProperty()
        {
            DataTable dtCriteria;
            DataRow drCriteria;

            int iReturn = 0;
            enDataProxyError errCode = default(enDataProxyError);
            string strError = "";

            // The column names and types of this table are the parameter set that the service call
            // receives as its criteria.
            dtCriteria = new DataTable("IN");

            //客户许可
            dtCriteria.Columns.Add("CustomerNCodeID", typeof(long));
            //部门
            dtCriteria.Columns.Add("DepartmentNCodeID", typeof(long));

            //客户归属
            dtCriteria.Columns.Add("MakeBillEmpNCodeID", typeof(long));
            //主办
            dtCriteria.Columns.Add("MarkUserNCodeID", typeof(long));

            //区域
            dtCriteria.Columns.Add("RegionNCodeID", typeof(long));

            //订单日期
            dtCriteria.Columns.Add("BillDate", typeof(DateTime));
            //订单日期
            dtCriteria.Columns.Add("BillDateTo", typeof(DateTime));
            //统计方式
            dtCriteria.Columns.Add("StatisticsDateBy", typeof(int));

            //构造数据
            drCriteria = dtCriteria.NewRow();
            // The row is added first and filled afterwards; AcceptChanges below then marks the
            // whole row as unchanged.
            dtCriteria.Rows.Add(drCriteria);

            {

                drCriteria["CustomerNCodeID"] = this.CustomerNCodeID.Value4DB;

                drCriteria["DepartmentNCodeID"] = this.DepartmentNCodeID.Value4DB;

                drCriteria["MarkUserNCodeID"] = this.MarkUserNCodeID.Value4DB;

                drCriteria["RegionNCodeID"] = this.RegionNCodeID.Value4DB;

                // The year range is computed again here in the same way as in PrepareCriteria.
                drCriteria["BillDate"] = Convert.ToDateTime(this.FiscalYear.Value4DB + "-01-01 00:00:00");

                drCriteria["BillDateTo"] = Convert.ToDateTime(this.FiscalYear.Value4DB + "-12-31 23:59:59");

                drCriteria["MakeBillEmpNCodeID"] = this.MakeBillEmpNCodeID.Value4DB;

                drCriteria["StatisticsDateBy"] = this.StatisticsDateBy.Value4DB;
            }

            dtCriteria.AcceptChanges();

            //执行代理
            System.Data.DataView dvResult;
            System.Data.DataView dvReturn = null;
            System.Data.DataSet dsReturn = null;
            int iRowCount = 0;

            // The service is chosen by its integer interface number, with the one-row table as the
            // criteria; extra outputs come back through the ref parameters, and the view that is
            // returned holds the result rows.
            dvResult = WSSynCaller.Execute(2001901 //接口Int编号
                                           , dtCriteria //条件
                                           , ""
                                           , ref dvReturn
                                           , ref dsReturn //返回的数据
                                           , ref iReturn //返回Int
                                           , ref errCode //错误编号
                                           , ref strError //错误信息
                                           , ref iRowCount); //返回行数


            // The return code, error code and message are handed to WinFunction.ParseDBReturn
            // before the returned view is used.
            WinFunction.ParseDBReturn(iReturn, errCode, strError);

            // ToTable copies the view's rows into a new DataTable; initDisplayTable reads its
            // ItemPropertyNCodeID01 and ItemPropertyNCodeName01 columns.
            return dvResult.ToTable();
        }
    }
}

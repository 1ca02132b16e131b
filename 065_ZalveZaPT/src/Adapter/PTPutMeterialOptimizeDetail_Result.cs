/*
 * Drives two result grids. The detail grid fetches stock rows for the ItemNCodeIDs it shows, turns
 * a row's item fields into display texts, locks column sorting after each bind and raises a flag
 * once data is bound or a cell is edited. Before each bind, the invoice grid fetches rows for the
 * IDs in the InvoiceDetailIDStr page parameter and appends them to the incoming result table,
 * copying only the columns both tables share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;
//派载清单明细产品结果页
namespace ZalveZa.PT.Adapter
{
    public partial class PTPutMeterialOptimizeDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Callers set and read this table only through SetResultTable and GetResultTable; nothing
        /// shown fills it from the grid.
        /// </summary>
        private DataTable m_dtResult;

        internal DataTable GetResultTable()
        {
            return m_dtResult;
        }

        internal void SetResultTable(DataTable value)
        {
            m_dtResult = value;
        }

        /// <summary>
        /// 获取当前页的Datatable：加在验证签出场库的材料规格
        /// </summary>
        /// <returns></returns>
        public DataTable GetOnePage4IMStock()
        {
            string p_Where = null;
            StringBuilder sbItemNCodeIDs = null;
            int p_rowTotalCount = 0;
            enDataProxyError p_ErrorNo = enDataProxyError.None;
            String p_ErrorInfo = "";

            if (sbItemNCodeIDs == null)     sbItemNCodeIDs = new StringBuilder();
            // Reads the rows of the bound DataView and throws if the grid's DataSource is not a
            // DataView; rows without an ItemNCodeID are skipped.
            foreach (DataRow dataRow in ((DataView)grdMain.DataSource).ToTable().Rows)
            {
                if (dataRow["ItemNCodeID"] == System.DBNull.Value)  continue;
                // A separator goes before every ID but the first, so IDs 5, 9 and 12 yield
                // "5,9,12".
                if (sbItemNCodeIDs.ToString() != "") sbItemNCodeIDs.Append(",");
                sbItemNCodeIDs.Append(dataRow["ItemNCodeID"].ToString());
            }
            // With no IDs the filter stays empty instead of becoming an invalid "ItemNCodeID in
            // ()" clause.
            if (!(sbItemNCodeIDs.ToString() == "")) 
            {
                p_Where = "ItemNCodeID in (" + sbItemNCodeIDs.ToString() + ")";
            }
            else
            {
                p_Where = "";
            }
            p_rowTotalCount = 0;
            DataView result = WSSynCaller.GetOnePage(false, 41000, p_Where, ref p_rowTotalCount, ref p_ErrorNo, ref p_ErrorInfo);
            // The error number and text from the call go to ParseDBReturn before the result is
            // used.
            WinFunction.ParseDBReturn(p_rowTotalCount, p_ErrorNo, p_ErrorInfo);
            return result.ToTable();
        }
        internal void ResetGrid()
        {
            grdMain.DeleteAllRows();
        }
        /// <summary>
        /// 获取全部材料规格ID，以逗号分隔
        /// </summary>
        private string GetAllItemNCodeIDs()
        {
            StringBuilder sbItemNCodeIDs = new StringBuilder();
            int p_rowTotalCount = 0;
            enDataProxyError p_ErrorNo = enDataProxyError.None;
            String p_ErrorInfo = "";
            DataView dvResult = WSSynCaller.GetOnePage(false, 245400, "", ref p_rowTotalCount, ref p_ErrorNo, ref p_ErrorInfo);
            WinFunction.ParseDBReturn(p_rowTotalCount, p_ErrorNo, p_ErrorInfo);
            // Walks the view's underlying table, so any view filter or sort does not shape the
            // list.
            foreach (DataRow dataRow in dvResult.Table.Rows)
            {
                if (sbItemNCodeIDs.ToString() != "") sbItemNCodeIDs.Append(",");
                sbItemNCodeIDs.Append(dataRow["ItemNCodeID"]);
            }
            return sbItemNCodeIDs.ToString();
        }
        /// <summary>
        /// 生成材料规格的编码名称文本及属性文本
        /// </summary>
        private void GetItemSpecText(DataRow dataRow, out string itemText, out string attribText)
        {
            object itemNCode = dataRow["ItemNCode"];
            object itemNCodeName = dataRow["ItemNCodeName"];
            // Attributes 2 and 3 are shown with two decimals, e.g. 12.5 gives "12.50", and are
            // blank when null; a non-numeric value makes Convert.ToDecimal throw.
            string attrib2 = dataRow["ItemAttrib2"] != System.DBNull.Value ? Convert.ToDecimal(dataRow["ItemAttrib2"]).ToString("0.00") : "";
            string attrib3 = dataRow["ItemAttrib3"] != System.DBNull.Value ? Convert.ToDecimal(dataRow["ItemAttrib3"]).ToString("0.00") : "";
            object attrib4 = dataRow["ItemAttrib4"];
            object attrib5 = dataRow["ItemAttrib5"];
            object attrib6 = dataRow["ItemAttrib6"];

            StringBuilder sbItem = new StringBuilder();
            StringBuilder sbAttrib = new StringBuilder();
            // Example: code "A1 ", name "Pipe" and attributes 12.5, null, "x", "y", "z" give
            // itemText "[A1]Pipe" and attribText "(*,12.50,,x,y,z)".
            sbItem.Append("[" + itemNCode.ToString().TrimEnd() + "]");
            sbItem.Append(itemNCodeName.ToString().TrimEnd());
            sbAttrib.Append("(*");
            sbAttrib.Append("," + attrib2.TrimEnd());
            sbAttrib.Append("," + attrib3.TrimEnd());
            sbAttrib.Append("," + attrib4.ToString().TrimEnd());
            sbAttrib.Append("," + attrib5.ToString().TrimEnd());
            sbAttrib.Append("," + attrib6.ToString().TrimEnd() + ")");
            itemText = sbItem.ToString();
            attribText = sbAttrib.ToString();
        }
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // After the base class has built the columns, users may drag them into a new order and
            // the painting handler is attached.
            grdMain.AllowUserToOrderColumns = true;
            grdMain.CellPainting += new DataGridViewCellPaintingEventHandler(grdMain_CellPainting);
        }
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The flag is raised before the base bind, so it is true once any data has been bound,
            // not only after a user edit.
            if_明细编辑已开始 = true;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            //约定：派载单明细表，作为父级关联源表，不允许外部取消列表记录的排序
            for (int i = 0, j = this.grdMain.Columns.Count; i < j; i++)
            {
                // Runs after the base bind, so it covers every column present at that point;
                // header clicks then no longer reorder the rows.
                this.grdMain.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

        }
        /// <summary>
        /// 明细编辑已开始：如果认为一个物料规格已经编辑了，则不允许用户修改订单客户关系，否则会让验证逻辑很难写
        /// 系统约定，总单可以改客户关系，但是如果已经有一个明细行的客户订单关系编辑了，就认为用户已经确认了下单的对象，不再允许再用户修改，
        /// 避免导致客户订单关系之间总卷数核量的复杂性
        /// </summary>
        private bool if_明细编辑已开始;
        /// <summary>
        /// 开始触发明细记录修改：单元格值修改后，触发一下标志开关
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report index -1, so only edits to real cells raise the flag;
                // nothing shown lowers it again.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex>-1)
                    { 
                        //如果编辑了当前
                        if_明细编辑已开始 = true;
                    }
                }
            }
            catch (Exception oe)
            {
                WinFunction.DealWithError(oe);
            }
        }


        /// <summary>
        /// 用于进行随动改变的数据表
        /// </summary>
        private DataTable m_dt添加管控参数部分数_随动改变;
        /// <summary>
        /// 保持当前加载进行编辑的数据表
        /// </summary>
        private DataTable m_dt添加管控参数部分数;

        private DataTable 添加管控参数部分数_随动改变
        {
            get { return m_dt添加管控参数部分数_随动改变; }
            set { m_dt添加管控参数部分数_随动改变 = value; }
        }

        private DataTable 添加管控参数部分数
        {
            get { return m_dt添加管控参数部分数; }
            set { m_dt添加管控参数部分数 = value; }
        }

        private void grdMain_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            
        }
    }
    public partial class PTPutMeterialOptimizeInvoice_Result : AdapterResultGrid
    {
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Without this parameter the result table is bound unchanged.
            if (this.PageParms.ContainsKey("InvoiceDetailIDStr"))
            {
                // The IDs are rebuilt from parsed integers before they go into the IN clause, so
                // only integers and commas reach the query text.
                String InvoiceDetailIDStr = ToIDList(this.PageParms["InvoiceDetailIDStr"]);
                // An empty list yields an empty view, so no query runs with an invalid "in ()"
                // clause.
                DataView dataView = InvoiceDetailIDStr == "" ? new DataView(new DataTable()) :
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceDetailID in (" + InvoiceDetailIDStr + ")");
                foreach (DataRowView one in dataView)
                {
                    DataRow newRow = dvResult.Table.NewRow();
                    foreach (DataColumn dataColumn in dvResult.Table.Columns)
                    {
                        // Only columns with the same name in both tables are copied; the rest keep
                        // the new row's defaults.
                        if (dataView.Table.Columns.Contains(dataColumn.ColumnName))
                        {
                            newRow[dataColumn.ColumnName] = one[dataColumn.ColumnName];
                        }
                    }
                    // Rows go into the underlying table before the base bind, so they are shown
                    // together with the fetched result.
                    dvResult.Table.Rows.Add(newRow);
                }
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 将逗号分隔的ID文本整理为数字ID列表
        /// </summary>
        private static string ToIDList(string idText)
        {
            StringBuilder sbIDs = new StringBuilder();
            // A null parameter gives an empty list, which the caller treats as no extra rows.
            if (idText == null) return "";
            foreach (string part in idText.Split(','))
            {
                long id;
                // Blank or non-integer parts and parts outside the Int64 range are dropped;
                // surrounding spaces and a leading sign are accepted.
                if (!Int64.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id)) continue;
                if (sbIDs.Length > 0) sbIDs.Append(",");
                // Re-formatting normalises each ID, e.g. " 12, x ,+007" becomes "12,7".
                sbIDs.Append(id.ToString(CultureInfo.InvariantCulture));
            }
            return sbIDs.ToString();
        }
    }
}

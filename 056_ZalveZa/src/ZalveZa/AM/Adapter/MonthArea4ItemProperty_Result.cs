/*
 * Shows the monthly statistics grid with one column for each item property. The criteria adapter
 * first sets mstrField4StatisticsSum and mdtAllUsedItemProperty, then calls initDisplayTable.
 * initDisplayTable rewrites ResultConfigTable: it removes columns generated earlier and renumbers
 * ShowSeq, adds one column per property by copying the total column's settings, and moves the
 * total column to the end. When data is bound, OnGridSetDataSource appends a percentage row that
 * it derives from the total row.
 */
namespace ZalveZa.AM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.Data;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    /// <summary>
    /// 月区域四属性统计适配器
    /// </summary>
    public partial class MonthArea4ItemProperty_Result : AdapterResultGrid
    {
        public MonthArea4ItemProperty_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
        }

        /// <summary>
        /// 在合计行之后追加百分比行
        /// </summary>
        /// <param name="dvResult">取得的数据</param>
        /// <param name="iToPageIndex">iToPageIndex</param>
        /// <param name="iPageTotalCount">iPageTotalCount</param>
        /// <param name="lstAggregateAddColumns">lstAggregateAddColumns</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // A row whose _RowType is 9999 is the total row; the first one found is the base for
            // the percentages, and when there is none no percentage row is added.
            DataRow[] drs = dvResult.Table.Select("_RowType=9999");
            if (drs.Length > 0)
            {
                DataRow drZero = drs[0];
                // The new row is also tagged 9999, and its label goes in the BillDateMonth column.
                DataRow drPercent = dvResult.Table.NewRow();

                drPercent["BillDateMonth"] = "百分比(%)";
                drPercent["_RowType"] = 9999;

                decimal dTotal = Convert.ToDecimal(drZero[this.mstrField4StatisticsSum]);

                foreach (DataColumn dc in dvResult.Table.Columns)
                {
                    string strFieldName = dc.ColumnName;

                    // This matches only the per-property columns. For example, a grand total of
                    // 200 and a column value of 50 give 50 / 200 * 100 = 25, stored as "25.00"; a
                    // grand total of zero gives "0.00" for every column.
                    if (strFieldName.StartsWith(this.mstrField4StatisticsSum + "_"))
                    {
                        decimal dValue = dTotal == 0 ? 0 : Convert.ToDecimal(drZero[strFieldName]) / dTotal * 100;
                        drPercent[strFieldName] = dValue.ToString("0.00");
                    }
                }

                // The row is committed before the base class binds the table.
                dvResult.Table.Rows.Add(drPercent);
                dvResult.Table.AcceptChanges();
            }

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 重新构造显示信息 
        /// </summary>
        internal void initDisplayTable()
        {
            // Each row of this table configures one grid column through FieldName, Visible,
            // ShowSeq, Width and the captions.
            DataTable dtResultConfig = this.ResultConfigTable;

            DataRow[] drrDetails;

            int iWidth = 80;

            //删掉已经有的属性列
            drrDetails = dtResultConfig.Select("FieldName like '%_%'");
            // The filter picks field names that contain an underscore, which covers the columns
            // built as sum field + "_" + id on an earlier call, so repeated calls do not stack
            // columns.
            for (int i = 0; i < drrDetails.Length; i++)
            {
                // Delete only marks the row; the AcceptChanges below removes it, and the default
                // view already skips deleted rows.
                drrDetails[i].Delete();
            }

            {
                //重排ShowSeq，使其无遗漏
                object objet = dtResultConfig.DefaultView;
                ((DataView)objet).Sort = "Visible desc, ShowSeq";

                // Visible rows come first in their old order, followed by hidden rows, and they
                // are renumbered 0, 1, 2 with no gaps.
                int iSeqTemp = 0;

                foreach (DataRowView drv2 in ((DataView)objet))
                {
                    drv2["ShowSeq"] = iSeqTemp++;
                }

                dtResultConfig.AcceptChanges();
            }

            object iMaxShowSeq = dtResultConfig.Compute("max(ShowSeq)", "Visible=1");
            // When visible columns hold 0 to 4, the maximum is 4 and new columns start at 5; when
            // there are no visible rows, the count starts from 0.
            int iShowSeq = iMaxShowSeq == DBNull.Value ? 0 : Convert.ToInt32(iMaxShowSeq);

            List<DataRow> lstIPs = new List<DataRow>();

            //合计列
            drrDetails = dtResultConfig.Select(string.Format("FieldName = '{0}'", this.mstrField4StatisticsSum));
            // Without a config row for the sum field, the method returns after the old columns
            // have been removed and adds none.
            if (drrDetails.Length == 0)
            {
                return;
            }

            lstIPs.Add(drrDetails[0]);

            //循环所有属性，加上属性列
            foreach (DataRow dr in this.mdtAllUsedItemProperty.Rows)
            {
                string strItemPropertyID = "";
                string strFieldNameTemp = "";
                string strCaption = "";
                DataRow drIPNew;

                // A property row with a null ID becomes a column with the fixed ID 1009 and the
                // caption 无类别; other rows use their trimmed ID and name.
                if (dr["ItemPropertyNCodeID01"] == DBNull.Value)
                {
                    strItemPropertyID = "1009";
                    strFieldNameTemp = this.mstrField4StatisticsSum + "_" + strItemPropertyID;
                    strCaption = "无类别";
                }
                else
                {
                    strItemPropertyID = dr["ItemPropertyNCodeID01"].ToString().Trim();
                    strFieldNameTemp = this.mstrField4StatisticsSum + "_" + strItemPropertyID;
                    strCaption = dr["ItemPropertyNCodeName01"].ToString().Trim();
                }

                drIPNew = dtResultConfig.NewRow();

                // The new column copies every setting of the total column, then replaces its name,
                // visibility, width, order and captions.
                drIPNew.ItemArray = drrDetails[0].ItemArray;

                drIPNew["FieldName"] = strFieldNameTemp;
                drIPNew["RealFieldName"] = strFieldNameTemp;

                drIPNew["Visible"] = 1;
                drIPNew["Width"] = iWidth;
                // The compound assignment increments first, so a counter of 4 gives this column 5.
                drIPNew["ShowSeq"] = iShowSeq += 1;

                drIPNew["UpperHeaderText"] = string.Empty;
                drIPNew["FieldCaption"] = strCaption;

                dtResultConfig.Rows.Add(drIPNew);
            }

            {

                //合计列放到最后
                foreach (DataRow dr in lstIPs)
                {
                    dr["UpperHeaderText"] = string.Empty;
                    dr["FieldCaption"] = "合计";

                    // The total column takes the number after the last property column, which
                    // places it at the far right with the caption 合计.
                    dr["ShowSeq"] = iShowSeq += 1;
                }

                dtResultConfig.AcceptChanges();
            }
        }
    }
}

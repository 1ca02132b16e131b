/*
 * Rebuilds the result grid's column configuration so that one generated column appears for each
 * row of mdtAllUsedItemProperty, followed by the chosen sum field as a total column.
 * BuildFieldRows first deletes rows from earlier runs and renumbers ShowSeq. It then copies the
 * sum field's row once per property row and moves the sum row after the copies. OnGridColumnBuilt
 * shows either DoorComputePriceQty or TotalAmountReal, depending on which field holds the sum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Adapter
{
    public partial class CustomRegionAreaAndAmount4ItemProperty_Result : AdapterResultGrid
    {
        public CustomRegionAreaAndAmount4ItemProperty_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
        }

        internal void BuildFieldRows()
        {
            DataTable table = ResultConfigTable;

            #region 移掉多余的特征属性行，维护showSeq号
            // In a DataTable filter, only * and % act as wildcards, so this matches field names
            // that contain a literal underscore. That is the form given to generated columns
            // below, so repeated calls start again from the base rows.
            DataRow[] fields = table.Select("FieldName like '%_%'");
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].Delete();
            }

            #region 按照ShowSeq排序所有的统计项
            DataView ddvConditions = table.DefaultView;
            // Visible rows sort first, so they receive the lowest ShowSeq numbers; for example,
            // three visible and two hidden rows are numbered 0, 1, 2, then 3, 4.
            ddvConditions.Sort = "Visible desc, ShowSeq";
            int index = 0;
            foreach (DataRowView drvTemp in ddvConditions)
            {
                drvTemp["ShowSeq"] = index++;
            }
            // AcceptChanges removes the rows deleted above from the table and commits the new
            // ShowSeq values.
            table.AcceptChanges();
            #endregion
            #endregion

            string[] field4StatisticsSums = new string[] { mstrField4StatisticsSum };
            // The highest ShowSeq among visible rows comes back as DBNull when there are none, and
            // numbering then starts from 0, so the first generated column gets 1.
            object maxShowSeq = table.Compute("max(ShowSeq)", "Visible=1");

            int currentShowSeq = (maxShowSeq == System.DBNull.Value || maxShowSeq == null) ? 0 : Convert.ToInt32(maxShowSeq);

            List<DataRow> field4StatisticsSumRows = new List<DataRow>();
            int width = 80;
            // The sum field's row is the template for every generated column; if it is absent,
            // nothing is generated and the method returns.
            fields = table.Select(string.Format("FieldName = '{0}'", mstrField4StatisticsSum));
            if (fields.Length == 0) return;

            field4StatisticsSumRows.Add(fields[0]);

            #region 统计项<FieldName/>、<ShowSeq/>
            string fieldName;
            foreach (DataRow drModelItem in mdtAllUsedItemProperty.Rows)
            {
                //指定之后生成的数据来源字段名及显示顺序
                string fieldCaption = string.Empty;
                // A null property code falls back to the fixed code 1009, so the name keeps the
                // form field_code; for example, DoorComputePriceQty with code A01 gives
                // DoorComputePriceQty_A01.
                if (drModelItem["ItemPropertyNCodeID01"] != System.DBNull.Value)
                {
                    fieldName = drModelItem["ItemPropertyNCodeID01"].ToString().Trim();
                    fieldName = mstrField4StatisticsSum + "_" + fieldName;
                    fieldCaption = drModelItem["ItemPropertyNCodeName01"].ToString().Trim();
                }
                else
                {
                    fieldName = "1009";
                    fieldName = mstrField4StatisticsSum + "_" + fieldName;
                    fieldCaption = "无类别";
                }

                DataRow drNew = table.NewRow();
                // Copying ItemArray takes every value from the template before the name,
                // visibility, width, order and captions are overwritten. ShowSeq keeps climbing,
                // so with a visible maximum of 4 and three property rows the copies get 5, 6 and
                // 7.
                drNew.ItemArray = fields[0].ItemArray;
                drNew["FieldName"] = fieldName;
                drNew["RealFieldName"] = fieldName;
                drNew["Visible"] = 1;
                drNew["Width"] = width;
                drNew["ShowSeq"] = ++currentShowSeq;
                drNew["UpperHeaderText"] = string.Empty;
                drNew["FieldCaption"] = fieldCaption;

                table.Rows.Add(drNew);
            }
            #endregion

            #region 合计行<FieldCaption/>
            foreach (DataRow activeRow in field4StatisticsSumRows)
            {
                // field4StatisticsSums holds one entry, so the else branch sets the total caption
                // and clears the upper header. The sum row then takes the next ShowSeq, 8 in the
                // example above, which places it after the generated columns.
                if (field4StatisticsSums.Length > 1)
                {
                    activeRow["UpperHeaderText"] = "合计";
                }
                else
                {
                    activeRow["UpperHeaderText"] = string.Empty;
                    activeRow["FieldCaption"] = "合计";
                }
                activeRow["ShowSeq"] = ++currentShowSeq;
            }
            table.AcceptChanges();
            #endregion
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            bool is4StatisticsSum = false;

            // The flag stays false when the DoorComputePriceQty column is absent, and
            // TotalAmountReal is then shown.
            if (grdMain.Columns.Contains("DoorComputePriceQty"))
            {
                is4StatisticsSum = mstrField4StatisticsSum == "DoorComputePriceQty";

                grdMain.Columns["DoorComputePriceQty"].Visible = is4StatisticsSum;
            }

            if (grdMain.Columns.Contains("TotalAmountReal"))
            {
                grdMain.Columns["TotalAmountReal"].Visible = !is4StatisticsSum;
            }
        }
    }
}

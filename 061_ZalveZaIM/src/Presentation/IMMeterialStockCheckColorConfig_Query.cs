/*
 * On the save action, compares the colors left visible in the grid with the colors the result
 * adapter already held, and works out which colors were added and which were removed. Both sets go
 * to a stored procedure as comma-joined lists, together with the stock check number, warehouse,
 * end date and material series taken from the page parameters. If a removed color already has
 * entries for this stock check, the user is asked to confirm, and declining restores the old
 * colors. After the call, the adapter's code lists become the new set and its input is marked
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.IM.Adapter;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 物料盘点颜色管理(查询)
    /// </summary>
    public class IMMeterialStockCheckColorConfig_Query : ZalveZa.Presentation.PresentationQuery
    {
        /// <summary>
        /// Passes the page parameters and the form's controls to the query base class.
        /// </summary>
        public IMMeterialStockCheckColorConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Result adapter, taken from AdapterResult on the first action; it stays null if that
        /// result is of another type.
        /// </summary>
        private IMMeterialStockCheckColorConfig_Result dmain;

        protected override void CustomAction(string strAction)
        {
            if (dmain == null)
            {
                dmain = this.AdapterResult as IM.Adapter.IMMeterialStockCheckColorConfig_Result;
            }
            // The base action runs for every action, but only the save action continues past the
            // check below.
            base.CustomAction(strAction);

            // Stays 0 when the page has no StockCheckNo parameter, so the view query and the
            // procedure call then use 0.
            long stockCheckNo = 0;
            if (strAction != "btnSave")
            {
                return;
            }

            //正在编辑的盘点单
            if (PageParms.ContainsKey("StockCheckNo"))
            {
                stockCheckNo = Convert.ToInt64(PageParms["StockCheckNo"]);
            }

            //已经有颜色的数据
            List<string> lstEstablishedColor = dmain.ListCode;

            //要删除的颜色
            List<string> lstDelColor = new List<string>();
            //已添加过的颜色
            List<string> lstAddedColor = new List<string>();

            StringBuilder strColorDelWhenExistCheckItem = new StringBuilder();
            StringBuilder strColorAdd = new StringBuilder();

            // Iterates a copy of the bound table and collects each distinct trimmed, non-blank
            // color name whose row is Visible; rows with blank names are skipped whatever their
            // Visible flag.
            foreach (DataRow dr in dmain.ReadDataSource().Table.Copy().Rows)
            {
                string strCodeName = dr["NCodeName"].ToString().TrimEnd();
                if (strCodeName != "")
                {
                    if (Convert.ToBoolean(dr["Visible"]) &&
                        !lstAddedColor.Contains(strCodeName))
                    {
                        lstAddedColor.Add(strCodeName);
                    }
                }
            }
            // At least one visible color is required, otherwise nothing is saved.
            if (lstAddedColor.Count <= 0)
            {
                WinFunction.ShowNormalMessage("必须设置一个颜色!");
                return;
            }

            // Established colors missing from the new set are removed; e.g. established A,B,C with
            // visible B,D gives removed A,C, and the next loop gives added D.
            foreach (string item in lstEstablishedColor)
            {
                if (lstAddedColor.Contains(item))
                {
                    continue;
                }
                if (!lstDelColor.Contains(item))
                {
                    lstDelColor.Add(item);
                }
                strColorDelWhenExistCheckItem.Append(item + ",");
            }

            foreach (var item in lstAddedColor)
            {
                if (lstEstablishedColor.Contains(item))
                {
                    continue;
                }
                strColorAdd.Append(item + ",");
            }

            //删除的颜色已经录入数据时，询问是否继续删除
            if (lstDelColor.Count > 0)
            {
                StringBuilder strDelColorIn = new StringBuilder();
                // Quotes each name and doubles any embedded single quote to build an SQL IN list
                // such as 'A','C'.
                lstDelColor.ForEach(p => strDelColorIn.AppendFormat("'{0}',", p == null ? p : p.Replace("'", "''")));
                string strWhere = string.Format(" ItemAttrib4 in ({0}) and \r\n                        StockCheckNo = {1}", strDelColorIn.ToString().TrimEnd(','), stockCheckNo);
                // Any returned row means the current stock check already has entries in a color
                // being removed.
                if (ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1113420, strWhere).Count > 0)
                {
                    if (WinFunction.ShowConfirmMessage("颜色[" + strColorDelWhenExistCheckItem.ToString().TrimEnd(',') + "]已经录入数据，是否继续删除操作？") == DialogResult.No)
                    {
                        // Declining puts the previous colors back and ends the save.
                        dmain.SetOldColor();
                        return;
                    }
                }
            }

            // Single-row input table for the stored procedure; its column names carry the
            // parameters.
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("StockCheckNo", typeof(long));
            dt.Columns.Add("ColorNameDel", typeof(string));
            dt.Columns.Add("ColorNameAdd", typeof(string));
            dt.Columns.Add("WarehouseNCodeID", typeof(long));
            dt.Columns.Add("IncludeNoOccurItems", typeof(bool));
            dt.Columns.Add("EndDate", typeof(DateTime));
            dt.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            dt.Columns.Add("IncludeForbidden", typeof(bool));
            dt.Columns.Add("ReadCurrent", typeof(bool));
            DataRow drIn = dt.NewRow();
            drIn["StockCheckNo"] = stockCheckNo;
            // Trim(',') drops the trailing separator, and an empty list becomes an empty string.
            drIn["ColorNameAdd"] = strColorAdd.ToString().Trim(',');
            drIn["ColorNameDel"] = strColorDelWhenExistCheckItem.ToString().Trim(',');
            drIn["WarehouseNCodeID"] = Convert.ToInt32(this.PageParms["WarehouseNCodeID"]);
            drIn["IncludeNoOccurItems"] = false;
            drIn["EndDate"] = Convert.ToDateTime(this.PageParms["EndDate"]);
            drIn["IncludeForbidden"] = false;
            drIn["ReadCurrent"] = true;
            // A blank or missing-value series parameter is sent as 0.
            drIn["MeterialSeriesNCodeID"] = string.IsNullOrWhiteSpace(this.PageParms["MeterialSeriesNCodeID"]) ? 0 : Convert.ToInt32(this.PageParms["MeterialSeriesNCodeID"]);
            dt.Rows.Add(drIn);
            dt.AcceptChanges();
            DataView dvOut = null;
            DataSet dsOut = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2000210, dt, ref dvOut, ref dsOut);

            // The saved set becomes the new baseline, so the next save compares against it.
            dmain.ListCode = lstAddedColor;
            dmain.ListCodeAll = lstAddedColor;
            dmain.ResetInputUnChanged();
        }
    }

}

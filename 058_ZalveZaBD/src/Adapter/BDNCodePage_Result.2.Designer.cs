using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ZalveZa.BD;
using ZalveZa.BD.Adapter.Controller;
using ZalveZa.BD.UIAdapter;
using ZalveZa.BD.Adapter;
using ZalveZa.UIAdapter.FlowWork;
using ZalveZa.UIAdapter;
using ZalveZa.PageCommon.ImportData;

namespace ZalveZa.BD.Adapter
{
    public partial class BDNCodePage_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        internal int ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }

        internal int NCodeClassID
        {
            get { return nCodeClassID; }
        }

        internal TreeNode SelectedTreeNode
        {
            get { return mtvList.mSelectedTreeNode; }
        }

        /// <summary>
        /// 单元格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptClick(object sender, UIControl.CellPromptClickEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex < 0)
                    {
                        return;
                    }
                    string columnName = grdMain.Columns[e.ColumnIndex].Name;
                    if (columnName == "ProvinceID")
                    {
                        ((UIControl.TSDataGridViewTextBoxCell)grdMain[e.ColumnIndex, e.RowIndex]).PromaterHelp.Filter = "AreaType=0 ";
                    }
                    else if (columnName == "CityID")
                    {
                        string provinceFilter = "";
                        if (grdMain.Columns.Contains("ProvinceID") && grdMain["ProvinceID", e.RowIndex].Value != DBNull.Value)
                        {
                            provinceFilter = " and ParentAreaID=" + ToAreaIDText(grdMain["ProvinceID", e.RowIndex].Value);
                        }
                        else
                        {
                            ShowMessage("请先选择省份");
                            e.Cancel = true;
                        }
                        ((UIControl.TSDataGridViewTextBoxCell)grdMain[e.ColumnIndex, e.RowIndex]).PromaterHelp.Filter = "AreaType=1 " + provinceFilter;
                    }
                    else if (columnName == "DistrictID")
                    {
                        string cityFilter = "";
                        if (grdMain.Columns.Contains("CityID") && grdMain["CityID", e.RowIndex].Value != DBNull.Value)
                        {
                            cityFilter = " and ParentAreaID=" + ToAreaIDText(grdMain["CityID", e.RowIndex].Value);
                        }
                        else
                        {
                            ShowMessage("请先选择市");
                            e.Cancel = true;
                        }
                        ((UIControl.TSDataGridViewTextBoxCell)grdMain[e.ColumnIndex, e.RowIndex]).PromaterHelp.Filter = "AreaType=2 " + cityFilter;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        private static string ToAreaIDText(object value)
        {
            long areaID;
            if (long.TryParse(Convert.ToString(value).Trim(), out areaID))
            {
                return areaID.ToString();
            }
            return "0";
        }

        /// <summary>
        /// 单元格值改变事件
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (((Dictionary<string, string>)PageParams).ContainsKey("NCodeClassID") && ((Dictionary<string, string>)PageParams)["NCodeClassID"] == "7")
                {
                    long itemID = grdMain["NCodeItemID", e.RowIndex].Value != DBNull.Value ? Convert.ToInt64(grdMain["NCodeItemID", e.RowIndex].Value) : 0;
                    if (itemID > 0 && openItemOnChange)
                    {
                        ShowPage(new BDSupplierItem(itemID));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }
        /// <summary>
        /// 拷贝行事件
        /// </summary>
        private void CopyRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grdMain.SelectedCells.Count <= 0)
                {
                    return;
                }
                DataGridViewRow row = this.grdMain.Rows[this.grdMain.SelectedCells[0].RowIndex];
                this.rowPaster.StartPasteDataRow(row);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
        /// <summary>
        /// 粘贴行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasteRow_Click(object sender, EventArgs e)
        {
           try
            {
                if (this.grdMain.SelectedRows.Count == 0)
                {
                    this.ShowMessage("请选择起始行！");
                  return;
                }
                BDBatchPasteExcelData pasteData = new BDBatchPasteExcelData(this.grdMain, PasteExcelObject.Row);
                pasteData.EventBeforePasteData += new BeforePasteExcelDataHandler(this.PasteData_BeforePaste);
                this.ShowPage(pasteData);

            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        private void PasteData_BeforePaste(object sender, PasteExcelDataArgs e)
        {
            try
            {
                if (!e.DTResult.Columns.Contains("RegionNCodeID"))
                {
                    e.DTResult.Columns.Add("RegionNCodeID", typeof(long));
                }
                if (e.DTResult.Columns.Contains("RegionNCodeName"))
                {
                    Dictionary<string, long> regions = new Dictionary<string, long>();
                    foreach (DataRowView view in GetCacheDataView(30300, "NCodeClassID=1005 and NCodeIsLeaf = 1"))
                    {
                        string name = view["NCodeName"].ToString().Trim();
                        long id = Convert.ToInt64(view["NCodeItemID"]);
                        if (name != "" && regions.ContainsKey(name) == false)
                        {
                            regions.Add(name, id);
                        }
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        string regionName = row["RegionNCodeName"].ToString().Trim();
                        if (regionName != "" && regions.ContainsKey(regionName) == false
                            && ShowQuestion("区域[" + regionName + "]不存在！是否添加该区域？") == DialogResult.Yes)
                        {
                            object promptAdapter = CreatePromptAdapter("31014?_BizObjID=10015&_PromptMode=0&fTVNCodeClassID=1005");
                            InitPromptAdapter(promptAdapter);
                            ShowPage(promptAdapter);
                            regions = new Dictionary<string, long>();
                            foreach (DataRowView view in GetCacheDataView(30300, "NCodeClassID=1005 and NCodeIsLeaf = 1"))
                            {
                                string name = view["NCodeName"].ToString().Trim();
                                long id = Convert.ToInt64(view["NCodeItemID"]);
                                if (name != "" && regions.ContainsKey(name) == false)
                                {
                                    regions.Add(name, id);
                                }
                            }
                        }
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        string regionName = row["RegionNCodeName"].ToString().Trim();
                        if (regions.ContainsKey(regionName))
                        {
                            row["RegionNCodeID"] = regions[regionName];
                        }
                        if (regionName == "" || regions.ContainsKey(regionName))
                        {
                            continue;
                        }
                        if (ShowQuestion("区域[" + regionName + "]不存在！是否继续执行导入操作！") == DialogResult.Yes)
                        {
                            continue;
                        }
                        e.Cancel = true;
                        break;
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        long regionID;
                        if (long.TryParse(row["RegionNCodeID"].ToString().Trim(), out regionID))
                        {
                            row["RegionNCodeID"] = regionID;
                        }
                        else
                        {
                            row["RegionNCodeID"] = DBNull.Value;
                        }
                    }
                }
                if (e.DTResult.Columns.Contains("CustomerEmpNCodeID") || e.DTResult.Columns.Contains("MakeBillEmpNCodeID") || e.DTResult.Columns.Contains("CustomerEmpNCodeName") || e.DTResult.Columns.Contains("MakeBillEmpNCodeName"))
                {
                    if (!e.DTResult.Columns.Contains("CustomerEmpNCodeID"))
                    {
                        e.DTResult.Columns.Add("CustomerEmpNCodeID", typeof(long));
                    }
                    if (!e.DTResult.Columns.Contains("MakeBillEmpNCodeID"))
                    {
                        e.DTResult.Columns.Add("MakeBillEmpNCodeID", typeof(long));
                    }
                    Dictionary<string, long> employees = new Dictionary<string, long>();
                    foreach (DataRowView view in GetCacheDataView(30300, "NCodeClassID=9"))
                    {
                        string name = view["NCodeName"].ToString().Trim();
                        long id = Convert.ToInt64(view["NCodeItemID"]);
                        if (true == employees.ContainsKey(name))
                        {
                            continue;
                        }
                        employees.Add(name, id);
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        if (e.DTResult.Columns.Contains("MakeBillEmpNCodeName"))
                        {
                            string makeBillName = row["MakeBillEmpNCodeName"].ToString().Trim();
                            if (makeBillName != "" && employees.ContainsKey(makeBillName) == false)
                            {
                                long newID;
                                CreateEmployeeItem(makeBillName, out newID);
                                employees.Add(makeBillName, newID);
                            }
                        }
                        if (e.DTResult.Columns.Contains("CustomerEmpNCodeName"))
                        {
                            string customerName = row["CustomerEmpNCodeName"].ToString().Trim();
                            if (customerName != "" && employees.ContainsKey(customerName) == false)
                            {
                                long newID;
                                CreateEmployeeItem(customerName, out newID);
                                employees.Add(customerName, newID);
                            }
                        }
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        if (e.DTResult.Columns.Contains("MakeBillEmpNCodeName"))
                        {
                            string makeBillName = row["MakeBillEmpNCodeName"].ToString().Trim();
                            if (employees.ContainsKey(makeBillName))
                            {
                                row["MakeBillEmpNCodeID"] = employees[makeBillName];
                            }
                        }
                        if (e.DTResult.Columns.Contains("CustomerEmpNCodeName"))
                        {
                            string customerName = row["CustomerEmpNCodeName"].ToString().Trim();
                            if (employees.ContainsKey(customerName))
                            {
                                row["CustomerEmpNCodeID"] = employees[customerName];
                            }
                        }
                    }

                    foreach (DataRow row in e.DTResult.Rows)
                    {
                        if (e.DTResult.Columns.Contains("CustomerEmpNCodeID"))
                        {
                            long customerID;
                            if (long.TryParse(row["CustomerEmpNCodeID"].ToString().Trim(), out customerID))
                            {
                                row["CustomerEmpNCodeID"] = customerID;
                            }
                            else
                            {
                                row["CustomerEmpNCodeID"] = DBNull.Value;
                            }
                        }
                        if (e.DTResult.Columns.Contains("MakeBillEmpNCodeID"))
                        {
                            long makeBillID;
                            if (long.TryParse(row["MakeBillEmpNCodeID"].ToString().Trim(), out makeBillID))
                            {
                                row["MakeBillEmpNCodeID"] = makeBillID;
                            }
                            else
                            {
                                row["MakeBillEmpNCodeID"] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Linq;

using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Styles;


namespace ZalveZa.BD
{
    public class BDFormulaOutput : UIPageBase
    {
        //左侧门系树节点
        TreeNode TNDoor;
        //左侧型材树节点
        TreeNode TNWP;
        //门系列表是否已加载
        bool IsDoorTransAll = false;
        //型材列表是否已加载
        bool IsWPTransAll = false;
        //门系ID集合
        List<int> lstDoorID = new List<int>();
        //型材系列ID集合
        List<int> lstWPID = new List<int>();
        //当前选择的选项卡索引
        int IsCreateType = 1;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabctlFormula;
        private System.Windows.Forms.TabPage tabWP;
        private System.Windows.Forms.TabPage tabDoor;
        private System.Windows.Forms.Panel panel3;
        private TVNCodeEditor txtDoorNCodeName;
        private System.Windows.Forms.Button btnDoorSearch;
        private System.Windows.Forms.Panel panel2;
        private TVNCodeEditor txtWP;
        private System.Windows.Forms.Button btnWPSearch;
        private System.Windows.Forms.Panel pbl_DoorTV;
        private System.Windows.Forms.Panel pnl_WPTV;
        private System.Windows.Forms.Panel pnlBody_WP;
        private System.Windows.Forms.Panel pnlBody_Door;
        private System.Windows.Forms.TreeView tvDoorFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdMainDoor;
        private System.Windows.Forms.TreeView tvWPFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdWPMain;
        private ZalveZa.Controls.ERPToolButtonPerm btnOutputSelect;
        private ZalveZa.Controls.ERPToolButtonPerm btnOutputAll;
        private System.Windows.Forms.ToolStripComboBox cbCreateType;
        private System.Windows.Forms.ToolStripLabel lblCreateType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel lblTips;
        private System.Windows.Forms.Splitter splitter2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BDFormulaOutput()
        {
            InitializeComponent();

            this.PageTitle = "";

            this.tabctlFormula.SelectedIndexChanged += new System.EventHandler(Tabctl_SelectedIndexChanged);

            this.tvDoorFormula.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(TvDoorFormula_AfterSelect);

            this.grdMainDoor.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(GrdMainDoor_CellValueChanged);

            this.tvWPFormula.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(TvWPFormula_AfterSelect);

            this.grdWPMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(GrdWPMain_CellValueChanged);

            this.lblTips.Text = string.Empty;
        }

        /// <summary>
        /// 页面ready之前的处理
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs uiReadyEv = new UIReadyEventArgs();

            this.OnPageReady(uiReadyEv);
        }
        /// <summary>
        /// 页面加载时的处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            #region "设置型材树图标"
            tvWPFormula.HideSelection = false;

            tvWPFormula.ImageList = new ImageList();

            tvWPFormula.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;

            tvWPFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);

            tvWPFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);

            tvWPFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            #endregion

            #region "设置门系树图标"
            tvDoorFormula.HideSelection = false;

            tvDoorFormula.ImageList = new ImageList();

            tvDoorFormula.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;

            tvDoorFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeWarehouse);

            tvDoorFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeTop);

            tvDoorFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);

            tvDoorFormula.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);
            #endregion

            //加载型材树形结构及列表
            SetGridViewColunms(grdWPMain, true);

            LoadWPNodes("");

            this.grdWPMain.DataSource = QueryWPSearchData("");

            this.cbCreateType.SelectedIndex = 0;
        }

        /// <summary>
        /// 导出所有公式
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnOutputAll_Click(Object e, EventArgs o)
        {
            try
            {
                if (WinFunction.ShowConfirmMessage("导出所有公式，用时比较多，是否继续？") != System.Windows.Forms.DialogResult.Yes)
                    return;

                System.Windows.Forms.SaveFileDialog sfdnew = new SaveFileDialog();

                //定义输出Sqlite文件
                sfdnew.Filter = "Data Base File(*.db)|*.db";

                sfdnew.FileName = "TSFormula.db";

                if (sfdnew.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                string FileName = (string)sfdnew.FileName;

                //启动进度对话框
                new ZalveZa.BD.BDFormula.frmFormulaOutputProgress(string.Empty, string.Empty, this.cbCreateType.SelectedIndex, 0, FileName).ShowDialog();

            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        /// 导出选择的公式
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnOutputSelect_Click(Object e, EventArgs o)
        {
            try
            {
                if (this.cbCreateType.SelectedIndex == -1)
                {
                    WinFunction.ShowNormalMessage("请选择需要生成文件的模式！");

                    return;
                }
                if (this.lstDoorID.Count == 0 && this.lstWPID.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择需要导出的公式！");

                    return;
                }

                string FileName = string.Empty;

                System.Text.StringBuilder sbWPSeriesids = new System.Text.StringBuilder();

                System.Text.StringBuilder sbframeids = new System.Text.StringBuilder();

                string FactroySeriesIDs = string.Empty;

                string SeriesIDs = string.Empty;

                if (this.cbCreateType.SelectedIndex == 0)
                {
                    System.Windows.Forms.SaveFileDialog sfdnew = new SaveFileDialog();

                    //定义输出Sqlite文件
                    sfdnew.Filter = "Data Base File(*.db)|*.db";

                    sfdnew.FileName = "TSFormula.db";

                    if (sfdnew.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    FileName = (string)sfdnew.FileName;
                }
                else
                {
                    System.Windows.Forms.OpenFileDialog oFile = new System.Windows.Forms.OpenFileDialog();

                    oFile.Filter = "Data Base File(*.db)|*.db";

                    if (oFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return;

                    FileName = (string)oFile.FileName;
                }

                foreach (int serieid in this.lstWPID)
                {
                    sbWPSeriesids.Append(serieid.ToString() + ",");
                }


                foreach (int frameid in this.lstDoorID)
                {
                    sbframeids.Append(frameid.ToString() + ",");
                }


                FactroySeriesIDs = sbWPSeriesids.ToString().TrimEnd(',');

                SeriesIDs = sbframeids.ToString().TrimEnd(',');

                if (string.IsNullOrWhiteSpace(FactroySeriesIDs))
                {
                    FactroySeriesIDs = "-1";
                }
                if (string.IsNullOrWhiteSpace(SeriesIDs))
                {
                    SeriesIDs = "-1";
                }

                //启动进度对话框
                new ZalveZa.BD.BDFormula.frmFormulaOutputProgress(FactroySeriesIDs, SeriesIDs, this.cbCreateType.SelectedIndex, 1, FileName).ShowDialog();

            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        /// 门系Grid单元格值改变事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void GrdMainDoor_CellValueChanged(object e, System.Windows.Forms.DataGridViewCellEventArgs o)
        {
            try
            {
                string sPropertyName = (string)((System.Windows.Forms.DataGridViewColumn)grdMainDoor.Columns[o.ColumnIndex]).DataPropertyName;

                if (sPropertyName == "Z_Select")
                {
                    grdMainDoor.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(GrdMainDoor_CellValueChanged);

                    int intRowId = Convert.ToInt32(grdMainDoor["BOMDoorHeaderID", o.RowIndex].Value);

                    if (Convert.ToBoolean(grdMainDoor[sPropertyName, o.RowIndex].Value))
                    {
                        if (!lstDoorID.Contains(intRowId))
                            lstDoorID.Add(intRowId);
                    }
                    else
                    {
                        lstDoorID.Remove(intRowId);
                    }
                }
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
            finally
            {
                grdMainDoor.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(GrdMainDoor_CellValueChanged);
            }
        }
        /// <summary>
        /// 型材Grid单元格值改变事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void GrdWPMain_CellValueChanged(object e, System.Windows.Forms.DataGridViewCellEventArgs o)
        {
            try
            {
                string sPropertyName = (string)((System.Windows.Forms.DataGridViewColumn)grdWPMain.Columns[o.ColumnIndex]).DataPropertyName;

                if (sPropertyName == "Z_Select")
                {
                    grdWPMain.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(GrdWPMain_CellValueChanged);

                    int intRowId = Convert.ToInt32(grdWPMain["FactorySeriesID", o.RowIndex].Value);

                    if (Convert.ToBoolean(grdWPMain[sPropertyName, o.RowIndex].Value))
                    {
                        if (!lstWPID.Contains(intRowId))
                            lstWPID.Add(intRowId);
                    }
                    else
                    {
                        lstWPID.Remove(intRowId);
                    }
                }
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
            finally
            {
                grdWPMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(GrdWPMain_CellValueChanged);
            }
        }
        /// <summary>
        /// 加载门系树节点
        /// </summary>
        /// <param name="sSearchText"></param>
        private void LoadDoorNodes(string sSearchText)
        {
            int intRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError eCode = CYSAREX.Data.Contants.enDataProxyError.None;//状态码

            string iRetryMessage = "";
            int rowCount = 0;

            string sqlStr = string.Empty;

            if (string.IsNullOrWhiteSpace(sSearchText))
            {
                sqlStr = @"
select a.NCodeName,a.NCodeItemID,a.NCodeIsLeaf,a.NCodeForbidden,a.NCodeIsLeaf,a.NCodeClassID,a.ParentNCodeItemID,a.NCode 
from
BDNCode a
inner join (select NCodeItemID from MMItemCategory where ItemCategoryStatus = 0) b
on
a.NCodeItemID = b.NCodeItemID 
where NCodeForbidden = 0 ";
            }
            else
            {
                //查找包含该名称物料的门系及其所有上级节点
                List<string> pList = new List<string>();

                string strItemIDs = string.Empty;

                System.Data.DataView RetDV2 = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format("\r\nselect mm.ItemPropertyNCodeID01 from MMItemBase mm\r\n inner join  BDNCode bd\r\n  on mm.NCodeItemID = bd.NCodeItemID\r\nwhere bd.NCodeName like '%{0}%'", sSearchText.Replace("'", "''")), "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

                WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

                foreach (System.Data.DataRowView drSeries in RetDV2)
                {
                    if (drSeries["ItemPropertyNCodeID01"] == System.DBNull.Value) continue;

                    string strItemID = drSeries["ItemPropertyNCodeID01"].ToString();

                    if (!pList.Contains(strItemID))
                        pList.Add(strItemID);

                    strItemIDs = strItemIDs + (string.IsNullOrWhiteSpace(strItemIDs) ? "" : ",") + strItemID;
                }

                if (string.IsNullOrWhiteSpace(strItemIDs)) return;

                DataView dv1 = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format("select NCodeItemID,ParentNCodeItemID from BDNCode where NCodeItemID IN ({0})", strItemIDs), "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

                while (dv1.Count > 0)
                {
                    string whereStr = string.Empty;

                    string strParentLevelID = string.Empty;

                    foreach (System.Data.DataRowView drP in dv1)
                    {
                        if (drP["ParentNCodeItemID"] == System.DBNull.Value) continue;

                        string strParentID = drP["ParentNCodeItemID"].ToString();

                        if (!pList.Contains(strParentID))
                            pList.Add(strParentID);

                        strParentLevelID = strParentLevelID + (string.IsNullOrWhiteSpace(strParentLevelID) ? "" : ",") + strParentID;
                    }

                    if (string.IsNullOrWhiteSpace(strParentLevelID))
                    {
                        whereStr = " 1 <> 1";
                    }
                    else
                    {
                        whereStr = string.Format("NCodeItemID IN ({0})", strParentLevelID);
                    }

                    dv1 = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format("select ParentNCodeItemID from BDNCode where {0}", whereStr), "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

                    WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);
                }

                string strNCodeItemIDs = string.Empty;

                foreach (string item in pList)
                {
                    strNCodeItemIDs = strNCodeItemIDs + (string.IsNullOrWhiteSpace(strNCodeItemIDs) ? "" : ",") + item;
                }

                if (string.IsNullOrWhiteSpace(strNCodeItemIDs)) return;

                sqlStr = string.Format("select * from BDNCode where NCodeItemID IN ({0})", strNCodeItemIDs);
            }

            DataView RetDV1 = ZalveZa.Data.WSSynCaller.DirectQuery(sqlStr, "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            DataView dvNCodeClass = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, "NCodeClassID", "NCodeClassID in (1009)");

            //构建门系树
            ZalveZa.BD.BDFormula.BDFormulaCommonHelper.BuildBOMTreeView(this.tvDoorFormula, dvNCodeClass, RetDV1);
        }
        /// <summary>
        /// 加载型材树形节点
        /// </summary>
        /// <param name="sSearchText"></param>
        private void LoadWPNodes(string sSearchText)
        {
            int intRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError eCode = CYSAREX.Data.Contants.enDataProxyError.None;//状态码

            string iRetryMessage = "";
            int rowCount = 0;

            string pWhereStr = string.Empty;

            string sqlStr = string.Empty;

            //查找
            if (string.IsNullOrWhiteSpace(sSearchText))
            {
                sqlStr = "select FactorySeriesLevelID,DoorStructSeriesID,FactorySeriesLevelName,ParentLevelID from WPFactorySeriesLevel";
            }
            else
            {
                sqlStr = string.Format(@"
        select lev.FactorySeriesLevelID,lev.DoorStructSeriesID,lev.FactorySeriesLevelName,lev.ParentLevelID from WPFactorySeriesLevel lev 
inner join 
    WPFactorySeries fs 
on 
   lev.FactorySeriesLevelID = fs.FactorySeriesLevelID where fs.FactorySeriesName like '%{0}%' 
group by  
    lev.FactorySeriesLevelID,lev.DoorStructSeriesID,lev.FactorySeriesLevelName,lev.ParentLevelID ", sSearchText.Replace("'", "''"));
            }

            //型材系列层级
            DataTable pDTLevel = ZalveZa.Data.WSSynCaller.DirectQuery(sqlStr, "", out intRetCode, out eCode, out iRetryMessage, out rowCount).ToTable();

            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            System.Text.StringBuilder sbDoorStructSeriesID = new System.Text.StringBuilder();

            if (!string.IsNullOrWhiteSpace(sSearchText))
            {
                foreach (DataRow item in pDTLevel.Rows)
                {
                    if (item["DoorStructSeriesID"] == DBNull.Value) continue;

                    sbDoorStructSeriesID.Append(item["DoorStructSeriesID"].ToString() + ",");
                }
            }

            //门系系列
            if (string.IsNullOrWhiteSpace(sbDoorStructSeriesID.ToString()))
            {
                pWhereStr = "select * from WPDoorStructSeries ";
            }
            else
            {
                pWhereStr = string.Format("select * from WPDoorStructSeries where DoorStructSeriesID in ({0})", sbDoorStructSeriesID.ToString().TrimEnd(','));
            }

            DataView RetDV1 = ZalveZa.Data.WSSynCaller.DirectQuery(pWhereStr, "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            if (RetDV1 == null) return;

            //构造型材树形结构
            ZalveZa.BD.BDFormula.BDFormulaCommonHelper.BuildWPTreeView(this.tvWPFormula, RetDV1, pDTLevel);
        }
        /// <summary>
        /// Tab选项卡选择事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void Tabctl_SelectedIndexChanged(object e, EventArgs o)
        {
            try
            {
                this.IsCreateType = this.tabctlFormula.SelectedIndex;

                //型材节点
                if (this.IsCreateType == 0 && !IsWPTransAll)
                {
                    SetGridViewColunms(grdWPMain, true);

                    LoadWPNodes("");

                    IsWPTransAll = true;
                }
                //门系节点
                if (this.IsCreateType == 1 && !IsDoorTransAll)
                {
                    SetGridViewColunms(grdMainDoor, false);

                    LoadDoorNodes("");

                    this.grdMainDoor.DataSource = QueryFrameTreeData("", "");

                    IsDoorTransAll = true;
                }
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        /// 门系树节点选择事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void TvDoorFormula_AfterSelect(object e, TreeViewEventArgs o)
        {
            try
            {
                //通过选择的节点加载该门系下所有的公式BOM
                System.Windows.Forms.TreeNode Node = o.Node;
                if (Node == null || Node.Parent == null || Node.Tag == null || Node == TNDoor)
                    return;

                //选择的门系ID
                string DoorNCodeID = Node.Tag.ToString();

                //构造DataTable数据
                DataView dv1 = QueryFrameTreeData(" and i.ItemPropertyNCodeID01 = " + DoorNCodeID, "");

                //结果DataTable
                System.Data.DataTable DT = new DataTable(dv1.Table.TableName);

                //构造创建DataTable
                foreach (System.Data.DataColumn col in dv1.Table.Columns)
                {
                    DT.Columns.Add(col.ColumnName, col.DataType);
                }

                //增加选择列
                DT.Columns.Add("Z_Select", typeof(System.Int32));

                //增加创建的记录
                foreach (System.Data.DataRowView drSeries in dv1)
                {
                    System.Data.DataRow drNew = DT.NewRow();

                    foreach (System.Data.DataColumn col in dv1.Table.Columns)
                    {
                        drNew[col.ColumnName] = drSeries[col.ColumnName];

                        if (col.ColumnName == "BOMDoorHeaderID")
                        {
                            int intRowId = Convert.ToInt32(drSeries[col.ColumnName]);

                            if (this.lstDoorID.Contains(intRowId))
                                drNew["Z_Select"] = 1;
                        }
                    }
                    DT.Rows.Add(drNew);
                }

                DT.AcceptChanges();

                //设置门系Grid的数据源
                this.grdMainDoor.DataSource = DT.DefaultView;
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }

        }
        /// <summary>
        /// 型材节点选择事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void TvWPFormula_AfterSelect(object e, TreeViewEventArgs o)
        {
            try
            {
                //通过选择的节点加载该层级下所有的型材系列
                System.Windows.Forms.TreeNode Node = o.Node;
                if (Node == null || Node.Parent == null || Node.Tag == null || Node == TNWP)
                    return;

                System.Data.DataRow dr = Node.Tag as System.Data.DataRow;

                string DoorID = "";
                string WPID = "";

                if (dr.Table.Columns.Contains("DoorStructSeriesID"))
                {
                    DoorID = dr["DoorStructSeriesID"].ToString();
                }
                if (dr.Table.Columns.Contains("FactorySeriesLevelID"))
                {
                    WPID = dr["FactorySeriesLevelID"] == null ? "" : dr["FactorySeriesLevelID"].ToString();
                }

                System.Data.DataView dv1 = QueryWPSeriesData(DoorID, WPID);

                //结果DataTable
                System.Data.DataTable DT = new DataTable(dv1.Table.TableName);

                //构造创建DataTable
                foreach (System.Data.DataColumn col in dv1.Table.Columns)
                {
                    DT.Columns.Add(col.ColumnName, col.DataType);
                }

                //增加选择列
                DT.Columns.Add("Z_Select", typeof(System.Int32));

                //增加创建的记录
                foreach (System.Data.DataRowView dr1 in dv1)
                {
                    System.Data.DataRow drNew = DT.NewRow();

                    foreach (System.Data.DataColumn col in dv1.Table.Columns)
                    {
                        drNew[col.ColumnName] = dr1[col.ColumnName];

                        if (col.ColumnName == "FactorySeriesID")
                        {
                            int intRowId = Convert.ToInt32(dr1[col.ColumnName]);

                            if (this.lstWPID.Contains(intRowId))
                                drNew["Z_Select"] = 1;
                        }
                    }

                    DT.Rows.Add(drNew);
                }

                DT.AcceptChanges();

                //设置型材Grid的数据源
                this.grdWPMain.DataSource = DT.DefaultView;
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        ///查询门系公式BOM的Sql语句
        /// </summary>
        /// <param name="pWhereStr"></param>
        /// <param name="pSearchText"></param>
        private System.Data.DataView QueryFrameTreeData(string pWhereStr, string pSearchText = "")
        {
            int intRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError eCode = CYSAREX.Data.Contants.enDataProxyError.None;//状态码

            string iRetryMessage = "";
            int rowCount = 0;
            string sqlStr = @"
select n.NCodeName,h.BOMDoorHeaderID
from dbo.MMBOMDoorHeader h
	inner join dbo.BDNCode n on
		h.ItemNCodeID = n.NCodeItemID
	inner join dbo.MMItemBase i on
		h.ItemNCodeID = i.NCodeItemID
where  i.ItemType=0 AND n.NCodeForbidden = 0 ";

            if (!string.IsNullOrWhiteSpace(pWhereStr))
            {
                sqlStr = sqlStr + pWhereStr;
            }
            if (!string.IsNullOrWhiteSpace(pSearchText))
            {
                sqlStr = sqlStr + string.Format(" and n.NCodeName like '%{0}%'", pSearchText.Replace("'", "''"));
            }

            System.Data.DataView RetDV1 = ZalveZa.Data.WSSynCaller.DirectQuery(sqlStr, "", out intRetCode, out eCode, out iRetryMessage, out rowCount);

            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            return RetDV1;
        }
        /// <summary>
        ///按门系和层级查询型材系列的Sql语句
        /// </summary>
        /// <param name="pDoorID"></param>
        /// <param name="pWPID"></param>
        private System.Data.DataView QueryWPSeriesData(string pDoorID, string pWPID)
        {
            int intRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError eCode = CYSAREX.Data.Contants.enDataProxyError.None;//状态码

            string iRetryMessage = "";
            int rowCount = 0;
            string sqlStr = "select FactorySeriesLevelID,DoorStructSeriesID,FactorySeriesID,FactorySeriesName from WPFactorySeries ";

            string strWhere = string.Format(" where DoorStructSeriesID {0} and FactorySeriesLevelID {1}", string.IsNullOrWhiteSpace(pDoorID) ? " is null " : " = " + pDoorID, string.IsNullOrWhiteSpace(pWPID) ? " is null " : " = " + pWPID);

            System.Data.DataView RetDV1 = ZalveZa.Data.WSSynCaller.DirectQuery(sqlStr + strWhere, "", out intRetCode, out eCode, out iRetryMessage, out rowCount);
            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            return RetDV1;
        }
        /// <summary>
        ///按名称查询型材系列的Sql语句
        /// </summary>
        /// <param name="pSearchText"></param>
        private System.Data.DataView QueryWPSearchData(string pSearchText)
        {
            int intRetCode = 0;
            CYSAREX.Data.Contants.enDataProxyError eCode = CYSAREX.Data.Contants.enDataProxyError.None;//状态码

            string iRetryMessage = "";
            int rowCount = 0;
            string strWhere = string.Empty;

            if (!string.IsNullOrWhiteSpace(pSearchText))
            {
                strWhere = "where FactorySeriesName like '%" + pSearchText.Replace("'", "''") + "%'";
            }

            System.Data.DataView RetDV1 = ZalveZa.Data.WSSynCaller.DirectQuery("select FactorySeriesLevelID,DoorStructSeriesID,FactorySeriesID,FactorySeriesName from WPFactorySeries " + strWhere, "", out intRetCode, out eCode, out iRetryMessage, out rowCount);
            WinFunction.ParseDBReturn(intRetCode, eCode, iRetryMessage);

            return RetDV1;
        }
        /// <summary>
        /// 查找型材树形节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnWPSearch_Click(object e, EventArgs o)
        {
            try
            {
                string strSeachText = this.txtWP.Text.Trim();

                //加载型材树形结构
                LoadWPNodes(strSeachText);

                if (string.IsNullOrWhiteSpace(strSeachText))
                {
                    IsWPTransAll = true;
                }

                this.grdWPMain.DataSource = QueryWPSearchData(strSeachText);
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        /// 查找门系树形节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnDoorSearch_Click(object e, EventArgs o)
        {
            try
            {
                string strSeachText = string.Empty;

                if (string.IsNullOrWhiteSpace(this.txtDoorNCodeName.Text.Trim()))
                {
                    IsDoorTransAll = true;
                }
                else
                {
                    strSeachText = this.txtDoorNCodeName.Text.Trim();
                }

                //加载左侧门系树形结构
                this.LoadDoorNodes(strSeachText);

                this.grdMainDoor.DataSource = QueryFrameTreeData("", strSeachText);
            }
            catch (Exception o1)
            {
                WinFunction.DealWithError(o1);
            }
        }
        /// <summary>
        /// 设置Grid单元格列
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="IsWP"></param>
        private void SetGridViewColunms(ZalveZa.Controls.TSDataGridViewExt gv, bool IsWP = true)
        {
            TSDataGridViewTextBoxColumn pColumn;

            gv.AllowUserToOrderColumns = false;

            gv.ReadOnly = false;

            gv.AllowUserToResizeRows = false;

            gv.AllowUserToAddRows = false;

            gv.AllowUserToCopyRows = false;

            gv.AllowUserToDeleteRows = false;

            gv.Columns.Clear();

            #region "定义列的定义和内容"
            //选择列
            pColumn = new TSDataGridViewTextBoxColumn();

            pColumn.Visible = true;

            pColumn.CanBeEmpty = false;

            pColumn.ReadOnly = false;

            pColumn.TSValueType = enTSTextBoxValueType.CheckBox;

            pColumn.NeedSum = false;

            pColumn.HeaderText = "";

            pColumn.Width = 70;

            pColumn.UseCheckBox = true;

            pColumn.DataPropertyName = "Z_Select";

            pColumn.Name = "Z_Select";

            pColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            gv.Columns.Add(pColumn);

            //名称
            pColumn = new TSDataGridViewTextBoxColumn();

            pColumn.Visible = true;

            pColumn.CanBeEmpty = true;

            pColumn.ReadOnly = true;

            pColumn.TSValueType = enTSTextBoxValueType.String;

            pColumn.NeedSum = false;

            pColumn.HeaderText = IsWP ? "系列名称" : "产品名称";

            pColumn.Width = 600;

            pColumn.DataPropertyName = IsWP ? "FactorySeriesName" : "NCodeName";

            pColumn.Name = IsWP ? "FactorySeriesName" : "NCodeName";

            pColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            gv.Columns.Add(pColumn);

            //型材系列号或公式BOM号
            pColumn = new TSDataGridViewTextBoxColumn();

            pColumn.Visible = false;

            pColumn.CanBeEmpty = true;

            pColumn.ReadOnly = true;

            pColumn.TSValueType = enTSTextBoxValueType.String;

            pColumn.NeedSum = false;

            pColumn.HeaderText = IsWP ? "型材系列号" : "公式BOM号";

            pColumn.Width = 200;

            pColumn.DataPropertyName = IsWP ? "FactorySeriesID" : "BOMDoorHeaderID";

            pColumn.Name = IsWP ? "FactorySeriesID" : "BOMDoorHeaderID";

            pColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            gv.Columns.Add(pColumn);

            if (!IsWP) return;

            //门系系列
            pColumn = new TSDataGridViewTextBoxColumn();

            pColumn.Visible = false;

            pColumn.CanBeEmpty = true;

            pColumn.ReadOnly = true;

            pColumn.TSValueType = enTSTextBoxValueType.String;

            pColumn.NeedSum = false;

            pColumn.HeaderText = "";

            pColumn.Width = 200;

            pColumn.DataPropertyName = "DoorStructSeriesID";

            pColumn.Name = "DoorStructSeriesID";

            pColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            gv.Columns.Add(pColumn);

            //型材系列层级
            pColumn = new TSDataGridViewTextBoxColumn();

            pColumn.Visible = false;

            pColumn.CanBeEmpty = true;

            pColumn.ReadOnly = true;

            pColumn.TSValueType = enTSTextBoxValueType.String;

            pColumn.NeedSum = false;

            pColumn.HeaderText = "";

            pColumn.Width = 200;

            pColumn.DataPropertyName = "FactorySeriesLevelID";

            pColumn.Name = "FactorySeriesLevelID";

            pColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            gv.Columns.Add(pColumn);
            #endregion
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnClose_Click(object e, EventArgs o)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDFormulaOutput));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabctlFormula = new System.Windows.Forms.TabControl();
            this.tabWP = new System.Windows.Forms.TabPage();
            this.pnlBody_WP = new System.Windows.Forms.Panel();
            this.grdWPMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnl_WPTV = new System.Windows.Forms.Panel();
            this.tvWPFormula = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtWP = new TVNCodeEditor();
            this.btnWPSearch = new System.Windows.Forms.Button();
            this.tabDoor = new System.Windows.Forms.TabPage();
            this.pnlBody_Door = new System.Windows.Forms.Panel();
            this.grdMainDoor = new ZalveZa.Controls.TSDataGridViewExt();
            this.pbl_DoorTV = new System.Windows.Forms.Panel();
            this.tvDoorFormula = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtDoorNCodeName = new TVNCodeEditor();
            this.btnDoorSearch = new System.Windows.Forms.Button();
            this.btnOutputSelect = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnOutputAll = new ZalveZa.Controls.ERPToolButtonPerm();
            this.cbCreateType = new System.Windows.Forms.ToolStripComboBox();
            this.lblCreateType = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblTips = new System.Windows.Forms.ToolStripLabel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabctlFormula.SuspendLayout();
            this.tabWP.SuspendLayout();
            this.pnlBody_WP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWPMain)).BeginInit();
            this.pnl_WPTV.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabDoor.SuspendLayout();
            this.pnlBody_Door.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainDoor)).BeginInit();
            this.pbl_DoorTV.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnOutputSelect,
            this.btnOutputAll,
            this.toolStripSeparator1,
            this.lblCreateType,
            this.cbCreateType,
            this.toolStripSeparator2,
            this.lblTips});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(768, 35);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabctlFormula);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 518);
            this.panel1.TabIndex = 9;
            // 
            // tabctlFormula
            // 
            this.tabctlFormula.Controls.Add(this.tabWP);
            this.tabctlFormula.Controls.Add(this.tabDoor);
            this.tabctlFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabctlFormula.Location = new System.Drawing.Point(0, 0);
            this.tabctlFormula.Name = "tabctlFormula";
            this.tabctlFormula.SelectedIndex = 0;
            this.tabctlFormula.Size = new System.Drawing.Size(768, 518);
            this.tabctlFormula.TabIndex = 0;
            // 
            // tabWP
            // 
            this.tabWP.Controls.Add(this.pnlBody_WP);
            this.tabWP.Controls.Add(this.pnl_WPTV);
            this.tabWP.Controls.Add(this.panel2);
            this.tabWP.Location = new System.Drawing.Point(4, 22);
            this.tabWP.Name = "tabWP";
            this.tabWP.Padding = new System.Windows.Forms.Padding(3);
            this.tabWP.Size = new System.Drawing.Size(760, 492);
            this.tabWP.TabIndex = 0;
            this.tabWP.Text = "";
            this.tabWP.UseVisualStyleBackColor = true;
            // 
            // pnlBody_WP
            // 
            this.pnlBody_WP.Controls.Add(this.grdWPMain);
            this.pnlBody_WP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody_WP.Location = new System.Drawing.Point(203, 38);
            this.pnlBody_WP.Name = "pnlBody_WP";
            this.pnlBody_WP.Size = new System.Drawing.Size(554, 451);
            this.pnlBody_WP.TabIndex = 4;
            // 
            // grdWPMain
            // 
            this.grdWPMain.AllowUserToDeleteRows = false;
            this.grdWPMain.AllowUserToOrderColumns = true;
            this.grdWPMain.CanPaste = true;
            ((ZalveZa.UIControl.TSDataGridView)this.grdWPMain).ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdWPMain.ColumnNotDisplayQuickFilter")));
            this.grdWPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdWPMain.IncludeNCodeForbidden = false;
            this.grdWPMain.Location = new System.Drawing.Point(0, 0);
            this.grdWPMain.Name = "grdWPMain";
            this.grdWPMain.ReadOnly = true;
            this.grdWPMain.RowTemplate.Height = 23;
            this.grdWPMain.Size = new System.Drawing.Size(554, 451);
            this.grdWPMain.TabIndex = 28;
            // 
            // pnl_WPTV
            // 
            this.pnl_WPTV.Controls.Add(this.tvWPFormula);
            this.pnl_WPTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_WPTV.Location = new System.Drawing.Point(3, 38);
            this.pnl_WPTV.Name = "pnl_WPTV";
            this.pnl_WPTV.Size = new System.Drawing.Size(200, 451);
            this.pnl_WPTV.TabIndex = 3;
            // 
            // tvWPFormula
            // 
            this.tvWPFormula.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvWPFormula.Location = new System.Drawing.Point(0, 0);
            this.tvWPFormula.Name = "tvWPFormula";
            this.tvWPFormula.Size = new System.Drawing.Size(200, 451);
            this.tvWPFormula.TabIndex = 34;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtWP);
            this.panel2.Controls.Add(this.btnWPSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(754, 35);
            this.panel2.TabIndex = 0;
            // 
            // txtWP
            // 
            this.txtWP.AlwaysPromptItemModel = false;
            this.txtWP.Caption = "";
            this.txtWP.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtWP.fTVNCodeClassID = 0;
            this.txtWP.IncludeNCodeForbidden = false;
            this.txtWP.Location = new System.Drawing.Point(28, 5);
            this.txtWP.Name = "txtWP";
            this.txtWP.NCodeClassID = 0;
            this.txtWP.PromptBizObjID = 0;
            this.txtWP.ResetInputPromptDataNextTime = false;
            this.txtWP.SelectionStart = 0;
            this.txtWP.ShowImageBox = false;
            this.txtWP.Size = new System.Drawing.Size(205, 23);
            this.txtWP.TabIndex = 1;
            this.txtWP.Text = "";
            this.txtWP.WordWrap = true;
            // 
            // btnWPSearch
            // 
            this.btnWPSearch.Location = new System.Drawing.Point(258, 5);
            this.btnWPSearch.Name = "btnWPSearch";
            this.btnWPSearch.Size = new System.Drawing.Size(75, 23);
            this.btnWPSearch.TabIndex = 0;
            this.btnWPSearch.Text = "";
            this.btnWPSearch.UseVisualStyleBackColor = true;
            this.btnWPSearch.Click += new System.EventHandler(this.btnWPSearch_Click);
            // 
            // tabDoor
            // 
            this.tabDoor.Controls.Add(this.splitter2);
            this.tabDoor.Controls.Add(this.pnlBody_Door);
            this.tabDoor.Controls.Add(this.pbl_DoorTV);
            this.tabDoor.Controls.Add(this.panel3);
            this.tabDoor.Location = new System.Drawing.Point(4, 22);
            this.tabDoor.Name = "tabDoor";
            this.tabDoor.Padding = new System.Windows.Forms.Padding(3);
            this.tabDoor.Size = new System.Drawing.Size(760, 492);
            this.tabDoor.TabIndex = 1;
            this.tabDoor.Text = "";
            this.tabDoor.UseVisualStyleBackColor = true;
            // 
            // pnlBody_Door
            // 
            this.pnlBody_Door.Controls.Add(this.grdMainDoor);
            this.pnlBody_Door.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody_Door.Location = new System.Drawing.Point(203, 38);
            this.pnlBody_Door.Name = "pnlBody_Door";
            this.pnlBody_Door.Size = new System.Drawing.Size(554, 451);
            this.pnlBody_Door.TabIndex = 5;
            // 
            // grdMainDoor
            // 
            this.grdMainDoor.AllowUserToDeleteRows = false;
            this.grdMainDoor.AllowUserToOrderColumns = true;
            this.grdMainDoor.CanPaste = true;
            ((ZalveZa.UIControl.TSDataGridView)this.grdMainDoor).ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMainDoor.ColumnNotDisplayQuickFilter")));
            this.grdMainDoor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMainDoor.IncludeNCodeForbidden = false;
            this.grdMainDoor.Location = new System.Drawing.Point(0, 0);
            this.grdMainDoor.Name = "grdMainDoor";
            this.grdMainDoor.ReadOnly = true;
            this.grdMainDoor.RowTemplate.Height = 23;
            this.grdMainDoor.Size = new System.Drawing.Size(554, 451);
            this.grdMainDoor.TabIndex = 27;
            // 
            // pbl_DoorTV
            // 
            this.pbl_DoorTV.Controls.Add(this.tvDoorFormula);
            this.pbl_DoorTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbl_DoorTV.Location = new System.Drawing.Point(3, 38);
            this.pbl_DoorTV.Name = "pbl_DoorTV";
            this.pbl_DoorTV.Size = new System.Drawing.Size(200, 451);
            this.pbl_DoorTV.TabIndex = 2;
            // 
            // tvDoorFormula
            // 
            this.tvDoorFormula.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvDoorFormula.Location = new System.Drawing.Point(0, 0);
            this.tvDoorFormula.Name = "tvDoorFormula";
            this.tvDoorFormula.Size = new System.Drawing.Size(200, 451);
            this.tvDoorFormula.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtDoorNCodeName);
            this.panel3.Controls.Add(this.btnDoorSearch);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(754, 35);
            this.panel3.TabIndex = 1;
            // 
            // txtDoorNCodeName
            // 
            this.txtDoorNCodeName.AlwaysPromptItemModel = false;
            this.txtDoorNCodeName.Caption = "";
            this.txtDoorNCodeName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.txtDoorNCodeName.fTVNCodeClassID = 0;
            this.txtDoorNCodeName.IncludeNCodeForbidden = false;
            this.txtDoorNCodeName.Location = new System.Drawing.Point(28, 5);
            this.txtDoorNCodeName.Name = "txtDoorNCodeName";
            this.txtDoorNCodeName.NCodeClassID = 0;
            this.txtDoorNCodeName.PromptBizObjID = 0;
            this.txtDoorNCodeName.ResetInputPromptDataNextTime = false;
            this.txtDoorNCodeName.SelectionStart = 0;
            this.txtDoorNCodeName.ShowImageBox = false;
            this.txtDoorNCodeName.Size = new System.Drawing.Size(205, 23);
            this.txtDoorNCodeName.TabIndex = 1;
            this.txtDoorNCodeName.Text = "";
            this.txtDoorNCodeName.WordWrap = true;
            // 
            // btnDoorSearch
            // 
            this.btnDoorSearch.Location = new System.Drawing.Point(258, 5);
            this.btnDoorSearch.Name = "btnDoorSearch";
            this.btnDoorSearch.Size = new System.Drawing.Size(75, 23);
            this.btnDoorSearch.TabIndex = 0;
            this.btnDoorSearch.Text = "";
            this.btnDoorSearch.UseVisualStyleBackColor = true;
            this.btnDoorSearch.Click += new System.EventHandler(this.btnDoorSearch_Click);
            // 
            // btnOutputSelect
            // 
            this.btnOutputSelect.ButtonOperationCode = null;
            this.btnOutputSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnOutputSelect.Image")));
            this.btnOutputSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutputSelect.Name = "btnOutputSelect";
            this.btnOutputSelect.Size = new System.Drawing.Size(69, 32);
            this.btnOutputSelect.Text = "";
            this.btnOutputSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOutputSelect.Click += new System.EventHandler(this.btnOutputSelect_Click);
            // 
            // btnOutputAll
            // 
            this.btnOutputAll.ButtonOperationCode = null;
            this.btnOutputAll.Image = ((System.Drawing.Image)(resources.GetObject("btnOutputAll.Image")));
            this.btnOutputAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutputAll.Name = "btnOutputAll";
            this.btnOutputAll.Size = new System.Drawing.Size(57, 32);
            this.btnOutputAll.Text = "";
            this.btnOutputAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOutputAll.Click += new System.EventHandler(this.btnOutputAll_Click);
            // 
            // cbCreateType
            // 
            this.cbCreateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCreateType.Items.AddRange(new object[] {
            "重新生成",
            "合并"});
            this.cbCreateType.Name = "cbCreateType";
            this.cbCreateType.Size = new System.Drawing.Size(121, 35);
            // 
            // lblCreateType
            // 
            this.lblCreateType.Name = "lblCreateType";
            this.lblCreateType.Size = new System.Drawing.Size(53, 32);
            this.lblCreateType.Text = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
            // 
            // lblTips
            // 
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(281, 32);
            this.lblTips.Text = "";
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(203, 38);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 451);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // BDFormulaOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDFormulaOutput";
            this.Size = new System.Drawing.Size(768, 553);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabctlFormula.ResumeLayout(false);
            this.tabWP.ResumeLayout(false);
            this.pnlBody_WP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWPMain)).EndInit();
            this.pnl_WPTV.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabDoor.ResumeLayout(false);
            this.pnlBody_Door.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMainDoor)).EndInit();
            this.pbl_DoorTV.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

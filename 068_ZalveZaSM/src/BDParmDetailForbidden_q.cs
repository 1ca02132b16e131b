/*
 * Lists the order parameters whose Forbidden flag is 1 and lets the user clear that flag for the
 * ones they tick. LoadParmData fills the list from view query 34900 and keeps each source DataRow
 * in the item's Tag. btnSave_Click reads the checked items' Tags, sends their IDs to procedure
 * 34910, logs the action and reloads the list. The batch checkbox ticks or unticks every row, and
 * closing the page is also logged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;

using ZalveZa.Properties;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM
{
    /// <summary>
    /// BDParmDetailForbidden_q :下单参数禁用列表
    /// </summary>
    public partial class BDParmDetailForbidden_q : UIPageBase
    {
        /// <summary>
        /// 调用字符
        /// </summary>
        string PageName;
        string ProjectName;
        string SystemName;
        string OperateIfno;
        string OpLogNote;
        string Ope;

        /// <summary>
        /// BDParmDetailForbidden_q构造函数
        /// </summary>
        public BDParmDetailForbidden_q()
        {
            InitializeComponent();

            // The string fields start empty and are only filled just before each log call.
            this.DialogSizeAuto = true;
            PageName = "";
            ProjectName = "";
            OpLogNote = "";
            OperateIfno = "";
            Ope = "";
            SystemName = "";
        }

        /// <summary>
        /// <see cref="UserControl.OnLoad"/>事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LoadParmData();

            // The handler is attached after the first load, so the batch checkbox only affects
            // rows already in the list.
            cbBatch.CheckedChanged += new EventHandler(cbBatch_CheckedChanged);
        }


        /// <summary>
        /// 页面完成显示事件
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
            // Raises the page-ready event once the base class has prepared the page for display.
            OnPageReady(e);
        }

        #region 方法
        /// <summary>
        /// 加载列表参数
        /// </summary>
        private void LoadParmData()
        {
            ListViewItem lvItem;
            // Only rows with Forbidden=1 are fetched, so a parameter drops out of the list once
            // the save clears its flag.
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "BOMDoorParmID, BOMParmCode, BOMParmName,Forbidden, ForbiddenBy, ForbiddenTime", "Forbidden=1");
 
            lvParm.Items.Clear();
            foreach (System.Data.DataRowView dvr in dv)
            {
                // The item gets no text of its own, so the first column shows only the row's
                // checkbox and the sub-items fill the columns after it.
                lvItem = new ListViewItem();
                // An empty char array makes TrimEnd strip trailing white space.
                lvItem.SubItems.Add(dvr["BOMParmCode"].ToString().TrimEnd(new char[0]));
                lvItem.SubItems.Add(dvr["BOMParmName"].ToString().TrimEnd(new char[0]));
                lvItem.SubItems.Add(dvr["ForbiddenBy"].ToString().TrimEnd(new char[0]));
                lvItem.SubItems.Add(dvr["ForbiddenTime"].ToString().TrimEnd(new char[0]));
                // The save handler reads the parameter ID, code and name back from this DataRow.
                lvItem.Tag = dvr.Row;
                lvParm.Items.Add(lvItem);
            }            
             
        }
        #endregion

        /// <summary>
        /// 批量
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cbBatch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvItem in lvParm.Items)
                {
                    // Setting Checked on each item updates the list's CheckedItems, which the save
                    // reads.
                    lvItem.Checked = cbBatch.Checked;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);                
            }
        }

        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ProjectName = "";
                OpLogNote = "";
                // The procedure receives a one-column table with one ID row per checked item; if
                // nothing is checked, the table is empty and the call still runs.
                System.Data.DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorParmID", typeof(long));
                foreach (ListViewItem lvItem in lvParm.CheckedItems)
                {
                    DataRow dr = lvItem.Tag as DataRow;
                    DataRow dtr = dt.NewRow();
                    dtr["BOMDoorParmID"] = (dr["BOMDoorParmID"]);
                    dt.Rows.Add(dtr);
                    // Each code and each name is followed by "、". For codes A1 and B2, ProjectName
                    // becomes "A1、B2、".
                    ProjectName = ProjectName + dr["BOMParmCode"].ToString().Trim() + "、";
                    OpLogNote = OpLogNote + dr["BOMParmName"].ToString().Trim() + "、";
                }                                       
                
                PageName = "下单参数";
                Ope = "操作";
                SystemName = "系统管理_基础资料_下单参数_所有参数_已禁用参数列表_确认取消禁用";
                 
                // The log text is the code list followed by the name list, with no separator
                // between the two lists.
                OperateIfno = string.Format("{0}{1}{2}", "", ProjectName, OpLogNote);
                // The log is written before the stored procedure runs, so it records the request
                // even if that call then throws.
                CommonHelper.SysLog(PageName, Ope, SystemName, OperateIfno);

                DataView dvResult = null;
                DataSet DS = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34910, dt, ref dvResult, ref DS);
 
                // The reload shows the list after the change, so the cleared parameters disappear
                // from it.
                LoadParmData();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                PageName = "下单参数";
                Ope = "操作";
                SystemName = "系统管理_基础资料_下单参数_所有参数_已禁用参数列表_关闭";
                OperateIfno = "关闭已禁用参数列表界面操作";
                CommonHelper.SysLog(PageName, Ope, SystemName, OperateIfno);
                // Close runs only after the log call returns, so a failed log keeps the page open.
                Close(); 
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

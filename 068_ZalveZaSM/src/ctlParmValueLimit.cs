/*
 * Shows every allowed code item for one parameter as a checkbox list and pre-checks the items
 * already stored for the header and parameter pair. The constructor stores the ids, then _FillData
 * reads them through _DvParmValue and _DvAllowValue. Each list item keeps its source DataRow in
 * Tag, and GetParamValue reads that back for the checked items. Clicking the link packs the ids
 * and the checked items into a one-row table, sends it to ExecuteSP, then opens a TSBatchEditParm
 * dialog for the same ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public class ctlParmValueLimit : UserControl
    {
        /// <summary>    
        /// 订单BOMDoorHeaderID  
        /// </summary>    
        private long _lBOMDoorHeaderID;

        /// <summary>    
        /// 订单 变量ID  
        /// </summary>    
        private long _lBOMDoorParmID;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        /// <param name="lBOMDoorParmID"></param>
        /// <param name="lNCodeClassID"></param>
        /// <param name="iParmCodeContent">变量类别</param>
        public ctlParmValueLimit(long lBOMDoorHeaderID, long lBOMDoorParmID, long lNCodeClassID, int iParmCodeContent)
        {
            InitializeComponent();

            // These assignments must come before _FillData, because both queries build their
            // filters from these fields.
            _lBOMDoorHeaderID = lBOMDoorHeaderID;
            _lBOMDoorParmID = lBOMDoorParmID;
            _NCodeClassID = lNCodeClassID;
            _lParmCodeContent = iParmCodeContent;

            this.BackColor = Color.White;
            _FillData();
        }

        /// <summary>    
        /// 变量类别对应码表的 NCodeClassID 当是型材 多选 3
        /// </summary>    
        private long _NCodeClassID;

        /// <summary>    
        /// 变量类别
        /// </summary>    
        private int _lParmCodeContent;

        /// <summary>
        /// 取得当前值域信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetParamValue()
        {
            // The result has only the NCodeItemID column, so with nothing checked the caller gets
            // an empty table that still has that column.
            DataTable tmpDataTable = new DataTable();
            tmpDataTable.Columns.Add("NCodeItemID", typeof(long));
            
            foreach (ListViewItem oItemParm in lvParamValue.Items)
            {
                if (!oItemParm.Checked)
                    continue;

                // Tag holds the allowed-value row set in _FillData, so the id comes from the
                // allowed list, not from the stored values.
                DataRow tmpParmDataRow = oItemParm.Tag as DataRow;

                DataRow drRelParm = tmpDataTable.NewRow();
                drRelParm["NCodeItemID"] = tmpParmDataRow["NCodeItemID"];
                tmpDataTable.Rows.Add(drRelParm);
            }
            tmpDataTable.AcceptChanges();
            return tmpDataTable;
        }
        /// <summary>
        /// 取得参数值域
        /// </summary>
        /// <returns></returns>
        DataView _DvParmValue()
        {
            // Filter example: header 12 and parameter 7 give "BOMDoorHeaderID =12 and
            // BOMDoorParmID=7".
            return ClientExcuteSQL.ExecuteViewQuery(1002500, (string)("BOMDoorHeaderID =" + _lBOMDoorHeaderID + " and BOMDoorParmID=" + _lBOMDoorParmID));
        }

        /// <summary>
        /// 取得类别值域
        /// </summary>
        /// <returns></returns>
        DataView _DvAllowValue()
        {
            DataView dvNCodeParm;
            
            // The parameter-type test comes first, so a content of 155 picks the ItemType=20 query
            // even when the class id is 3. Any other class id lists the leaf items of that class.
            if (_lParmCodeContent == 155)
            {
                dvNCodeParm = ClientExcuteSQL.ExecuteViewQuery(1001600, (string)(" ItemType=20"));
            }
            else if (_NCodeClassID == 3)
            {
                dvNCodeParm = ClientExcuteSQL.ExecuteViewQuery(1001600, (string)(" ItemType=10"));
            }
            else
            {
                // This branch returns directly and skips the column renames below.
                return ClientExcuteSQL.ExecuteViewQuery(30301, (string)("NCodeClassID =" + _NCodeClassID + " and NCodeIsLeaf=1"));
            }

            // Renaming makes all branches expose NCodeItemID and NCodeName, which _FillData reads.
            // A column is renamed only when the target name is missing and the source name exists.
            if (!dvNCodeParm.Table.Columns.Contains("NCodeItemID") && dvNCodeParm.Table.Columns.Contains("ItemNCodeID"))
            {
                dvNCodeParm.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
            }
            if (!dvNCodeParm.Table.Columns.Contains("NCodeName") && dvNCodeParm.Table.Columns.Contains("ItemNCodeName"))
            {
                dvNCodeParm.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
            }
            return dvNCodeParm;
        }

        private void _FillData()
        {
            DataView dvParm = _DvParmValue();
            ListViewItem oLvi;
            string strNCodeId;
            
            //取得该项目可选值域范围
            DataView dvNCodeParm = _DvAllowValue();

            // lblNote is added after pnlParm, so it sits behind the list and needs BringToFront to
            // be seen.
            if (dvNCodeParm.Count == 0)
            {
                lblNote.Visible = true;
                lblNote.BringToFront();
            }
            else
            {
                lblNote.Visible = false;
            }
            foreach (DataRowView drvNCodeParm in dvNCodeParm)
            {
                strNCodeId = drvNCodeParm["NCodeItemID"].ToString().TrimEnd();
                oLvi = new ListViewItem(drvNCodeParm["NCodeName"].ToString().TrimEnd());

                oLvi.Tag = drvNCodeParm.Row;
                lvParamValue.Items.Add(oLvi);

                // One view is refiltered for each allowed item. For id 42 the filter is
                // "NCodeItemID=42", and any match means the item was stored, so it starts checked.
                dvParm.RowFilter = "NCodeItemID=" + strNCodeId;

                if (dvParm.Count > 0)
                {
                    oLvi.Checked = true;
                }
            }
        }

        #region TSBatchEditParm 批量编辑参数
        private void lklShareTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // One row carries this control's ids plus a nested table of the checked items.
                // BOMDoorParmValueLimitID is left unset.
                DataTable tmpDtTransTable = new DataTable(); ;
                //当前项目
                tmpDtTransTable.Columns.Add("BOMDoorParmValueLimitID", typeof(long));
                tmpDtTransTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                tmpDtTransTable.Columns.Add("BOMDoorParmID", typeof(long));
                tmpDtTransTable.Columns.Add("NCodeClassID", typeof(int));
                tmpDtTransTable.Columns.Add("DTNCodeItemID", typeof(DataTable));

                DataRow tmpDr = tmpDtTransTable.NewRow();
                tmpDr["BOMDoorHeaderID"] = this._lBOMDoorHeaderID;
                tmpDr["BOMDoorParmID"] = this._lBOMDoorParmID;
                tmpDr["NCodeClassID"] = this._NCodeClassID;
                tmpDr["DTNCodeItemID"] = this.GetParamValue();
                tmpDtTransTable.Rows.Add(tmpDr);
                tmpDtTransTable.AcceptChanges();
                //执行服务器端修改
                DataView dvparamTable = null;
                DataSet dsResult = null;
                // Both ref arguments start as null, and this handler reads neither after the call.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1002500, tmpDtTransTable, ref dvparamTable, ref dsResult);
                //显示其它项的操作界面
                ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
                dict.Add("BOMDoorHeaderID", _lBOMDoorHeaderID.ToString ());
                dict.Add("BOMDoorParmID", _lBOMDoorParmID.ToString());

               // The dialog opens only after ExecuteSP returns without throwing, and it gets the
               // same header and parameter ids.
               ZalveZa.BaseType.RequestPage.ShowDialogPage(new ZalveZa.SM.ParmModule.TSBatchEditParm(dict ,2));
            }
            catch (Exception ex)
            {
                // Errors from building the table, saving or opening the dialog all end here. If
                // the save throws, the dialog is not shown.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private ListView lvParamValue;
        private Label lblNote;
        private Timer timer1;
        private Panel pnlParm;
        private Panel panel1;
        private LinkLabel lklShareTo;

        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also releases the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lvParamValue fills pnlParm above the bottom-docked panel1, which holds the link. lblNote
        /// fills the whole control, and both texts start empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvParamValue = new System.Windows.Forms.ListView();
            this.lblNote = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlParm = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lklShareTo = new System.Windows.Forms.LinkLabel();
            this.pnlParm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParamValue
            // 
            this.lvParamValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParamValue.CheckBoxes = true;
            this.lvParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParamValue.Location = new System.Drawing.Point(0, 0);
            this.lvParamValue.Name = "lvParamValue";
            this.lvParamValue.Size = new System.Drawing.Size(298, 270);
            this.lvParamValue.TabIndex = 0;
            this.lvParamValue.UseCompatibleStateImageBehavior = false;
            this.lvParamValue.View = System.Windows.Forms.View.List;
            // 
            // lblNote
            // 
            this.lblNote.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNote.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblNote.Location = new System.Drawing.Point(0, 0);
            this.lblNote.Name = "label1";
            this.lblNote.Size = new System.Drawing.Size(298, 289);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlParm
            // 
            this.pnlParm.Controls.Add(this.lvParamValue);
            this.pnlParm.Controls.Add(this.panel1);
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParm.Location = new System.Drawing.Point(0, 0);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lklShareTo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 270);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 19);
            this.panel1.TabIndex = 1;
            // 
            // lklShareTo
            // 
            this.lklShareTo.AutoSize = true;
            this.lklShareTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lklShareTo.Location = new System.Drawing.Point(0, 0);
            this.lklShareTo.Name = "lklShareTo";
            this.lklShareTo.Size = new System.Drawing.Size(137, 12);
            this.lklShareTo.TabIndex = 0;
            this.lklShareTo.TabStop = true;
            this.lklShareTo.Text = "";
            this.lklShareTo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklShareTo_LinkClicked);
            // 
            // ctlParmValueLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlParm);
            this.Controls.Add(this.lblNote);
            this.Name = "ctlParmValueLimit";
            this.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

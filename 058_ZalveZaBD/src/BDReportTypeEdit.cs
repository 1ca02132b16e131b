/*
 * A dialog page that collects a report category name and chain type, sends them as a one-row table
 * to a numbered stored procedure chosen by the operation mode, and passes the resulting category
 * ID to listeners. The constructor builds the controls, wires the two buttons, fills the chain
 * combo box and sets the title and editable fields for the mode, then stores the ID and mode that
 * btnOK_Click reads later. btnOK_Click picks the procedure ID, builds the row, runs it through
 * PageCommonHelper.ClientExcuteSQL, updates mlReportTypeID from the result, raises
 * TSBDReportTypeAfterEdit and closes the page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BD.Args;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    public class BDReportTypeEdit : UIPageBase
    {
        /// <summary>
        /// Operation mode passed to the constructor (0, 1 or 2); btnOK_Click switches on it to
        /// choose the procedure and to decide how mlReportTypeID changes.
        /// </summary>
        private int mlBDReportTypeType;
        public long mlReportTypeID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbReportType;
        private System.Windows.Forms.TextBox txtReportTypeName;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.Label lblReportTypeName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Raised once after a successful procedure call, before the page closes, carrying
        /// mlReportTypeID; it is not raised when the call throws or the delete confirmation is
        /// declined.
        /// </summary>
        public event ZalveZa.BD.Args.TSBDReportTypeEventHandle TSBDReportTypeAfterEdit;

        /// <summary>
        /// 报表分类页面构造函数
        /// </summary>
        /// <param name="type">操作类型:0-新增，1-编辑，2-删除 </param>
        /// <param name="ReportTypeID">报表分类ID</param>
        /// <param name="ReportTypeName">报表分类名称</param>
        /// <param name="ReportType">报表类别 0-订单链,1-供应链,2-生产链</param>
        public BDReportTypeEdit(int type, long ReportTypeID, string ReportTypeName, int ReportType)
        {
            InitializeComponent();
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // LoadBDReportType uses only its arguments, so it does not depend on the two fields
            // set after it.
            this.LoadBDReportType(type, ReportTypeName, ReportType);            
            this.mlReportTypeID = ReportTypeID;
            this.mlBDReportTypeType = type;            
        }

        /// <summary>
        /// 类型下拉框数据绑定
        /// </summary>
        private void BindComTypeData()
        {
            // Builds a fixed three-row source whose value column holds the strings 0, 1 and 2,
            // matching the chain codes listed on the constructor.
            DataTable dt = new DataTable();
            dt.Columns.Add("text");
            dt.Columns.Add("value");
            DataRow dr = dt.NewRow();

            dr["text"] = "订单链";
            dr["value"] = "0";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["text"] = "供应链";
            dr["value"] = "1";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["text"] = "生产链";
            dr["value"] = "2";
            dt.Rows.Add(dr);

            cbReportType.DataSource = dt;
            cbReportType.DisplayMember = "text";//显示项
            cbReportType.ValueMember = "value";//实际值
        }

        /// <summary>
        /// 加载报表类型
        /// </summary>
        private void LoadBDReportType(int type, string ReportTypeName, int ReportType)
        {
            // The combo box is bound before SelectedValue is set below, so that there are items to
            // select.
            this.BindComTypeData();
            switch (type)
            {
                case 0:
                    this.PageTitle = "新增报表分类";
                    this.cbReportType.SelectedValue = ReportType;
                    break;
                case 1:
                    this.PageTitle = "编辑报表分类";
                    this.txtReportTypeName.Text = ReportTypeName;
                    this.cbReportType.SelectedValue = ReportType;
                    break;
                // Both fields are locked here, so the row sent by btnOK_Click carries the name and
                // chain passed in rather than user edits.
                case 2:
                    this.PageTitle = "新增子报表";
                    this.txtReportTypeName.Text = ReportTypeName;
                    this.txtReportTypeName.ReadOnly = true;
                    this.cbReportType.SelectedValue = ReportType;
                    this.cbReportType.Enabled = false;
                    break;
                // Any other mode leaves the empty title and editable fields; btnOK_Click then
                // shows an error and closes.
                default: break;
            }
        }

        /// <summary>
        /// 确认完成事件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int lBDReportTypeType = this.mlBDReportTypeType;
                int iSPID = 0;

                switch (lBDReportTypeType)
                {
                    case 0://新增
                        iSPID = 1017700;
                        break;
                    case 1://修改
                        iSPID = 1017701;
                        break;
                    // Declining the confirmation closes the page without calling the procedure or
                    // raising the event.
                    case 2://删除
                        iSPID = 1017702;
                        if (WinFunction.ShowConfirmMessage("是否确认删除此报表分类及其下的所有报表?") != DialogResult.Yes)
                        {
                            this.Close();
                            return;
                        }
                        break;
                    default:
                        WinFunction.ShowErrorMessage("未知报表分类操作类型，请重新选择");
                        this.Close();
                        return;
                }

                string strReportTypeName = this.txtReportTypeName.Text;
                int iReportType=0 ;
                
                // With no selection the chain code stays 0.
                if (this.cbReportType.SelectedValue != null)
                {
                    iReportType = Convert.ToInt32(this.cbReportType.SelectedValue);                    
                }

                // The column names and types form the parameter row for the procedure; for
                // example, editing ID 42 named X under chain 1 sends the row (42, X, 1).
                DataTable dt = new DataTable();
                dt.Columns.Add("ReportTypeID", typeof(long));
                dt.Columns.Add("ReportTypeName", typeof(string));
                dt.Columns.Add("ReportType", typeof(int));

                DataRow dr = dt.NewRow();
                if (this.mlReportTypeID != -1)
                {
                    dr["ReportTypeID"] = this.mlReportTypeID;
                }
                else
                {
                    dr["ReportTypeID"] = DBNull.Value;
                }
                dr["ReportTypeName"] = strReportTypeName;
                dr["ReportType"] = iReportType;
                dt.Rows.Add(dr);
                
                DataView dv = null;
                DataSet ds = null;
                // dv and ds are passed by ref to be filled by the call; the check below reads the
                // first row of the first table in ds.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPID, dt, ref dv, ref ds);  
                
                // Only mode 0 takes the new ID from the @ReportTypeID column, and if that is
                // DBNull the ID stays as passed in; mode 1 keeps the existing ID.
                if (lBDReportTypeType == 0 && ds.Tables[0].Rows[0]["@ReportTypeID"] != DBNull.Value)// 新增
                {
                    this.mlReportTypeID = Convert.ToInt64(ds.Tables[0].Rows[0]["@ReportTypeID"]);
                }
                else if (lBDReportTypeType == 2)// 删除
                {
                    this.mlReportTypeID = -1;
                }
                if (TSBDReportTypeAfterEdit != null)
                {
                    TSBDReportTypeArgs args = new TSBDReportTypeArgs(this.mlReportTypeID);
                    TSBDReportTypeAfterEdit(this, args);
                }                
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the procedure, goes to DealWithError, and the
                // page stays open.
                WinFunction.DealWithError(ex);
            }
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        { 
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raises the page-ready notification with default arguments after the base preparation.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        /// <summary>
        /// Releases the component container when there is one, then the base page resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the six controls; the label and button texts are left empty here,
        /// and the Click handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbReportType = new System.Windows.Forms.ComboBox();
            this.txtReportTypeName = new System.Windows.Forms.TextBox();
            this.lblReportType = new System.Windows.Forms.Label();
            this.lblReportTypeName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbReportType
            // 
            this.cbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportType.FormattingEnabled = true;
            this.cbReportType.Location = new System.Drawing.Point(93, 12);
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.Size = new System.Drawing.Size(121, 20);
            this.cbReportType.TabIndex = 1;
            // 
            // txtReportTypeName
            // 
            this.txtReportTypeName.Location = new System.Drawing.Point(93, 55);
            this.txtReportTypeName.Name = "txtReportTypeName";
            this.txtReportTypeName.Size = new System.Drawing.Size(121, 21);
            this.txtReportTypeName.TabIndex = 0;
            // 
            // lblReportType
            // 
            this.lblReportType.AutoSize = true;
            this.lblReportType.Location = new System.Drawing.Point(25, 20);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(53, 12);
            this.lblReportType.TabIndex = 3;
            this.lblReportType.Text = "";
            // 
            // lblReportTypeName
            // 
            this.lblReportTypeName.AutoSize = true;
            this.lblReportTypeName.Location = new System.Drawing.Point(25, 58);
            this.lblReportTypeName.Name = "lblReportTypeName";
            this.lblReportTypeName.Size = new System.Drawing.Size(53, 12);
            this.lblReportTypeName.TabIndex = 4;
            this.lblReportTypeName.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(28, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 20);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(148, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BDReportTypeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblReportTypeName);
            this.Controls.Add(this.lblReportType);
            this.Controls.Add(this.txtReportTypeName);
            this.Controls.Add(this.cbReportType);
            this.DialogSizeAuto = true;
            this.Name = "BDReportTypeEdit";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(247, 131);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a small edit page for one report category: adding, renaming or deleting it, depending on
 * the operation type given to the constructor. The constructor sets up the controls and fills the
 * name box, then stores the category ID. Pressing OK picks the stored-procedure code for that
 * operation and sends the ID, the name and a fixed report type as a one-row table. It then updates
 * the ID from the outcome, raises the after-edit event with it and closes the page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;

namespace ZalveZa.CM
{
    /// <summary>
    /// 报表分类单据头编辑页
    /// </summary>
    public class CMReportTypeEdit : UIPageBase
    {
        #region 事件申明

        /// <summary>
        /// Raised only after the database call in btnOK_Click returns, carrying the resulting
        /// category ID.
        /// </summary>
        public event Args.TSCMReportTypeEventHandle TSCMReportTypeAfterEdit;

        #endregion
        #region 属性

        /// <summary>
        /// Chooses both how SetTitle prepares the name box and which code btnOK_Click sends; values
        /// other than 0, 1 and 2 make OK show an error and close.
        /// </summary>
        private int m_EditType; // 编辑方式
        /// <summary>
        /// -1 means no category; it is then sent as DBNull, replaced by the returned ID after an
        /// add, and reset to -1 after a delete.
        /// </summary>
        public long mlReportTypeID; //报表分类ID  

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">操作类型</param>
        /// <param name="ReportTypeID">要操作的ID</param>
        /// <param name="ReportTypeName">编辑文本框显示的名称</param>
        public CMReportTypeEdit(int type, long ReportTypeID, string ReportTypeName)
        {
            m_EditType = type;

            //初始化
            InitializeComponent();
            // Must follow InitializeComponent, because SetTitle writes to txtReportTypeName, which
            // is created there.
            SetTitle(type, ReportTypeName);

            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            mlReportTypeID = ReportTypeID;
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="e"></param>
        private void SetTitle(int e, string o)
        {
            // Any other value leaves the title and the name box unchanged.
            switch (e)
            {
                //新增
                case 0:
                    this.PageTitle = " ";
                    break;
                //修改
                case 1:
                    this.PageTitle = " ";
                    this.txtReportTypeName.Text = o;
                    break;
                //删除
                case 2:
                    this.PageTitle = " ";
                    this.txtReportTypeName.Text = o;
                    // In delete mode the name is shown but cannot be edited, so OK only confirms
                    // the removal.
                    this.txtReportTypeName.ReadOnly = true;
                    break;
            }
        }

        #endregion

        #region 事件处理程序

        /// <summary>
        /// 确定事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int retValue;
                switch (this.m_EditType)
                {
                    case 0:
                        retValue = 1017700;
                        break;
                    case 1:
                        retValue = 1017701;
                        break;
                    case 2:
                        retValue = 1017702;
                        // Declining closes the page without calling the database or raising the
                        // event.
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

                // The name is sent exactly as typed; this method neither trims it nor rejects an
                // empty one.
                string strParem = (string)this.txtReportTypeName.Text;
                int reportType = 3;
                //调用数据库操作;
                DataTable dtProc = new DataTable();
                // The column names and types here are the parameters handed to ExecuteSP, so they
                // must stay in step with it.
                dtProc.Columns.Add("ReportTypeID", typeof(long));
                dtProc.Columns.Add("ReportTypeName", typeof(string));
                dtProc.Columns.Add("ReportType", typeof(int));
                DataRow nr = dtProc.NewRow();
                // For example, a page built for a new category with ID -1 sends DBNull here, while
                // ID 42 is sent as 42.
                if (mlReportTypeID == -1L)
                {
                    nr["ReportTypeID"] = DBNull.Value;
                }
                else
                {
                    nr["ReportTypeID"] = mlReportTypeID;
                }
                nr["ReportTypeName"] = strParem;
                nr["ReportType"] = reportType;
                dtProc.Rows.Add(nr);

                DataView dvResult = null;
                DataSet dsResult = null;
                // Both ref results start null and are read only in add mode below.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(retValue, dtProc, ref dvResult, ref dsResult);

                if (this.m_EditType == 0)
                {
                    // In add mode the new ID is read from the first row of the first result table;
                    // if it is DBNull, mlReportTypeID keeps its earlier value.
                    object newID = dsResult.Tables[0].Rows[0]["@ReportTypeID"];
                    if (newID != DBNull.Value)
                    {
                        // 执行成功
                        this.mlReportTypeID = Convert.ToInt64(newID);
                    }
                }
                else if (this.m_EditType == 2)
                {
                    // After a delete, subscribers receive -1, so they get no ID for the removed
                    // category.
                    this.mlReportTypeID = -1L;
                }

                // The check skips raising the event when nothing is subscribed.
                if (this.TSCMReportTypeAfterEdit != null)
                {
                    ZalveZa.CM.Args.TSCMReportTypeArgs arg = new Args.TSCMReportTypeArgs(mlReportTypeID);                   
                    this.TSCMReportTypeAfterEdit(this, e, arg); 
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception thrown above is passed here, and because Close is skipped the page
                // stays open.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取消事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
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

        #endregion

        #region 事件触发

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Signals that the page is ready once the base preparation has finished.
            this.OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only when disposing is true are the designer components released, before the base
            // class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            this.txtReportTypeName = new ZalveZa.Controls.TSEditor();
            this.btnCancel = new ZalveZa.CM.Controls.TSCMButton();
            this.btnOK = new ZalveZa.CM.Controls.TSCMButton();
            this.SuspendLayout();
            //
            // txtReportTypeName
            //
            this.txtReportTypeName.Caption = "";
            this.txtReportTypeName.IncludeNCodeForbidden = false;
            this.txtReportTypeName.Location = new System.Drawing.Point(29, 20);
            this.txtReportTypeName.Name = "txtReportTypeName";
            this.txtReportTypeName.NCodeClassID = 0;
            this.txtReportTypeName.PromptBizObjID = 0;
            this.txtReportTypeName.ResetInputPromptDataNextTime = false;
            this.txtReportTypeName.SelectionStart = 0;
            this.txtReportTypeName.ShowImageBox = false;
            this.txtReportTypeName.Size = new System.Drawing.Size(180, 20);
            this.txtReportTypeName.TabIndex = 0;
            this.txtReportTypeName.Text = "";
            this.txtReportTypeName.WordWrap = true;
            //
            // btnCancel
            //
            this.btnCancel.ButtonText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(139, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 26);
            this.btnCancel.TabIndex = 2;
            //
            //btnOK
            //
            this.btnOK.ButtonText = "OK";
            this.btnOK.Location = new System.Drawing.Point(29, 65);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 26);
            this.btnOK.TabIndex = 1;
            //
            // CMReportTypeEdit
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtReportTypeName);
            this.DialogSizeAuto = true;
            this.Name = "CMReportTypeEdit";
            this.Size = new System.Drawing.Size(243, 106);
            this.ResumeLayout(false);
        }

        #endregion

        #region 自动生成代码

        //成员变量
        private ZalveZa.Controls.TSEditor txtReportTypeName;
        /// <summary>
        /// Its Click handler is attached in the constructor, not in InitializeComponent.
        /// </summary>
        private Controls.TSCMButton btnOK;
        private Controls.TSCMButton btnCancel;


        #endregion
    }
}

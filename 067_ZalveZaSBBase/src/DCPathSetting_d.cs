/*
 * A dialog page for editing the path stored under one configuration key. The user can check,
 * create or accept the path typed in the text box. The constructor fills the box and FpValue with
 * the passed value. The check, create and submit handlers each send a one-row "IN" table through
 * WSSynCaller.Execute: 540015 checks a path and 540016 creates one. Submit writes the trimmed path
 * into FpValue and closes only when that check does not report false. The caller reads FilePath
 * after the page closes, so a cancel returns the original value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 类    名：DCPathSetting_d
    /// 创建日期：2016-7-22
    /// 说    明：文档平台路径设置及修改界面
    /// 
    /// 调用步骤：通过构造函数传进参数
    ///           
    /// 构造参数说明：config_value为文档平台配置参数
    ///               pagetitle为界面标题，如路径设置、路径修改等
    ///               config_key为配置名称 
    /// </summary>
    public class DCPathSetting_d : UIPageBase
    {
        /// <summary>
        /// 配置参数值
        /// </summary>
        string FpValue = "";

        /// <summary>
        /// 配置参数值
        /// </summary>
        string FpConfigValue = "";

        /// <summary>
        /// 配置项key值
        /// </summary>
        string FpConfigKey = "";

        private IContainer components;
        /// <summary>
        /// Shown by btnSelectFolder_Click; its chosen folder replaces the text box contents.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog1;
        private TextBox txtPath;
        private Label label1;
        private Button btnSubmit;
        private Button btnCancel;
        private Button btnBuildPath;
        private Button btnVerifyPath;

        /// <summary>
        /// 构造方法
        /// </summary>
        public DCPathSetting_d(string strConfigValue, string strPageTitle, string strConfigKey)
        {
            // Must run first, because txtPath and the buttons are created here and the Text
            // assignment below would otherwise hit a null field.
            InitializeComponent();

            //获取皮肤    
            TSStyleChanged();   
            //设置标题
            this.PageTitle = strPageTitle;
            //大小自适应
            this.DialogSizeAuto = true;

            // Seeds the value FilePath returns, so closing without a successful submit hands back
            // exactly what was passed in.
            FpValue = strConfigValue;

            this.txtPath.Text = strConfigValue;

            // 该配置项key
            this.FpConfigValue = strConfigValue;
            // Decides PathType in every request: only the key "DCDocumentSharePath" maps to 1.
            this.FpConfigKey = strConfigKey;
        }

        //验证路径是否存在
        private void btnVerifyPath_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                // Starts true, so the "path available" message also shows when the reply carries
                // no table or no rows.
                bool result = true;

                //绑定路径
                DataTable dtColumn = new DataTable("IN");
                dtColumn.Columns.Add("FilePath", typeof(string));
                dtColumn.Columns.Add("FilePathExists", typeof(bool));
                dtColumn.Columns.Add("PathType", typeof(int));

                //数据行
                DataRow dr;

                //创建对象
                DataView dv = null;
                DataSet ds = null;
           
                //赋值
                Int32 returnID = 0;
                CYSAREX.Data.Contants.enDataProxyError returnCode = 0;
                string returnMsg = "";
                int returnCount = 0;

                dr = dtColumn.NewRow();
                // TrimEnd drops trailing whitespace only, for example "D:\Docs  " becomes
                // "D:\Docs", while leading spaces are sent as typed.
                dr["FilePath"] = this.txtPath.Text.TrimEnd();
                // The key "DCDocumentSharePath" gives 1; any other key, including an empty one,
                // gives 0.
                dr["PathType"] = FpConfigKey.Equals("DCDocumentSharePath") ? 1 : 0; 

                dtColumn.Rows.Add(dr);
                // Marks the new row as Unchanged, so the table goes to the call with no pending
                // row changes.
                dtColumn.AcceptChanges();

                WSSynCaller.Execute(540015, dtColumn, "", ref dv, ref ds, ref returnID,
                ref returnCode, ref returnMsg, ref returnCount);

                WinFunction.ParseDBReturn(returnID, returnCode, returnMsg);

                // Only the first row of the first returned table is read, from the column named
                // "@FilePathExists", with the leading @.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    result = Convert.ToBoolean(ds.Tables[0].Rows[0]["@FilePathExists"]);
                }

                if (result == true)
                {
                    WinFunction.ShowNormalMessage("该路径可用！");
                }
                else
                {
                    WinFunction.ShowNormalMessage("该路径不存在！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        //创建路径
        private void btnBuildPath_Click(object sender, EventArgs e)
        {
            #region
            // Builds the same one-row request as the check, without the exists column, and sends
            // it under 540016.
            try
            {
                //绑定路径
                DataTable dtColumn = new DataTable("IN");
                dtColumn.Columns.Add("FilePath", typeof(string));
                dtColumn.Columns.Add("PathType", typeof(int));

                //数据行
                DataRow dr;

                //创建对象
                DataView dv = null;
                DataSet ds = null;

                //赋值
                Int32 returnID = 0;
                CYSAREX.Data.Contants.enDataProxyError returnCode = 0;
                string returnMsg = "";
                int returnCount = 0;

                dr = dtColumn.NewRow();
                dr["FilePath"] = this.txtPath.Text.TrimEnd();
                dr["PathType"] = FpConfigKey.Equals("DCDocumentSharePath") ? 1 : 0; 

                dtColumn.Rows.Add(dr);
                dtColumn.AcceptChanges();

                WSSynCaller.Execute(540016, dtColumn, "", ref dv, ref ds, ref returnID,
                ref returnCode, ref returnMsg, ref returnCount);

                WinFunction.ParseDBReturn(returnID, returnCode, returnMsg);

                // The success message appears only when all three return values are at their
                // defaults; otherwise this handler shows nothing further.
                if (returnID == 0 && returnCode == 0 && returnMsg == "")
                {
                    WinFunction.ShowNormalMessage("路径创建成功！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves FpValue at the constructor's value, so FilePath reports no change.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //提交
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            #region

            try
            {
                // Stays true when the reply has no rows, and the typed path is then accepted
                // without a check result.
                bool result = true;

                //绑定路径
                DataTable dtColumn = new DataTable("IN");
                dtColumn.Columns.Add("FilePath", typeof(string));
                dtColumn.Columns.Add("PathType", typeof(int));
                dtColumn.Columns.Add("FilePathExists", typeof(bool));

                //数据行
                DataRow dr;
                
                //创建对象
                DataView dv = null;
                DataSet ds = null;
               
                //赋值
                Int32 returnID = 0;
                CYSAREX.Data.Contants.enDataProxyError returnCode = 0;
                string returnMsg = "";
                int returnCount = 0;

                dr = dtColumn.NewRow();
                dr["FilePath"] = this.txtPath.Text.TrimEnd();

                dr["PathType"] = FpConfigKey.Equals("DCDocumentSharePath") ? 1 : 0; 

                dtColumn.Rows.Add(dr);
                dtColumn.AcceptChanges();

                // Repeats the same 540015 check as the verify button, so a path is never accepted
                // on the client's word alone.
                WSSynCaller.Execute(540015, dtColumn, "", ref dv, ref ds, ref returnID,
                ref returnCode, ref returnMsg, ref returnCount);

                WinFunction.ParseDBReturn(returnID, returnCode, returnMsg);

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    result = Convert.ToBoolean(ds.Tables[0].Rows[0]["@FilePathExists"]);

                    // On a false result the message shows and the close below is skipped, leaving
                    // the dialog open for correction.
                    if (result == false)
                    {
                        WinFunction.ShowNormalMessage("该路径不存在！");
                    }                                     
                }                        
                
                if (result == true)
                {
                    // The only place FpValue changes after construction; it is stored before Close
                    // so the caller sees it afterward.
                    this.FpValue = this.txtPath.Text.TrimEnd();
                    this.Close();
                }             
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion 
        }

        /// <summary>
        /// 路径选择
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box changes only on OK; a cancelled dialog keeps the typed path.
                if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                { 
                    this.txtPath.Text = this.folderBrowserDialog1.SelectedPath;
                }        
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }    

        //添加皮肤支持
        #region Skin
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            // Applied after the base style so this page's background overrides whatever the base
            // set.
            Color ColorBack = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.BackColor = ColorBack;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs ev = new ZalveZa.BaseType.UIReadyEventArgs();
            // Raises the page-ready event with empty arguments after the base preparation has
            // finished.
            OnPageReady(ev);
        }
        #endregion

        /// <summary>
        /// 获取路径
        /// </summary>
        internal string FilePath
        {
            get 
            {
                // Returns the constructor's value until a submit accepts a new one.
                return FpValue;
            }           
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose and when the container exists;
            // the base class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the text box, label and four buttons. Layout is suspended while
        /// positions are set, then resumed and applied once. Only the check, create, submit and
        /// cancel buttons get Click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.txtPath = new TextBox();
            this.label1 = new Label();
            this.btnSubmit = new Button();
            this.btnCancel = new Button();
            this.btnBuildPath = new Button();
            this.btnVerifyPath = new Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(72, 36);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(371, 21);
            this.txtPath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(25, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new Point(323, 77);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(57, 23);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(386, 77);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(57, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnBuildPath
            // 
            this.btnBuildPath.Location = new Point(244, 77);
            this.btnBuildPath.Name = "btnBuildPath";
            this.btnBuildPath.Size = new Size(73, 23);
            this.btnBuildPath.TabIndex = 5;
            this.btnBuildPath.Text = "";
            this.btnBuildPath.UseVisualStyleBackColor = true;
            this.btnBuildPath.Click += new EventHandler(this.btnBuildPath_Click);
            // 
            // btnVerifyPath
            // 
            this.btnVerifyPath.Location = new Point(168, 77);
            this.btnVerifyPath.Name = "btnVerifyPath";
            this.btnVerifyPath.Size = new Size(70, 23);
            this.btnVerifyPath.TabIndex = 6;
            this.btnVerifyPath.Text = "";
            this.btnVerifyPath.UseVisualStyleBackColor = true;
            this.btnVerifyPath.Click += new EventHandler(this.btnVerifyPath_Click);
            // 
            // DCPathSetting_d
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnVerifyPath);
            this.Controls.Add(this.btnBuildPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPath);
            this.Name = "DCPathSetting_d";
            this.PageTitle = "";
            this.Size = new Size(471, 112);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

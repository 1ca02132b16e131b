/*
 * Shows a small page with two buttons, each opening its own dialog page: BDFormulaImport or
 * BDFormulaOutput, through RequestPage.ShowDialogPage. The constructor sets the SQLite file name,
 * a connection-string template and empty collections before the page is shown. PreShowPage raises
 * the page-ready event once the base preparation is done. Errors from creating or showing either
 * dialog go to WinFunction.DealWithError instead of leaving the click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;

using ZalveZa.UIControl;
using System.Data.SQLite;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.BD.BDFormula;

namespace ZalveZa.BD
{
    public class BDFormulaIO : UIPageBase
    {
        private Button btnInput;
        private Button btnOutput;
        public BDFormulaIO()
        {
            InitializeComponent();
            this.SQLitePSW = "";
            this.SQLiteFile = "TSFormula.db";
            // The {0} placeholder is left unformatted so a database path can be filled in later,
            // but the password is joined in now, so SQLitePSW must already be assigned, which is
            // why it is set first.
            this.ConnectionString = "Data Source ={0}; Password=" + SQLitePSW;
            this.DialogSizeAuto = true;
            this.PageTitle = "";
            // The lists and table map start empty rather than null, so reading them finds no
            // entries until they are filled.
            this.sqlist = new List<string>();
            this.sqlWork = new List<string>();
            this.tableStruct = new Dictionary<string, List<string>>();
        }


        #region 页面函数
        public override void PreShowPage()
        {
            base.PreShowPage();
            // The ready event is raised only after base.PreShowPage has run, so listeners see the
            // page after the base class has prepared it.
            UIReadyEventArgs args = new UIReadyEventArgs();
            OnPageReady(args);

        }
        #endregion

        #region 处理过程函数
        /// <summary>
        ///导入
        /// </summary>
        private void btnImport_Click(object sender, EventArgs o)
        {
            // Each click builds a new dialog page instead of reusing one.
            try
            {
                IPageApp pageNext = new BDFormulaImport();
                RequestPage.ShowDialogPage(pageNext);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void btnOutport_Click(object sender, EventArgs o)
        {
            try
            {
                // Works like the import handler but opens BDFormulaOutput.
                IPageApp pageNext = new BDFormulaOutput();
                RequestPage.ShowDialogPage(pageNext);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds a container, and base.Dispose runs in
            // either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInput = new System.Windows.Forms.Button();
            this.btnOutput = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(32, 84);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(121, 23);
            this.btnInput.TabIndex = 1;
            this.btnInput.Text = "";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOutput
            // 
            this.btnOutput.Location = new System.Drawing.Point(32, 35);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(121, 23);
            this.btnOutput.TabIndex = 1;
            this.btnOutput.Text = "";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutport_Click);
            // 
            // BDFormulaIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.btnInput);
            this.Name = "BDFormulaIO";
            this.Size = new System.Drawing.Size(191, 133);
            this.ResumeLayout(false);

        }
        #endregion 设计器生成代码
        //默认计费算法数据库的文件名
        private string SQLiteFile;
        //数据库连接字符串模板
        private string ConnectionString;
        //获取的表结构
        private Dictionary<string, List<string>> tableStruct;
        //导出数据库密码
        private string SQLitePSW;
        //sql语句列表
        private List<string> sqlist;

        /// <summary>
        /// Created empty in the constructor, like sqlist.
        /// </summary>
        private List<string> sqlWork;

        private bool hasChanged;
    }
}

/*
 * Collects a year and two weekend-holiday flags and passes them to a server-side stored procedure
 * that initialises a production calendar for that year. The constructor builds the controls
 * through Init, then sets the button images and limits the year editor's list to the FiscalYear
 * column. PreShowPage raises the page-ready event after the base page has prepared itself. Saving
 * checks the year, packs the three values into a one-row DataTable and calls ExecuteSP, while
 * closing just closes the page; an exception from either button goes to WinFunction.DealWithError
 * and does not leave the event handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Styles;
using ZalveZa.PageCommon;
using System.Data.Common;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using System.Drawing;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Controls
{
    public class frmSetProduceCalendar : UIPageBase
    {
        /// <summary>
        /// Init never assigns this container, so for this page the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ToolStrip toolStrip1;

        private ZalveZa.Controls.ERPToolButton tsbClose;
        private ZalveZa.Controls.ERPToolButton tsbSave;

        private CheckBox chkSaturdayIsHoliday;
        private CheckBox chkSundayIsHoliday;
        private ZalveZa.Controls.TSEditor txtYear;
        public frmSetProduceCalendar()
        {
            // Init must run first because the lines below use tsbClose, tsbSave and txtYear, which
            // stay null until Init creates them.
            Init();


            this.DialogSizeAuto = true;
            this.tsbClose.Image = Sheet.GetButtonImage("btnClose");
            this.tsbSave.Image = Sheet.GetButtonImage("btnSave");
            
            // Clearing before adding leaves FiscalYear as the only list column, the same column
            // Init sets as CodeColumnName.
            this.txtYear.ListColumns.Clear();
            this.txtYear.ListColumns.Add("FiscalYear");
            

        }

        public override void PreShowPage()
        {
            // The base page prepares itself first, so listeners of OnPageReady are told only after
            // that preparation is done.
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

       

        /// <summary>
        /// Init wires this handler only to tsbClose.
        /// </summary>
        private void tsbButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            DataTable dtProduceCalendar;
            DataRow nRow;
            DataView v_dv = null;
            DataSet v_ds = null;
            try
            {
                //初始化年份
                if (txtYear.Text.TrimEnd(new char[] { }) == "")
                {
                    WinFunction.ShowNormalMessage("[初始化年份]项不能为空！");
                    return;
                }
                // The column names and types here are the shape of the data handed to the stored
                // procedure, so renaming or retyping a column changes what ExecuteSP receives.
                dtProduceCalendar = new DataTable();
                dtProduceCalendar.Columns.Add("Year", typeof(int));
                dtProduceCalendar.Columns.Add("SaturdayIsHoliday", typeof(bool));
                dtProduceCalendar.Columns.Add("SundayIsHoliday", typeof(bool));

                nRow = dtProduceCalendar.NewRow();
                // The year comes from Value4DB rather than Text; Convert.ToInt32 throws on a value
                // it cannot convert, and the catch block reports that through DealWithError.
                nRow["Year"] = Convert.ToInt32(txtYear.Value4DB);
                nRow["SaturdayIsHoliday"] = chkSaturdayIsHoliday.Checked;
                nRow["SundayIsHoliday"] = chkSundayIsHoliday.Checked;

                dtProduceCalendar.Rows.Add(nRow);

                // AcceptChanges changes the row's state from Added to Unchanged before the table
                // is sent.
                dtProduceCalendar.AcceptChanges();

                // v_dv and v_ds start as null and go by ref, so ExecuteSP can fill them, but this
                // handler does not read them afterward.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(98205, dtProduceCalendar, ref v_dv, ref v_ds);

                // This line runs only when ExecuteSP returns without throwing, and the message
                // repeats the year as the user typed it.
                WinFunction.ShowErrorMessage(txtYear.Text + "年初始化成功！");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Only the managed path (disposing true) releases the container, and the base class is
            // disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      

        

       

        /// <summary>
        /// Controls are created first, then layout is suspended on the toolstrip and the page while
        /// their properties are set, and finally resumed in reverse order.
        /// </summary>
        private void Init()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbClose = new ZalveZa.Controls.ERPToolButton();
            this.tsbSave = new ZalveZa.Controls.ERPToolButton();
            this.txtYear = new ZalveZa.Controls.TSEditor();
            this.chkSaturdayIsHoliday = new System.Windows.Forms.CheckBox();
            this.chkSundayIsHoliday = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbClose,
            this.tsbSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(298, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "";
            // 
            // tsbClose
            // 
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "btnClose";
            this.tsbClose.Size = new System.Drawing.Size(33, 22);
            this.tsbClose.Text = "";
            this.tsbClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // Both button handlers are attached only here, so the Close and Save buttons do
            // nothing if Init is not called.
            this.tsbClose.Click += new System.EventHandler(this.tsbButton_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "btnSave";
            this.tsbSave.Size = new System.Drawing.Size(33, 22);
            this.tsbSave.Text = "";
            this.tsbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // chkSaturdayIsHoliday
            // 
            this.chkSaturdayIsHoliday.AutoSize = true;
            this.chkSaturdayIsHoliday.Location = new System.Drawing.Point(65, 128);
            this.chkSaturdayIsHoliday.Name = "txtSaturdayIsHoliday";
            this.chkSaturdayIsHoliday.Size = new System.Drawing.Size(126, 16);
            this.chkSaturdayIsHoliday.TabIndex = 30;
            this.chkSaturdayIsHoliday.Text = "txtSaturdayIsHoliday";
            this.chkSaturdayIsHoliday.UseVisualStyleBackColor = true;
            // 
            // chkSundayIsHoliday
            // 
            this.chkSundayIsHoliday.AutoSize = true;
            this.chkSundayIsHoliday.Location = new System.Drawing.Point(65, 156);
            this.chkSundayIsHoliday.Name = "txtSundayIsHoliday";
            this.chkSundayIsHoliday.Size = new System.Drawing.Size(126, 16);
            this.chkSundayIsHoliday.TabIndex = 30;
            this.chkSundayIsHoliday.Text = "txtSundayIsHoliday";
            this.chkSundayIsHoliday.UseVisualStyleBackColor = true;
            // 
            // txtYear
            // 
            this.txtYear.AlwaysPromptItemModel = false;
            this.txtYear.Caption = "";
            this.txtYear.IncludeNCodeForbidden = false;
            // CodeColumnName and ValueMember both use FiscalYear, the column the constructor keeps
            // as the only list column.
            this.txtYear.CodeColumnName = "FiscalYear";
            this.txtYear.Location = new System.Drawing.Point(20, 75);
            this.txtYear.Name = "txtYear";
            this.txtYear.NCodeClassID = 0;
            this.txtYear.PromptBizObjID = 320;
            this.txtYear.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Custom;
            this.txtYear.ResetInputPromptDataNextTime = false;
            this.txtYear.SelectionStart = 0;
            this.txtYear.ShowImageBox = false;
            this.txtYear.Size = new System.Drawing.Size(233, 25);
            this.txtYear.TabIndex = 23;
            this.txtYear.Text = "";
            this.txtYear.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.FiscalYear;
            this.txtYear.WordWrap = true;
            // 
            // frmSetProduceCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Controls are added to the page in this order: the Saturday check box, the year
            // editor, the Sunday check box, then the toolstrip.
            this.Controls.Add(this.chkSaturdayIsHoliday);
            this.Controls.Add(this.txtYear);
            this.Controls.Add(this.chkSundayIsHoliday);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmSetProduceCalendar";
            this.Size = new System.Drawing.Size(298, 257);
            // ResumeLayout(false) skips an immediate layout, and PerformLayout then applies the
            // pending layout once, first to the toolstrip and then to the page.
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

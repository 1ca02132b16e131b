/*
 * Lets the user pick a new code name for an item and saves it through a stored procedure. The
 * constructor reads the old code ID, the current name and a BOM door header ID from the page
 * parameters, and shows the name in an editor. Save sends the old ID and the edited value to
 * procedure 1001805. If the first result row has a non-null new ID, the form stores it and the
 * returned BOM header ID, shows a message and closes. Callers read both values through the
 * read-only properties after closing; each stays 0 if no new ID came back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 此窗口实现了 选择新品名的编码名并保存对应BOMDoorHeader.ItemCodeName的值。
    /// </summary>
    public class frmAddNewItemNCodeName : UIPageBase
    {
        private IContainer components;

        private ToolStrip toolStrip1;

        private ZalveZa.Controls.ERPToolButtonPerm btnClose;

        private ZalveZa.Controls.ERPToolButtonPerm btnSave;

        /// <summary>
        /// ID passed in by the caller, 0 when the parameter is absent, and sent to the procedure as
        /// OldItemNCodeID.
        /// </summary>
        private long m_OldItemNCodeID;

        //编码名 c1 /t1
        private long m_ItemNCodeID;

        //BOM
        private long m_BOMDoorHeaderID;

        /// <summary>
        /// Parsed from the parameters and left at 0 if absent or not numeric; the save request
        /// shown here does not include it.
        /// </summary>
        private long m_OldBOMDoorHeaderID;

        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        //初始化窗口
        public frmAddNewItemNCodeName(StringDict pageParms)
        {
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.TSStyleChanged();

            long oldItemNCodeID;
            if (pageParms.ContainsKey("ItemNCodeID"))
            {
                // Convert.ToInt64 throws on non-numeric text, so a bad ItemNCodeID parameter makes
                // construction fail.
                oldItemNCodeID = System.Convert.ToInt64(pageParms["ItemNCodeID"]);
            }
            else
            {
                oldItemNCodeID = 0;
            }

            string itemNCodeName;
            if (pageParms.ContainsKey("ItemNCodeName"))
            {
                itemNCodeName = pageParms["ItemNCodeName"];
            }
            else
            {
                itemNCodeName = "";
            }

            m_OldItemNCodeID = oldItemNCodeID;
            // Concatenating with an empty string turns a null name into an empty string before it
            // reaches the editor.
            this.txtItemNCodeName.Value4DB = "" + itemNCodeName;

            if (pageParms.ContainsKey("BOMDoorHeaderID"))
            {
                // TryParse sets the field to 0 when parsing fails, so no exception comes from this
                // parameter.
                long.TryParse(pageParms["BOMDoorHeaderID"], out m_OldBOMDoorHeaderID);
            }
        }


        #region [属性]

        public long ItemNCodeID
        {
            get
            {
                return m_ItemNCodeID;
            }
        }

        public long BOMDoorHeaderID
        {
            get
            {
                return m_BOMDoorHeaderID;
            }
        }
        #endregion

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            Color styleColor;
            styleColor = Styles.CustomStyle.ColorAppBack;
            this.BackColor = styleColor;
            toolStrip1.BackColor = styleColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // Raises the page-ready event only after the base class has prepared the page.
            this.OnPageReady(e);
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
                return;
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
                return;
            }
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
            DataRow oRow;
            DataView iResView = null;
            DataSet oRs = null;
            try
            {
                DataTable pDataTable = new DataTable();
                DataColumnCollection columns = pDataTable.Columns;
                // All four columns are declared, but only OldItemNCodeID and NewItemNCodeName are
                // filled. NewItemNCodeID and BOMDoorHeaderID stay DBNull in the sent row.
                columns.Add("OldItemNCodeID", typeof(long));
                columns.Add("NewItemNCodeName", typeof(string));
                columns.Add("NewItemNCodeID", typeof(long));
                columns.Add("BOMDoorHeaderID", typeof(long));
                oRow = pDataTable.NewRow();
                oRow["OldItemNCodeID"] = this.m_OldItemNCodeID;
                oRow["NewItemNCodeName"] = this.txtItemNCodeName.Value4DB;
                pDataTable.Rows.Add(oRow);
                pDataTable.AcceptChanges();

                ClientExcuteSQL.ExecuteSP(1001805, pDataTable, ref iResView, ref oRs);
                if (oRs != null)
                {
                    DataTableCollection tables = oRs.Tables;
                    if (tables.Count > 0)
                    {
                        // Rows[0] throws if the first table is empty; the catch block below then
                        // reports the error and the form stays open.
                        DataRow row = tables[0].Rows[0];
                        // A null new ID leaves both properties at 0 and keeps the form open
                        // without any message.
                        if (row["@NewItemNCodeID"] != DBNull.Value)
                        {
                            // The result columns carry an "@" prefix, matching the procedure's
                            // output names.
                            this.m_BOMDoorHeaderID = Convert.ToInt64(row["@BOMDoorHeaderID"]);
                            m_ItemNCodeID = Convert.ToInt64(row["@NewItemNCodeID"]);
                            WinFunction.ShowNormalMessage("复制成功！");
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
                return;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: two toolbar buttons wired to the click handlers, plus the
        /// code-name editor bound to ItemNCodeID.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmAddNewItemNCodeName));
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSave });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(332, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            //
            // btnClose
            //
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = (Image)manager.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 0x20);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // btnSave
            //
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = (Image)manager.GetObject("btnSave.Image");
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(33, 0x20);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // txtItemNCodeName
            //
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new Point(16, 53);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 0;
            this.txtItemNCodeName.PopupManageButtonVisible = false;
            this.txtItemNCodeName.PromptBizObjID = 0;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.Size = new Size(287, 25);
            this.txtItemNCodeName.TabIndex = 21;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMember = enTSTextBoxMemberType.ItemNCodeID;
            //
            // frmAddNewItemNCodeName
            //
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtItemNCodeName);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmAddNewItemNCodeName";
            this.Size = new Size(332, 108);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

    }
}

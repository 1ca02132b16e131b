/*
 * A dialog page that copies an existing item under a new name and a chosen property code. The
 * constructor reads the source item ID and name from the page parameters, prefills the name box
 * and sets up the property prompt with a fixed code class, tree type and leaf-only filter. Saving
 * packs the source ID, new name and property into a one-row table and runs a stored procedure. It
 * reads the new item ID and header ID back into fields exposed by read-only properties, raises
 * AfterCopyProduct with them and closes the page. If the procedure returns no table or a null new
 * ID, the page stays open and no event is raised.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.CM.Args;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public class CMAddNewItemNCodeName : UIPageBase
    {
        /// <summary>
        /// 需要复制的物料ID
        /// </summary>
        private long fItemNCodeID_Copy = 0;
        /// <summary>
        /// 新物料ID
        /// </summary>
        private long fItemNCodeID = 0;
        /// <summary>
        /// 表头ID
        /// </summary>
        private long fBOMDoorHeaderID = 0;
        /// <summary>
        /// 创建产品处理函数
        /// </summary>
        public event TSCMProductEventHandle AfterCopyProduct;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ERPToolButtonPerm btnClose;
        private ERPToolButtonPerm btnSave;
        private TSEditor txtItemNCodeName;
        private TSEditor txtItemProperty;

        /// <summary>
        /// 物料构造器
        /// </summary>
        /// <param name="pageParms"></param>
        public CMAddNewItemNCodeName(StringDict pageParms)
        {

            // 设置界面特性
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            
            // 初始化界面元素
            this.TSStyleChanged();

            // Missing parameters fall back to 0 and an empty name; a non-numeric ItemNCodeID makes
            // Convert.ToInt64 throw, and that exception leaves the constructor uncaught.
            long ItemNCodeID = 0;
            if (pageParms.ContainsKey("ItemNCodeID"))
            {
                ItemNCodeID = Convert.ToInt64(pageParms["ItemNCodeID"]);
            }
            else
            {
                ItemNCodeID = 0;
            }
            // The name box is prefilled with a fixed prefix plus this source name, so an empty
            // name leaves only the prefix.
            string ItemNCodeName = "";
            if (pageParms.ContainsKey("ItemNCodeName"))
            {
                ItemNCodeName = pageParms["ItemNCodeName"];
            }
            else
            {
                ItemNCodeName = "";
            }

            // 设置物料ID变量
            this.fItemNCodeID_Copy = ItemNCodeID;

            // 设置物料名称文本框内容
            this.txtItemNCodeName.Value4DB = "备份" + ItemNCodeName;

            // 设置属性文本框属性            
            this.txtItemProperty.ListColumns.Clear();
            // Clearing first means the prompt list shows only the fTVItemName column, matching
            // TextColumnName set in InitializeComponent.
            this.txtItemProperty.ListColumns.Add("fTVItemName");

            // Each branch overwrites an existing key or adds a missing one, so these fixed
            // NCodeClassID and TreeType values replace whatever the prompt passed in.
            this.txtItemProperty.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
            {
                try
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "1009";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "1009");
                    }

                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "0";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "0");
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            // Assigning CriteriaCustomer replaces any earlier criteria rather than appending to
            // it.
            this.txtItemProperty.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
            {
                try
                {
                    e.CriteriaCustomer = "fTVNCodeIsLeaf=1";//编码必须属于最底层
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
        }

        // --------------------------------------------------------

        /// <summary>
        /// 物料ID
        /// </summary>
        public long ItemNCodeID
        {
            // Stays 0 until a save gets a non-null new ID back, so a caller reading it after Close
            // or a failed copy sees 0.
            get { return fItemNCodeID; }
        }

        /// <summary>
        /// 门表头ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            get { return fBOMDoorHeaderID; }
        }

        // --------------------------------------------------------

        /// <summary>
        /// 页面自己进行界面样式变更
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            //设置页面背景色
            this.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
            // Copies the page color just assigned, so the strip matches the page background.
            this.toolStrip1.BackColor = this.BackColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            // 界面初始化工作
            UIReadyEventArgs args = new UIReadyEventArgs();
            // Raised only after base.PreShowPage has run, with empty args.
            this.OnPageReady(args);
        }

        private void btnClose_Click(object sender, EventArgs e)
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

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Column names are the procedure's parameters; NewItemNCodeID and BOMDoorHeaderID
                // stay DBNull in the row, and their values come back in the result table instead.
                DataTable dt = new DataTable();
                dt.Columns.Add("OldItemNCodeID", typeof(long));
                dt.Columns.Add("NewItemNCodeName", typeof(string));
                dt.Columns.Add("NewItemNCodeID", typeof(long));
                dt.Columns.Add("BOMDoorHeaderID", typeof(long));
                dt.Columns.Add("NewItemPropertyNCodeID01", typeof(long));

                DataRow row = (DataRow)dt.NewRow();
                row["OldItemNCodeID"] = this.fItemNCodeID_Copy;
                row["NewItemNCodeName"] = this.txtItemNCodeName.Value4DB;
                row["NewItemPropertyNCodeID01"] = this.txtItemProperty.Value4DB;
                dt.Rows.Add(row);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;

                // ExecuteSP fills dv and ds through ref; only ds is read.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001805, dt, ref dv, ref ds);

                if (ds == null || ds.Tables.Count <= 0)
                {
                    return;
                }
                // A DBNull new ID is treated as no copy: the method returns with no message and
                // the page stays open.
                if (ds.Tables[0].Rows[0]["@NewItemNCodeID"] == DBNull.Value)
                {
                    return;
                }

                // If the header ID comes back DBNull while the item ID does not, Convert.ToInt64
                // throws, the catch handles it, and neither event nor Close happens.
                fBOMDoorHeaderID = Convert.ToInt64(ds.Tables[0].Rows[0]["@BOMDoorHeaderID"]);
                fItemNCodeID = Convert.ToInt64(ds.Tables[0].Rows[0]["@NewItemNCodeID"]);

                WinFunction.ShowNormalMessage("复制成功！");

                // Built from the two fields just set, so subscribers get the same IDs the
                // properties return.
                TSCMProductArgs args = new TSCMProductArgs(this.fBOMDoorHeaderID, this.fItemNCodeID);
                args.ItemNCodeName = txtItemNCodeName.Value4DB.ToString();

                //复制产品以后需要刷新左侧的物料树并定位到新产品
                if (AfterCopyProduct != null)
                {
                    // Raised before Close, while the page and its properties are still available
                    // to subscribers.
                    AfterCopyProduct(sender, args);
                }

                this.Close();
            }
            catch (Exception exp)
            {
                // Any failure in building, running or reading goes to DealWithError, and the page
                // stays open.
                WinFunction.DealWithError(exp);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtItemProperty is a Long-valued code prompt whose ID comes from fTVItemID and whose
        /// text comes from fTVItemName; the constructor's ListColumns and handlers build on these
        /// settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMAddNewItemNCodeName));
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ERPToolButtonPerm();
            this.btnSave = new ERPToolButtonPerm();
            this.txtItemNCodeName = new TSEditor();
            this.txtItemProperty = new TSEditor();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnClose,
                this.btnSave});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(332, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(33, 32);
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
            this.txtItemNCodeName.PromptBizObjID = 0;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new Size(287, 25);
            this.txtItemNCodeName.TabIndex = 21;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.ValueMember = enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.WordWrap = true;
            // 
            // txtItemProperty
            // 
            this.txtItemProperty.Caption = "";
            this.txtItemProperty.CodeColumnName = "NCode";
            this.txtItemProperty.IDColumnName = "fTVItemID";
            this.txtItemProperty.IncludeNCodeForbidden = false;
            this.txtItemProperty.Location = new Point(16, 84);
            this.txtItemProperty.Name = "txtItemProperty";
            this.txtItemProperty.NCodeClassID = 0;
            this.txtItemProperty.PopupManageButtonVisible = true;
            this.txtItemProperty.PromptBizObjID = 10020;
            this.txtItemProperty.PromptButtonType = enPromptButtonType.NCode;
            this.txtItemProperty.ResetInputPromptDataNextTime = false;
            this.txtItemProperty.SelectionStart = 0;
            this.txtItemProperty.ShowImageBox = false;
            this.txtItemProperty.Size = new Size(287, 25);
            this.txtItemProperty.TabIndex = 25;
            this.txtItemProperty.Text = "";
            this.txtItemProperty.TextColumnName = "fTVItemName";
            this.txtItemProperty.TSValueType = enTSTextBoxValueType.Long;
            this.txtItemProperty.WordWrap = true;
            // 
            // CMAddNewItemNCodeName
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtItemProperty);
            this.Controls.Add(this.txtItemNCodeName);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMAddNewItemNCodeName";
            this.Size = new Size(332, 124);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A settings page that lets the user pick one default structure item for a material kind and
 * stores its ID as a server configuration value. The constructor records the material kind, builds
 * the controls, limits the lookup editor to the NCodeName column and hooks two prompt events. It
 * then loads the current value through one server call. Both prompt handlers confine lookups to
 * class 1025. Saving writes the chosen ID, or "0" when none is chosen, under a key derived from
 * the material kind, using a different call number than the load.
 */
using FastReport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Service;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Common;
using CYSAREX.Data;
namespace ZalveZa.SM.Controls
{
    public class InvoiceParmDefaultStruct : UIPageBase
    {
        /// <summary>
        /// The material kind fixed at construction; both the load and the save use it to choose the
        /// configuration key.
        /// </summary>
        private ItemMaterialType enMaterial;
        System.ComponentModel.IContainer components;
        private TSEditor txtStruct;
        private ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;

        public InvoiceParmDefaultStruct(ItemMaterialType enMaterialType) {
                this.enMaterial = enMaterialType;
                // InitializeComponent creates txtStruct, so it must run before any editor setup
                // below. The load runs last so that it fills an editor that is already configured.
                this.InitializeComponent();
                this.DialogSizeAuto = true;
                this.TSStyleChanged();
                this.txtStruct.ListColumns.Clear();
                this.txtStruct.ListColumns.Add("NCodeName");

                this.txtStruct.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(Bom_PromptBizObjCreated);
                this.txtStruct.PromptParmsNeed += new PromptParmsNeedEventHandler(BOM_PromptParmsNeed);

                GetInvoiceParm();
          }
            
        //读取默认配置
        void GetInvoiceParm()
        {
            // The initial value is the fallback: a material kind that matches none of the branches
            // reads the Material key.
            string strConfigKey = "TSMultiSelectMaterial";
            DataTable inDt = new DataTable("IN");
            if (this.enMaterial == ItemMaterialType.Material || this.enMaterial == ItemMaterialType.Material)
            {
                strConfigKey = "TSMultiSelectMaterial";
            }
            else if (this.enMaterial == ItemMaterialType.Fitting)
             {
                 strConfigKey = "TSMultiSelectFitting";
              }
             else if (this.enMaterial == ItemMaterialType.Glass)
            {
                strConfigKey = "TSMultiSelectGlass";
          } 

            // The request carries a single row in which only ConfigKey is set; the other columns
            // stay null.
            inDt.Columns.Add("SessionID", typeof(long));
            inDt.Columns.Add("ConfigKey", typeof(string));
            inDt.Columns.Add("ConfigValue", typeof(string));
            inDt.Columns.Add("ConfigSort", typeof(short));
            DataRow dr = inDt.NewRow();
            dr["ConfigKey"] = strConfigKey;
            inDt.Rows.Add(dr);
            inDt.AcceptChanges();

            string value = "";
            DataView dvOut = null;
            DataSet ds = null;
            int serveResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string sErrMsg = "";
            int intTotalCount = 0;

            long ss;

            // Call 1009803 reads the configuration. Its results come back only through the ref
            // arguments.
            WSSynCaller.Execute(1009803, inDt, "", ref dvOut, ref ds, ref serveResult, ref enumDataProxyError, ref sErrMsg, ref intTotalCount);

            // The status and error message go to ParseDBReturn before any result is read.
            WinFunction.ParseDBReturn(serveResult, enumDataProxyError, sErrMsg);

            // If no dataset, table or row is returned, value stays "" and the parse below rejects
            // it.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The returned column name carries an "@" prefix, unlike the ConfigValue
                        // column in the request.
                        value = ds.Tables[0].Rows[0]["@ConfigValue"].ToString();
                    }
                }
            }
            // Only a positive integer counts as a stored item ID. For example, "57" sets the
            // editor to 57, while "0" (which the save writes when nothing is chosen) or "" clears
            // it to null.
            if (long.TryParse(value,out ss) && ss > 0)
            {
                txtStruct.Value4DB = value;
            }
            else
            {
                txtStruct.Value4DB = null;
            }
        }

        public override void TSStyleChanged()
        {
            // The base style is applied first, and then the background is replaced with the
            // application colour.
            base.TSStyleChanged();
            Color backGround = CustomStyle.ColorAppBack;
            this.BackColor = backGround;
        }

        /// <summary>
        /// 当界面加载完后，该方法被调用。用户一般在该方法里实现自己的初始化代码
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            // The page-ready event is raised only after the base preparation has finished.
            this.OnPageReady(args);
        }

        void Bom_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // This criterion limits prompt results to class 1025, the same class set as
                // NCodeClassID on the editor.
                e.CriteriaCustomer = "NCodeClassID=1025";//存货大类
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void BOM_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Each key is added or overwritten, so the prompt always receives class "1025" and
                // tree type "2", whatever the caller supplied.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "1025");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "1025";
                }
                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "2");
                }
                else
                {
                    e.PageParms["TreeType"] = "2";
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string parm;
                // When the visible text is blank, the stored ID is cleared as well, so the write
                // below stores "0".
                if (txtStruct.Text.TrimEnd(new char[0]) == "")
                {
                    txtStruct.Value4DB = "";
                }

                // The key choice mirrors the load, so a value is saved under the same key it is
                // read from, with Material as the fallback.
                if (this.enMaterial == ItemMaterialType.Material || this.enMaterial == ItemMaterialType.Material)
                {
                    parm = "TSMultiSelectMaterial";
                }
                else if (this.enMaterial == ItemMaterialType.Fitting)
                {
                    parm = "TSMultiSelectFitting";
                }
                else if (this.enMaterial == ItemMaterialType.Glass)
                {
                    parm = "TSMultiSelectGlass";
                }
                else
                {
                    parm = "TSMultiSelectMaterial";
                }

                // LoginName and SessionID stay empty. Only ConfigKey, ConfigValue and ConfigSort
                // (always 0) are filled.
                DataTable inDt = new DataTable("IN");
                inDt.Columns.Add("SessionID", typeof(long));
                inDt.Columns.Add("LoginName", typeof(string));
                inDt.Columns.Add("ConfigKey", typeof(string));
                inDt.Columns.Add("ConfigValue", typeof(string));
                inDt.Columns.Add("ConfigSort", typeof(short));

                DataRow drInBoxTotalSQ = inDt.NewRow();
                drInBoxTotalSQ["ConfigKey"] = parm;
                // An empty value is written as "0", which the load reads back as no default.
                drInBoxTotalSQ["ConfigValue"] = string.IsNullOrEmpty(txtStruct.Value4DB.ToString()) ? "0" : txtStruct.Value4DB;
                drInBoxTotalSQ["ConfigSort"] = 0;
                inDt.Rows.Add(drInBoxTotalSQ);

                inDt.AcceptChanges();


                int serveResult = 0;
                string sErrMsg = "";
                int intTotalCount = 0;
                DataView dv = null;
                DataSet ds = null;
                CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                // Call 1009800 writes the configuration, which is a different call number from the
                // 1009803 read.
                WSSynCaller.Execute(1009800, inDt, "", ref dv, ref ds, ref serveResult, ref enumDataProxyError, ref sErrMsg, ref intTotalCount);
                WinFunction.ParseDBReturn(serveResult, enumDataProxyError, sErrMsg);
            }
            catch (System.Exception ex)
            {
                // Any exception raised in the save is passed to DealWithError, and nothing is
                // retried.
                WinFunction.DealWithError(ex);
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// WinForm 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceParmDefaultStruct));
            this.txtStruct = new ZalveZa.Controls.TSEditor();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtStruct
            // 
            this.txtStruct.Caption = "默认结构描述";
            this.txtStruct.CodeColumnName = "NCode";
            this.txtStruct.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Name;
            this.txtStruct.IDColumnName = "NCodeItemID";
            this.txtStruct.IncludeNCodeForbidden = false;
            this.txtStruct.Location = new System.Drawing.Point(7, 33);
            this.txtStruct.Name = "txtStruct";
            this.txtStruct.NCodeClassID = 1025;
            this.txtStruct.PopupManageButtonVisible = true;
            this.txtStruct.PromptBizObjID = 10013;
            this.txtStruct.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.SingleSelect;
            this.txtStruct.PromptReturnField = "NCodeItemID";
            this.txtStruct.ResetInputPromptDataNextTime = false;
            this.txtStruct.SelectionStart = 0;
            this.txtStruct.ShowImageBox = false;
            this.txtStruct.Size = new System.Drawing.Size(241, 25);
            this.txtStruct.TabIndex = 26;
            this.txtStruct.Text = "";
            this.txtStruct.TextColumnName = "NCodeName";
            this.txtStruct.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            this.txtStruct.WordWrap = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(260, 25);
            this.toolStrip1.TabIndex = 27;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // InvoiceParmDefaultStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtStruct);
            this.Name = "InvoiceParmDefaultStruct";
            this.Size = new System.Drawing.Size(260, 66);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}

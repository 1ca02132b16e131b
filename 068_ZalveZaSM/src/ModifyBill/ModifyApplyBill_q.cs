/*
 * A query page that filters modification applications by apply-time range, header-pass-time range,
 * coding, invoice name, applier and status, and lists the matches in grdApply. The constructor
 * lays out the page, limits the status prompt to BillModifyStatus rows and presets it to 2, then
 * calls FillTSEdit. FillTSEdit creates the query presenter with criteria read from the editors,
 * attaches a result adapter for grdApply when the query opens, and opens it. Each submit click
 * rebuilds the criteria string with CriteriaFromItems and runs the query again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.Styles;

namespace ZalveZa.SM.ModifyBill
{
    /// <summary>
    /// 修改申请单
    /// </summary>
    public partial class ModifyApplyBill_q : ZalveZa.UIBase.UIPageBase
    {               
        public ModifyApplyBill_q()
        {
            InitializeComponent();

            btnClose.Image = Sheet.GetButtonImage("btnClose");

            this.DialogSizeAuto = true;
            // Applies the app background color to the toolbar and the page as soon as the page is
            // built, through the override below.
            TSStyleChanged();

            // The status drop-down shows only the ConstText column.
            txtApplyProcess.ListColumns.Clear();
            txtApplyProcess.ListColumns.Add("ConstText");
            GetBillStatus("BillModifyStatus");
            txtApplyProcess.PromptBizObjCreated += delegate(object s, PromptBizObjCreatedArgs args)
            {
                // Every time the prompt object is created, its rows are restricted to those whose
                // FieldName is BillModifyStatus.
                args.CriteriaCustomer = "FieldName = 'BillModifyStatus'";
            };
            // This default is set before FillTSEdit, so the first query already carries
            // BillModifyStatus = '2'.
            txtApplyProcess.Value4DB = 2;

            FillTSEdit();

            txtApplier.CaptionForeColor = Color.FromArgb(0, 64, 0);
            txtDetailCoding.CaptionForeColor = Color.FromArgb(0, 64, 0);
            txtInvoiceName.CaptionForeColor = Color.FromArgb(0, 64, 0);
        }

        private DataView GetBillStatus(string fieldName)
        {
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, "FieldName='" + fieldName + "'");
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            toolStrip1.BackColor = CustomStyle.ColorAppBack;
            this.BackColor = CustomStyle.ColorAppBack;
        }

        /// <summary>
        /// 将界面对象显式化
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs readyArgs = new UIReadyEventArgs();
            // Raised after the base preparation, so page-ready listeners see a page that is ready
            // to show.
            this.OnPageReady(readyArgs);
        }

        #region 菜单>按 操作菜单项(查询数据、弹出新增页面、关闭当前页面等)处理

        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error while closing goes to the shared error handler rather than out of the
                // click event.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 查询

        /// <summary>
        /// 构造各TSEditor的CriteriaFilter
        /// </summary>
        private void FillTSEdit()
        {
            StringDict propValueDict = new StringDict();
            propValueDict.Add("_BizObjID", "10101");//表示业务对象中生成这个菜单。

            //界面定义的查询条件参数。包含界面属性过滤，SQL等
            presentationQuery = new ModifyApplyBill_Query(propValueDict, this.Controls);
            // The initial criteria come from the editors' current values, which include the preset
            // status.
            presentationQuery.CriteriaFilter = CriteriaFromItems();
            presentationQuery.UIOpenResult += delegate(object senderX, UIOpenResultEventArgs oo)
            {
                try
                {
                    // A new result adapter bound to grdApply is handed back each time the
                    // presenter opens.
                    resultAdapter = new ModifyApplyBill_Result(grdApply);
                    oo.ResultAdapter = resultAdapter;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is added only when the application settings
                // allow it.
                presentationQuery.CreateDevConfigMenu(new Control[] { grdApply});                          
            }

            // Opening comes last, after the criteria and the open-result handler are in place.
            presentationQuery.OpenByConfig();
        }


        /// <summary>
        /// 点击申请查询按钮
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The criteria are rebuilt on every click, so edits made since the last query take
                // effect.
                presentationQuery.CriteriaFilter = CriteriaFromItems();
                presentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 从界面控件构建查询条件字符串
        /// </summary>
        /// <returns>查询条件字符串</returns>
        private string CriteriaFromItems()
        {
            // An editor whose Value4DB prints as an empty string adds no condition; if every
            // editor is empty, the result is empty.
            string result = "";
            /// 修改通知单时间>=
            if (txtApplyTimeFrom.Value4DB.ToString() != "")
                result = "ModifyApplyTime>='" + txtApplyTimeFrom.Value4DB.ToString() + "'";

            /// and 修改通知单时间<
            if (txtApplyTimeTo.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                DateTime dateTime = Convert.ToDateTime(txtApplyTimeTo.Value4DB);
                // The upper bound is exclusive and moved one day forward, so a To date of day D
                // gives ModifyApplyTime<'D+1' and rows later on D still match.
                result = result + "ModifyApplyTime<'" + dateTime.AddDays(1).ToString("yyyy-MM-dd") + "'";
            }

            if (txtHeaderModifyPassTimeFrom.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                result = result + "HeaderModifyPassTime>='" + txtHeaderModifyPassTimeFrom.Value4DB.ToString() + "'";
            }

            if (txtHeaderModifyPassTimeTo.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                DateTime dateTime = Convert.ToDateTime(txtHeaderModifyPassTimeTo.Value4DB);
                // The same next-day exclusive bound is used for the header pass time.
                result = result + "HeaderModifyPassTime<'" + dateTime.AddDays(1).ToString("yyyy-MM-dd") + "'";
            }

            if (txtDetailCoding.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                // Text filters are contains matches: trailing spaces are trimmed and quotes are
                // doubled, so a'b becomes like '%a''b%'.
                result = result + "CustomBrand like '%" + ((string)txtDetailCoding.Value4DB.ToString()).TrimEnd().Replace("'", "''") + "%'";
            }

            if (txtInvoiceName.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                result = result + "InvoiceName like '%" + ((string)txtInvoiceName.Value4DB.ToString()).TrimEnd().Replace("'", "''") + "%'";
            }

            if (txtApplier.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                result = result + "ModifyApplyer like '%" + ((string)txtApplier.Value4DB.ToString()).TrimEnd().Replace("'", "''") + "%'";
            }

            if (txtApplyProcess.Value4DB.ToString() != "")
            {
                if (result != "") result = result + " and ";
                // Status is an exact match; the preset 2 gives BillModifyStatus = '2'.
                result = result + "BillModifyStatus = '" + ((string)txtApplyProcess.Value4DB.ToString()).TrimEnd().Replace("'", "''") + "'";
            }

            // Conditions are joined with " and " in the order above, for example
            // ModifyApplyTime>='…' and BillModifyStatus = '2'.
            return result;
        }
        #endregion

    }
}

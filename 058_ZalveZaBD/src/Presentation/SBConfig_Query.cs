/*
 * Query presenter for the basic settings page. SetQueryCriteria stores the chosen tree node's tag
 * in strTag and a matching config key list in strConfigKeys. MakeListPageBySPParmTable then turns
 * both fields into the single parameter row of the list query, so SetQueryCriteria must run first
 * to affect the next query. The btnSave action hands off to the result adapter's ControlHandler,
 * ProxyButtonVisible_btnSave shows or hides that button, and OnPerformQuery applies a
 * CustomerCriteria page parameter before querying.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZENROVIO.Common;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Constants;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.BD.Adapter;

namespace ZalveZa.BD.Presentation
{
    /// <summary> 
    /// 基本设置界面
    /// </summary>
    public partial class SBConfig_Query : PresentationQuery
    {
        public SBConfig_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        public void SetQueryCriteria(TreeNode tr)
        {
            string strGroup;
            if (tr != null)
            {
                // Node tags hold the category as text.
                strGroup = tr.Tag.ToString();
                // Stored before the permission check. When App_SimpleBill is false, the category
                // still changes but strConfigKeys keeps the previous node's list.
                strTag = strGroup;
                if (ApplicationPermission.App_SimpleBill == false)
                {
                    return;
                }
                // Only categories 100, 200 and 2800 set a key list; any other category clears the
                // previous node's keys.
                if (strGroup == "100")
                {
                    ////SQL配置相关;显示报表标志
                    strConfigKeys = "'SysAccountType','SysAutoReportPaper','SysPreviewDlgSize','SysPreviewPageSize','SysReportFlag'";
                    //// 生成单据相关配置参数
                    strConfigKeys += ",'TSCreateSameBill','GenerateBarCode','NotGenerateBarCode','SNScanIsSQLite'";
                    strConfigKeys += ",'UseSystemAlarm'";
                }
                else if (strGroup == "200")
                {
                    ////系统账套设置
                    strConfigKeys = "'InvoiceDescriptionLong','SMInvoiceDeleteType','TSApproveOption','TSForbidQuickFilterSort'";
                    // Each appended piece starts with a comma, so the whole value stays one
                    // comma-separated list of quoted key names.
                    strConfigKeys += ",'SInputParseBarcode','TSQueryMaxRows','TSQueryPageRows','TSRefSourceHasNotSaveDetail'";
                    strConfigKeys += ",'TSSNBuildRule','SMInvoiceModifyType','OneKeyAllowProduce','TSForbidBillStatusDisplay','TSInputParseBarcode'";
                }
                else if (strGroup == "2800")
                {
                    strConfigKeys = "'DefaultMeterialLenght','TSStockReadCurrentPrice','PMLineCloseNeedReason'";
                }
                else
                {
                    strConfigKeys = string.Empty;
                }
            }
        }

        /// <summary>
        /// 创建查询参数设置表
        /// </summary>
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dtIn = new DataTable("IN");
            // SessionID and LoginName are declared but not set here, so they go as DBNull.
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("ConfigCateGoryID", typeof(int));
            dtIn.Columns.Add("ConfigKeys", typeof(string));
            DataRow drIn = dtIn.NewRow();
            // An empty tag sends category 0. Otherwise the tag is parsed, for example "2800"
            // becomes 2800, and a non-numeric tag makes Convert.ToInt32 throw.
            if (strTag != string.Empty)
            {
                drIn["ConfigCateGoryID"] = Convert.ToInt32(strTag);
            }
            else
            {
                drIn["ConfigCateGoryID"] = 0;
            }
            ////增加查询参数的设置
            if (strConfigKeys != string.Empty)
            {
                drIn["ConfigKeys"] = strConfigKeys;
            }
            else
            {
                drIn["ConfigKeys"] = "";
            }

            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            return dtIn;
        }

        protected override void CustomAction(string strAction)
        {
            // The base action runs first. Only btnSave then calls the result adapter, which must
            // be an SBConfig_ResultType or the cast throws.
            base.CustomAction(strAction);
            if (strAction == "btnSave")
            {
                ((SBConfig_ResultType)this.AdapterResult).ControlHandler();
            }
        }

        /// <summary>
        /// Looks the button up by the name btnSave among all of the page's buttons.
        /// </summary>
        internal void ProxyButtonVisible_btnSave(bool bo1)
        {
            ((IERPButton)((IAdapterButton)AdapterButton).GetButtonInAll("btnSave")).Visible = bo1;
        }
        /// <summary>
        /// 查询前设置客户查询条件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (PageParms.ContainsKey("CustomerCriteria"))
            {
                // A CustomerCriteria page parameter replaces the field criteria before the base
                // query runs.
                e.FieldsCriteria = PageParms["CustomerCriteria"].ToString();
            }
            base.OnPerformQuery(e);
        }
    }
}

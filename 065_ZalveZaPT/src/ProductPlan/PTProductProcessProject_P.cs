/*
 * Runs a page that shows query results in a grid above a Gantt chart, beside a filter control on
 * the left. The constructor wires the filter events and toolbar buttons, adds a grid to the top
 * group box, then builds the query object from a dictionary and opens it. The query object's
 * result event is answered with an adapter built over the grid, Gantt view and task tree. Its
 * filter event is answered with a criteria page only when no criteria adapter exists yet. Every
 * handler forwards to PerformQuery or PerformAction and passes any exception to
 * WinFunction.DealWithError.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZalveZa.UIType;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.Presentation;
using ZalveZa.GA.Adapter;
using ZalveZa.GA.Presentation;
using ZalveZa.Helper;
using ZalveZa.Controls;

namespace ZalveZa.PT.ProductPlan
{
    /// <summary>
    /// 产品工序项目进度窗口
    /// </summary>
    public partial class PTProductProcessProject : ZalveZa.UIBase.UIPageBase
    {
        #region 成员变量

        /// <summary>
        /// 产品工序项目进度窗口表达式（页面结构标识）
        /// </summary>
        PTProductProcessProjectInvoice_Query processQuery = null;

        /// <summary>
        /// 产品工序项目进度窗口表达式适配器（数据标识）
        /// </summary>
        PTProductProcessProjectInvoice_Result processResult = null;

        /// <summary>
        /// Built in code, not in the designer, and placed inside gbSMInvoice. The result adapter
        /// reads it, and so does the developer configuration menu.
        /// </summary>
        TSDataGridViewExt dataGridView1 = null;

        #endregion

        #region 构造默认产品工序项目进度窗口

        /// <summary>
        ///  构造默认产品工序项目进度窗口
        /// </summary>
        public PTProductProcessProject()
        {
            InitializeComponent();

            ctlFilter1.TSPerformQuery += new EventHandler(ctlFilter_TSPerformQuery);
            ctlFilter1.ListViewDoubleClick += new EventHandler(ctlFilter_ListViewDoubleClick);
            ctlFilter1.ShowCriteria += new EventHandler(ctlFilter_ShowCriteria);
            btnRefreshNew.Click += new EventHandler(btnRefreshNew_Click);
            btnSaveNew.Click += new EventHandler(btnSave_Click);

            // This must run after InitializeComponent so gbSMInvoice exists. It must also run
            // before CreatePresentationInvoiceQuery, which hands this grid to CreateDevConfigMenu
            // and later to the result adapter.
            dataGridView1 = new TSDataGridViewExt();
            gbSMInvoice.Controls.Add(dataGridView1);
            dataGridView1.Dock = DockStyle.Fill;

            CreatePresentationInvoiceQuery();

        }

        #endregion

        #region private void CreatePresntationInvoiceQuery()

        /// <summary>
        /// 加载表达式
        /// </summary>
        private void CreatePresentationInvoiceQuery()
        {
            StringDict dic;
            #region pppStatus
            dic = new StringDict();
            dic.Add("_BizObjID", "10211");
            dic.Add("_PageStatus", "_Add");

            // The query object is given this page's control collection along with the business
            // object and page status entries.
            processQuery = new PTProductProcessProjectInvoice_Query(dic, this.Controls);
            processQuery.ctlFilter = ctlFilter1;
            // Both handlers are attached before OpenByConfig, so they are in place if opening
            // raises either event.
            processQuery.UIOpenResult += new UIOpenResultEventHandler(aPPStatus_UIOpenResult);
            processQuery.UIOpenFilter += new UIOpenFilterEventHandler(processQuery_UIOpenFilter);
            #endregion
            #region 打开页面

            // The developer configuration menu is added only when the application setting allows
            // it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                processQuery.CreateDevConfigMenu(new Control[] { dataGridView1 });
            }
            processQuery.OpenByConfig();
            #endregion
        }

        void processQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                // When a criteria adapter already exists, the event args are left untouched, so
                // the existing criteria stay in use.
                if (processQuery.AdapterCriteria == null)//新建表達式时，直接赋adapter
                {
                    e.CriteriaPage = new UICriteria();
                    e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void aPPStatus_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each time the event is raised, a new result adapter is built and replaces the
                // one kept in processResult.
                processResult = new PTProductProcessProjectInvoice_Result(dataGridView1, ganttChartView1, tasksTreeGrid1);
                e.ResultAdapter = processResult;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        #endregion
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                processQuery.PerformAction("btnSave");
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                processQuery.PerformQuery();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void ctlFilter_ShowCriteria(object sender, EventArgs e)
        {
            try
            {
                processQuery.PerformAction("btnFilter");
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void ctlFilter_TSPerformQuery(object sender, EventArgs e)
        {
            try
            {
                processQuery.PerformQuery();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void ctlFilter_ListViewDoubleClick(object sender, EventArgs e)
        {
            string sPPID;
            try
            {
                // A double-click with no selected item does nothing.
                if (((ListView)sender).SelectedItems.Count > 0)
                {
                    // Each list item's Tag must hold a DataRow with a CustomerNCodeID column.
                    // Trailing spaces are trimmed before conversion, so "1024  " becomes 1024.
                    // Text that is not numeric makes Convert.ToInt64 throw, and the catch below
                    // handles it.
                    sPPID = ((System.Data.DataRow)(((ListView)sender).SelectedItems[0]).Tag)["CustomerNCodeID"].ToString().TrimEnd();

                    processQuery.CustomerNCodeID = Convert.ToInt64(sPPID);

                    processQuery.PerformQuery();

                    // Setting the value back to 0 after the query means it applies to this one
                    // query only.
                    processQuery.CustomerNCodeID = 0;
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 重載頁面函數：UIPageBase中，性能最好的初始化方式
        /// </summary>
        public override void PreShowPage()
        {
            // The base page is prepared first, and only then is the page-ready event raised.
            base.PreShowPage();

            // page ready
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

    }
}

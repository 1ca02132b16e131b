/*
 * Wires a fast query form to its criteria, presentation-query and result types, which the
 * UIQueryFast base looks up through the three Type properties. When a result is opened, a
 * PTOuterOrderInOutStock_Result adapter is built over the grid and the filter controls and kept in
 * resultAdapter. The shortcut handler and UpdateResultField both check resultAdapter for null, so
 * before the first result is opened they do nothing.
 */
using System;
using ZalveZa.IAdapter;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.Presentation;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.PT
{
    public partial class PTOuterOrderInOutStock_q : UIQueryFast
    {
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(PTOuterOrderInOutStock_Result);
            }
        }

        protected override IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Each call replaces the stored adapter, so the shortcut and field updates act on the
            // most recently opened result.
            resultAdapter = new PTOuterOrderInOutStock_Result(this.grdMain,this.ne_ProductGWBSTree,this.ne_ProjectGWBSTree,this.ne_Owners,this.lblOwnersType,this.cbTemplate,this.ne_Warehouse
                ,this.tsDateTimePicker1,this.tsDateTimePicker2,this.de_MarketDate,this.tsDateTimePicker13);

            return resultAdapter;

        }

        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(PTOuterOrderInOutStock_Criteria);
            }
        }

        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(PTOuterOrderInOutStock_Query);
            }
        }
        /// <summary>
        /// 获取该PQ的P层 声明通用查询条件
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            PTOuterOrderInOutStock_Query q = base.OnGetPresentationQuery() as PTOuterOrderInOutStock_Query; //声明通用查询条件
            // Subscribing here routes key presses from the query panel to Query_Shortcut, which
            // acts only once resultAdapter has been set.
            q.ShortcutEvent += new KeyEventHandler(Query_Shortcut);
            return q;
        }
        private void Query_Shortcut(object sender, KeyEventArgs e)
        {
            // CompareTo returning zero means Control is the only modifier held, so Ctrl+Enter runs
            // the filter but Ctrl+Shift+Enter does not.
            if ((resultAdapter != null) && (e.Modifiers.CompareTo(Keys.Control) == 0) && (e.KeyCode == Keys.Return))
            {
                resultAdapter.btnFilter_Click(null, null);
            }

        }

        private void UpdateResultField(long detailId, string fieldName, Object value, System.Data.DataRow row)
        {
            if (resultAdapter != null)
            {
                // The row is passed through unchanged, and finding the detail by its id is left to
                // the adapter.
                resultAdapter.SetFieldByDetailId(detailId, fieldName, value, row);
            }

        }

        /// <summary>
        /// 清理资源。
        /// </summary>
        /// <param name="disposing">True 代表托管资源； 否则为 false。 </param>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改。
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter = new System.Windows.Forms.Splitter();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 545);
            this.splitter.Name = "splitter1";
            this.splitter.Size = new System.Drawing.Size(793, 4);
            this.splitter.TabIndex = 14;
            this.splitter.TabStop = false;
            // 
            // PTOuterOrderInOutStock_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Name = "PTOuterOrderInOutStock_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.splitter, 0);
            this.ResumeLayout(false);
        }
        #endregion
        private void PTOuterOrderInOutStock_q_Load(object sender, EventArgs e)
        {
            StringDict dic = new StringDict();

            dic.Add("_BizObjID", "2987");

            // IsWanting is added only when the business object id is 2849; for any other id the
            // dictionary holds only _BizObjID.
            if (this.QueryPresentation.BizObjID==2849)
            {
                dic.Add("IsWanting", "1");
            }
        }
    }
}

/*
 * Configures the ink stock in/out query page so the base query class can find its presentation,
 * criteria and result types. The class keeps the criteria object it gets from the base class.
 * After results are bound, it uses that object's flags and the item-attribute configuration to set
 * grid column headers and visibility. presenter_UIResultBinded reads the cached criteria, so
 * OnGetAdapterCriteria must have run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
//using ZalveZa.Utility; // unused; a ZalveZa.Utility namespace would hide the geometry Utility class from ZalveZa.* code
using ZalveZa.IAdapter;
using ZENROVIOPub.Contants;
using ZalveZa.PageCommon;
using tsdwpubtype = ZENROVIOPub.Contants;
namespace ZalveZa.IM
{
    /// <summary>
    /// 油墨入出库信息查询--可包仓/物料批次分配;功能具体描述。
    /// </summary>
    public partial class ItemInOutCollectionNew_q : ZalveZa.UIBase.UIQuery
    {
        /// <summary>
        /// The page parameters go to the base class first. The ItemType key is later read from
        /// PageParms during result binding.
        /// </summary>
        public ItemInOutCollectionNew_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region Implement interface
        /// <summary>下层业务实现切换（返回下层业务实现类的全称,含命名空间）
        /// </summary>
        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.ItemInOutCollectionNew_Query);
            }
        }

        /// <summary>下层业务输入条件设置（返回下层业务输入类型的全称,含命名空间）
        /// </summary>
        protected override System.Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.ItemInOutCollectionNew_Criteria);
            }
        }

        /// <summary>下层业务执行后返回数据类型的获取（返回下层业务输出类型的全称,含命名空间）
        /// </summary>
        protected override System.Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.ItemInOutCollectionNew_Result);
            }
        }

        /// <summary>
        /// Filled on the first call to OnGetAdapterCriteria and reused afterwards. Its
        /// IMBookDivideAttribute, IMBookDivideBatch and DisplaySndQty flags decide which grid
        /// columns are shown.
        /// </summary>
        IM.Adapter.ItemInOutCollectionNew_Criteria presentation_Criteria;

        /// <summary>对传入到下层业务类中的实例进行自定义赋值（返回下层业务输入类型的实例化对象）
        /// </summary>
        /// <param name="e"></param>
        /// <returns>下层业务实现类的实例化对象</returns>
        protected override IAdapterCriteria OnGetAdapterCriteria(ZalveZa.Presentation.UIOpenFilterEventArgs e)
        {
            // Only the first call asks the base class to build the criteria, so every later query
            // gets the same instance.
            if (presentation_Criteria == null)
            {
                // The as cast leaves the field null if the base returns some other criteria type.
                presentation_Criteria = base.OnGetAdapterCriteria(e) as IM.Adapter.ItemInOutCollectionNew_Criteria;
            }

            return presentation_Criteria;
        }

        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            // The base binding runs before any header or visibility changes are made below.
            base.presenter_UIResultBinded(sender, e);
            int ItemType = 0;
            // This empty dictionary is replaced straight away by the configuration read on the
            // next line.
            Dictionary<string, ItemAttribConfig> ItemAttribDict = new Dictionary<string, ItemAttribConfig>();
            //获取物料属性配置参数
            ItemAttribDict = CommonHelper.ReadItemAttribConfig();
            // Headers come from the configured captions for ItemAttrib1 to ItemAttrib6. The
            // Dictionary indexer throws KeyNotFoundException if any of these keys is missing.
            grdMain.Columns["ItemAttrib1"].HeaderText = ItemAttribDict["ItemAttrib1"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib2"].HeaderText = ItemAttribDict["ItemAttrib2"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib3"].HeaderText = ItemAttribDict["ItemAttrib3"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib4"].HeaderText = ItemAttribDict["ItemAttrib4"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib5"].HeaderText = ItemAttribDict["ItemAttrib5"].ItemAttribCaption;
            grdMain.Columns["ItemAttrib6"].HeaderText = ItemAttribDict["ItemAttrib6"].ItemAttribCaption;
            // If ItemType is absent or empty, the six attribute columns keep their current
            // visibility.
            if (this.PageParms.ContainsKey("ItemType"))
            {
                if (this.PageParms["ItemType"] != "")
                {
                    // Convert.ToInt32 throws FormatException if the parameter is not numeric.
                    ItemType = Convert.ToInt32(this.PageParms["ItemType"]);
                    //物料属性配置--物料属性分类
                    grdMain.Columns["ItemAttrib1"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib1"].ItemAttribInUse && (ItemType == 1 || ItemType == 2));
                    grdMain.Columns["ItemAttrib2"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib2"].ItemAttribInUse && ItemType == 2);
                    grdMain.Columns["ItemAttrib3"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib3"].ItemAttribInUse && ItemType == 2);
                    grdMain.Columns["ItemAttrib4"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib4"].ItemAttribInUse && ItemType == 1);
                    grdMain.Columns["ItemAttrib5"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib5"].ItemAttribInUse && ItemType == 2);
                    grdMain.Columns["ItemAttrib6"].Visible = (presentation_Criteria.IMBookDivideAttribute && ItemAttribDict["ItemAttrib6"].ItemAttribInUse && ItemType == 2);
                }
            }
            //油墨批次
            if (!presentation_Criteria.IMBookDivideBatch)
            {
                grdMain.Columns["ItemBatch"].Visible = false;
            }
            //辅助单位数量
            if (!presentation_Criteria.DisplaySndQty)
            {
                grdMain.Columns["SndUOM"].Visible = false;
                grdMain.Columns["StartSndPureQty"].Visible = false;
                grdMain.Columns["SumInSndPureQty"].Visible = false;
                grdMain.Columns["SumOutSndPureQty"].Visible = false;
                grdMain.Columns["ProfitAndLossSndQty"].Visible = false;
                grdMain.Columns["EndSndPureQty"].Visible = false;
            }
        }
        #endregion

        #region 数据成员

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not when called with
            // disposing false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base cleanup runs whatever the value of disposing.
            base.Dispose(disposing);
        }

        #endregion
        #region 私有方法

        /// <summary>
        /// 功能为加载界面并对界面进行初始化(命令模式)
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}

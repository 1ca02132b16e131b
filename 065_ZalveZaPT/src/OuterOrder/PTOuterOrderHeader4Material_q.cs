/*
 * Fast query page for outer-order headers that uses PTOuterOrderHeader4Material_Query as its query
 * presentation. Its result adapter is the permission-aware ItemAttribQueryPage_PermResult. Both
 * are supplied only as types through overrides, so UIQueryFast decides when and how they are
 * created. Apart from those overrides, the page only disposes its designer container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.PT.Presentation;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.OuterOrder;
using App.QueryPages;



namespace ZalveZa.PT.OuterOrder
{
    /// <summary>  
    /// PTOuterOrderHeader4Material_q 的摘要说明.
    /// </summary>  
    public class PTOuterOrderHeader4Material_q : ZalveZa.UIBase_Perm.UIQueryFast
    {
        /// <summary>  
        /// 设计器变量
        /// </summary>  
        private System.ComponentModel.Container components = null;


        #region 业务代码
        /// <summary>
        /// PTOuterOrderHeader4Material_Query
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(PTOuterOrderHeader4Material_Query);
            }
        }
        /// <summary>
        /// ItemAttribQueryPageAdapter
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                // The adapter comes from the ZalveZa.Adapter namespace, not from the PT adapters
                // imported above.
                return typeof(ZalveZa.Adapter.ItemAttribQueryPage_PermResult);
            }
        }
        #endregion

        /// <summary>  
        /// 清理所有正在使用的资源。
        /// </summary>  
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>  
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true, before the base class
            // cleans up.
            if (disposing)
            {
                if (components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);

        }





        #region Windows 窗体设计器生成的代码
        /// <summary>  
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改  
        /// 此方法的内容。  
        /// </summary>  
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            // 
            // PTOuterOrderHeader4Material_q
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion  
    }
}

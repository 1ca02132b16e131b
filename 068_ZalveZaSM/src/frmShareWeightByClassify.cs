/*
 * A dialog page that takes a table of classify numbers, lets the user pick one and enter a weight,
 * and hands both back through read-only properties. The constructor binds the classify editor to
 * the table's ClassifyNum column. The confirm button checks both inputs, stores them in private
 * fields and closes the page. The caller reads ReturnWeight and ReturnClassifyNum after the page
 * has closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 按分类号分摊重量窗体
    /// </summary>
    public partial class frmShareWeightByClassify : UIPageBase
    {
        /// <summary>
        /// 返回分摊的重量值
        /// </summary>
        public decimal ReturnWeight
        {
            get { return m_decReturnWeight; }
        }

        /// <summary>
        /// 返回分类号ID
        /// </summary>
        public int ReturnClassifyNum
        {
            get { return m_intReturnClassifyNum; }
        }

        /// <summary>
        /// 构造函数，带入分类号列表数据
        /// </summary>
        /// <param name="dtClass"></param>
        public frmShareWeightByClassify(DataTable dtClass)
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
            //分类号
            this.txtClassify.PromptButtonType = enPromptButtonType.LinqDB;
            // This replaces the NCode prompt type set in the designer with a LinqDB list over the
            // passed table. ID, code and text all map to ClassifyNum, so the value read back when
            // confirming is the ClassifyNum entry itself.
            this.txtClassify.ListColumns.Clear();
            this.txtClassify.ListColumns.Add("ClassifyNum");
            this.txtClassify.IDColumnName = "ClassifyNum";
            this.txtClassify.CodeColumnName = "ClassifyNum";
            this.txtClassify.TextColumnName = "ClassifyNum";
            this.txtClassify.ValueMember = enTSTextBoxMemberType.Text;
            this.txtClassify.DataSource = new System.Data.DataView(dtClass);

            this.txtClassify.Focus();
        }

        /// <summary>
        /// The weight is written before the positive check in btnSure_Click. An entry such as -2 is
        /// rejected but still stays in this field, so ReturnWeight returns it.
        /// </summary>
        private decimal m_decReturnWeight = 0m;
        private int m_intReturnClassifyNum;

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception objExp)
            {
                WinFunction.DealWithError(objExp);
            }
        }

        /// <summary>
        /// 按分类号分摊重量窗体 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                //如果没有选择分类号，请提示
                if (txtClassify.Value4DB == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请选择分类号。");
                    return;
                }
                //如果没有输入重量，请提示
                if (txtWeight.Value4DB == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请输入分摊重量。");
                    return;
                }
                // The checks run in order: a classify number is chosen, a weight is entered, and
                // the weight is above zero. For example, "0" becomes 0m, fails the check and keeps
                // the page open.
                m_decReturnWeight = Convert.ToDecimal(txtWeight.Value4DB);
                if (m_decReturnWeight <= 0)
                {
                    WinFunction.ShowNormalMessage("分摊重量一定要大于0");
                    return;
                }
                // Runs only after every check passes. A value that cannot convert to an integer
                // throws, and the catch block reports it through DealWithError without closing the
                // page.
                m_intReturnClassifyNum = Convert.ToInt32(txtClassify.Value4DB);

                //关闭窗体
                this.Close();
            }
            catch (Exception objExp)
            {
                WinFunction.DealWithError(objExp);
            }
        }

        /// <summary>
        /// 重写Dispose方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only when disposing is true.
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
        /// 窗体自身渲染方法，无需调用。
        /// </summary>
        public override void PreShowPage()
        {
            // Calls the base first, then raises the page-ready event with new, empty event
            // arguments.
            base.PreShowPage();

            // 构造BaseType.UIReadyEventArgs对象
            BaseType.UIReadyEventArgs e = new BaseType.UIReadyEventArgs();

            this.OnPageReady(e);
        }
    }
}

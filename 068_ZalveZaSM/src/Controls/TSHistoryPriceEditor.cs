/*
 * A price entry control in which an area-price box fills the space and a brown "参考价" label on the
 * right opens a history price list. Clicking the label raises DisplayHistoryPrice with blank
 * InvoiceInfoArgs so the host can fill them, then shows a TSHistoryPriceList in a popup under the
 * label. A price picked there is written into the box, and focus returns to the box. Edits and
 * focus loss in the box are raised again as this control's own events, and ReadOnly also decides
 * whether the list lets a price be picked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 报价组件[历史占比价选择编直组合]
    /// </summary>
    public partial class TSHistoryPriceEditor : UserControl
    {
        #region 事件

        /// <summary>
        /// 输入框值被编辑事件
        /// </summary>
        public event EventHandler ValueChangedByEdit;

        /// <summary>
        /// Handlers get the InvoiceInfoArgs that are later passed to the history list, so they can
        /// set its contents before the list is built.
        /// </summary>
        public delegate void DisplayHistoryPriceEventHandler(System.Object sender, InvoiceInfoArgs e);
        /// <summary>
        /// 显示历史报价
        /// </summary>
        public event DisplayHistoryPriceEventHandler DisplayHistoryPrice;

        #endregion

        /// <summary>
        /// Passed to each new TSHistoryPriceList when the popup opens, so a change made through
        /// ReadOnly only affects the next opening.
        /// </summary>
        private bool mCanSelectPrice;

        #region 构造函数
        /// <summary>
        /// 新增或编辑构造
        /// </summary>
        public TSHistoryPriceEditor()
        {
            //加载需求样式
            ZalveZa.StyleResource.StyleHelper.InitialForm(this);
            InitializeComponent();
            mCanSelectPrice = true;

            // Handlers are attached after InitializeComponent because label1 and txtAreaPrice
            // exist only from that point.
            label1.Paint += new PaintEventHandler(label1_Paint);
            label1.MouseHover += new EventHandler(label1_MouseHover);
            label1.Click += new EventHandler(label1_Click);
            txtAreaPrice.LostFocus += new EventHandler(txtAreaPrice_LostFocus);
            txtAreaPrice.ValueChangedByEdit += new EventHandler(txtAreaPrice_ValueChangedByEdit);
        }
        #endregion

        #region 自定义方法

        void txtAreaPrice_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Raises the inner box's focus loss as this UserControl's LostFocus, so hosts can
                // watch the whole control instead of the child.
                this.OnLostFocus(e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void label1_Click(object sender, EventArgs e)
        {
            try
            {
                // The args start as zeros and empty strings, and the event call runs
                // synchronously, so any values set by subscribers are in place before the list
                // reads them; with no subscriber the list gets the blank values.
                InvoiceInfoArgs args = new InvoiceInfoArgs(0, 0, "", "");
                OnDisplayHistoryPriceEventHandler(args);


                TSHistoryPriceList historyPriceList = new TSHistoryPriceList(args, mCanSelectPrice);
                historyPriceList.PromptReturnPrice += new TSHistoryPriceList.PromptReturnEvenHandle(historyPriceList_PromptReturnPrice);
                ZalveZa.UIControl.TSPopupContainer searchContainer = new ZalveZa.UIControl.TSPopupContainer(label1, historyPriceList);
                // The list is given a reference to the container that hosts it.
                historyPriceList.mPopup = searchContainer;

                // label1 sits docked at the top of panel1, so its Location is (0,0); with Height
                // 25 the client point (0,25) converts to the screen point at the label's
                // bottom-left corner.
                Point controlPoint = this.label1.Location;
                Point popupLocation = this.label1.PointToScreen(new Point(controlPoint.X, controlPoint.Y + this.label1.Height));
                searchContainer.Show(popupLocation);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void historyPriceList_PromptReturnPrice(object sender, SelectPriceItemArgs e)
        {
            try
            {
                // Sets the stored value through the box's Value4DB, the same path as the public
                // Value4DB property, then refocuses the box so the user can keep typing.
                this.txtAreaPrice.Value4DB = e.SelectedPrice;
                this.txtAreaPrice.Focus();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void txtAreaPrice_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                OnValueChangedByEdit(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void label1_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The cursor is set on the label only, so it reverts once the mouse leaves the
                // label.
                this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void label1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics canvas = e.Graphics;

                Pen pen = new Pen(this.label1.ForeColor);

                // Draws a small down arrow as three shorter lines near the right edge; for the
                // designer width 52 they run from x 42 to 47 at y 11, 43 to 46 at y 12 and 44 to
                // 45 at y 13.
                canvas.DrawLine(pen, this.label1.Width - 10, 11, this.label1.Width - 5, 11);
                canvas.DrawLine(pen, this.label1.Width - 9, 12, this.label1.Width - 6, 12);
                canvas.DrawLine(pen, this.label1.Width - 8, 13, this.label1.Width - 7, 13);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置或获取库存新增或编辑的的参考价
        /// </summary>
        public object Value4DB
        {
            get { return this.txtAreaPrice.Value4DB; }
            set { this.txtAreaPrice.Value4DB = value; }
        }

        /// <summary>
        /// 设置或获取输入框标签
        /// </summary>
        public string Caption
        {
            get { return (string)this.txtAreaPrice.Caption; }
            set { this.txtAreaPrice.Caption = value; }
        }

        /// <summary>
        /// 设置或获取输入框是否为只读
        /// </summary>
        public bool ReadOnly
        {
            get { return this.txtAreaPrice.ReadOnly; }
            set
            {
                this.txtAreaPrice.ReadOnly = value;
                if (value)
                {
                    // Price picking follows the editability of the price box.
                    mCanSelectPrice = false;
                }
                else
                {
                    mCanSelectPrice = true;
                }
            }
        }

        /// <summary>
        /// 设置或获取当前控件是否可视
        /// </summary>
        public bool PriceEditorVisible
        {
            // Only the label panel is hidden or shown; the price box stays and, docked Fill, takes
            // the freed width.
            get { return this.panel1.Visible; }
            set { this.panel1.Visible = value; }
        }

        /// <summary>
        ///  检验报价文本框是否符合规则
        /// </summary>
        /// <param name="strErrorMsg">输入错误消息</param>
        /// <returns>返回true:是正确的；returnfalse:不正</returns>
        public bool Validation(out string strErrorMsg)
        {
            return this.txtAreaPrice.Validation(out strErrorMsg);
        }


        protected virtual void OnValueChangedByEdit(object sender, EventArgs e)
        {
            if (ValueChangedByEdit != null)
            {
                // Passes on the original sender, which is the inner box, not this control.
                ValueChangedByEdit(sender, e);
            }
        }
        protected virtual void OnDisplayHistoryPriceEventHandler(InvoiceInfoArgs e)
        {
            if (DisplayHistoryPrice != null)
            {
                // Unlike ValueChangedByEdit, this event is raised with this control as the sender.
                DisplayHistoryPrice(this, e);
            }
        }

        #endregion
    }
}

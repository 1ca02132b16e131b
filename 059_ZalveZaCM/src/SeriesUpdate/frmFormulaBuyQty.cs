/*
 * Lets the user pick how many formula purchases to buy and shows the running total before handing
 * off to the payment dialog. OnLoad reads the unit price from the web service and starts at
 * quantity one. The radio buttons and the free-entry text box both rewrite the shared quantity and
 * amount fields and refresh the summary label. Confirm passes that quantity and amount to
 * frmFormulaWeiXinBuy and closes this page only when that dialog reports success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.IUI;
namespace ZalveZa.CM.SeriesUpdate
{
    /// <summary>
    /// 官网订单-公式购买
    /// </summary>
    public class frmFormulaBuyQty : UIPageBase
    {
        /// <summary>
        /// 官网公式价格
        /// </summary>
        private decimal mdUnitPrice = 0.00M;
        /// <summary>
        /// 购买数量
        /// </summary>
        private int miBuyQty = 0;
        /// <summary>
        /// 购买金额
        /// </summary>
        private decimal mdBuyAmount = 0.00M;

        private System.ComponentModel.IContainer components = null;
        private Button btnConfirm;
        private Button btnCancel;
        private GroupBox gbMain;
        private Label label1;
        private RadioButton rbtnOther;
        private RadioButton rbtnTen;
        private RadioButton rbtnFive;
        private RadioButton rbtnOne;
        private Label lblSumAoumnt;
        private Label Label2;
        private TextBox txtBuyQty;

        /// <summary>
        /// Wires every handler after InitializeComponent, because the controls do not exist before
        /// it runs.
        /// </summary>
        public frmFormulaBuyQty()
        {
            InitializeComponent();
            this.PageTitle = "";
            // 对话框 根据控件重新调整对话框高度
            this.DialogSizeAuto = true;

            // Click is used, not CheckedChanged, so each radio button runs the handler once per
            // user click, and the setting of Checked in OnLoad does not run it.
            this.rbtnOne.Click += new EventHandler(this.rbtnCheckChanged);
            this.rbtnFive.Click += new EventHandler(this.rbtnCheckChanged);
            this.rbtnTen.Click += new EventHandler(this.rbtnCheckChanged);
            this.rbtnOther.Click += new EventHandler(this.rbtnCheckChanged);

            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtBuyQty.TextChanged += new EventHandler(this.txtBuyQty_TextChanged);
        }

        #region PreShowPage
        /// <summary>
        /// Raises the page-ready event with empty arguments once the base class has prepared the
        /// page.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs re = new UIReadyEventArgs();
            this.OnPageReady(re);
        }
        #endregion PreShowPage

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The price must be loaded before the first total is computed; if no row matches,
                // mdUnitPrice stays 0 and every total shows 0.
                GetExchanges();
                // This overrides the designer default, which checks rbtnFive, so the page always
                // opens on a quantity of one.
                this.rbtnOne.Checked = true;
                this.miBuyQty = 1;

                this.mdBuyAmount = this.mdUnitPrice * Convert.ToDecimal(this.miBuyQty);
                string summary = string.Format("{0} × {1} ＝ {2}", this.mdUnitPrice.ToString("0.00"), this.miBuyQty, this.mdBuyAmount.ToString(".00"));

                this.lblSumAoumnt.Text = summary;

                // The text box starts disabled, and its TextChanged handler ignores any change
                // while it is disabled.
                this.txtBuyQty.Enabled = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion OnLoad

        #region 取得公式价格
        /// <summary>
        /// Scans every price row and keeps the FormulaPrice of rows whose FormulaPriceType is 1; if
        /// several rows match, the last one wins.
        /// </summary>
        private void GetExchanges()
        {
            DataTable dt = WebServiceHelper.GetAllFormulaPriceSet();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var iFormulaType = Convert.ToInt32(dr["FormulaPriceType"]);

                    if (iFormulaType == 1)
                    {
                        this.mdUnitPrice = Convert.ToDecimal(dr["FormulaPrice"]);
                    }
                }
            }
        }
        #endregion 取得公式价格

        #region 确定
        /// <summary>
        /// 确定
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The amount is converted from decimal to double because the payment dialog takes
                // it as double.
                frmFormulaWeiXinBuy v_weiXinBuy = new frmFormulaWeiXinBuy()
                {
                    miBuyQty = this.miBuyQty,
                    mdBuyAmount = Convert.ToDouble(this.mdBuyAmount)
                };
                RequestPage.ShowDialogPage(v_weiXinBuy);

                // mbIsSuccess is read after ShowDialogPage returns; on failure this page stays
                // open so the user can retry.
                if (v_weiXinBuy.mbIsSuccess)
                {
                    this.Close();
                }
                else
                {
                    WinFunction.ShowNormalMessage("购买失败");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion 确定

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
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

        /// <summary>
        /// 数量设置
        /// </summary>
        private void txtBuyQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This guard lets code fill the box while it is disabled without prompts or
                // recalculation.
                if (this.txtBuyQty.Enabled == false)
                {
                    return;
                }

                string strCounter = this.txtBuyQty.Text;
                // An empty box only prompts; miBuyQty keeps its previous value, so the total shown
                // does not change.
                if (strCounter == "")
                {
                    WinFunction.ShowNormalMessage("请输入数量");
                    return;
                }

                int iResult = 0;
                if (int.TryParse(strCounter, out iResult))
                {
                    // Zero is rejected and the earlier quantity is kept; any other parsed integer
                    // becomes the new quantity.
                    if (iResult == 0)
                    {
                        WinFunction.ShowNormalMessage("请输入数量不能为0");
                        this.txtBuyQty.Focus();
                    }
                    else
                    {
                        this.miBuyQty = iResult;
                        // For example, a price of 12.50 and an entry of 5 gives 62.50, shown as
                        // "12.50 × 5 ＝ 62.50".
                        this.mdBuyAmount = this.mdUnitPrice * Convert.ToDecimal(this.miBuyQty);

                        string SumAoumnt = string.Format("{0} × {1} ＝ {2}", this.mdUnitPrice.ToString("0.00"), this.miBuyQty, this.mdBuyAmount.ToString(".##"));
                        this.lblSumAoumnt.Text = SumAoumnt;
                    }
                }
                else
                {
                    WinFunction.ShowNormalMessage("请输入正确数量");
                    // Clearing the box runs this handler again with an empty string, so the
                    // empty-input prompt follows the invalid-input prompt.
                    this.txtBuyQty.Text = "";
                    this.txtBuyQty.Focus();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 挑选购买类型
        /// </summary>
        private void rbtnCheckChanged(object sender, EventArgs e)
        {
            try
            {
                // Each preset radio button sets its fixed quantity; rbtnOther keeps the current
                // quantity as the starting value for typing.
                string v_rbtnName = (sender as RadioButton).Name;
                if (v_rbtnName == this.rbtnOne.Name)
                {
                    this.miBuyQty = 1;
                }
                else if (v_rbtnName == this.rbtnFive.Name)
                {
                    this.miBuyQty = 5;
                }
                else if (v_rbtnName == this.rbtnTen.Name)
                {
                    this.miBuyQty = 10;
                }
                else if (v_rbtnName == this.rbtnOther.Name)
                {
                    // The text is written before the box is enabled on the next line, so the guard
                    // in txtBuyQty_TextChanged skips this change.
                    this.txtBuyQty.Text = this.miBuyQty.ToString();
                }

                // The box is enabled only while rbtnOther is checked, so typed values take effect
                // only in that mode.
                this.txtBuyQty.Enabled = this.rbtnOther.Checked;
                this.mdBuyAmount = this.mdUnitPrice * Convert.ToDecimal(this.miBuyQty);

                string SumAoumnt = string.Format("{0} × {1} ＝ {2}", this.mdUnitPrice.ToString("0.00"), this.miBuyQty, this.mdBuyAmount.ToString("0.00"));
                this.lblSumAoumnt.Text = SumAoumnt;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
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
        /// The captions are empty here and the designer checks rbtnFive, but OnLoad replaces that
        /// choice; lblSumAoumnt gets its text only from code.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.gbMain = new GroupBox();
            this.label1 = new Label();
            this.rbtnOne = new RadioButton();
            this.rbtnFive = new RadioButton();
            this.rbtnTen = new RadioButton();
            this.rbtnOther = new RadioButton();
            this.txtBuyQty = new TextBox();
            this.Label2 = new Label();
            this.lblSumAoumnt = new Label();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Bottom;
            this.btnConfirm.Location = new Point(23, 104);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(85, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.Location = new Point(147, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.lblSumAoumnt);
            this.gbMain.Controls.Add(this.Label2);
            this.gbMain.Controls.Add(this.txtBuyQty);
            this.gbMain.Controls.Add(this.rbtnOther);
            this.gbMain.Controls.Add(this.rbtnTen);
            this.gbMain.Controls.Add(this.rbtnFive);
            this.gbMain.Controls.Add(this.rbtnOne);
            this.gbMain.Controls.Add(this.label1);
            this.gbMain.Controls.Add(this.btnCancel);
            this.gbMain.Controls.Add(this.btnConfirm);
            this.gbMain.Dock = DockStyle.Fill;
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(257, 148);
            this.gbMain.TabIndex = 2;
            this.gbMain.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(21, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "";
            // 
            // rbtnOne
            // 
            this.rbtnOne.AutoSize = true;
            this.rbtnOne.Location = new Point(98, 20);
            this.rbtnOne.Name = "rbtnOne";
            this.rbtnOne.Size = new Size(29, 16);
            this.rbtnOne.TabIndex = 3;
            this.rbtnOne.Text = "";
            this.rbtnOne.UseVisualStyleBackColor = true;
            // 
            // rbtnFive
            // 
            this.rbtnFive.AutoSize = true;
            this.rbtnFive.Checked = true;
            this.rbtnFive.Location = new Point(147, 20);
            this.rbtnFive.Name = "rbtnFive";
            this.rbtnFive.Size = new Size(29, 16);
            this.rbtnFive.TabIndex = 4;
            this.rbtnFive.TabStop = true;
            this.rbtnFive.Text = "";
            this.rbtnFive.UseVisualStyleBackColor = true;
            // 
            // rbtnTen
            // 
            this.rbtnTen.AutoSize = true;
            this.rbtnTen.Location = new Point(196, 20);
            this.rbtnTen.Name = "rbtnTen";
            this.rbtnTen.Size = new Size(35, 16);
            this.rbtnTen.TabIndex = 5;
            this.rbtnTen.Text = "";
            this.rbtnTen.UseVisualStyleBackColor = true;
            // 
            // rbtnOther
            // 
            this.rbtnOther.AutoSize = true;
            this.rbtnOther.Location = new Point(98, 45);
            this.rbtnOther.Name = "rbtnOther";
            this.rbtnOther.Size = new Size(47, 16);
            this.rbtnOther.TabIndex = 6;
            this.rbtnOther.Text = "";
            this.rbtnOther.UseVisualStyleBackColor = true;
            // 
            // txtBuyQty
            // 
            this.txtBuyQty.BorderStyle = BorderStyle.FixedSingle;
            this.txtBuyQty.Location = new Point(147, 42);
            this.txtBuyQty.Name = "txtBuyQty";
            this.txtBuyQty.Size = new Size(84, 21);
            this.txtBuyQty.TabIndex = 7;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(21, 74);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(47, 12);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "";
            // 
            // lblSumAoumnt
            // 
            this.lblSumAoumnt.AutoSize = true;
            this.lblSumAoumnt.Location = new Point(86, 74);
            this.lblSumAoumnt.Name = "lblSumAoumnt";
            this.lblSumAoumnt.Size = new Size(0, 12);
            this.lblSumAoumnt.TabIndex = 9;
            // 
            // frmFormulaBuyQty
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbMain);
            this.Name = "frmFormulaBuyQty";
            this.Size = new Size(257, 148);
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

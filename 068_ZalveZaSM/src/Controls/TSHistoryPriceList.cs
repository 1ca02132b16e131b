/*
 * Displays reference prices for one item and customer in a small panel hosted by a popup. The
 * constructor builds a one-row parameter table from the invoice arguments and runs stored
 * procedure 1006201, which returns the price rows. Each returned price name is listed with its
 * value rounded to two decimals; if no rows come back, a "no reference price" label replaces the
 * list. Double-clicking a priced row raises PromptReturnPrice with that value, but only when
 * prompting is allowed, and then closes the host popup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using System.Drawing.Drawing2D;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Properties;

namespace ZalveZa.SM.Controls
{
    public class TSHistoryPriceList : UserControl
    {
        /// <summary>
        /// 提示取回上次价格事件
        /// </summary>
        public delegate void PromptReturnEvenHandle(object sender, SelectPriceItemArgs e);
        public event PromptReturnEvenHandle PromptReturnPrice;

        /// <summary>
        /// The host popup this control sits in. The close image calls Close on it with no null
        /// check, so the host must assign it after construction.
        /// </summary>
        public TSPopupContainer mPopup;
        /// <summary>
        /// When false, double-clicking a price does nothing: no event is raised and the popup stays
        /// open.
        /// </summary>
        public bool mbolAllowPromptReturnPrice;

        private IContainer components = null;
        private ListView lvPrice;
        private Label lbTips;
        private PictureBox pictureBox1;

        public TSHistoryPriceList(InvoiceInfoArgs _InvoiceInfoArgs, bool mbolAllowPromptReturnPrice)
        {
            InitializeComponent();
            lbTips.BackColor = Color.White;
            lbTips.ForeColor = SystemColors.ControlText;
            this.mbolAllowPromptReturnPrice = mbolAllowPromptReturnPrice;
            // Column names and types must match what procedure 1006201 reads. The table carries
            // exactly one row.
            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("ItemNCodeID", typeof(Int64));
            dtParm.Columns.Add("CustomerNCodeID", typeof(Int64));
            dtParm.Columns.Add("ParmCodeStr", typeof(string));
            dtParm.Columns.Add("ParmValueStr", typeof(string));
            DataRow drParm = dtParm.NewRow();
            drParm["ItemNCodeID"] = _InvoiceInfoArgs.ItemNCodeID;
            drParm["CustomerNCodeID"] = _InvoiceInfoArgs.CustomerNCodeID;
            drParm["ParmCodeStr"] = _InvoiceInfoArgs.ParmCode;
            drParm["ParmValueStr"] = _InvoiceInfoArgs.ParmValue;
            dtParm.Rows.Add(drParm);
            dtParm.AcceptChanges();
            DataView dvSearch = null;
            DataSet dsExecInfo = null;
            // The price rows come back through the ref argument dvSearch. Its Count is read next
            // without a null check.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1006201, dtParm, ref dvSearch, ref dsExecInfo);
            lvPrice.View = View.Details;
            //添加列投
            lvPrice.Columns.Add("", (int)(lvPrice.Width * 0.6), HorizontalAlignment.Center);
            lvPrice.Columns.Add("", (int)(lvPrice.Width * 0.4), HorizontalAlignment.Center);
            lvPrice.HeaderStyle = ColumnHeaderStyle.None;
            lvPrice.FullRowSelect = true;
            if (dvSearch.Count > 0)
            {
                lbTips.Visible = false;
                lvPrice.Visible = true;
                // This blank first row has an empty price cell, so the double-click handler
                // ignores it.
                ListViewItem lvi = new ListViewItem();
                lvi.SubItems.Add("");
                lvPrice.Items.Add(lvi);
                foreach (DataRowView dr in dvSearch)
                {
                    string strPrice = dr["Price"].ToString();
                    // A null Price becomes "" through ToString, so rows without a price are left
                    // out of the list.
                    if (strPrice != "")
                    {
                        ListViewItem _lvi = new ListViewItem(dr["PriceName"].ToString().TrimEnd());
                        // A stored 12.5, for example, is shown as "12.50".
                        _lvi.SubItems.Add(Convert.ToDecimal(strPrice).ToString("0.00"));
                        _lvi.ToolTipText = "双击取回";
                        lvPrice.Items.Add(_lvi);
                    }
                }
            }
            else
            {
                lvPrice.Visible = false;
                lbTips.Visible = true;
            }
            pictureBox1.MouseHover += pictureBox1_MouseHover;
            lvPrice.DoubleClick += lvPrice_DoubleClick;
        }
        /// <summary>
        /// 读取价格项目对应的价格
        /// </summary>
        /// <param name="e"></param>
        private void lvPrice_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.lvPrice.SelectedItems.Count > 0)
                {
                    // SubItems[1] holds the formatted price text that the constructor put in the
                    // second column.
                    string strPrice = (string)this.lvPrice.SelectedItems[0].SubItems[1].Text;
                    SelectPriceItemArgs arg;
                    if (strPrice.TrimEnd() != "")
                    {
                        if (mbolAllowPromptReturnPrice == true)
                        {
                            ///问询如果需要
                            arg = new SelectPriceItemArgs(Convert.ToDecimal(strPrice));
                            OnPromptReturnPrice(arg);
                            if (mPopup != null)
                            {
                                mPopup.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }

        }
        /// <summary>
        /// The event is raised only if a handler is subscribed.
        /// </summary>
        protected virtual void OnPromptReturnPrice(SelectPriceItemArgs e)
        {
            if (PromptReturnPrice != null)
                PromptReturnPrice(this, e);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                mPopup.Close();
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The hand cursor is set on the close image only, so it does not apply to the
                // rest of the panel.
                pictureBox1.Cursor = Cursors.Hand;
            }
            catch (Exception ex)
            {
                ex.DealWithError();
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
        /// The list and the label fill the same area, and the constructor makes exactly one of them
        /// visible. The close image is added first, so it sits on top of both at the top-right
        /// corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvPrice = new System.Windows.Forms.ListView();
            this.lbTips = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lvPrice
            // 
            this.lvPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPrice.HideSelection = false;
            this.lvPrice.Location = new System.Drawing.Point(0, 0);
            this.lvPrice.Name = "lvPrice";
            this.lvPrice.Size = new System.Drawing.Size(158, 101);
            this.lvPrice.TabIndex = 0;
            this.lvPrice.UseCompatibleStateImageBehavior = false;
            // 
            // lbTips
            // 
            this.lbTips.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbTips.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTips.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTips.ForeColor = System.Drawing.SystemColors.Control;
            this.lbTips.Location = new System.Drawing.Point(0, 0);
            this.lbTips.Name = "label1";
            this.lbTips.Size = new System.Drawing.Size(158, 101);
            this.lbTips.TabIndex = 1;
            this.lbTips.Text = "无参考价";
            this.lbTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox1.Image = Resources.Close;
            this.pictureBox1.Location = new System.Drawing.Point(140, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // TSHistoryPriceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbTips);
            this.Controls.Add(this.lvPrice);
            this.Name = "TSHistoryPriceList";
            this.Size = new System.Drawing.Size(158, 101);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

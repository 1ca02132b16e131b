/*
 * A small page asks for a quantity no larger than a given invoice quantity and starts with the box
 * filled in with that maximum. The constructor stores the limit and wires both buttons. OK checks
 * the text, raises OnGetInvoiceQty with a FinishProductArgs carrying the number, and then closes.
 * Cancel closes without raising the event. Handlers must be attached before OK is pressed to
 * receive the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Helper;
using ZalveZa.SM.Args;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
    public class frmFinishProductQty : UIPageBase
    {
        /// <summary>
        /// Upper bound for the entered quantity. It is set once in the constructor and checked on
        /// every OK click.
        /// </summary>
        int _iInvoiceQty = 0;
        public event FinishProductEventHandle OnGetInvoiceQty;
        public frmFinishProductQty(int iInvoiceQty)
        {
            InitializeComponent();
            _iInvoiceQty = iInvoiceQty;
            this.txtGetQty.Text = iInvoiceQty.ToString();
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Focus followed by Select puts the caret in the quantity box as soon as the page
            // loads.
            this.txtGetQty.Focus();
            this.txtGetQty.Select();
        }

        void btnCancel_Click(object sender, EventArgs e)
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

        void btnOK_Click(object sender, EventArgs e)
        {
            int getQty = 0;
            try
            {                
                if (this.txtGetQty.Text == "")
                {
                    WinFunction.ShowNormalMessage("取回数量不能为空");
                    return;
                }
                else
                {                    
                    // Convert.ToInt32 throws on text that is not a number or is out of Int32
                    // range. The catch below passes the exception to DealWithError, and the page
                    // stays open.
                    getQty = Convert.ToInt32(this.txtGetQty.Text);

                    // Equal values are allowed: with a limit of 10, entering 10 is accepted and 11
                    // is rejected.
                    if (getQty > _iInvoiceQty)
                    {
                        WinFunction.ShowNormalMessage("取回数量不能大于成品数量");
                        return;
                    }
                }               
                FinishProductArgs arg=new FinishProductArgs(getQty);
                // With no subscriber attached, the entered value is dropped and the page simply
                // closes.
                if (this.OnGetInvoiceQty != null)
                {
                    OnGetInvoiceQty(sender,arg);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region UI
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblGetQty;
        private TextBox txtGetQty;

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Readiness is signalled straight away because this page has nothing to load before it
            // is shown.
            OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblGetQty = new System.Windows.Forms.Label();
            this.txtGetQty = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(20, 38);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(144, 38);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblGetQty
            // 
            this.lblGetQty.AutoSize = true;
            this.lblGetQty.Location = new System.Drawing.Point(25, 13);
            this.lblGetQty.Name = "lblGetQty";
            this.lblGetQty.Size = new System.Drawing.Size(29, 12);
            this.lblGetQty.TabIndex = 2;
            this.lblGetQty.Text = "";
            // 
            // txtGetQty
            // 
            this.txtGetQty.Location = new System.Drawing.Point(75, 10);
            this.txtGetQty.Name = "txtGetQty";
            this.txtGetQty.Size = new System.Drawing.Size(120, 21);
            this.txtGetQty.TabIndex = 3;
            // 
            // frmFinishProductQty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtGetQty);
            this.Controls.Add(this.lblGetQty);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DialogSizeAuto = true;
            this.Name = "frmFinishProductQty";
            this.PageTitle = "取回数量";
            this.Size = new System.Drawing.Size(239, 77);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}

// The share-weight dialog the material stock bill's "btnShareWeight" opens (StockBillMeterialDetail_Bill): it
// asks for the weight to share over the lines and hands it back confirmed; written as its sibling
// frmShareWeightByClassify (068) is, without the classify choice.
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.IM
{
    public class frmShareWeight : UIPageBase
    {
        private readonly TSEditor txtWeight = new TSEditor();
        private decimal m_decReturnWeight = 0m;
        private bool m_bConfirmed;

        /// <summary>返回分摊的重量值</summary>
        public decimal ReturnWeight { get { return m_decReturnWeight; } }
        public decimal NailWt { get { return m_decReturnWeight; } }

        /// <summary>确定后为真</summary>
        public bool IsConfirmed { get { return m_bConfirmed; } }

        public frmShareWeight()
        {
            ToolStrip toolStrip1 = new ToolStrip();
            ERPToolButtonPerm btnClose = new ERPToolButtonPerm { Name = "btnClose", Text = "关闭" };
            ERPToolButtonPerm btnSure = new ERPToolButtonPerm { Name = "btnSure", Text = "确定" };
            btnClose.Click += (sender, e) => this.Close();
            btnSure.Click += btnSure_Click;
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnClose, btnSure });
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Caption = "分摊重量";
            this.txtWeight.TSValueType = enTSTextBoxValueType.Number;
            this.txtWeight.Location = new System.Drawing.Point(12, 48);
            this.txtWeight.Size = new System.Drawing.Size(300, 21);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(toolStrip1);
            this.Size = new System.Drawing.Size(339, 90);
            this.DialogSizeAuto = true;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                //如果没有输入重量，请提示
                if (txtWeight.Value4DB == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请输入分摊重量。");
                    return;
                }
                m_decReturnWeight = Convert.ToDecimal(txtWeight.Value4DB);
                if (m_decReturnWeight <= 0)
                {
                    WinFunction.ShowNormalMessage("分摊重量一定要大于0");
                    return;
                }
                m_bConfirmed = true;
                this.Close();
            }
            catch (Exception objExp)
            {
                WinFunction.DealWithError(objExp);
            }
        }
    }
}

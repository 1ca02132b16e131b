// The aluminium ingot price dialog the material list's "修改铝锭价" link opens (RequestPage.ShowDialogPage): written from
// its caller. It shows the base price as CommonHelper reads it (object 1013000) and saves a new one by MM's 1013000
// (BLLMMItemBaseMeterialPrice.Update: today's price row written, made the base price).
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;

namespace ZalveZa.SM.MaterialConfig
{
    public class frmMeterialPriceSetting : UIPageBase
    {
        private readonly NumericUpDown numPrice = new NumericUpDown();
        private readonly Button btnSubmit = new Button();

        public frmMeterialPriceSetting()
        {
            Label label = new Label();
            label.Text = "铝锭价格(元/吨)：";
            label.AutoSize = true;
            label.SetBounds(12, 18, 110, 20);
            numPrice.Name = "numPrice";
            numPrice.DecimalPlaces = 2;
            numPrice.Maximum = 1000000000;
            numPrice.SetBounds(125, 14, 120, 21);
            numPrice.Value = CommonHelper.GetMeterialPrice();
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Text = "保存";
            btnSubmit.SetBounds(170, 48, 75, 23);
            btnSubmit.Click += btnSubmit_Click;
            Controls.Add(label);
            Controls.Add(numPrice);
            Controls.Add(btnSubmit);
            Text = "铝锭价设置";
            Size = new System.Drawing.Size(270, 115);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("MeterialPrice", typeof(decimal));
                dt.Rows.Add(numPrice.Value);
                DataView dvResult = null;
                DataSet dsResult = null;
                ClientExcuteSQL.ExecuteSP(1013000, dt, ref dvResult, ref dsResult);
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}

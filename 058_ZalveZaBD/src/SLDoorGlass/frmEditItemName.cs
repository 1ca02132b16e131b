// The series item rename dialog that the series tree (TSFactorySeries_tv) opens with the item's ItemNCodeID.
// In no file; frmCopyItemName was made from its designer (it still names itself frmEditItemName), so it has the
// same name box and buttons. It shows the item's name (view 1001600) and saves the new one through the server's
// series item rename (1001811, BLLMMBOMDoorHeaderAndPram.UpdateItemGlass: the item, its code and its series).
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.SLDoorGlass
{
    public class frmEditItemName : UIPageBase
    {
        private long ItemNCodeID;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtItemNCodeName;
        private Label lblSeriesName;

        public frmEditItemName(long ItemNCodeID)
        {
            InitializeComponent();
            this.ItemNCodeID = ItemNCodeID;
            this.DialogSizeAuto = true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs objEArgs = new UIReadyEventArgs();
            this.OnPageReady(objEArgs);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            using (DataView dv = ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemNCodeName", "ItemNCodeID=" + ItemNCodeID))
            {
                if (dv != null && dv.Count > 0)
                    this.txtItemNCodeName.Text = dv[0]["ItemNCodeName"].ToString().TrimEnd();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtItemNCodeName.Text.Trim() == "")
                    throw new Exception("[系列名称]不能为空！");
                DataTable dt = new DataTable();
                dt.Columns.Add("ItemNCodeID", typeof(long));
                dt.Columns.Add("ItemNCodeName", typeof(string));
                dt.Rows.Add(ItemNCodeID, this.txtItemNCodeName.Text.TrimEnd());
                DataView dvOut = null;
                DataSet dsOut = null;
                ClientExcuteSQL.ExecuteSP(1001811, dt, ref dvOut, ref dsOut);
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.txtItemNCodeName = new TextBox();
            this.lblSeriesName = new Label();
            this.SuspendLayout();
            this.btnCancel.Location = new System.Drawing.Point(232, 51);
            this.btnCancel.Size = new System.Drawing.Size(52, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.Location = new System.Drawing.Point(141, 51);
            this.btnSave.Size = new System.Drawing.Size(77, 23);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.txtItemNCodeName.Location = new System.Drawing.Point(103, 15);
            this.txtItemNCodeName.Size = new System.Drawing.Size(173, 21);
            this.lblSeriesName.AutoSize = true;
            this.lblSeriesName.Location = new System.Drawing.Point(20, 18);
            this.lblSeriesName.Text = "系列名称";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtItemNCodeName);
            this.Controls.Add(this.lblSeriesName);
            this.Name = "frmEditItemName";
            this.Size = new System.Drawing.Size(300, 87);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

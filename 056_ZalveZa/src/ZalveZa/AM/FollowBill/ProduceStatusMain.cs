/*
 * Shows the production tracking strip for one invoice detail. BeginInitData queries the work
 * procedure rows for that ID and lays out one ProduceStatusFollowItem per row, from left to right
 * in query order. OnPaint draws a vertical title, one character per row, vertically centred near
 * the left edge. Calling BeginInitData again rebuilds the strip, because it removes the existing
 * child controls first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using CYSAREX.Framework.Winform.Utils;

using ZalveZa.PageCommon;
#region 命名空间
namespace ZalveZa.AM.FollowBill
{
    /// <summary>
    /// 显示生产跟踪主界面
    /// </summary>
    public class ProduceStatusMain : UserControl
    {
        private IContainer components;
        private Label label;

        #region 构造函数
        /// <summary>
        /// Contructor
        /// </summary>
        public ProduceStatusMain()
        {
            UIHelper.InitializeControl(this);

            InitializeComponent();
        }
        #endregion

        #region 公共方法
        public void BeginInitData(long lInvoiceDetailID)
        {
            // Clearing comes before the ID check, so a non-positive ID leaves the strip empty
            // instead of still showing the previous detail's items.
            this.Controls.Clear();

            if (lInvoiceDetailID <= 0) return;

            using (DataView view = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(210900,
                "InvoiceDetailID=" + lInvoiceDetailID))
            {
                // Items start after the label width plus a 5 pixel gap, so they stay clear of the
                // painted title. At the designer size this is 22 + 5 = 27.
                int x = this.label.Width + 5;
                int y = 0;
                foreach (DataRowView viewRow in view)
                {
                    ProduceStatusFollowItem followBill = new ProduceStatusFollowItem();
                    followBill.TSProcessName = viewRow["WorkProcedureNCodeName"].ToString().TrimEnd();
                    // A null finished quantity shows as 0, and a null end date leaves TSFinishTime
                    // unset.
                    followBill.TSFinishQty = DBNull.Value == viewRow["ProcedureFinishQty"] ? 0 : Convert.ToInt32(viewRow["ProcedureFinishQty"]);
                    if (DBNull.Value != viewRow["ActualEndDate"])
                    {
                        followBill.TSFinishTime = Convert.ToDateTime(viewRow["ActualEndDate"]);
                    }

                    followBill.Location = new Point(x, y);
                    this.Controls.Add(followBill);
                    // Each item's width moves x along, so the items sit side by side on the top
                    // row.
                    x += followBill.Width;
                }
            }
        }
        #endregion

        #region 受保护的方法

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DrawTitle(g);
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 画竖向的文字
        /// </summary>
        /// <param name="g"></param>
        private void DrawTitle(Graphics g)
        {
            Font font = null;
            SizeF size;
            int height = 0, y = 0, x = 0;

            font = new Font("宋体", 10, FontStyle.Bold);
            size = g.MeasureString("", font);
            height = (int)size.Height;
            x = 5;
            // This centres the column vertically: it takes the control height, subtracts one row
            // height for each title character, and halves the result.
            y = (this.Height - height * "生产跟踪".ToCharArray().Length) / 2;

            foreach (char c in "生产跟踪".ToCharArray())
            {
                g.DrawString(
                    c.ToString(),
                    font,
                    Brushes.Black,
                    x,
                    y);
                // Each character is drawn one row lower than the last, which gives vertical text.
                y += height;
            }
        }

        private void InitializeComponent()
        {
            this.label = new Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Dock = DockStyle.Left;
            this.label.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label.Location = new Point(0, 0);
            this.label.Name = "label1";
            this.label.Size = new Size(22, 59);
            this.label.TabIndex = 0;
            this.label.Text = "";
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ProduceStatusMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Name = "ProduceStatusMain";
            this.Size = new Size(767, 59);
            this.ResumeLayout(false);
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// 资源释放时的处理
        /// </summary>
        /// <param name="disposing">是否真正执行释放动作</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when the call comes from Dispose and not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
#endregion

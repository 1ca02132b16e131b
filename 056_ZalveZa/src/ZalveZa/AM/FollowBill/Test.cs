/*
 * A Windows Forms harness that lays out a bill status panel, a detail follow item and a produce
 * follow item, then fills them when its button is clicked. The click looks up one invoice header
 * by name, fetches that invoice's detail rows by number and hands both to the bill panel. It then
 * assigns a fixed list of sample detail items.
 */
namespace ZalveZa.AM.FollowBill
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class Test : System.Windows.Forms.Form
    {
        public Test()
        {
            this.InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.billStatusMain1 = new BillStatusMain();
            this.button1 = new System.Windows.Forms.Button();
            this.produceStatusFollowItem1 = new ProduceStatusFollowItem();
            this.detailStatusFollowItem1 = new DetailStatusFollowItem();
            this.SuspendLayout();
            // billStatusMain1
            this.billStatusMain1.Location = new System.Drawing.Point(12, 42);
            this.billStatusMain1.Name = "billStatusMain1";
            this.billStatusMain1.Size = new System.Drawing.Size(899, 101);
            this.billStatusMain1.TabIndex = 0;
            // button1
            this.button1.Location = new System.Drawing.Point(67, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // produceStatusFollowItem1
            this.produceStatusFollowItem1.Location = new System.Drawing.Point(480, 179);
            this.produceStatusFollowItem1.Name = "produceStatusFollowItem1";
            this.produceStatusFollowItem1.Size = new System.Drawing.Size(145, 61);
            this.produceStatusFollowItem1.TabIndex = 3;
            this.produceStatusFollowItem1.TSFinishTime = new System.DateTime(((long)(0)));
            this.produceStatusFollowItem1.TSProcessName = "fasdf";
            // detailStatusFollowItem1
            this.detailStatusFollowItem1.Location = new System.Drawing.Point(245, 158);
            this.detailStatusFollowItem1.Name = "detailStatusFollowItem1";
            this.detailStatusFollowItem1.Size = new System.Drawing.Size(191, 82);
            this.detailStatusFollowItem1.TabIndex = 2;
            this.detailStatusFollowItem1.TSFollowTitle = "";
            this.detailStatusFollowItem1.TSLstDetailFollowItem = null;
            // Test
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 273);
            this.Controls.Add(this.produceStatusFollowItem1);
            this.Controls.Add(this.detailStatusFollowItem1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.billStatusMain1);
            this.Name = "Test";
            this.Text = "Test";
            this.ResumeLayout(false);

        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The first query is filtered by invoice name, and the InvoiceNo from its first row
            // keys the second query.
            DataView view = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "InvoiceName = 'S130315-06'");
            if (view.Count > 0)
            {
                long invoiceNo = System.Convert.ToInt64(view[0]["InvoiceNo"]);
                DataView detailView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80400, "InvoiceNo=" + invoiceNo);
                // The bill panel gets the header row and the whole detail table. This step is
                // skipped when no header matches, while the sample items below are assigned either
                // way.
                this.billStatusMain1.BeginInitData(view.Table.Rows[0], detailView.Table);
            }
            // Each Add stores the current item before the variable is pointed at a fresh
            // DetailFollowItem, so the list holds three distinct objects.
            System.Collections.Generic.List<DetailFollowItem> items = new System.Collections.Generic.List<DetailFollowItem>();
            DetailFollowItem item = new DetailFollowItem();
            item.IsProcess = true;
            item.TSCaption = "已派单";
            item.TSValue = "45/420";
            items.Add(item);
            item = new DetailFollowItem();
            item.IsProcess = true;
            item.TSCaption = "已派单";
            item.TSValue = "14.5/85";
            items.Add(item);
            item = new DetailFollowItem();
            item.IsProcess = false;
            item.TSCaption = "已派单";
            item.TSValue = "fafd";
            items.Add(item);
            // Assigning the list replaces the null value the designer code gave
            // TSLstDetailFollowItem.
            this.detailStatusFollowItem1.TSLstDetailFollowItem = items;
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose passes over it unless other
        /// code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BillStatusMain billStatusMain1;
        private System.Windows.Forms.Button button1;
        private DetailStatusFollowItem detailStatusFollowItem1;
        private ProduceStatusFollowItem produceStatusFollowItem1;

    }
}

/*
 * Lets the user choose, by checkbox, which code items are allowed for one parameter of one door
 * header. The constructor stores three IDs. It then loads two views: the candidate items, from one
 * of two queries chosen by the class ID, and the limits already saved. The candidates fill a
 * checked list, and saved items start checked. Saving packs the checked item IDs into a nested
 * table inside a one-row table, sends it through ExecuteSP under the same number used to read the
 * saved limits, and closes the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;


namespace ZalveZa.CM
{
    public class CMParmValueLimit:UIPageBase
    {
        /// <summary>
        /// These three IDs are the only state shared by loading and saving; lNCodeClassID also
        /// picks which candidate query runs.
        /// </summary>
        long lBOMDoorHeaderID ;
        long lBOMDoorParmID ;
        long lNCodeClassID;
        #region [Constructor]
        /// <summary>
        /// The fields must be set before FillParamValue, because its query filters are built from
        /// them. InitializeComponent must also run first, because FillParamValue fills lvParamValue
        /// and toggles label1.
        /// </summary>
        public CMParmValueLimit(long lBOMDoorHeaderID,long lBOMDoorParmID,long lNCodeClassID)
        {

            this.lBOMDoorHeaderID = lBOMDoorHeaderID;
            this.lBOMDoorParmID = lBOMDoorParmID;
            this.lNCodeClassID = lNCodeClassID;
         
            InitializeComponent();
            this.DialogSizeAuto = true;
            this.BackColor = Color.White;
            FillParamValue();
        }
        #endregion
        public override void PreShowPage()
        {
            base.PreShowPage();
            base.OnPageReady(new UIReadyEventArgs());
        }
        /// <summary>
        /// Returns a one-column table with one row per checked item, taking the ID from the DataRow
        /// that FillParamValue stored in Tag. With nothing checked, the table still has its column
        /// but zero rows.
        /// </summary>
        public DataTable GetParamValue()
        {
            DataTable dt;
            IEnumerator itor = lvParamValue.Items.GetEnumerator();
            dt = new DataTable();
            dt.Columns.Add("NCodeItemID",typeof(long));
            while (itor.MoveNext())
            {
                ListViewItem lvItem = (ListViewItem)itor.Current;
                if (lvItem.Checked)
                {
                    DataRow drNew = dt.NewRow();
                    drNew["NCodeItemID"] = ((DataRow)lvItem.Tag)["NCodeItemID"];
                    dt.Rows.Add(drNew);
                }
            }
            dt.AcceptChanges();
            return dt;
        }
        private DataView NcodeItemDataView()
        {
            // The filter is built by concatenation; for example, header 5 and parameter 7 give
            // "BOMDoorHeaderID =5 and BOMDoorParmID=7".
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorHeaderID =" + lBOMDoorHeaderID + " and BOMDoorParmID=" + lBOMDoorParmID );

        }

        private DataView NcodeNameDataView()
        {
            DataView dvNcodeName;
            // Class 3 reads from a different query and renames its ID and name columns, so
            // FillParamValue can read NCodeItemID and NCodeName from either source. Each column is
            // renamed only when the expected name is missing and the other name is present.
            if (lNCodeClassID == 3)
            {
                //调用服务
                dvNcodeName = (DataView)ClientExcuteSQL.ExecuteViewQuery(1001600, " ItemType=10");
                if (!dvNcodeName.Table.Columns.Contains("NCodeItemID") && dvNcodeName.Table.Columns.Contains("ItemNCodeID"))
                {
                    dvNcodeName.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
                }
                if (!dvNcodeName.Table.Columns.Contains("NCodeName") && dvNcodeName.Table.Columns.Contains("ItemNCodeName"))
                {
                    dvNcodeName.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
                }
                return dvNcodeName;
            }

            // Other classes list only leaf items of that class; for example, class 4 gives
            // "NCodeClassID =4 and NCodeIsLeaf=1".
            return   (DataView)ClientExcuteSQL.ExecuteViewQuery(30301 , "NCodeClassID =" + lNCodeClassID  +" and NCodeIsLeaf=1");
           
        }
        private void FillParamValue()
        {
            DataView dvNCodeDataView;
            ListViewItem lvItem;
            string strSelectCode = null;

            dvNCodeDataView = NcodeItemDataView();
            DataView dvNCodeName =   NcodeNameDataView();

            // label1 is docked to fill the page, so bringing it to the front covers the list when
            // there are no candidates.
            if (dvNCodeName.Count == 0)
            {
                label1.Visible = true;
                label1.BringToFront();
            }
            else
            {
                label1.Visible = false;
            }

            
            //将其它选中的代码加入到放入左边的列表中
            IEnumerator itor = dvNCodeName.GetEnumerator();
            //将代码项放入左边的listview中
            while (itor.MoveNext())
            {
                DataRowView drv = (DataRowView)itor.Current;

                // TrimEnd with an empty array removes trailing whitespace.
                strSelectCode = drv["NCodeItemID"].ToString().TrimEnd(new char[] { });

                lvItem = new ListViewItem(drv["NCodeName"].ToString().TrimEnd(new char[] { }));
                lvItem.Tag = drv.Row;
                lvParamValue.Items.Add(lvItem);

                // The filter is replaced on each pass, so Count tells whether this one ID is among
                // the saved limits; for example, ID 42 gives "NCodeItemID=42", and a match checks
                // the item.
                dvNCodeDataView.RowFilter = "NCodeItemID="+strSelectCode;
                if (dvNCodeDataView .Count  > 0)
                {
                    lvItem.Checked = true;
                }

            }
        }
        void btnSave_Click(object sender, System.EventArgs e)
        {

            try
            {
                //新加入的代码项
                DataTable dtValueLimit=new DataTable();
                // BOMDoorParmValueLimitID is never assigned, so it stays null. DTNCodeItemID
                // carries the whole table of checked IDs as one cell value.
                dtValueLimit.Columns.Add("BOMDoorParmValueLimitID", typeof(long));
                dtValueLimit.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtValueLimit.Columns.Add("BOMDoorParmID", typeof(long));
                dtValueLimit.Columns.Add("NCodeClassID", typeof(int));
                dtValueLimit.Columns.Add("DTNCodeItemID", typeof(DataTable));
                DataRow drTemp=dtValueLimit.NewRow();
                drTemp["BOMDoorHeaderID"] = lBOMDoorHeaderID;
                drTemp["BOMDoorParmID"] = lBOMDoorParmID;
                drTemp["NCodeClassID"] = lNCodeClassID;
                drTemp["DTNCodeItemID"] = GetParamValue();
                dtValueLimit.Rows.Add(drTemp);
                dtValueLimit.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                // dv and ds are passed by ref but are not read afterward.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1002500, dtValueLimit, ref dv, ref ds);
                WinFunction.ShowNormalMessage("设置成功！");
                // Close is reached only when the call does not throw; on an exception the error is
                // handled and the page stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region "["
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// components holds timer1, so disposing it releases the timer before the base page is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lvParamValue = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlParm = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnShareTo = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlParm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParamValue
            // 
            this.lvParamValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParamValue.CheckBoxes = true;
            this.lvParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParamValue.Location = new System.Drawing.Point(0, 0);
            this.lvParamValue.Name = "lvParamValue";
            this.lvParamValue.Size = new System.Drawing.Size(298, 257);
            this.lvParamValue.TabIndex = 0;
            this.lvParamValue.UseCompatibleStateImageBehavior = false;
            this.lvParamValue.View = System.Windows.Forms.View.List;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 289);
            this.label1.TabIndex = 1;
            this.label1.Text = "参数不符合条件";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            // 
            // pnlParm
            // 
            this.pnlParm.Controls.Add(this.lvParamValue);
            this.pnlParm.Controls.Add(this.panel1);
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParm.Location = new System.Drawing.Point(0, 0);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(117, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(47, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnShareTo
            // 
            this.btnShareTo.Location = new System.Drawing.Point(183, 4);
            this.btnShareTo.Name = "btnShareTo";
            this.btnShareTo.Size = new System.Drawing.Size(110, 23);
            this.btnShareTo.TabIndex = 3;
            this.btnShareTo.Text = "";
            this.btnShareTo.UseVisualStyleBackColor = true;
            this.btnShareTo.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnShareTo);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 257);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 32);
            this.panel1.TabIndex = 1;
            // 
            // CMParmValueLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlParm);
            this.Controls.Add(this.label1);
            this.Name = "frmParmValueLimit";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region [UIControl]


        private ListView lvParamValue;
        private Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlParm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnShareTo;
        #endregion
        #endregion

    }
}

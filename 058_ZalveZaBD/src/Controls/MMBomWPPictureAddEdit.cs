/*
 * A dialog page that collects one name in a text box and sends it to a server action as a one-row
 * DataTable named "IN" through WSSynCaller. The constructor's ID arguments decide the mode: a
 * nonzero source ID makes OK run Copy, and otherwise SavePageData runs with an action code chosen
 * by m_IsAdd. Each call's result goes through WinFunction.ParseDBReturn. Any exception in a button
 * handler is passed to WinFunction.DealWithError, and OK closes the page only when its call
 * completes.
 */
namespace ZalveZa.BD.Controls
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;

    public class MMBomWPPictureAddEdit : UIPageBase
    {
        /// <summary>
        /// Record ID sent by SavePageData when m_IsAdd is set; a save that returns rows overwrites
        /// it with the returned ID.
        /// </summary>
        private long m_BOMDoorWPPictureID;
        /// <summary>
        /// Source ID for a copy; any nonzero value sends OK down the Copy path instead of
        /// SavePageData.
        /// </summary>
        private long m_BOMDoorWPPictureID_From;
        /// <summary>
        /// Set only in the constructor, when the ID passed in is positive; it picks SavePageData's
        /// action code and whether the ID column is filled.
        /// </summary>
        private bool m_IsAdd;
        private IContainer components = null;
        private Button btnSaveAndAdd;
        private Button btnCancel;
        private Button btnOK;
        private TextBox txtName;
        private Label lbl;

        public MMBomWPPictureAddEdit(long lBOMDoorWPPictureID, string strBOMDoorWPPictureName) : this(lBOMDoorWPPictureID, strBOMDoorWPPictureName, 0L)
        {
        }

        public MMBomWPPictureAddEdit(long lBOMDoorWPPictureID, string strBOMDoorWPPictureName, long lBOMDoorWPPictureID_From)
        {
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.m_BOMDoorWPPictureID = lBOMDoorWPPictureID;
            this.m_BOMDoorWPPictureID_From = lBOMDoorWPPictureID_From;
            // For example, an ID of 5 sets m_IsAdd and hides save-and-add, while 0 or a negative
            // ID leaves m_IsAdd false.
            if (this.m_BOMDoorWPPictureID > 0L)
            {
                this.m_IsAdd = true;
                this.btnSaveAndAdd.Visible = false;
                this.PageTitle = "";
            }
            else
            {
                this.PageTitle = "";
            }
            // A null name also passes this test, so save-and-add stays visible only when the ID is
            // zero or below and the name is exactly "".
            if ((this.m_BOMDoorWPPictureID == 0L) && (strBOMDoorWPPictureName != ""))
            {
                strBOMDoorWPPictureName = "" + strBOMDoorWPPictureName;
                this.btnSaveAndAdd.Visible = false;
            }
            // A null name leaves the text box as InitializeComponent set it.
            if (strBOMDoorWPPictureName != null)
            {
                this.txtName.Text = strBOMDoorWPPictureName;
            }
            // Called once here; calling RegisterEvent again would attach each handler twice.
            this.RegisterEvent();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Readiness is raised only after the base class has finished its own pre-show work.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A copy request takes precedence over the save, whatever m_IsAdd holds.
                if (this.m_BOMDoorWPPictureID_From != 0L)
                {
                    this.Copy();
                }
                else
                {
                    this.SavePageData();
                }
                // Skipped if Copy or SavePageData throws, so the page stays open after an error.
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void btnSaveAndAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.SavePageData();
                // The page stays open for the next entry. m_IsAdd is not changed here, so later
                // saves use the same action code.
                this.m_BOMDoorWPPictureID = 0L;
                this.txtName.Text = "";
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void Copy()
        {
            int iRecordsAffected = 0;
            // Filled by the call below and checked by ParseDBReturn.
            enDataProxyError lastError = enDataProxyError.None;
            string strLastErrorMessage = "";
            int status = 0;
            DataView defaultView = null;
            DataSet pDataSet = null;
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("BOMDoorWPPictureID_From", typeof(long));
            dt.Columns.Add("BOMDoorWPPictureName", typeof(string));
            DataRow row = dt.NewRow();
            // The target ID is not sent; only the source ID and the new name go to the server.
            row["BOMDoorWPPictureID_From"] = this.m_BOMDoorWPPictureID_From;
            row["BOMDoorWPPictureName"] = this.txtName.Text;
            dt.Rows.Add(row);
            dt.AcceptChanges();
            WSSynCaller.Execute(0x1e8613, dt, "", ref defaultView, ref pDataSet, ref iRecordsAffected, ref lastError, ref strLastErrorMessage, ref status);
            WinFunction.ParseDBReturn(iRecordsAffected, lastError, strLastErrorMessage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.lbl = new Label();
            this.btnOK = new Button();
            this.btnSaveAndAdd = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.txtName.Location = new Point(0x46, 0x10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(0xdb, 0x15);
            this.txtName.TabIndex = 10;
            this.lbl.AutoSize = true;
            this.lbl.Location = new Point(0x17, 0x13);
            this.lbl.Name = "label1";
            this.lbl.Size = new Size(0x29, 12);
            this.lbl.TabIndex = 9;
            this.lbl.Text = "";
            this.btnOK.Location = new Point(0x19, 0x33);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4a, 0x17);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnSaveAndAdd.Location = new Point(0x75, 0x33);
            this.btnSaveAndAdd.Name = "btnSaveAndAdd";
            this.btnSaveAndAdd.Size = new Size(0x63, 0x17);
            this.btnSaveAndAdd.TabIndex = 13;
            this.btnSaveAndAdd.Text = "        (&S)";
            this.btnSaveAndAdd.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new Point(0xea, 0x33);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x36, 0x17);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnSaveAndAdd);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.lbl);
            base.Name = "MMBomWPPictureAddEdit";
            base.Size = new Size(0x139, 0x5b);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void RegisterEvent()
        {
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSaveAndAdd.Click += new EventHandler(this.btnSaveAndAdd_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        private void SavePageData()
        {
            int iRecordsAffected = 0;
            enDataProxyError lastError = enDataProxyError.None;
            string strLastErrorMessage = "";
            DataView defaultView = null;
            DataSet pDataSet = null;
            int status = 0;
            // When m_IsAdd is false, the ID column below is left as DBNull.
            int iActionType = this.m_IsAdd ? 0x1e8611 : 0x1e8610;
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("BOMDoorWPPictureID", typeof(long));
            dt.Columns.Add("BOMDoorWPPictureName", typeof(string));
            DataRow row = dt.NewRow();
            if (this.m_IsAdd)
            {
                row["BOMDoorWPPictureID"] = this.m_BOMDoorWPPictureID;
            }
            row["BOMDoorWPPictureName"] = this.txtName.Text;
            dt.Rows.Add(row);
            dt.AcceptChanges();
            WSSynCaller.Execute(iActionType, dt, "", ref defaultView, ref pDataSet, ref iRecordsAffected, ref lastError, ref strLastErrorMessage, ref status);
            WinFunction.ParseDBReturn(iRecordsAffected, lastError, strLastErrorMessage);
            // If no row comes back, the current ID is kept.
            if ((defaultView != null) && (defaultView.Table.Rows.Count > 0))
            {
                this.m_BOMDoorWPPictureID = Convert.ToInt64(defaultView.Table.Rows[0]["@BOMDoorWPPictureID"]);
            }
        }
    }
}

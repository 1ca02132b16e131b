/*
 * Hosts one parameter editor control to the left of a right-docked panel holding an edit link and
 * a delete link. A click on either link reads the DataRow stored in the editor's Tag and raises
 * the matching event with a ParamEventArgs carrying the editor, two IDs taken from that row and
 * the row itself. SetControl must run before any resize or click uses the editor; until then, the
 * handlers' null-reference errors go to WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.CM.Controls
{
    public class TSParamEditMode : UserControl
    {

        public delegate void EditParamEventHandler(object sender, ParamEventArgs e);

        public event EditParamEventHandler DeleteParamClick;

        public event EditParamEventHandler EditParamClick;

        private Control _tsEditor;

        private System.ComponentModel.IContainer components;

        public TSParamEditMode()
        {
            InitializeComponent();
            // Attached only after InitializeComponent, so the designer's size assignment does not
            // run the layout handler while no editor is set.
            this.ClientSizeChanged += new EventHandler(TSParamEditMode_ClientSizeChanged);
        }

        private void TSParamEditMode_ClientSizeChanged(object e, EventArgs o)
        {
            try
            {

                // Fills the space left of the link panel minus a 5-pixel gap; at the designer
                // size, 252 - 39 - 5 = 208.
                _tsEditor.Width = this.Width - pnlLink.Width - 5;
                // Integer division: with the 30-pixel panel, (30 - 25) / 2 = 2, so the edit link
                // sits at y = 2 and the delete link 13 pixels lower at y = 15.
                lblEdit.Location = new Point(0, (pnlLink.Height - 25)/2);
                // Centres the editor vertically within the control's current height.
                _tsEditor.Location = new Point(2, (this.Height - _tsEditor.Height) / 2);
                lblDelete.Location = new Point(0, (pnlLink.Height - 25) / 2  + 13);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        public ITSEditor tsEditor
        {
            get
            {
                // An explicit cast, so a stored control that does not implement ITSEditor throws
                // InvalidCastException here.
                return (ITSEditor)_tsEditor;
            }
            
        }

        public void SetControl(Control ctl)
        {
            _tsEditor = ctl;
            // Any other control type is cast to TSEditor before it is added, so a control that is
            // neither type throws InvalidCastException.
            if (ctl is ZalveZa.UIControl.TSCheckBox || ctl is ZalveZa.Controls.TSEditor)
            {
                this.Controls.Add(ctl);
            }
            else
            {
                this.Controls.Add((ZalveZa.Controls.TSEditor)ctl);
            }
            
        }

        private void lblEdit_Click(object e, EventArgs o)
        {

            try
            {
                // The row is read only when a handler is subscribed.
                if (this.EditParamClick != null)
                {

                    // The Tag must be a DataRow with BOMDoorParmID and BOMDoorHeaderID columns; a
                    // DBNull value makes Convert.ToInt64 throw, and the error goes to
                    // DealWithError.
                    DataRow drParam = this._tsEditor.Tag as DataRow;
                    ParamEventArgs param = new ParamEventArgs(_tsEditor,
                        Convert.ToInt64(drParam["BOMDoorParmID"]),
                        Convert.ToInt64(drParam["BOMDoorHeaderID"]),
                        drParam
                        );
                    EditParamClick(this, param);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        private void lblDelete_Click(object e, EventArgs o)
        {

            
            try
            {
                // Runs before the subscriber check, so the permission check happens on every
                // delete click, even when nothing is subscribed.
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                if (this.DeleteParamClick != null)
                {
                    DataRow drParam = this._tsEditor.Tag as DataRow;
                    ParamEventArgs param = new ParamEventArgs(_tsEditor,
                        Convert.ToInt64(drParam["BOMDoorParmID"]),
                        Convert.ToInt64(drParam["BOMDoorHeaderID"]),
                        drParam
                        );

                    this.DeleteParamClick(this, param);
                }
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
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlLink = new System.Windows.Forms.Panel();
            this.lblDelete = new System.Windows.Forms.LinkLabel();
            this.lblEdit = new System.Windows.Forms.LinkLabel();
            this.pnlLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLink
            // 
            this.pnlLink.Controls.Add(this.lblDelete);
            this.pnlLink.Controls.Add(this.lblEdit);
            this.pnlLink.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLink.Location = new System.Drawing.Point(213, 0);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(39, 30);
            this.pnlLink.TabIndex = 0;
            // 
            // lblDelete
            // 
            this.lblDelete.AutoSize = true;
            this.lblDelete.Location = new System.Drawing.Point(3, 17);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(29, 12);
            this.lblDelete.TabIndex = 1;
            this.lblDelete.TabStop = true;
            this.lblDelete.Text = "";
            this.lblDelete.Click += new System.EventHandler(this.lblDelete_Click);
            // 
            // lblEdit
            // 
            this.lblEdit.AutoSize = true;
            this.lblEdit.Location = new System.Drawing.Point(3, 2);
            this.lblEdit.Name = "lblEdit";
            this.lblEdit.Size = new System.Drawing.Size(29, 12);
            this.lblEdit.TabIndex = 0;
            this.lblEdit.TabStop = true;
            this.lblEdit.Text = "";
            this.lblEdit.Click += new System.EventHandler(this.lblEdit_Click);
            //
            // TSParamEditMode
            //
            this.Controls.Add(this.pnlLink);
            this.Name = "TSParamEditMode";
            this.Size = new System.Drawing.Size(252, 30);
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private Panel pnlLink;
        public LinkLabel lblDelete;
        private LinkLabel lblEdit;
    }

    /// <summary>
    /// An immutable value holder passed to both events; it does not derive from EventArgs.
    /// </summary>
    public class ParamEventArgs
    {
        private Control _ParamEditor;
        private long _BOMDoorParmID;
        private long _BOMDoorHeaderID;
        private DataRow _drParam;

        public ParamEventArgs(Control _Control, long lBOMDoorParmID, long lBOMDoorHeaderID, DataRow drParam)
        {
            _ParamEditor = _Control;
            _BOMDoorParmID = lBOMDoorParmID;
            _BOMDoorHeaderID = lBOMDoorHeaderID;
            _drParam = drParam;
        }

        public Control ParamEditor
        {
            get
            {
                return _ParamEditor;
            }
        }

        public long BOMDoorParmID
        {
            get
            {
                return _BOMDoorParmID;
            }
        }

        public long BOMDoorHeaderID
        {
            get
            {
                return _BOMDoorHeaderID;
            }
        }

        public DataRow DRParam
        {
            get
            {
                return _drParam;
            }
        }
    }
}

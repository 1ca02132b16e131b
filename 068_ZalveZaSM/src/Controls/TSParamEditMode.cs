/*
 * Hosts a single parameter editor next to a right-docked panel holding two link labels, one to
 * edit and one to delete. The caller supplies the editor through SetControl, and the editor's Tag
 * must hold a DataRow with BOMDoorParmID and BOMDoorHeaderID columns. Clicking a link packs the
 * editor, both ids and the row into a ParamEventArgs and raises EditParamClick or
 * DeleteParamClick. The delete path runs a permission check by operation code first. On resize,
 * the editor is stretched into the width left of the panel and the links are re-centred.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// Read-only bundle handed to EditParamClick and DeleteParamClick subscribers; all four values
    /// are fixed in the constructor and exposed only through getters.
    /// </summary>
    public class ParamEventArgs
    {
        private Control _Control;
        private long lBOMDoorParmID;
        private long lBOMDoorHeaderID;

        private System.Data.DataRow drParam;

        public ParamEventArgs(Control _Control
            , long lBOMDoorParmID
            , long lBOMDoorHeaderID

            , DataRow drParam)
        {
            this._Control = _Control;
            this.lBOMDoorParmID = lBOMDoorParmID;
            this.lBOMDoorHeaderID = lBOMDoorHeaderID;

            this.drParam = drParam;
        }

        public Control ParamEditor
        {
            get { return _Control; }
        }

        public long BOMDoorParmID { get { return lBOMDoorParmID; } }
        public long BOMDoorHeaderID { get { return lBOMDoorHeaderID; } }

        public System.Data.DataRow DRParam
        {
            get { return drParam; }
        }
    }

    public partial class TSParamEditMode : UserControl
    {
        public delegate void EditParamEventHandler(object sender, ParamEventArgs e);

        #region 成员变量

        /// <summary>
        /// The hosted editor, null until SetControl runs. Both click handlers read its Tag, so
        /// SetControl must have run, with a DataRow in Tag, before a link is clicked.
        /// </summary>
        private Control curEditor;

        private System.ComponentModel.IContainer components;

        #endregion

        #region TSParamEditMode 属性、方法、事件

        public event EditParamEventHandler DeleteParamClick;

        public event EditParamEventHandler EditParamClick;


        public TSParamEditMode()
        {
            InitializeComponent();

            InitialUI();

            // Subscribed after InitialUI so that pnlLink already exists when the handler first
            // touches it.
            this.ClientSizeChanged += new EventHandler(TSParamEditMode_ClientSizeChanged);
        }

        /// <summary>
        /// Example at the designed size: 252 wide, panel 39, gives an editor width of 252 - 39 - 5
        /// = 208. With Height 30 and an editor height of 21, the editor's top is (30 - 21) / 2 = 4
        /// by integer division. The links land at y 2 and 15.
        /// </summary>
        void TSParamEditMode_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (curEditor != null)
                {
                    //-----------------设置编辑控件size
                    curEditor.Width = this.Width - pnlLink.Width - 5;

                    //-----------------设置编辑控件位置
                    curEditor.Location = new Point(2, (Height - curEditor.Height) / 2);
                }

                this.lblEdit.Location = new Point(0, (pnlLink.Height - 25) / 2);
                this.lblDelete.Location = new Point(0, (pnlLink.Height - 25) / 2 + 13);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Returns null while no editor is set. A non-null editor that does not implement ITSEditor
        /// makes the explicit cast throw InvalidCastException.
        /// </summary>
        public ZalveZa.UIControl.ITSEditor tsEditor
        {
            get
            {
                return (ZalveZa.UIControl.ITSEditor)curEditor;
            }
        }

        /// <summary>
        /// curEditor is assigned before the cast, so a control that is neither a TSCheckBox nor a
        /// TSEditor is still stored even though the cast throws. Size and position are applied only
        /// by the resize handler.
        /// </summary>
        public void SetControl(Control ctl)
        {
            curEditor = ctl;

            if (!(ctl is TSCheckBox))
            {
                this.Controls.Add((ZalveZa.Controls.TSEditor)ctl);
            }
            else
            {
                this.Controls.Add(ctl);
            }
        }

        private void lblEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber the click does nothing, and Tag is never read.
                if (EditParamClick != null)
                {
                    // A Tag that is not a DataRow yields null, and the indexer below then throws.
                    // A DBNull id makes Convert.ToInt64 throw. Either exception ends in the catch,
                    // so the event is not raised.
                    DataRow drParam = this.curEditor.Tag as DataRow;

                    ParamEventArgs pea = new ParamEventArgs(curEditor, Convert.ToInt64(drParam["BOMDoorParmID"])
                        , Convert.ToInt64(drParam["BOMDoorHeaderID"])
                        , drParam
                        );
                    EditParamClick(this, pea);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void lblDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs before the subscriber test, so the check happens even when nothing listens.
                // Any exception it raises skips the event and goes to the catch.
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnEditParm");
                if (DeleteParamClick != null)
                {
                    DataRow drParam = this.curEditor.Tag as DataRow;

                    ParamEventArgs pea = new ParamEventArgs(curEditor, Convert.ToInt64(drParam["BOMDoorParmID"])
                     , Convert.ToInt64(drParam["BOMDoorHeaderID"])
                     , drParam
                     );

                    DeleteParamClick(this, pea);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 窗体中心方法和属性

        /// <summary>
        /// Child controls, including pnlLink and the editor, are disposed by the base
        /// Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体设计器生成的代码

        private Panel pnlLink;
        /// <summary>
        /// Public, unlike lblEdit, so code outside the control can reach the delete link directly.
        /// </summary>
        public LinkLabel lblDelete;
        private LinkLabel lblEdit;

        /// <summary>
        /// Builds the link panel by hand after InitializeComponent, inside a
        /// SuspendLayout/ResumeLayout pair so that layout runs once at the end.
        /// </summary>
        private void InitialUI()
        {
            this.pnlLink = new System.Windows.Forms.Panel();
            this.lblEdit = new System.Windows.Forms.LinkLabel();
            this.lblDelete = new System.Windows.Forms.LinkLabel();
            this.pnlLink.SuspendLayout();
            this.SuspendLayout();

            //-----------------------------------
            // pnlLinks
            //-----------------------------------

            this.pnlLink.Controls.Add(this.lblDelete);
            this.pnlLink.Controls.Add(this.lblEdit);
            // Docking overrides the Location below; 213 + 39 = 252 simply matches the control's
            // initial width.
            this.pnlLink.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLink.Location = new System.Drawing.Point(213, 0);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(39, 30);
            this.pnlLink.TabIndex = 0;

            //-----------------------------------
            // lblEdit
            //-----------------------------------

            this.lblEdit.AutoSize = true;
            this.lblEdit.Location = new System.Drawing.Point(3, 2);
            this.lblEdit.Name = "lblEdit";
            this.lblEdit.Size = new System.Drawing.Size(29, 12);
            this.lblEdit.TabIndex = 0;
            this.lblEdit.TabStop = true;
            this.lblEdit.Text = "编辑";
            this.lblEdit.Click += new System.EventHandler(this.lblEdit_Click);

            //-----------------------------------
            // lblDelete
            //-----------------------------------

            this.lblDelete.AutoSize = true;
            this.lblDelete.Location = new System.Drawing.Point(3, 17);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(29, 12);
            this.lblDelete.TabIndex = 1;
            this.lblDelete.TabStop = true;
            this.lblDelete.Text = "删除";
            this.lblDelete.Click += new System.EventHandler(this.lblDelete_Click);
            
            //-----------------------------------
            // Self
            //-----------------------------------

            this.Controls.Add(this.pnlLink);
            this.Name = "TSParamEditMode";
            this.Size = new System.Drawing.Size(252, 30);
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Shows one product as a card: its picture, its name on a selection checkbox, and four small
 * buttons for edit, change image, copy and delete. The constructor wires hover handlers that
 * switch the card's border on and off, a paint handler that frames the picture, and a click on the
 * picture that toggles selection. The IDs passed to the constructor are kept and handed out in
 * TSCMProductArgs when the card raises its own events. Delete and copy first check a permission
 * flag in the 连接查看版 client mode. Delete runs a stored procedure and raises AfterDeleteProduct;
 * copy opens a naming dialog whose result is relayed through AfterCopyProduct. Image changes are
 * saved to the server through CommonHelper and also to a local ProductImage folder under the
 * startup path, with each file named after the checkbox text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;

namespace ZalveZa.CM.Controls
{
    public class TSCMProductCell : UserControl
    {
        /// <summary>
        /// Set only by the constructor. It is sent in every event this card raises, as the single
        /// row of the delete procedure, and as a parameter of the edit page.
        /// </summary>
        private long _BOMDoorHeaderID;

        /// <summary>
        /// 获取BOM关联ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            get { return _BOMDoorHeaderID; }
        }

        /// <summary>
        /// Set only by the constructor. It is the key used when saving the image to the server and
        /// is passed to the edit and copy dialogs.
        /// </summary>
        private long _NCodeItemID;

        /// <summary>
        /// 获取产品ID
        /// </summary>
        public long NCodeItemID
        {
            get { return _NCodeItemID; }
        }

        /// <summary>
        /// 获取选中状态
        /// </summary>
        public bool IsSelect
        {
            // Reads and writes the checkbox directly, so a click on the picture, which toggles the
            // checkbox, changes this value too.
            get { return cbSelect.Checked; }
            set { cbSelect.Checked = value; }
        }

        /// <summary>
        /// 设置产品名称
        /// </summary>
        public String ProductName
        {
            get { return cbSelect.Text; }
            set
            {
                cbSelect.Text = value;
                // cbSelect is AutoSize, so its width has already grown to fit the new text. If it
                // is wider than the card, the full name goes to the tooltip and only the first
                // nine characters plus an ellipsis are shown. After that, cbSelect.Text, and so
                // this getter and the local image file names built from it, hold the shortened
                // text.
                if (cbSelect.Width > this.Width)
                {
                    ToolTip.SetToolTip(cbSelect, value);
                    cbSelect.Text = value.Substring(0, 9) + "…";
                }
            }
        }

        /// <summary>
        /// 设置产品图像
        /// </summary>
        public Image ProductImg
        {
            get { return pbImg.Image; ;}
            set { pbImg.Image = value; }
        }

        /// <summary>
        /// Only passed along in the double-click arguments.
        /// </summary>
        private Int32 _ItemType;

        /// <summary>
        /// The new modifier hides the inherited protected OnDoubleClick method. The event is raised
        /// only by a double click on the picture, not on the rest of the card.
        /// </summary>
        public new event TSCMProductEventHandle OnDoubleClick;

        public event TSCMProductEventHandle AfterDeleteProduct;

        public event TSCMProductEventHandle AfterCopyProduct;

        /// <summary>
        /// Owns the ToolTip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlImg;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.CheckBox cbSelect;
        private System.Windows.Forms.PictureBox pbImg;
        private System.Windows.Forms.ToolTip ToolTip;
        private TSCMSmallButton btnEdit;
        private TSCMSmallButton btnDel;
        private TSCMSmallButton btnCopy;
        private TSCMSmallButton btnEditImg;

        public TSCMProductCell(long lNCodeItemID, long lBOMDoorHeaderID, int iItemType)
        {
            // Must run before the handlers below, which attach to the controls it creates.
            InitializeComponent();

            pbImg.DoubleClick += new System.EventHandler(this.InvokeOnDoubleClick);
            pbImg.MouseEnter += new System.EventHandler(this.pbImg_MouseEnter);
            // Entering the card, the checkbox, the bottom strip or the picture (through
            // pbImg_MouseEnter) shows a single-line border, and leaving any of them removes it.
            // Because each child sets the border again on enter, moving between parts of the card
            // keeps it visible.
            this.MouseEnter += delegate { this.BorderStyle = BorderStyle.FixedSingle; };
            cbSelect.MouseEnter += delegate { this.BorderStyle = BorderStyle.FixedSingle; };
            pnlControl.MouseEnter += delegate { this.BorderStyle = BorderStyle.FixedSingle; };

            this.MouseLeave += delegate { this.BorderStyle = BorderStyle.None; };
            cbSelect.MouseLeave += delegate { this.BorderStyle = BorderStyle.None; };
            pbImg.MouseLeave += delegate { this.BorderStyle = BorderStyle.None; };
            pnlControl.MouseLeave += delegate { this.BorderStyle = BorderStyle.None; };
            pbImg.Paint += delegate(object sender, PaintEventArgs e)
            {
                try
                {
                    // Draws a one-pixel solid light gray line on all four sides of the picture's
                    // client area on every repaint.
                    ControlPaint.DrawBorder(e.Graphics, pbImg.ClientRectangle, Color.LightGray, 1
                 , ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray
               , 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            pbImg.Click += delegate
            {
                try
                {
                    // A single click on the picture toggles selection. A double click also raises
                    // OnDoubleClick through InvokeOnDoubleClick.
                    cbSelect.Checked = !cbSelect.Checked;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            // InitializeComponent already sets these to empty; they are cleared again here.
            this.btnDel.ToolTipTex = "";
            btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnEdit.ToolTipTex = "";
            btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnCopy.ToolTipTex = "";
            this.btnEditImg.ToolTipTex = "";
            // The IDs are stored after the handlers are wired, but the handlers read them only
            // when a click happens.
            _NCodeItemID = lNCodeItemID;
            _BOMDoorHeaderID = lBOMDoorHeaderID;
            _ItemType = iItemType;
            btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            btnEditImg.Click += new System.EventHandler(this.btnEditImg_Click);
        }

        /// <summary>
        /// Layout: a 167x211 card in which the picture fills the area above a 45-pixel bottom
        /// strip. The strip holds the checkbox at the top and four 24x23 buttons at x = 3, 48, 93
        /// and 138.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMProductCell));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlImg = new System.Windows.Forms.Panel();
            this.pbImg = new System.Windows.Forms.PictureBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.btnDel = new TSCMSmallButton();
            this.btnCopy = new TSCMSmallButton();
            this.btnEditImg = new TSCMSmallButton();
            this.btnEdit = new TSCMSmallButton();
            this.cbSelect = new System.Windows.Forms.CheckBox();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAll.SuspendLayout();
            this.pnlImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).BeginInit();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlImg);
            this.pnlAll.Controls.Add(this.pnlControl);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(167, 211);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlImg
            // 
            this.pnlImg.Controls.Add(this.pbImg);
            this.pnlImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImg.Location = new System.Drawing.Point(0, 0);
            this.pnlImg.Name = "pnlImg";
            this.pnlImg.Size = new System.Drawing.Size(167, 166);
            this.pnlImg.TabIndex = 0;
            // 
            // pbImg
            // 
            this.pbImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImg.Image = global::ZalveZa.Properties.Resources.ProductDefaultImage;
            this.pbImg.Location = new System.Drawing.Point(0, 0);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(167, 166);
            this.pbImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImg.TabIndex = 0;
            this.pbImg.TabStop = false;
            // 
            // pnlControl
            // 
            this.pnlControl.BackColor = System.Drawing.Color.White;
            this.pnlControl.Controls.Add(this.btnDel);
            this.pnlControl.Controls.Add(this.btnCopy);
            this.pnlControl.Controls.Add(this.btnEditImg);
            this.pnlControl.Controls.Add(this.btnEdit);
            this.pnlControl.Controls.Add(this.cbSelect);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Location = new System.Drawing.Point(0, 166);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(167, 45);
            this.pnlControl.TabIndex = 1;
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new System.Drawing.Point(138, 18);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(24, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.ToolTipTex = "";
            // 
            // btnCopy
            // 
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.Location = new System.Drawing.Point(93, 18);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(24, 23);
            this.btnCopy.TabIndex = 7;
            this.btnCopy.ToolTipTex = "";
            // 
            // btnEditImg
            // 
            this.btnEditImg.Image = ((System.Drawing.Image)(resources.GetObject("btnEditImg.Image")));
            this.btnEditImg.Location = new System.Drawing.Point(48, 18);
            this.btnEditImg.Name = "btnEditImg";
            this.btnEditImg.Size = new System.Drawing.Size(24, 23);
            this.btnEditImg.TabIndex = 6;
            this.btnEditImg.ToolTipTex = "";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new System.Drawing.Point(3, 18);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(24, 23);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.ToolTipTex = "";
            // 
            // cbSelect
            // 
            this.cbSelect.AutoSize = true;
            this.cbSelect.Location = new System.Drawing.Point(3, 3);
            this.cbSelect.Name = "cbSelect";
            this.cbSelect.Size = new System.Drawing.Size(72, 16);
            this.cbSelect.TabIndex = 0;
            this.cbSelect.Text = "";
            this.cbSelect.UseVisualStyleBackColor = true;
            // 
            // ToolTip
            // 
            this.ToolTip.BackColor = System.Drawing.SystemColors.HighlightText;
            // 
            // TSCMProductCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "TSCMProductCell";
            this.Size = new System.Drawing.Size(167, 211);
            this.pnlAll.ResumeLayout(false);
            this.pnlImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).EndInit();
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 鼠标进入产品图片时显示边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbImg_MouseEnter(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        private void InvokeOnDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber, nothing happens. The arguments carry all three stored
                // values, including _ItemType.
                if (OnDoubleClick != null)
                {
                    TSCMProductArgs oargs = new TSCMProductArgs(_BOMDoorHeaderID, _NCodeItemID, _ItemType);
                    OnDoubleClick(sender, oargs);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 删除产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission flag is checked only in this client mode; other modes go straight
                // to the confirmation.
                if (AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.连接查看版)
                {
                    if (CommonHelper.App_CMDoorForbAddDel)
                    {
                        WinFunction.ShowNormalMessage("该注册用户没有产品公式删除权限！");
                        return;
                    }
                }

                // The prompt uses the checkbox text, which may be the shortened name.
                if (WinFunction.ShowConfirmMessage("确认删除" + cbSelect.Text + "?")
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    // A one-row table with a single BOMDoorHeaderID column is the parameter set
                    // for procedure 1001803. The ActSheet and ErrorData it returns by ref are not
                    // inspected here.
                    DataTable objTable = new DataTable();
                    objTable.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                    DataRow tmpRow = objTable.NewRow();

                    tmpRow["BOMDoorHeaderID"] = _BOMDoorHeaderID;
                    objTable.Rows.Add(tmpRow);
                    DataView ActSheet = null;
                    DataSet ErrorData = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001803, objTable, ref ActSheet, ref ErrorData);

                    // Raised only after the procedure call returns and only if the user confirmed.
                    // The arguments carry the two IDs without the item type.
                    if (AfterDeleteProduct != null)
                    {
                        AfterDeleteProduct(sender, new TSCMProductArgs(_BOMDoorHeaderID, _NCodeItemID));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 编辑图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditImg_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.InitialDirectory = Application.StartupPath;
                // More than one file may be picked, but only the first is used.
                open.Multiselect = true;
                open.Filter = "Export files (*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.png)|*.png";
                open.CheckFileExists = true;
                string filePth = string.Empty;
                if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK && open.OpenFile() != null)
                {
                    filePth = (open.FileNames)[0];
                    // The limit is 512 * 1024 = 524288 bytes. For example, a 600 KB file is
                    // rejected before anything is uploaded.
                    if (new System.IO.FileInfo(filePth).Length > 512 * 1024)
                    {
                        WinFunction.ShowNormalMessage("大小超出512k,上传失败");
                        return;
                    }
                    Image bitmap = Image.FromFile(filePth);
                    // The compressed bytes are saved to the server under _NCodeItemID before the
                    // local copy is written, so a failure below leaves the server copy already
                    // updated.
                    Byte[] img = (Byte[])(ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(bitmap));
                    CommonHelper.SaveImageByNCodeID(_NCodeItemID, img, "1", true);
                    string currentCol = System.IO.Path.Combine(Application.StartupPath, "ProductImage");
                    if (!System.IO.Directory.Exists(currentCol))
                    {
                        System.IO.Directory.CreateDirectory(currentCol);
                    }
                    string exportFilename = System.IO.Path.Combine(currentCol, cbSelect.Text + ".JPEG");
                    // The shown image is disposed before the file is deleted, which releases it in
                    // case it was loaded from this file, since Image.FromFile keeps its file open.
                    if (System.IO.File.Exists(exportFilename) == true)
                    {
                        pbImg.Image.Dispose();
                        System.IO.File.Delete(exportFilename);
                    }
                    pbImg.Image = bitmap;
                    bitmap.Save(exportFilename);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 编辑产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Parameters for the edit page. Both of its events are handled below so that this
                // card can follow name and image changes.
                ZalveZa.BaseType.StringDict odic = new ZalveZa.BaseType.StringDict();
                odic.Add("_BizObjID", "10016");
                odic.Add("ItemNCodeID", _NCodeItemID.ToString());
                odic.Add("BOMDoorHeaderID", _BOMDoorHeaderID.ToString());
                odic.Add("_PageStatus", "_Edit");
                CMEditItem editProduct = new CMEditItem(odic);
                editProduct.OnEditProduct += new TSCMProductEventHandle(editProduct_OnEditProduct);
                editProduct.OnEditProductImage += new TSCMProductEventHandle(editProduct_OnEditProductImage);
                RequestPage.ShowDialogPage(editProduct);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //修改产品相关图片
        private void editProduct_OnEditProductImage(object sender, TSCMProductArgs e)
        {
            try
            {
                // The cast throws if the argument is not an Image; the catch below reports it.
                Image bitmap = (Image)e.ProductImage;
                string currentCol = System.IO.Path.Combine(Application.StartupPath, "ProductImage");
                if (!System.IO.Directory.Exists(currentCol))//不存在文件夹
                {
                    System.IO.Directory.CreateDirectory(currentCol);
                }
                string pathSave = System.IO.Path.Combine(currentCol, cbSelect.Text + ".JPEG");

                if (System.IO.File.Exists(pathSave) == true)
                {
                    pbImg.Image.Dispose();
                    System.IO.File.Delete(pathSave);
                }
                pbImg.Image = bitmap;
                bitmap.Save(pathSave);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //修改产品相关图片（产品名称）
        private void editProduct_OnEditProduct(object sender, TSCMProductArgs e)
        {
            try
            {
                string oldName = cbSelect.Text;
                // Set directly rather than through ProductName, so no shortening or tooltip is
                // applied here.
                cbSelect.Text = e.ItemNCodeName;
                // The local file is renamed only when the name really changed and a file under the
                // old name exists.
                if (!oldName.Equals(e.ItemNCodeName))
                {
                    string currentCol = System.IO.Path.Combine(Application.StartupPath, "ProductImage");
                    if (!System.IO.Directory.Exists(currentCol))
                    {
                        System.IO.Directory.CreateDirectory(currentCol);
                    }
                    string exportFilename = System.IO.Path.Combine(currentCol, oldName + ".JPEG");
                    if (System.IO.File.Exists(exportFilename) == true)
                    {
                        string pathSave = System.IO.Path.Combine(currentCol, e.ItemNCodeName + ".JPEG");
                        // Releases the shown image before the file is moved; pbImg.Image is not
                        // reassigned here.
                        pbImg.Image.Dispose();
                        System.IO.File.Move(exportFilename, pathSave);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 创建产品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // The same permission check as delete, with a message about copying.
                if (AppConfig.Settings.ClientSoftFlag == AppConfig.Settings.enClientSoftFlag.连接查看版)
                {
                    if (CommonHelper.App_CMDoorForbAddDel)
                    {
                        WinFunction.ShowNormalMessage("该注册用户没有产品公式复制权限！");
                        return;
                    }
                }
                // The naming dialog receives the source product's ID and its current displayed
                // name.
                StringDict odic = new StringDict();
                odic.Add("ItemNCodeID", _NCodeItemID.ToString());
                odic.Add("ItemNCodeName", cbSelect.Text);

                CMAddNewItemNCodeName objDlg = new CMAddNewItemNCodeName(odic);
                objDlg.AfterCopyProduct += new TSCMProductEventHandle(objDlg_AfterCopyProduct);
                ZalveZa.BaseType.RequestPage.ShowDialogPage(objDlg);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 完成复制后触发
        /// </summary>
        void objDlg_AfterCopyProduct(object sender, TSCMProductArgs e)
        {
            try
            {
                // Forwarded to this card's subscribers before the prompt below.
                if (AfterCopyProduct != null)
                {
                    AfterCopyProduct(sender, e);
                }
                // A positive BOMDoorHeaderID means the copy produced a header. Zero or a negative
                // value skips the offer to edit.
                if (e.BOMDoorHeaderID > 0)
                {
                    if (WinFunction.ShowConfirmMessage("是否打开编辑产品公式【" + e.ItemNCodeName + "】？")
                        == DialogResult.Yes)
                    {
                        StringDict odic = new StringDict();
                        odic.Add("_BizObjID", "10016");
                        odic.Add("ItemNCodeID", e.NCodeItemID.ToString());
                        odic.Add("BOMDoorHeaderID", e.BOMDoorHeaderID.ToString());

                        odic.Add("_PageStatus", "_Edit");

                        // No handlers are attached to this edit page, so changes made in it do not
                        // update this card.
                        CMEditItem editProduct = new CMEditItem(odic);
                        ZalveZa.BaseType.RequestPage.ShowDialogPage(editProduct);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the ToolTip; the child controls are disposed by base.Dispose.
                if (components != null) components.Dispose(); 
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

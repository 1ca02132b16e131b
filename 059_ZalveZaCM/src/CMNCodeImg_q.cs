/*
 * Shows every enabled code item of one code class as a large-icon tile and lets the user pick one,
 * raising TSCMNCodeImageEvent with the item's ID, name, image and class ID before the page closes.
 * On load, ShowImage queries the items and adds one list item per row showing placeholder image 0,
 * then starts one background thread per item. Each thread runs LoadImage, which fetches the item's
 * stored image text through GetAccessoryDataFromID, then marshals to the UI thread to append the
 * image and point the item at it. Index counts the items queued and iOrderAddImageIndex counts the
 * loaders finished; the timer disables itself once the two match. Closing the page aborts any
 * loader thread still alive.
 */
namespace ZalveZa.CM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.CM.Args;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Properties;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;
    
    public class CMNCodeImg_q : UIPageBase
    {
        private ImageList imageListLarge;
        /// <summary>
        /// Backing delegate for TSCMNCodeImageEvent; the double-click and return handlers read it
        /// directly to raise the event.
        /// </summary>
        private TSCMNCodeImageEventHandle TSCMNCodeImageEvent_;
        /// <summary>
        /// Code class whose items are listed; set once by the constructor and passed into every
        /// event args and into the add-new dialog.
        /// </summary>
        private int iNCodeClassID;
        /// <summary>
        /// Number of list items added by the latest ShowImage; timer1_Tick compares it with
        /// iOrderAddImageIndex.
        /// </summary>
        private int Index;
        /// <summary>
        /// Incremented under lock(this) by each LoadImage thread when it ends, whether or not an
        /// image was found, so it reaches Index once every loader is done.
        /// </summary>
        private int iOrderAddImageIndex; //顺加图像序列号，同添加编码时的倒加进行区分
        /// <summary>
        /// Loader threads started by ShowImage; replaced by a new list on each ShowImage call and
        /// walked by the close handler.
        /// </summary>
        private List<Thread> lstThreads;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnReturn;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton btnAddNew;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;

        /// <summary>
        /// 图象扩展属性接收的事件处理,注意：可起该方法开启多线程进行其它非UI操作！
        /// </summary>
        public event TSCMNCodeImageEventHandle TSCMNCodeImageEvent
        {
            // Compare-and-swap loop: combine the handler with a snapshot of the field and retry if
            // another thread changed the field in between, so concurrent subscriptions are not
            // lost.
            add
            {
                TSCMNCodeImageEventHandle handle3;
                TSCMNCodeImageEventHandle tSCMNCodeImageEvent_ = this.TSCMNCodeImageEvent_;
                do
                {
                    handle3 = tSCMNCodeImageEvent_;
                    TSCMNCodeImageEventHandle handle2 = (TSCMNCodeImageEventHandle)Delegate.Combine(handle3, value);
                    tSCMNCodeImageEvent_ = Interlocked.CompareExchange<TSCMNCodeImageEventHandle>(ref this.TSCMNCodeImageEvent_, handle2, handle3);
                }
                while (tSCMNCodeImageEvent_ != handle3);
            }
            // Same retry loop as add, using Delegate.Remove on the snapshot.
            remove
            {
                TSCMNCodeImageEventHandle handle3;
                TSCMNCodeImageEventHandle tSCMNCodeImageEvent_ = this.TSCMNCodeImageEvent_;
                do
                {
                    handle3 = tSCMNCodeImageEvent_;
                    TSCMNCodeImageEventHandle handle2 = (TSCMNCodeImageEventHandle)Delegate.Remove(handle3, value);
                    tSCMNCodeImageEvent_ = Interlocked.CompareExchange<TSCMNCodeImageEventHandle>(ref this.TSCMNCodeImageEvent_, handle2, handle3);
                }
                while (tSCMNCodeImageEvent_ != handle3);
            }
        }

        /// <summary>
        /// Stores the class ID and hooks the page-close handler; the list contents are not loaded
        /// until OnLoad.
        /// </summary>
        public CMNCodeImg_q(int iBDNCodeClassID)
        {
            this.iNCodeClassID = iBDNCodeClassID;
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.listView1.View = View.LargeIcon;
            this.SWClosePage +=new EventHandler(CMNCodeImg_q_SWClosePage);
        }

        /// <summary>
        /// Aborts each loader thread that is still alive when the page closes; exceptions go to the
        /// shared error handler instead of propagating.
        /// </summary>
        void CMNCodeImg_q_SWClosePage(object sender, EventArgs e)
        {
            try
            {
                //关闭退出线程
                foreach (Thread threadExc in this.lstThreads)
                {
                    if (threadExc != null && (threadExc.ThreadState == ThreadState.Running || threadExc.IsAlive == true))
                    {
                        threadExc.Abort();
                    }
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Runs the base preparation, then raises the page-ready event with default args.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ShowImage();
        }

        /// <summary>
        /// Rebuilds the whole view: new 150x150 image lists, cleared items, one item per code row
        /// showing image 0, then one loader thread per item. Called from OnLoad and again after a
        /// new code is added. Removing the DoubleClick handler before adding it keeps a single
        /// subscription across repeated calls.
        /// </summary>
        private void ShowImage()
        {
            this.imageList1 = new ImageList(this.components);
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.ImageSize = new Size(150, 150);
            this.imageListLarge = new ImageList(this.components);
            this.imageListLarge.ColorDepth = ColorDepth.Depth8Bit;
            this.imageListLarge.TransparentColor = Color.Transparent;
            this.imageListLarge.ImageSize = new Size(150, 150);
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.DoubleClick -= new EventHandler(this.listView1_DoubleClick);
            this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
            this.imageList1.Images.Clear();
            this.listView1.Clear();
            this.listView1.BeginUpdate();

            #region 加载当前配件编码的样式图像
            // Only rows of this class whose NCodeForbidden is 0 or null are returned.
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeItemID,NCodeName", "isnull(NCodeForbidden,0)=0 and NCodeClassID=" + this.iNCodeClassID);
            // Added column recording each row's position in the view; LoadImage reads it back from
            // the row.
            dv.Table.Columns.Add("RowIndex");
            int j = 0;
            this.iOrderAddImageIndex = 0;
            this.Index = 0;
            // Image 0 is the placeholder every item starts with; loaded images are appended after
            // it, so an item whose image never arrives keeps index 0.
            this.imageList1.Images.Add(ZalveZa.Properties.Resources.ca());
            foreach (DataRowView row in dv)
            {
                string strName = row.Row["NCodeName"].ToString().TrimEnd(new char[0]);
                long lItemID = Convert.ToInt64(row["NCodeItemID"]);
                row["RowIndex"] = j;
                ListViewItem lvw = new ListViewItem(strName);
                // The DataRow rides on the item's Tag; the loader thread, the double-click handler
                // and the return handler all take the item ID from it.
                lvw.Tag = row.Row;
                lvw.ImageIndex = 0;
                lvw.ForeColor = Color.Black;
                this.listView1.Items.Add(lvw);
                this.listView1.EndUpdate();
                j++;
                this.Index++;
            }
            // Same remove-then-add pattern keeps one Tick handler; the timer is enabled before the
            // threads start and turns itself off in timer1_Tick.
            this.timer1.Tick -= new EventHandler(this.timer1_Tick);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer1.Enabled = true;

            this.lstThreads = new List<Thread>();
            foreach (ListViewItem lvw in this.listView1.Items)
            {
                DataRow r = lvw.Tag as DataRow;
                string strName = r["NCodeName"].ToString().TrimEnd(new char[0]);
                long lItemID = Convert.ToInt64(r["NCodeItemID"]);
                // One thread per item: with three items, three queries run in parallel and images
                // can be appended in any order, which is why each item records the index its own
                // image was given rather than relying on its position.
                Thread t = new Thread(new ParameterizedThreadStart(this.LoadImage));
                this.lstThreads.Add(t);
                t.Start(lvw);
                Application.DoEvents();
            }
            Application.DoEvents();
            #endregion 加载当前配件编码的样式图像

        }

        /// <summary>
        /// Stops polling once the finished loaders equal the items queued; with 4 items the timer
        /// turns off on the first tick after the fourth LoadImage increments the counter, and with
        /// 0 items on the first tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.iOrderAddImageIndex == this.Index)
            {
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Hands the selected item to subscribers: the ID comes from the tagged row, the name from
        /// the item's text, and the image from imageList1 at the item's current ImageIndex, which
        /// is still 0 (the placeholder) if its image has not arrived. The page then closes whether
        /// or not anyone subscribed.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.listView1.SelectedItems.Count > 0)
                {
                    DataRow dr = this.listView1.SelectedItems[0].Tag as DataRow;
                    string strName = this.listView1.SelectedItems[0].SubItems[0].Text;
                    long lItemID = Convert.ToInt64(dr["NCodeItemID"]);
                    int iImageIndex = this.listView1.SelectedItems[0].ImageIndex;
                    Image bt = this.imageList1.Images[iImageIndex];
                    TSCMNCodeImageArgs args = new TSCMNCodeImageArgs(lItemID, strName, bt, this.iNCodeClassID);
                    if (this.TSCMNCodeImageEvent_ != null)
                    {
                        this.TSCMNCodeImageEvent_(this, args);
                    }
                    //直接默认关闭界面：
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Runs on a worker thread. The database lookup happens here, off the UI thread; only
        /// decoding and adding the image run inside Invoke, because the image list and the item
        /// belong to the UI thread.
        /// </summary>
        private void LoadImage(object lvw)
        {
            ListViewItem item = lvw as ListViewItem;
            DataRow dr = item.Tag as DataRow;
            int iRowIndex = Convert.ToInt32(dr["RowIndex"]);
            long id = Convert.ToInt64(dr["NCodeItemID"]);
            string strName = dr["NCodeName"].ToString().TrimEnd(new char[0]);
            string strImage = this.GetAccessoryDataFromID(id);
            //加载为空报错问题处理：
            if (strImage != null && strImage != "")
            {
                // Count - 1 is read in the same UI-thread call as the Add, so it is this image's
                // index even when several loaders finish close together.
                this.listView1.Invoke(new MethodInvoker(delegate()
                {
                    Image image = ZalveZa.UIControl.CommonFuntion.GetImageFromValue4DB(strImage);
                    this.imageList1.Images.Add(image);
                    //方便后面绑定双击对象进行操作：
                    item.ImageIndex = this.imageList1.Images.Count - 1;
                }));
                Application.DoEvents();
            }
            // The lock makes the increment atomic across the loader threads.
            lock (this)
            {
                this.iOrderAddImageIndex++;
            }
        }

        /// <summary>
        /// Builds the ID list for an IN clause by keeping only entries that parse as long and
        /// re-formatting them; for " 12, x,7" it yields "12,7", and null input is treated as empty.
        /// </summary>
        private DataTable GetAccessoryDataFromIDs(string strIDs)
        {
            List<string> lstIDs = new List<string>();
            foreach (string strID in (strIDs ?? "").Split(','))
            {
                long lID;
                if (long.TryParse(strID.Trim(), out lID))
                {
                    lstIDs.Add(lID.ToString());
                }
            }
            string strSafeIDs = string.Join(",", lstIDs.ToArray());
            string strFileName = "1";
            byte bBillType = 0;
            int iReturn = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strMessage = "";
            // Same filter as the single-ID lookup, widened to a set of bill IDs.
            DataView dvImage = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID in ( " + strSafeIDs + ") and AccessoryBillType =" + bBillType + " and AccessoryFileName = '" + strFileName + "'", ref iReturn, ref enError, ref strMessage);
            WinFunction.ParseDBReturn(iReturn, enError, strMessage);
            return dvImage.Table;
        }

        /// <summary>
        /// Looks up the accessory row for one ID with bill type 0 and file name "1", reports any
        /// server-side error through ParseDBReturn, and returns the first row's AccessoryContent as
        /// text, or null when no row matches.
        /// </summary>
        public string GetAccessoryDataFromID(long lItemNCodeID)
        {
            long lID = lItemNCodeID;
            string strFileName = "1";
            byte bBillType = 0;
            int iReturn = 0;
            enDataProxyError enError = default(enDataProxyError);
            string strMessage = "";
            DataView dvImage = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lID + " and AccessoryBillType =" + bBillType + " and AccessoryFileName = '" + strFileName + "'", ref iReturn, ref enError, ref strMessage);
            WinFunction.ParseDBReturn(iReturn, enError, strMessage);
            if (dvImage.Count == 0)
            {
                return null;
            }
            return dvImage[0]["AccessoryContent"].ToString();
        }

        /// <summary>
        /// Same as a double-click: raise the event for the selected item, then close; nothing
        /// happens when no item is selected.
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listView1.SelectedItems.Count > 0)
                {
                    ListViewItem lvw = this.listView1.SelectedItems[0];
                    DataRow dr = lvw.Tag as DataRow;
                    string strName = lvw.SubItems[0].Text;
                    long lItemID = Convert.ToInt64(dr["NCodeItemID"]);
                    int iImageIndex = lvw.ImageIndex;
                    Image bt = this.imageList1.Images[iImageIndex];
                    TSCMNCodeImageArgs args = new TSCMNCodeImageArgs(lItemID, strName, bt, this.iNCodeClassID);
                    if (this.TSCMNCodeImageEvent_ != null)
                    {
                        this.TSCMNCodeImageEvent_(this, args);
                    }
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Opens the add-new dialog for this class modally, then rebuilds the list so a newly added
        /// code appears.
        /// </summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                RequestPage.ShowDialogPage(new ZalveZa.UIBase_Perm.Controls.BDAddNewNCode(this.iNCodeClassID, 0L, 0));
                this.ShowImage();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Disposing components also disposes the image lists and the timer that were created with
        /// it as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
            	this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnReturn = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnAddNew = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnEdit,
            this.btnReturn,
            this.btnAddNew});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(871, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::ZalveZa.Properties.Resources.bt();
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(33, 32);
            this.btnEdit.Text = "";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Image = global::ZalveZa.Properties.Resources.bu();
            this.btnReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 32);
            this.btnReturn.Text = "";
            this.btnReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::ZalveZa.Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(0, 35);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(871, 510);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Image = global::ZalveZa.Properties.Resources.btnOpenAdd;
            this.btnAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(33, 32);
            this.btnAddNew.Text = "";
            this.btnAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 23);
            // 
            // CMNCodeImg_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMNCodeImg_q";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(871, 545);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}

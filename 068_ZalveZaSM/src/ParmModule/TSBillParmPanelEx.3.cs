/*
 * Lays out the parameter panel and builds its editors from page parameters. BeginInitEditor picks
 * a source id from mPageParam, fetches a view into trm, leaves edit mode if it is active, wipes
 * the editor area through ClearAllControls, then passes the view to OnShowDataByView. The editor
 * dictionary trn is recreated there, and ParmEditorCollection copies it out; tsv holds the value
 * tables exposed by ParmValueList. Most property setters toggle or move the link labels created in
 * InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using ZalveZa.UIControl;
using ZalveZa.WP;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region /* 组件初始化 */

        /// <summary>
        /// 组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.tsd = new System.Windows.Forms.Timer(this.tsy);
            this.tse = new System.Windows.Forms.GroupBox();
            this.tso = new System.Windows.Forms.Panel();
            this.tsp = new ZalveZa.SM.Controls.TSAutoParam();
            this.tsm = new ZalveZa.UIControl.TSAutoPanel();
            this.tsc = new System.Windows.Forms.Panel();
            this.tsn = new System.Windows.Forms.LinkLabel();
            this.tsi = new System.Windows.Forms.LinkLabel();
            this.tsj = new System.Windows.Forms.LinkLabel();
            this.tsk = new System.Windows.Forms.LinkLabel();
            this.tsq = new System.Windows.Forms.Label();
            this.tsf = new System.Windows.Forms.LinkLabel();
            this.tsg = new System.Windows.Forms.LinkLabel();
            this.tsh = new System.Windows.Forms.LinkLabel();
            this.tsr = new System.Windows.Forms.LinkLabel();
            this.tsl = new System.Windows.Forms.LinkLabel();
            this.tse.SuspendLayout();
            this.tso.SuspendLayout();
            this.tsm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.tse.Controls.Add(this.tso);
            this.tse.Controls.Add(this.tsm);
            this.tse.Controls.Add(this.tsn);
            this.tse.Controls.Add(this.tsi);
            this.tse.Controls.Add(this.tsj);
            this.tse.Controls.Add(this.tsk);
            this.tse.Controls.Add(this.tsq);
            this.tse.Controls.Add(this.tsr);
            this.tse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tse.Location = new System.Drawing.Point(0, 0);
            this.tse.Name = "groupBox1";
            this.tse.Size = new System.Drawing.Size(752, 365);
            this.tse.TabIndex = 2;
            this.tse.TabStop = false;
            this.tse.Text = "groupBox1";
            // 
            // pnlBom
            // 
            this.tso.Controls.Add(this.tsp);
            this.tso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tso.Location = new System.Drawing.Point(3, 326);
            this.tso.Name = "pnlBom";
            this.tso.Size = new System.Drawing.Size(746, 36);
            this.tso.TabIndex = 4;
            // 
            // tsAutoParam
            // 
            this.tsp.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsp.Location = new System.Drawing.Point(0, 0);
            this.tsp.Name = "tsAutoParam";
            this.tsp.Size = new System.Drawing.Size(100, 36);
            this.tsp.TabIndex = 0;
            // 
            // pnlMove
            // 
            this.tsm.AutoScroll = true;
            this.tsm.Controls.Add(this.tsc);
            this.tsm.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsm.Location = new System.Drawing.Point(3, 17);
            this.tsm.Name = "pnlMove";
            this.tsm.Size = new System.Drawing.Size(746, 309);
            this.tsm.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.tsc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsc.Location = new System.Drawing.Point(0, 308);
            this.tsc.Name = "pnlBottom";
            this.tsc.Size = new System.Drawing.Size(746, 1);
            this.tsc.TabIndex = 1;
            // 
            // lkCancelEdit
            // 
            this.tsn.AutoSize = true;
            this.tsn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsn.Location = new System.Drawing.Point(80, 0);
            this.tsn.Name = "lkCancelEdit";
            this.tsn.Size = new System.Drawing.Size(53, 12);
            this.tsn.TabIndex = 3;
            this.tsn.TabStop = true;
            this.tsn.Text = "lklCancelEdit";
            // 
            // lklPrice
            // 
            this.tsq.AutoSize = true;
            this.tsq.Location = new System.Drawing.Point(680, 0);
            this.tsq.Name = "lklPrice";
            this.tsq.Size = new System.Drawing.Size(119, 12);
            this.tsq.TabIndex = 0;
            this.tsq.Text = "lklPrice";
            // 
            // lkChangeToEdit
            // 
            this.tsf.AutoSize = true;
            this.tsf.LinkColor = System.Drawing.Color.Black;
            this.tsf.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsf.Location = new System.Drawing.Point(50, 0);
            this.tsf.Name = "lkChangeToEdit";
            this.tsf.Size = new System.Drawing.Size(89, 12);
            this.tsf.TabIndex = 0;
            this.tsf.TabStop = true;
            this.tsf.Text = "lkChangeToEdit";
            // 
            // lkBatchEditParmFormula
            // 
            this.tsi.AutoSize = true;
            this.tsi.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsi.Location = new System.Drawing.Point(580, 0);
            this.tsi.Name = "lkBatchEditParmFormula";
            this.tsi.Size = new System.Drawing.Size(53, 12);
            this.tsi.TabIndex = 0;
            this.tsi.TabStop = true;
            this.tsi.Text = "批量改公式";
            // 
            // lkBatchEditParmPosition
            // 
            this.tsj.AutoSize = true;
            this.tsj.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsj.Location = new System.Drawing.Point(500, 0);
            this.tsj.Name = "lkBatchEditParmPosition";
            this.tsj.Size = new System.Drawing.Size(53, 12);
            this.tsj.TabIndex = 0;
            this.tsj.TabStop = true;
            this.tsj.Text = "批量改位置";
            // 
            // lkBatchResetBillParm
            // 
            this.tsk.AutoSize = true;
            this.tsk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsk.Location = new System.Drawing.Point(660, 0);
            this.tsk.Name = "lkBatchResetBillParm";
            this.tsk.Size = new System.Drawing.Size(53, 12);
            this.tsk.TabIndex = 0;
            this.tsk.TabStop = true;
            this.tsk.Text = "批量重置";
            // 
            // lkChangeToCommon
            // 
            this.tsg.AutoSize = true;
            this.tsg.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsg.Location = new System.Drawing.Point(20, 0);
            this.tsg.Name = "lkChangeToCommon";
            this.tsg.Size = new System.Drawing.Size(89, 12);
            this.tsg.TabIndex = 1;
            this.tsg.TabStop = true;
            this.tsg.Text = "lkChangeToCommon";
            // 
            // lkSaveEdit
            // 
            this.tsh.AutoSize = true;
            this.tsh.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsh.Location = new System.Drawing.Point(150, 0);
            this.tsh.Name = "lkSaveEdit";
            this.tsh.Size = new System.Drawing.Size(53, 12);
            this.tsh.TabIndex = 2;
            this.tsh.TabStop = true;
            this.tsh.Text = "lkSaveEdit";
            // 
            // lklParmValueLimit
            // 
            this.tsr.AutoSize = true;
            this.tsr.Location = new System.Drawing.Point(550, 0);
            this.tsr.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsr.Name = "lklParmValueLimit";
            this.tsr.Size = new System.Drawing.Size(100, 23);
            this.tsr.TabIndex = 0;
            this.tsr.TabStop = true;
            this.tsr.Text = "lklParmValueLimit";
            // 
            // lkSetNetOrderForbiddenParm
            // 
            this.tsl.AutoSize = true;
            this.tsl.Location = new System.Drawing.Point(170, 0);
            this.tsl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.tsl.Name = "lkSetNetOrderForbiddenParm";
            this.tsl.Size = new System.Drawing.Size(100, 23);
            this.tsl.TabIndex = 0;
            this.tsl.TabStop = true;
            this.tsl.Visible = false;
            this.tsl.Text = "批量账页不允许";
            // 
            // TSBillParmPanelEx
            // 
            this.Controls.Add(this.tsg);
            this.Controls.Add(this.tsf);
            this.Controls.Add(this.tsl);
            this.Controls.Add(this.tsh);
            this.Controls.Add(this.tse);
            this.Size = new System.Drawing.Size(752, 365);
            this.tse.ResumeLayout(false);
            this.tse.PerformLayout();
            this.tso.ResumeLayout(false);
            this.tsm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region /* 方法 */

        /// <summary>
        /// 数据初始化
        /// </summary>
        public void BeginInitEditor()
        {
            long billID;
            long industryID;

            // trn is recreated before any early return, so a missing or zero id still leaves
            // ParmEditorCollection returning an empty list.
            trn = new Dictionary<string, ITSEditor>();

            // BOMDoorHeaderID is checked first, so when both keys are present the bill view is
            // loaded and the group id is ignored; Convert.ToInt64 throws on a non-numeric value.
            if (mPageParam.ContainsKey("BOMDoorHeaderID"))
            {
                billID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);

                // A zero id returns before ClearAllControls, so the controls already in tsm stay
                // on screen.
                if (billID == 0)
                {
                    return;
                }

                trm = GetBillParmView(billID);
            }
            else if (mPageParam.ContainsKey("DoorParmGroupHeaderID"))
            {
                industryID = Convert.ToInt64(mPageParam["DoorParmGroupHeaderID"]);

                if (industryID == 0)
                {
                    return;
                }

                trm = GetIndustryParmView(industryID);
            }
            else
            {
                return;
            }

            // Edit mode is left before the editor area is cleared and rebuilt.
            if (trq == EditorMode.Edit)
            {
                PerformChangeToCommonClick();
            }

            ClearAllControls();

            OnShowDataByView(trm);
        }

        /// <summary>
        /// 清除所有的编辑器
        /// </summary>
        public void ClearAllControls()
        {
            if (trn != null)
            {
                trn.Clear();
            }

            // tsv is replaced with a new dictionary rather than emptied, so a dictionary fetched
            // earlier through ParmValueList keeps its old tables.
            if (tsv.Count > 0)
            {
                tsv = new Dictionary<int, DataTable>();
            }

            if (mMPFitting != null)
            {
                mMPFitting.Dispose();
            }

            // Removing the controls from tsm does not dispose them.
            tsm.Controls.Clear();
        }

        #endregion

        #region /* 属性 */

        /// <summary>
        /// 得到界面上的各种编辑器
        /// </summary>
        public List<ITSEditor> ParmEditorCollection
        {
            get
            {
                List<ITSEditor> lstEditors = new List<ITSEditor>();
                // Each call builds a new list in the dictionary's enumeration order, so changing
                // the returned list does not change trn.
                foreach (KeyValuePair<string, ITSEditor> item in trn)
                {
                    lstEditors.Add(item.Value);
                }
                return lstEditors;
            }
        }

        /// <summary>
        /// 单位面积
        /// </summary>
        public string DoorPriceQtyFormula
        {
            get { return tss; }
            set { tss = value; }
        }

        /// <summary>
        /// 门扇询价方法
        /// </summary>
        public int DoorComputePriceMethod
        {
            get { return tst; }
            set { tst = value; }
        }

        /// <summary>
        /// 是否隐藏修改代码,
        /// </summary>
        public bool IsHideParmEditorCode
        {
            set { trj = value; }
        }

        /// <summary>
        /// 是否改变
        /// </summary>
        public bool IsChanged
        {
            get { return trt; }
        }

        /// <summary>
        /// 是否为只读模式
        /// </summary>
        public bool ReadOnly
        {
            set { trr = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable
        {
            set
            {
                tsf.Enabled = value;
                tsh.Enabled = value;
                tsg.Enabled = value;
                tsl.Enabled = value;
            }
        }

        /// <summary>
        /// GroupBox的标题
        /// </summary>
        public string TSGroupBoxText
        {
            set
            {
                // An empty title only clears the text and leaves the links where they are.
                if (value == "")
                {
                    tse.Text = "";
                    return;
                }

                tse.Text = value;
                // Each non-empty assignment moves every link 400 pixels further right, and the
                // shifts add up: tsn starts at X=80, moves to 480 on the first set and to 880 on a
                // second.
                tsn.Location = new Point(tsn.Location.X + 400, tsn.Location.Y);
                tsi.Location = new Point(tsi.Location.X + 400, tsi.Location.Y);
                tsj.Location = new Point(tsj.Location.X + 400, tsj.Location.Y);
                tsk.Location = new Point(tsk.Location.X + 400, tsk.Location.Y);
                tsg.Location = new Point(tsg.Location.X + 400, tsg.Location.Y);
                tsf.Location = new Point(tsf.Location.X + 400, tsf.Location.Y);
                tsh.Location = new Point(tsh.Location.X + 400, tsh.Location.Y);
                tsl.Location = new Point(tsl.Location.X + 400, tsl.Location.Y);
            }
        }

        /// <summary>
        /// 是否可切换到编辑模式
        /// </summary>
        public bool CanChangeToEditMode
        {
            // This writes only tsf, which IsEnable also writes, so whichever setter runs last
            // decides whether tsf is enabled.
            set { tsf.Enabled = value; }
        }

        /// <summary>
        /// 变量值列表
        /// </summary>
        public Dictionary<int, DataTable> ParmValueList
        {
            get { return tsv; }
        }

        /// <summary>
        /// 是否是外方发票明细钩稽界面调用
        /// </summary>
        public bool IsWPInvoiceDetail
        {
            get
            {
                return tsu;
            }
            set
            {
                tsu = true;  //只能设成true,由于控件的创建显示先于数据集的加载，所以不能设置成false就算是普通方法调用也不会增加不必要的判断。
            }
        }

        #endregion

        #region /* 事件处理 */

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        #endregion
    }
}

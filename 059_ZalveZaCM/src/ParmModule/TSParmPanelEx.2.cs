using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using ZalveZa.CM;
using ZalveZa.CM.Controls;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.UIControl;
using ZalveZa.DsStruct.CM;
using ZalveZa.AppShop.AppUtils;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="PageParam"></param>
        public TSParmPanelEx(StringDict PageParam)
        {
            kjg();
            mShowCADBtnCount = 36;
            m_IgnorSetTag = new List<string>();
            mLastParmCode = "";
            mParmValueCache = new Dictionary<string, string>();
            kjb();
            InitializeComponent();

            #region 系统定价计算方式
            ZalveZa.AppConfig.Settings.GetConfigValue("SMWoodParmCalculate", ref mLoading);
            #endregion

            #region 系统账套类型
            ZalveZa.AppConfig.Settings.GetConfigValue("SysAccountType", ref mAddPriceTotal);
            #endregion

            mModifyStatus = ZalveZa.CM.ModifyBill.ModifyStatus.None;//不直接修改单据。
            mPageParam = PageParam;
            mCtrlList = new List<System.Windows.Forms.Control>();
            dicParmDelLikeUnitPrice = new Dictionary<string, ITSEditor>();
            dicParmDelLikePrice = new Dictionary<string, ITSEditor>();

            #region 单据状态的判断。

            mEditorMode = EditorMode.Common;//保存为“常规编辑”模式

            m_PageDumpName = BillStatus.CommonBill.ToString();

            if (((Dictionary<string, string>)mPageParam).ContainsKey("BillStatus"))
            {
                m_PageDumpName = ((Dictionary<string, string>)mPageParam)["BillStatus"];//单据的状态。
            }

            if (m_PageDumpName == BillStatus.Completed.ToString()//已完工
                || m_PageDumpName == BillStatus.InStock.ToString()//已出库
                || m_PageDumpName == BillStatus.OutStock.ToString()//已退货
                || m_PageDumpName == BillStatus.Planned.ToString())//已开工
            {
                ((Dictionary<string, string>)mPageParam)[""] = "";
            }

            if (((Dictionary<string, string>)mPageParam).ContainsKey("BillModifyStatus"))
            {
                mModifyStatus = BillModifyProvider.GetModifyStatus(((Dictionary<string, string>)mPageParam)["BillModifyStatus"]);
            }

            if (mModifyStatus != ZalveZa.CM.ModifyBill.ModifyStatus.None)
            {
                CanChangeToEditMode = false;
            }

            #endregion

            linkLabel2.Click += new EventHandler(kih);
            linkLabel1.Click += new EventHandler(kig);
            linkLabel4.LinkClicked += new LinkLabelLinkClickedEventHandler(kin);
            linkLabel3.LinkClicked += new LinkLabelLinkClickedEventHandler(kim);
            autoParam1.AddExistsParam += new TSAutoParam.AddExistsParamEventHandler(kiq);
            autoParam1.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(kip);
            panelMove1.RowCountChanged += new RowCountChangedHandle(kil);
            kjp(panelMove1, new EventHandler(kio));
            linkLabel5.Click += new EventHandler(kij);

            linkLabel2.Visible = false;
            linkLabel1.Visible = true;
            linkLabel3.Visible = false;
            linkLabel4.Visible = false;
            kjr(panel2, 0);
        }

        private void InitializeComponent()
        {
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panelMove1 = new TSPanelMove(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.autoParam1 = new ZalveZa.CM.Controls.TSAutoParam();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelMove1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParam
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panelMove1);
            this.groupBox1.Controls.Add(this.linkLabel4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.linkLabel5);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 365);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数";
            // 
            // pnlBom
            // 
            this.panel2.Controls.Add(this.autoParam1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 326);
            this.panel2.Name = "pnlBom";
            this.panel2.Size = new System.Drawing.Size(746, 36);
            this.panel2.TabIndex = 4;
            // 
            // lklParmValueLimit
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel5.Location = new System.Drawing.Point(550, 0);
            this.linkLabel5.Name = "lklParmValueLimit";
            this.linkLabel5.Size = new System.Drawing.Size(100, 23);
            this.linkLabel5.TabIndex = 0;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Visible = false;
            this.linkLabel5.Text = "选项取值范围";
            // 
            // lkSaveEdit
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel3.Location = new System.Drawing.Point(150, 0);
            this.linkLabel3.Name = "lkSaveEdit";
            this.linkLabel3.Size = new System.Drawing.Size(53, 12);
            this.linkLabel3.TabIndex = 2;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "保存";
            // 
            // lkChangeToEdit
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(50, 0);
            this.linkLabel1.Name = "lkChangeToEdit";
            this.linkLabel1.Size = new System.Drawing.Size(89, 12);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到工程编辑";
            // 
            // lkChangeToCommon
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel2.Location = new System.Drawing.Point(50, 0);
            this.linkLabel2.Name = "lkChangeToCommon";
            this.linkLabel2.Size = new System.Drawing.Size(89, 12);
            this.linkLabel2.TabIndex = 1;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "切换到常规编辑";
            // 
            // pnlMove
            // 
            kkd(this.panelMove1, true);
            this.panelMove1.Controls.Add(this.panel1);
            this.panelMove1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMove1.Location = new System.Drawing.Point(3, 17);
            kke(this.panelMove1, 4);
            this.panelMove1.Name = "pnlMove";
            this.panelMove1.Size = new System.Drawing.Size(746, 309);
            this.panelMove1.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 308);
            this.panel1.Name = "pnlBottom";
            this.panel1.Size = new System.Drawing.Size(746, 1);
            this.panel1.TabIndex = 1;
            // 
            // tsAutoParam
            // 
            this.autoParam1.Dock = System.Windows.Forms.DockStyle.Left;
            this.autoParam1.Location = new System.Drawing.Point(0, 0);
            this.autoParam1.Name = "tsAutoParam";
            this.autoParam1.Size = new System.Drawing.Size(100, 36);
            this.autoParam1.TabIndex = 0;
            // 
            // lklPrice
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(680, 0);
            this.label1.Name = "lklPrice";
            this.label1.Size = new System.Drawing.Size(119, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "标准单价";
            this.label1.Visible = false;
            // 
            // lkCancelEdit
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel4.Location = new System.Drawing.Point(209, 0);
            this.linkLabel4.Name = "lkCancelEdit";
            this.linkLabel4.Size = new System.Drawing.Size(53, 12);
            this.linkLabel4.TabIndex = 3;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "取消";
            // 
            // TSParmPanelEx
            // 
            this.ClientSize = new System.Drawing.Size(752, 365);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.groupBox1);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelMove1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 初始化编辑控件，包括：编码编辑器、参数编辑器、选型编辑器。
        /// </summary>
        public void BeginInitEditor()
        {
            mParmDict = new Dictionary<string, ITSEditor>();

            Int64 HeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

            if (HeaderID == 0)
            {
                return;
            }

            mPageDataView = khn(HeaderID);

            if (mEditorMode == EditorMode.Edit)
            {
                kii();
            }

            ClearAllControls();

            khr(mPageDataView);
        }

        private void FL_CreateCode(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清空编辑器集合及参数容器。
        /// </summary>
        public void ClearAllControls()
        {
            if (mParmDict != null)
            {
                mParmDict.Clear();
            }

            kks(panelMove1);
        }

        #region 公共的方法及属性。

        /// <summary>
        /// 门的定价数量公式。
        /// </summary>
        public string DoorPriceQtyFormula
        {
            get
            {
                return mLastParmCode;
            }
            set
            {
                mLastParmCode = value;
            }
        }

        /// <summary>
        /// 门的定价方式
        /// </summary>
        public int DoorComputePriceMethod
        {
            get
            {
                return mLastParmIndex;
            }
            set
            {
                mLastParmIndex = value;
            }
        }



        /// <summary>
        /// 是否隐藏编码编辑器。
        /// </summary>
        public bool IsHideParmEditorCode
        {
            set
            {
                mInitialized = value;
            }
        }

        /// <summary>
        /// 是否改变了值。
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return mIsShowManual;
            }
        }
        
        /// <summary>
        /// 参数是否只读。
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                mEditorValuesChanged = value;
            }
        }

        #endregion

        #region 公共的方法及属性。


        /// <summary>
        /// 参数界面按钮是否允许单击；
        /// </summary>
        public bool IsEnable
        {
            set
            {
                linkLabel1.Enabled = value;
                linkLabel3.Enabled = value;
                linkLabel2.Enabled = value;
            }
        }

        /// <summary>
        /// 设置该界面的标题，内容为“参数”；
        /// </summary>
        public string TSGroupBoxText
        {
            set
            {
                if (value == "")
                {
                    groupBox1.Text = "";
                }
                else
                {
                    groupBox1.Text = value;

                    linkLabel4.Location = new System.Drawing.Point(linkLabel4.Location.X + 400, linkLabel4.Location.Y);

                    linkLabel2.Location = new System.Drawing.Point(linkLabel2.Location.X + 400, linkLabel2.Location.Y);
                    
                    linkLabel1.Location = new System.Drawing.Point(linkLabel1.Location.X + 400, linkLabel1.Location.Y);
                    
                    linkLabel3.Location = new System.Drawing.Point(linkLabel3.Location.X + 400, linkLabel3.Location.Y);
                }
            }
        }

        /// <summary>
        /// 根据标志位，判断是否可以进入编辑状态。
        /// </summary>
        public bool CanChangeToEditMode
        {
            set
            {
                linkLabel1.Enabled = value;
            }
        }

        #endregion
    }
}

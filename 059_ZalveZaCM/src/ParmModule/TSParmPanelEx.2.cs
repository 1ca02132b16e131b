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
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private Dictionary<string, ITSEditor> kgh;
        private List<System.Windows.Forms.Control> kgj;
        private List<string> kgp;
        private Dictionary<string, ITSEditor> kgr;
        private Dictionary<string, ITSEditor> kgs;
        private System.Windows.Forms.Panel kgt;
        private System.Windows.Forms.Timer kgu;
        private System.Windows.Forms.GroupBox kgv;
        private System.Windows.Forms.LinkLabel kgw;
        private System.Windows.Forms.LinkLabel kgx;
        private System.Windows.Forms.LinkLabel kgy;
        private TSPanelMove kgz;
        private System.Windows.Forms.LinkLabel kha;
        private System.Windows.Forms.Panel khb;
        private ZalveZa.CM.Controls.TSAutoParam khc;
        private System.Windows.Forms.Label khd;
        private System.Windows.Forms.LinkLabel khe;
        private Dictionary<string, string> khh;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="PageParam"></param>
        public TSParmPanelEx(StringDict PageParam)
        {
            kjg();
            kgm = 36;
            kgp = new List<string>();
            khf = "";
            khh = new Dictionary<string, string>();
            kjb();
            InitializeComponent();

            #region 系统定价计算方式
            ZalveZa.AppConfig.Settings.GetConfigValue("SMWoodParmCalculate", ref kge);
            #endregion

            #region 系统账套类型
            ZalveZa.AppConfig.Settings.GetConfigValue("SysAccountType", ref kgq);
            #endregion

            kgo = ZalveZa.CM.ModifyBill.ModifyStatus.None;//不直接修改单据。
            mPageParam = PageParam;
            kgj = new List<System.Windows.Forms.Control>();
            kgr = new Dictionary<string, ITSEditor>();
            kgs = new Dictionary<string, ITSEditor>();

            #region 单据状态的判断。

            kgk = EditorMode.Common;//保存为“常规编辑”模式

            kgf = BillStatus.CommonBill.ToString();

            if (((Dictionary<string, string>)mPageParam).ContainsKey("BillStatus"))
            {
                kgf = ((Dictionary<string, string>)mPageParam)["BillStatus"];//单据的状态。
            }

            if (kgf == BillStatus.Completed.ToString()//已完工
                || kgf == BillStatus.InStock.ToString()//已出库
                || kgf == BillStatus.OutStock.ToString()//已退货
                || kgf == BillStatus.Planned.ToString())//已开工
            {
                ((Dictionary<string, string>)mPageParam)[""] = "";
            }

            if (((Dictionary<string, string>)mPageParam).ContainsKey("BillModifyStatus"))
            {
                kgo = BillModifyProvider.GetModifyStatus(((Dictionary<string, string>)mPageParam)["BillModifyStatus"]);
            }

            if (kgo != ZalveZa.CM.ModifyBill.ModifyStatus.None)
            {
                CanChangeToEditMode = false;
            }

            #endregion

            kgx.Click += new EventHandler(kih);
            kgw.Click += new EventHandler(kig);
            kha.LinkClicked += new LinkLabelLinkClickedEventHandler(kin);
            kgy.LinkClicked += new LinkLabelLinkClickedEventHandler(kim);
            khc.AddExistsParam += new TSAutoParam.AddExistsParamEventHandler(kiq);
            khc.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(kip);
            kgz.RowCountChanged += new RowCountChangedHandle(kil);
            kjp(kgz, new EventHandler(kio));
            khe.Click += new EventHandler(kij);

            kgx.Visible = false;
            kgw.Visible = true;
            kgy.Visible = false;
            kha.Visible = false;
            kjr(khb, 0);
        }

        private void InitializeComponent()
        {
            this.kgu = new System.Windows.Forms.Timer(this.khj);
            this.kgv = new System.Windows.Forms.GroupBox();
            this.khb = new System.Windows.Forms.Panel();
            this.khe = new System.Windows.Forms.LinkLabel();
            this.kgy = new System.Windows.Forms.LinkLabel();
            this.kgw = new System.Windows.Forms.LinkLabel();
            this.kgx = new System.Windows.Forms.LinkLabel();
            this.kgz = new TSPanelMove(this.khj);
            this.kgt = new System.Windows.Forms.Panel();
            this.khc = new ZalveZa.CM.Controls.TSAutoParam();
            this.khd = new System.Windows.Forms.Label();
            this.kha = new System.Windows.Forms.LinkLabel();
            this.kgv.SuspendLayout();
            this.khb.SuspendLayout();
            this.kgz.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParam
            // 
            this.kgv.Controls.Add(this.khb);
            this.kgv.Controls.Add(this.kgz);
            this.kgv.Controls.Add(this.kha);
            this.kgv.Controls.Add(this.khd);
            this.kgv.Controls.Add(this.khe);
            this.kgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kgv.Location = new System.Drawing.Point(0, 0);
            this.kgv.Name = "groupBox1";
            this.kgv.Size = new System.Drawing.Size(752, 365);
            this.kgv.TabIndex = 2;
            this.kgv.TabStop = false;
            this.kgv.Text = "参数";
            // 
            // pnlBom
            // 
            this.khb.Controls.Add(this.khc);
            this.khb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.khb.Location = new System.Drawing.Point(3, 326);
            this.khb.Name = "pnlBom";
            this.khb.Size = new System.Drawing.Size(746, 36);
            this.khb.TabIndex = 4;
            // 
            // lklParmValueLimit
            // 
            this.khe.AutoSize = true;
            this.khe.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.khe.Location = new System.Drawing.Point(550, 0);
            this.khe.Name = "lklParmValueLimit";
            this.khe.Size = new System.Drawing.Size(100, 23);
            this.khe.TabIndex = 0;
            this.khe.TabStop = true;
            this.khe.Visible = false;
            this.khe.Text = "选项取值范围";
            // 
            // lkSaveEdit
            // 
            this.kgy.AutoSize = true;
            this.kgy.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.kgy.Location = new System.Drawing.Point(150, 0);
            this.kgy.Name = "lkSaveEdit";
            this.kgy.Size = new System.Drawing.Size(53, 12);
            this.kgy.TabIndex = 2;
            this.kgy.TabStop = true;
            this.kgy.Text = "保存";
            // 
            // lkChangeToEdit
            // 
            this.kgw.AutoSize = true;
            this.kgw.BackColor = System.Drawing.Color.Transparent;
            this.kgw.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.kgw.Location = new System.Drawing.Point(50, 0);
            this.kgw.Name = "lkChangeToEdit";
            this.kgw.Size = new System.Drawing.Size(89, 12);
            this.kgw.TabIndex = 0;
            this.kgw.TabStop = true;
            this.kgw.Text = "切换到工程编辑";
            // 
            // lkChangeToCommon
            // 
            this.kgx.AutoSize = true;
            this.kgx.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.kgx.Location = new System.Drawing.Point(50, 0);
            this.kgx.Name = "lkChangeToCommon";
            this.kgx.Size = new System.Drawing.Size(89, 12);
            this.kgx.TabIndex = 1;
            this.kgx.TabStop = true;
            this.kgx.Text = "切换到常规编辑";
            // 
            // pnlMove
            // 
            kkd(this.kgz, true);
            this.kgz.Controls.Add(this.kgt);
            this.kgz.Dock = System.Windows.Forms.DockStyle.Top;
            this.kgz.Location = new System.Drawing.Point(3, 17);
            kke(this.kgz, 4);
            this.kgz.Name = "pnlMove";
            this.kgz.Size = new System.Drawing.Size(746, 309);
            this.kgz.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.kgt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kgt.Location = new System.Drawing.Point(0, 308);
            this.kgt.Name = "pnlBottom";
            this.kgt.Size = new System.Drawing.Size(746, 1);
            this.kgt.TabIndex = 1;
            // 
            // tsAutoParam
            // 
            this.khc.Dock = System.Windows.Forms.DockStyle.Left;
            this.khc.Location = new System.Drawing.Point(0, 0);
            this.khc.Name = "tsAutoParam";
            this.khc.Size = new System.Drawing.Size(100, 36);
            this.khc.TabIndex = 0;
            // 
            // lklPrice
            // 
            this.khd.AutoSize = true;
            this.khd.Location = new System.Drawing.Point(680, 0);
            this.khd.Name = "lklPrice";
            this.khd.Size = new System.Drawing.Size(119, 12);
            this.khd.TabIndex = 0;
            this.khd.Text = "标准单价";
            this.khd.Visible = false;
            // 
            // lkCancelEdit
            // 
            this.kha.AutoSize = true;
            this.kha.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.kha.Location = new System.Drawing.Point(209, 0);
            this.kha.Name = "lkCancelEdit";
            this.kha.Size = new System.Drawing.Size(53, 12);
            this.kha.TabIndex = 3;
            this.kha.TabStop = true;
            this.kha.Text = "取消";
            // 
            // TSParmPanelEx
            // 
            this.ClientSize = new System.Drawing.Size(752, 365);
            this.Controls.Add(this.kgx);
            this.Controls.Add(this.kgw);
            this.Controls.Add(this.kgy);
            this.Controls.Add(this.kgv);
            this.kgv.ResumeLayout(false);
            this.kgv.PerformLayout();
            this.khb.ResumeLayout(false);
            this.kgz.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 初始化编辑控件，包括：编码编辑器、参数编辑器、选型编辑器。
        /// </summary>
        public void BeginInitEditor()
        {
            kgh = new Dictionary<string, ITSEditor>();

            Int64 HeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

            if (HeaderID == 0)
            {
                return;
            }

            kgg = khn(HeaderID);

            if (kgk == EditorMode.Edit)
            {
                kii();
            }

            ClearAllControls();

            khr(kgg);
        }

        private void FL_CreateCode(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清空编辑器集合及参数容器。
        /// </summary>
        public void ClearAllControls()
        {
            if (kgh != null)
            {
                kgh.Clear();
            }

            kks(kgz);
        }

        #region 公共的方法及属性。

        /// <summary>
        /// 门的定价数量公式。
        /// </summary>
        public string DoorPriceQtyFormula
        {
            get
            {
                return khf;
            }
            set
            {
                khf = value;
            }
        }

        /// <summary>
        /// 门的定价方式
        /// </summary>
        public int DoorComputePriceMethod
        {
            get
            {
                return khg;
            }
            set
            {
                khg = value;
            }
        }



        /// <summary>
        /// 是否隐藏编码编辑器。
        /// </summary>
        public bool IsHideParmEditorCode
        {
            set
            {
                kgd = value;
            }
        }

        /// <summary>
        /// 是否改变了值。
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return kgn;
            }
        }
        
        /// <summary>
        /// 参数是否只读。
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                kgl = value;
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
                kgw.Enabled = value;
                kgy.Enabled = value;
                kgx.Enabled = value;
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
                    kgv.Text = "";
                }
                else
                {
                    kgv.Text = value;

                    kha.Location = new System.Drawing.Point(kha.Location.X + 400, kha.Location.Y);

                    kgx.Location = new System.Drawing.Point(kgx.Location.X + 400, kgx.Location.Y);
                    
                    kgw.Location = new System.Drawing.Point(kgw.Location.X + 400, kgw.Location.Y);
                    
                    kgy.Location = new System.Drawing.Point(kgy.Location.X + 400, kgy.Location.Y);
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
                kgw.Enabled = value;
            }
        }

        #endregion
    }
}

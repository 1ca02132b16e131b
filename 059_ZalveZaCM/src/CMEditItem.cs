using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.CM.Controls;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.WP;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.NewFormulaModule;
using ZalveZa.WP.IArgs;
using ZalveZa.CM.ParmModule;

using ZalveZa.CM.Args;

namespace ZalveZa.CM
{
    /// <summary>
    /// 订单录入  -- 订单编辑界面
    /// </summary>
    public partial class CMEditItem : ZalveZa.UIBase.UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private ZalveZa.CM.Presentation.CMBOMDoorHeader_Edit mPresenter;
        public long mlItemNCodeID;
        private long mlBOMDoorHeaderID;
        private ZalveZa.CM.Controls.TSTabFormula mTabFormula;
        private ZalveZa.BaseType.StringDict mPageParms;
        private ZalveZa.CM.ParmModule.TSBillParmPanelEx TSBillParmPanelEx1;
        private long mlSelectedID;
        private string msSelectedCode;
        private int miEditMode;
        private System.Data.DataView mDataView;
        private long mlSourceID;
        private long mlTargetID;
        private System.Collections.Generic.List<string> mLiPKeyValueSeq;
        private ZalveZa.WP.SplitterExt SplitterExtFormula;
        private ZalveZa.UIControl.TSAutoPanel TSAutoPanelFormula;
        private ZalveZa.UIControl.TSMovePanel TSMovePanelNewFormulaModule;
        private System.Windows.Forms.Button TSButton_ShowFormulaModule;
        private ZalveZa.WP.Controls.NewFormulaModule.FormulaParm mFormulaParm;
        private ZalveZa.WP.Controls.NewFormulaModule.NewFormulaModuleMain mNewFormulaModuleMain;
        private bool mbReadOnly;
        private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Timer timerAddParmPanel;
        private ZalveZa.Controls.ERPToolStrip ERPToolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton1;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton_EPSM_AddCabinetToOrder;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton2;
        private System.Windows.Forms.Panel panel1;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton3;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton4;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton5;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton6;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton_AddSeries;
        private System.Windows.Forms.Panel panelBillParm;
        private ZalveZa.UIControl.TSPicture tsPicture1;
        private System.Windows.Forms.Panel panel3;
        private ZalveZa.CM.Controls.AutoPanel autoPanelFields;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private ZalveZa.Controls.TSEditor tsEditor1;
        private ZalveZa.Controls.TSEditor tsEditor2;
        private ZalveZa.Controls.TSEditor tsEditor3;
        private System.Windows.Forms.Label label1;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton7;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton8;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton9;
        private ZalveZa.Controls.ERPToolButtonPerm ERPToolButton10;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private ZalveZa.Controls.TSEditor TSEditorFormfactor_SuitCntIn;

        public event TSCMProductEventHandle OnEditProduct;
        public event TSCMProductEventHandle OnEditProductImage;

        public CMEditItem(StringDict pageParms)
        {
            InitializeComponent();
            this.InitStyle();
            this.InitTabFormula();
            this.Disposed += new EventHandler(this.CMEditItem_Disposed);

            this.timerLoad = new System.Windows.Forms.Timer();
            this.timerLoad.Interval = 100;
            this.timerLoad.Tick += new EventHandler(this.timerLoad_Tick);
            this.timerAddParmPanel = new System.Windows.Forms.Timer();
            this.timerAddParmPanel.Interval = 100;
            this.timerAddParmPanel.Tick += new EventHandler(this.timerAddParmPanel_Tick);
            this.InitParms();

            pageParms.Add("_PKeyValue", pageParms["BOMDoorHeaderID"]);
            this.mPresenter = new ZalveZa.CM.Presentation.CMBOMDoorHeader_Edit(pageParms, this.Controls);
            this.mPresenter.OnOpenField += new ZalveZa.Presentation.UIOpenFieldEventHandler(this.Presenter_OnOpenField);
            this.mPresenter.OnOpenButton += new ZalveZa.Presentation.UIOpenButtonEventHandler(this.Presenter_OnOpenButton);
            this.mPresenter.AutoLoad = false;
            this.mPresenter.Init();

            this.mPageParms = pageParms;
            this.mlItemNCodeID = Convert.ToInt64(this.mPageParms["ItemNCodeID"]);
            this.mlBOMDoorHeaderID = Convert.ToInt64(this.mPageParms["BOMDoorHeaderID"]);
            this.InitItemInfo();
            this.InitToolButtons();

            new PerformVerifyPermission(this.ERPToolStrip1, 10016);
            this.Location = new System.Drawing.Point(0, 0);
            this.ERPToolButton_EPSM_AddCabinetToOrder.Visible = false;
            pageParms.Add("", "");

            this.TSMovePanelNewFormulaModule = new TSMovePanel();
            this.TSMovePanelNewFormulaModule.TabIndex = 10;
            this.TSMovePanelNewFormulaModule.Text = "";
            this.Controls.Add(this.TSMovePanelNewFormulaModule);

            this.TSAutoPanelFormula = new TSAutoPanel();
            this.TSAutoPanelFormula.Dock = DockStyle.Right;
            this.TSAutoPanelFormula.Width = 390;

            this.SplitterExtFormula = new SplitterExt();
            this.SplitterExtFormula.Dock = DockStyle.Right;
            this.SplitterExtFormula.ControlToHide = this.TSAutoPanelFormula;
            this.SplitterExtFormula.BackColor = System.Drawing.Color.FromArgb(97, 166, 96);
            this.SplitterExtFormula.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold);
            this.SplitterExtFormula.ForeColor = System.Drawing.Color.White;
            this.SplitterExtFormula.Width = 9;

            this.TSButton_ShowFormulaModule = new Button();
            this.TSButton_ShowFormulaModule.Text = "";
            this.TSButton_ShowFormulaModule.FlatStyle = FlatStyle.Standard;
            this.TSAutoPanelFormula.Controls.Add(this.TSButton_ShowFormulaModule);
            this.TSButton_ShowFormulaModule.Dock = DockStyle.Top;

            this.mFormulaParm = new FormulaParm();
            this.TSAutoPanelFormula.Controls.Add(this.mFormulaParm);
            this.mFormulaParm.Dock = DockStyle.Fill;
            this.mFormulaParm.Show();
            this.mFormulaParm.OnDataGirdDoubleClick += new FormulaParmDataGirdDoubleClickHandle(this.FormulaParm_DataGirdDoubleClick);
            this.TSButton_ShowFormulaModule.Click += new EventHandler(this.TSButton_ShowFormulaModule_Click);
            this.TSMovePanelNewFormulaModule.OnClose += new EventHandler(this.TSMovePanelNewFormulaModule_Close);

            this.SuspendLayout();
            this.ResumeLayout(true);
            this.tsEditor1.Visible = false;
            this.InitEditors();

            this.TSBillParmPanelEx1 = new TSBillParmPanelEx(this.mPageParms);
            this.TSBillParmPanelEx1.Dock = DockStyle.Fill;
            this.TSBillParmPanelEx1.ReadOnly = this.miEditMode != 0;
            this.TSBillParmPanelEx1.InitPanel();

            this.Load += new EventHandler(this.CMEditItem_Load);
            this.SizeChanged += new EventHandler(this.CMEditItem_SizeChanged);
            this.ERPToolButton8.Click += new EventHandler(this.ERPToolButton8_Click);
            this.ERPToolButton9.Click += new EventHandler(this.ERPToolButton9_Click);
            this.ERPToolButton_AddSeries.Visible = CommonHelper.App_AllowAddSeries;

            this.mLiPKeyValueSeq = new List<string>();
            if (pageParms.ContainsKey("_PKeyValueSeq"))
            {
                string[] keyValues = pageParms["_PKeyValueSeq"].Split(new char[] { ',' });
                foreach (string keyValue in keyValues)
                {
                    this.mLiPKeyValueSeq.Add(keyValue);
                }
            }
            this.InitComplete();
        }

        /// <summary>
        /// 关闭该页面或者窗口
        /// </summary>
        public override void Close()
        {
            try
            {
                this.mTabFormula.SaveConfig();

                ZalveZa.UIBase.UIPageBase.FreeObject(this);
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ERPMessageBox.ShowErrorMessage(ex);
            }
        }

        /// <summary> 
        /// 样式发生变化
        /// </summary> 
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            System.Drawing.Color headPanelbackColor = ZalveZa.StyleResource.StyleHelper.HeadPanelBackColor;
            this.ERPToolStrip1.BackColor = headPanelbackColor;
            this.BackColor = headPanelbackColor;
        }

        private void CMEditItem_Disposed(object sender, EventArgs e)
        {
            if (this.mTabFormula != null)
            {
                this.mTabFormula.SaveConfig();
            }
        }

        #region 事件处理
        private void TSEditorFormfactor_SuitCntIn_EditValueChanged(object sender, EventArgs e)
        {
            this.ERPToolButton_EPSM_AddCabinetToOrder.Visible = (Convert.ToInt32(this.TSEditorFormfactor_SuitCntIn.EditValue) == 4);
        }

        /// <summary>
        /// 显示公式模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSButton_ShowFormulaModule_Click(object sender, EventArgs e)
        {
            try
            {
                this.SplitterExtFormula.Enabled = false;
                if (!this.mbReadOnly)
                {
                    this.mFormulaParm.ReadOnly = true;
                }
                this.ShowNewFormulaModule();
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ERPMessageBox.ShowErrorMessage(ex);
            }            
        }

        private void FormulaParm_DataGirdDoubleClick(object sender, FormulaParmDataGirdDoubleClickArgs e)
        {
            try
            {
                this.SplitterExtFormula.Enabled = false;
                if (!this.mbReadOnly)
                {
                    this.mFormulaParm.ReadOnly = true;
                }
                this.ShowNewFormulaModule();
                if (this.mNewFormulaModuleMain != null)
                {
                    this.mNewFormulaModuleMain.LocateFormula(e.FormulaID);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ERPMessageBox.ShowErrorMessage(ex);
            }
        }

        private void TSMovePanelNewFormulaModule_Close(object sender, EventArgs e)
        {
            try
            {
                if (this.mNewFormulaModuleMain.HasModified
                    && ZalveZa.UIBase.ERPMessageBox.ShowQuestionMessage("界面数据有改动，如果直接关闭则不会保存，是否确定关闭界面？") == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                this.SplitterExtFormula.Enabled = true;
                this.mFormulaParm.ReadOnly = this.mbReadOnly;
                this.TSMovePanelNewFormulaModule.Hide();
                this.mFormulaParm.RefreshData();
            }
            catch (Exception ex)
            {
                ZalveZa.UIBase.ERPMessageBox.ShowErrorMessage(ex);
            }
        }

        private void ShowNewFormulaModule()
        {
            if (this.mlBOMDoorHeaderID == 0)
            {
                ZalveZa.UIBase.ERPMessageBox.ShowInformationMessage("请先保存单头");
                return;
            }

            this.SplitterExtFormula.Enabled = false;
            if (this.mNewFormulaModuleMain == null)
            {
                this.mNewFormulaModuleMain = new NewFormulaModuleMain(this.mlBOMDoorHeaderID, 0);
                this.mNewFormulaModuleMain.ReadOnly = this.mbReadOnly;
                this.TSMovePanelNewFormulaModule.Controls.Add(this.mNewFormulaModuleMain);
                this.TSMovePanelNewFormulaModule.Text = "";
                this.mNewFormulaModuleMain.Location = new System.Drawing.Point(0, 0);
                this.mNewFormulaModuleMain.Show();
                this.TSMovePanelNewFormulaModule.Size = new System.Drawing.Size(this.mNewFormulaModuleMain.Width, this.mNewFormulaModuleMain.Height + 20);

                Rectangle workingArea = SystemInformation.WorkingArea;
                int screenWidth = workingArea.Width;
                int panelWidth = (int)(screenWidth * 0.6);
                this.TSMovePanelNewFormulaModule.Size = new System.Drawing.Size(panelWidth, (int)(SystemInformation.WorkingArea.Height * 0.4));
                System.Drawing.Point location = new System.Drawing.Point((screenWidth - panelWidth) / 2, (int)(SystemInformation.WorkingArea.Height * 0.08));
                this.TSMovePanelNewFormulaModule.Location = location;
                this.mNewFormulaModuleMain.Dock = DockStyle.Fill;
            }
            else if (this.mFormulaParm.HasModified)
            {
                this.mNewFormulaModuleMain.ReloadData();
            }
            this.TSMovePanelNewFormulaModule.Show();
        }

        private void Presenter_OnOpenField(object sender, ZalveZa.Presentation.UIOpenFieldEventArgs e)
        {
            e.Adapter = new ZalveZa.Adapter.AdapterFieldPanel(this.autoPanelFields);
        }

        private void Presenter_OnOpenButton(object sender, ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            e.Adapter = new ZalveZa.Adapter.AdapterButtonToolStrip(this.ERPToolStrip1);
        }

        private void timerAddParmPanel_Tick(object sender, EventArgs e)
        {
            this.timerAddParmPanel.Enabled = false;
            this.panelBillParm.Controls.Add(this.TSBillParmPanelEx1);
        }
        #endregion
    }
}

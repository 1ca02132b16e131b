/*
 * Lets the user pick a factory brand and series, then passes the choice back. Factory code, name
 * and series start from the page parameters. They change when the series selector moves or a list
 * row is checked. PreShowPage copies them to the parent page, and Close writes them into the page
 * arguments.
 */
using System;


using System.Collections.Generic;

using System.ComponentModel;


using System.Drawing;

using System.Linq;



using System.Windows.Forms;

using ZalveZa.UIBase;

using ZalveZa.UIControl;

using CYSAREX.VT.TableData;

using  ZENROVIO.WCF;

using  CYSAREX.TH.ContractData;

using  ZalveZa.BaseType;

using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP
{
    public partial class frmSearchFactorySeries : UIPageBase
    {
        private string factoryName;

        private string factoryCode;

        private string seriesCode;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it set text on the columns
        /// it creates.
        /// </summary>
        public frmSearchFactorySeries(StringDict pageParms) : base(pageParms)
        {
            this.InitializeComponent();
            base.Appearance.PageBackgoundImg = Resources.t_1_0;
            base.Appearance.BackColor = Color.FromArgb(206, 72, 72);
            base.Appearance.PageTitle = "厂家选择";
            base.Appearance.TitlePicture = Resources.logo16;
            base.CanCancel = false;
            this.olvColGroup.Text = "厂家品牌系列";
            this.olvColSeriesCode.Text = "厂家品牌系列";
            this.olvColFactoryCode.Text = "厂家品牌";
            this.olvColFactoryName.Text = "名称";
            this.factoryName = pageParms.GetValueOrEmpty("FactoryName");
            this.factoryCode = pageParms.GetValueOrEmpty("FactoryCode");
            this.seriesCode = pageParms.GetValueOrEmpty("SeriesCode");
        }

        private void olvDoorOpenMode_PromptReturn(object sender, PromptReturnArgs e)
        {
            base.PromptReturn(e.TSPromptRuturnParms);
        }

        private void cmManuSeq_SelectedIndexChg(object sender, EventArgs e)
        {
            // The series value is stored, the same value the lookup sends.
            this.seriesCode = this.cmManuSeq.EnumValue.ToString();
        }

        private void olvDoorOpenMode_CheckChanged(object sender, EventArgs e)
        {
            // The checked row's value in column 0 goes to the lookup, together with the table name
            // from the factory config and the current series value.
            string listViewEnumVar = StaticMethods.GetListViewEnumVar(this.olvDoorOpenMode, 0);
            List<DefaultFactory> defaultFactoryList = MyClient.CreateInstance().GetDefaultFactoryList(FRClient.CreateSecondInstance().SelectSuperMenu().FactoryConfig.BXFactory.DBTabName, this.cmManuSeq.EnumValue.ToString(), listViewEnumVar);
            // A null or empty result leaves the previous choice untouched.
            if (defaultFactoryList != null && defaultFactoryList.Count > 0)
            {
                string defFactoryCode = defaultFactoryList[0].DefFactoryCode;
                string defFactoryName = defaultFactoryList[0].DefFactoryName;
                // A result is adopted only when there is exactly one row and its code is
                // non-empty. Two rows, or one row with an empty code, fall through and clear the
                // code, the name and the text box.
                if (!defFactoryCode.IsNullOrEmpty() && defaultFactoryList.Count() == 1)
                {
                    this.factoryCode = defFactoryCode;
                    this.factoryName = defFactoryName;
                    this.txtFactory.Text = defFactoryName;
                    return;
                }
                this.factoryName = "";
                this.factoryCode = "";
                this.txtFactory.Text = "";
            }
        }

        public override void PreShowPage()
        {
            // The parent's last-used values take the current selection before the text box is
            // refreshed.
            this.parent.lastFactoryCode = this.factoryCode;
            this.parent.lastFactoryName = this.factoryName;
            this.parent.lastFactorySeries = this.seriesCode;
            this.txtFactory.Text = this.factoryName;
        }

        public override void Close()
        {
            // The results are stored before base.Close, so they are in the arguments when the page
            // closes.
            this.pageArgs.AddOrUpdateValue("POM_FactoryCode", this.factoryCode);
            this.pageArgs.AddOrUpdateValue("POM_FactoryName", this.factoryName);
            this.pageArgs.AddOrUpdateValue("POM_SeriesCode", this.seriesCode);
            base.Close();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The series code column has width 0, so it stays in the list but is not visible. Checking
        /// a row calls olvDoorOpenMode_CheckChanged through CheckedAction.
        /// </summary>
        private void InitializeComponent()
        {
            this.olvDoorOpenMode = new TSListView();
            this.olvColGroup = new OLVColumn2();
            this.olvColSeriesCode = new OLVColumn2();
            this.olvColFactoryCode = new OLVColumn2();
            this.olvColFactoryName = new OLVColumn2();
            ((ISupportInitialize)this.olvDoorOpenMode).BeginInit();
            this.ucLblPanel1.SuspendLayout();
            this.pnlWidth.SuspendLayout();
            base.SuspendLayout();
            this.olvDoorOpenMode.BackColor = Color.White;
            this.olvDoorOpenMode.Columns.AddRange(new ColumnHeader[]{
            this.olvColGroup,
            this.olvColSeriesCode,
            this.olvColFactoryCode,
            this.olvColFactoryName});
            this.olvDoorOpenMode.DataContractName = "OptionDataInfo";
            this.olvDoorOpenMode.DisableEmbossXP = false;
            this.olvDoorOpenMode.Dock = DockStyle.Bottom;
            this.olvDoorOpenMode.FastScrollBar = false;
            this.olvDoorOpenMode.FieldName = "";
            this.olvDoorOpenMode.FullRowSelect = true;
            this.olvDoorOpenMode.GridLines = true;
            this.olvDoorOpenMode.HideSelection = false;
            this.olvDoorOpenMode.IsCheckChgEvetn = true;
            this.olvDoorOpenMode.IsFilterPrompt = false;
            this.olvDoorOpenMode.LabelEdit = false;
            this.olvDoorOpenMode.LockHotItem = true;
            this.olvDoorOpenMode.Location = new Point(0, 86);
            this.olvDoorOpenMode.Name = "olvDoorOpenMode";
            this.olvDoorOpenMode.OldestDataReceive = new DateTime(2009, 11, 17, 9, 3, 51, 234);
            this.olvDoorOpenMode.OwnerDraw = true;
            this.olvDoorOpenMode.PrevMenuString = "MyData";
            this.olvDoorOpenMode.PromptDataReference = null;
            this.olvDoorOpenMode.PromptReturnOldString = false;
            this.olvDoorOpenMode.RecordVersion = -1;
            this.olvDoorOpenMode.SearchColIndex = 0;
            this.olvDoorOpenMode.ShowKeySearchText = true;
            this.olvDoorOpenMode.ShowMorePrompt = true;
            this.olvDoorOpenMode.ShowPromptQueryBtn = true;
            this.olvDoorOpenMode.ShowPromptRefreshBtn = true;
            this.olvDoorOpenMode.Size = new Size(276, 625);
            this.olvDoorOpenMode.TabIndex = 105;
            this.olvDoorOpenMode.TSTextBoxMode = enTSTextBoxMode.NormalMode;
            this.olvDoorOpenMode.TSTextBoxText = "";
            this.olvDoorOpenMode.TSTextBoxType = enTSTextBoxMemberType.String;
            this.olvDoorOpenMode.UseCompatibleStateImageBehavior = false;
            this.olvDoorOpenMode.UseFilter = true;
            this.olvDoorOpenMode.UseKeySearch = false;
            this.olvDoorOpenMode.View = View.Details;
            this.olvDoorOpenMode.VirtualMode = true;
            this.olvDoorOpenMode.CheckedAction = new TSListView.CheckedActionDelegate(this.olvDoorOpenMode_CheckChanged);
            this.olvDoorOpenMode.PromptReturn += new PromptReturnHandler(this.olvDoorOpenMode_PromptReturn);
            this.olvColGroup.Text = "";
            this.olvColGroup.Width = 100;
            this.olvColSeriesCode.DisplayIndex = 3;
            this.olvColSeriesCode.Text = "";
            this.olvColSeriesCode.Width = 0;
            this.olvColFactoryCode.DisplayIndex = 1;
            this.olvColFactoryCode.Text = "";
            this.olvColFactoryCode.Width = 70;
            this.olvColFactoryName.DisplayIndex = 2;
            this.olvColFactoryName.Text = "";
            this.olvColFactoryName.Width = 90;
            this.ucLblPanel1.Controls.Add(this.olvDoorOpenMode);
            this.ucLblPanel1.Location = new Point(3, 287);
            this.ucLblPanel1.Name = "ucLblPanel1";
            this.ucLblPanel1.QueryButtonPanelVisible = true;
            this.ucLblPanel1.Size = new Size(276, 711);
            this.ucLblPanel1.TabIndex = 70;
            this.pnlWidth.Controls.Add(this.ucLblPanel1);
            base.Data = null;
            this.Name = "frmWPO_TSSC";
            this.PostDataFlag = true;
            this.QueryDataFlag = true;
            this.Size = new Size(536, 1157);
            ((ISupportInitialize)this.olvDoorOpenMode).EndInit();
            this.ucLblPanel1.ResumeLayout(false);
            this.pnlWidth.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

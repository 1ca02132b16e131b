/*
 * Sets up an editing page keyed by the BOMDoorHeaderID and ItemNCodeID page parameters. The
 * constructor parses those IDs, loads a data view filtered on the header ID, builds the designer
 * controls, applies toolbar permissions and docks a parameter panel into pnlParm. The same
 * parameter dictionary is kept in mtParms and passed to that panel. On Load the page clicks a
 * toolbar button, may pre-fill an editor from popup input, sets captions and editor state, then
 * refreshes the panel. Style changes recolor the toolbar and form with the tab color.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.SM.Controls;
using System.Drawing;

namespace ZalveZa.SM
{
    /// <summary>
    /// 编辑器窗口对应部件
    /// </summary>
    public partial class frmEditBorderItem : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Parsed from the ItemNCodeID page parameter in the constructor.
        /// </summary>
        public long mlItemNCodeID = 0;

        private long mlBorderHeaderID;
        private TSTabFormula tsTabFormula1;
        private ZalveZa.BaseType.StringDict mtParms;
        private long mlNCodeID;        
        private string msCurrentNCode;
        private int mnOperType;
        private DataView mViewMatlCode;
        private long _BOMDoorHeaderID;
        /// <summary>
        /// Filled from the comma-separated "_PKeyValueSeq" parameter; it stays empty when that key
        /// is absent.
        /// </summary>
        private List<string> mlstKeyFields;

        private ZalveZa.SM.ParmModule.TSBillParmPanelEx parmPanel;
        private System.ComponentModel.IContainer components;
        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private Panel pnlTop;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm1;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm2;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm3;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm4;
        private ZalveZa.Controls.AutoSizePanel autoSizePanel1;
        private ZalveZa.Controls.TSEditor tsEditor1;
        private ZalveZa.Controls.TSEditor tsEditor2;
        private Label label1;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm5;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm6;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm7;
        private ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm8;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm9;
        private ToolStripSeparator toolStripSeparator2;
        private ZalveZa.Controls.TSEditor txtNCode;
        private ZalveZa.Controls.TSEditor tsEditor3;
        private ZalveZa.Controls.TSEditor tsEditor4;
        private ToolStripSeparator toolStripSeparator3;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm10;
        private ZalveZa.Controls.ERPToolButtonPerm erpToolButtonPerm11;
        private ToolStripSeparator toolStripSeparator4;
        private AutoPanel autoPanel1;
        private GroupBox groupBox1;
        private Panel panel2;
        private ZalveZa.Controls.TSEditor tsEditor5;
        private ZalveZa.Controls.TSEditor tsEditor6;
        private ZalveZa.Controls.TSEditor tsEditor7;
        private ZalveZa.Controls.TSEditor tsEditor8;
        private Panel pnlParm;

        public frmEditBorderItem(ZalveZa.BaseType.StringDict pageParms)
        {
            InitVariables();
            BeginInitPage();
            InitDefaultParms();
            // Copies the header ID under "_PKeyValue" before the dictionary is stored and passed
            // on, so the parameter panel built below receives it.
            pageParms.Add("_PKeyValue", pageParms["BOMDoorHeaderID"]);
            mtParms = pageParms;
            // Convert.ToInt64 throws FormatException for non-numeric text, so both IDs must be
            // numeric strings.
            mlItemNCodeID = Convert.ToInt64(mtParms["ItemNCodeID"]);
            mlBorderHeaderID = Convert.ToInt64(mtParms["BOMDoorHeaderID"]);
            // Must run after mlBorderHeaderID is assigned, because the view is only loaded when
            // that ID is non-zero.
            LoadMatlCodeView();
            InitializeComponent();
            new ZalveZa.UIBase_Perm.PerformVerifyPermission(erpToolStrip1, 10016);
            this.Location = new Point(0, 0);
            // Save starts disabled.
            btnSave.Enabled = false;
            pageParms.Add(EncryptedStrings.ParmKey, EncryptedStrings.ParmValue);
            InitPageStyle();
            this.AutoScroll = true;
            tsEditor1.Enabled = false;

            parmPanel = new ZalveZa.SM.ParmModule.TSBillParmPanelEx(pageParms);
            parmPanel.TSPanelParmHeightChanged += new ZalveZa.SM.ParmModule.TSBillParmPanelEx.TSPanelParmHeightChangedEventHandler(parmPanel_TSPanelParmHeightChanged);
            parmPanel.Dock = DockStyle.Fill;
            // The panel is editable only when mnOperType is 0; any other value makes it read-only.
            parmPanel.ReadOnly = mnOperType != 0;
            // The panel is created after InitializeComponent because pnlParm must already exist to
            // host it.
            pnlParm.Controls.Add(parmPanel);
            parmPanel.BringToFront();
            InitToolBar();

            this.Load += new EventHandler(frmEditBorderItem_Load);
            this.Resize += new EventHandler(frmEditBorderItem_Resize);
            txtNCode.ListColumns.Clear();
            txtNCode.ListColumns.Add("NCodeName");
            erpToolButtonPerm6.Click += new EventHandler(erpToolButtonPerm6_Click);
            erpToolButtonPerm7.Click += new EventHandler(erpToolButtonPerm7_Click);
            txtNCode.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(txtNCode_PromptParmsNeed);
            InitEditors();

            mlstKeyFields = new List<string>();
            if (pageParms.ContainsKey("_PKeyValueSeq"))
            {
                // Pieces are kept exactly as split, with no trimming: "A, B" gives "A" and " B",
                // and an empty value gives one empty entry.
                string[] keyFields = pageParms["_PKeyValueSeq"].Split(new char[] { ',' });
                for (int i = 0; i < keyFields.Length; i++)
                {
                    mlstKeyFields.Add(keyFields[i]);
                }
            }
        }

        #region TSStyleValueChanged
        /// <summary>
        /// 切换样式时发生
        /// </summary>
        public override void TSStyleChanged()
        {
            // The base handler runs first, then the tab color is applied on top to the toolbar and
            // the form.
            base.TSStyleChanged();
            Color color = GetTabColor();
            this.erpToolStrip1.ForeColor = color;
            this.ForeColor = color;
        }
        #endregion        

        private void frmEditBorderItem_Load(object sender, EventArgs e)
        {
            try
            {
                // Triggers that button's Click handler before the rest of the load steps run.
                erpToolButtonPerm10.PerformClick();
                autoPanel1.Visible = true;
                pnlTop.Visible = true;
                // The popup text is copied only when both keys exist and the flag is exactly "1";
                // any other flag value leaves tsEditor2 unchanged.
                if (mtParms.ContainsKey("_OpenFromEditorPopupAdd")
                    && mtParms.ContainsKey("_InputedText")
                    && mtParms["_OpenFromEditorPopupAdd"] == "1")
                {
                    string inputedText = mtParms["_InputedText"];
                    tsEditor2.Text = inputedText;
                }
                btnClose.Text = GetLangText("btnClose");
                btnSave.Text = GetLangText("btnSave");
                // Editor state and parameter values are set before the panel refresh so that the
                // refresh picks them up.
                SetEditorState();
                InitParmValues();
                parmPanel.RefreshParms();
                erpToolButtonPerm11.Enabled = false;
                toolStripSeparator3.Visible = false;
            }
            catch (Exception ex)
            {
                // Any failure during loading is reported through ShowException instead of
                // propagating out of the Load event.
                ShowException(ex);
            }
        }

        private void LoadMatlCodeView()
        {
            // With a header ID of 0 no query runs, and mViewMatlCode keeps its earlier value.
            if (mlBorderHeaderID != 0L)
            {
                // The filter is built by concatenation; for an ID of 12 it reads "BOMDoorHeaderID
                // = 12".
                mViewMatlCode = (DataView)GetDataView(49800, "BOMDoorHeaderID = " + mlBorderHeaderID);
            }
        }
    }
}

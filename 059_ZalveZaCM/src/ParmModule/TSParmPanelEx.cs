/*
 * Arranges parameter label/editor controls into a fixed-size grid of columns on an auto-scrolling
 * panel. InitLoad reads mCtrlList as alternating entries, a label at each even index and its
 * editor at the next odd index. It first reshuffles entries around any label captioned "标签", then
 * walks the pairs, skipping fixed captions and placing the rest row by row. Pairs move to a new
 * column when the current one fills. The panel size is then fixed from the tallest column. It
 * depends on mLeaf, mBDPriceLevel, mIsShowManual and the width and height properties being set
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIControl.TSUserControlLib;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.WP;
using ZalveZa.ModuleLogin;
using ZalveZa.UIBase;
using ZalveZa.CommControlLib;
using ZalveZa.CM.Args;
using ZalveZa.PERef;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ModifyBill;


namespace ZalveZa.CM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;
        public event ParmValueChangedEventHandler ParmValueChangedEvent;
        public event ParmAddPriceValueChangedEventHandler ParmAddPriceValueChangedEvent;
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;
        public event TSParmDataSourceEventHandle TSParmDataSourceEvent;
        public event DoorPriceQtyChangedEventHandle TSDoorPriceQtyChangedEvent;
        public event TSSLDoorStructHeaderParamValueHandler TSSLDoorStructHeaderParamValueChanged;
        public event TSSLDoorStructHeaderParamValueHandler TSSelectedBOMParmCodeChanged;

        private bool mInitialized;
        private bool mLoading;
        public ZalveZa.BaseType.StringDict mPageParam;
        string m_PageDumpName;
        DataView mPageDataView;
        Dictionary<string, ITSEditor> mParmDict;
        Dictionary<string, TSParmEditor> ParmEditors;
        List<Control> mCtrlList;

        EditorMode mEditorMode;
        bool mEditorValuesChanged;

        int mShowCADBtnCount;

        bool mIsShowManual = false;

        ModifyStatus mModifyStatus;

        List<string> m_IgnorSetTag; // 忽略设置的参数，用户特殊需求
        /// <summary>
        /// 增项价格
        /// </summary>
        private long mAddPriceTotal = 0;
        Dictionary<string, ITSEditor> dicParmDelLikeUnitPrice;
        Dictionary<string, ITSEditor> dicParmDelLikePrice; 

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private TSPanelMove panelMove1;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.Panel panel2;
        private TSAutoParam autoParam1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private string mLastParmCode;
        private int mLastParmIndex;
        private Dictionary<string, string> mParmValueCache;
        private bool mSkipRefresh;
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.ComponentResourceManager mResources;

        public TSParmPanelEx() {

        }

        /// <summary>
        /// 关于打开窗口的高度问题
        /// 根据参数多少自动划分成2或3列
        /// 可以根据请求得到需要放置在一列中的参数个数，如果放不下则自动跳转到下一列
        /// </summary>
        private void InitLoad() {
            int ctrlHeight = 0;
            int iRowsNumber = 0;
            // Thresholds count list entries, not pairs: 24 entries is 12 label/editor pairs. More
            // than 36 entries switches to three columns of 12 rows.
            if (TSEnvironment.SaveClientInfo.IsSaveParmPannelColumnsNumber)
            {
                if (mCtrlList.Count <= 24)
                {
                    iRowsNumber = 11;
                    ThreeColumn = false;
                }
                else if (mCtrlList.Count > 24 && mCtrlList.Count <= 36)
                {
                    iRowsNumber = 12;
                    ThreeColumn = false;
                }
                else if (mCtrlList.Count > 36)
                {
                    iRowsNumber = 12;
                    ThreeColumn = true;
                }
            }
            else
            {
                // With int.MaxValue rows, r % iRowsNumber equals 1 only when r is 1, so every pair
                // goes in column 0. ThreeColumn keeps whatever value it already had here, which
                // still decides the width set below.
                iRowsNumber = int.MaxValue;
            }

            // Worked trace for a "标签" label at index i > 0 between A at i-1 and editor E at i+1: A
            // moves to i, E moves to i-1 and is retitled "标签", and a new empty Label takes i+1. At
            // index 0, the label is replaced by the entry from index 1 and an empty Label fills
            // index 1.
            for (int i = 0; i < mCtrlList.Count; i++)
            {
                if (mCtrlList[i] is Label && (mCtrlList[i] as Label).Text == "标签")
                {
                    if (i == 0)
                    {
                        mCtrlList[i + 0] = mCtrlList[i + 1];
                        mCtrlList[i + 1] = new Label();
                        mCtrlList[i + 0].Text = "标签";
                    }
                    else
                    {
                        mCtrlList[i + 0] = mCtrlList[i - 1];
                        mCtrlList[i - 1] = mCtrlList[i + 1];
                        mCtrlList[i + 1] = new Label();
                        mCtrlList[i - 1].Text = "标签";
                    }
                }
            }

            // i steps over editors only. r counts placed pairs, and c starts at -1 so the first
            // placed pair opens column 0. With 11 rows, r = 12 gives 12 % 11 == 1, so it starts
            // column 1 at row 0.
            for (int i = 1, r = 0, c = -1; i < mCtrlList.Count; i += 2)
            {
                Control ctrlLabel = mCtrlList[i - 1];
                Control ctrlEditor = mCtrlList[i];

                // Blank or these fixed captions are never added to the panel. The skipped label's
                // editor is skipped with it, so the next pair starts two entries on.
                if (ctrlLabel.Text == "" || ctrlLabel.Text == "门类" || ctrlLabel.Text == "门型" || ctrlLabel.Text == "标签代码" || ctrlLabel.Text == "框套") {
                    continue;
                }
                else {
                    ++r;
                    if ((r % iRowsNumber) == 1) ++c;

                    int row = (r - 1) % iRowsNumber;
                    int ix = c * (LabelWidth + EditorWidth);
                    int iy = (row) * ControlHeight;
                    ctrlLabel.Left   = ix;
                    ctrlLabel.Width  = LabelWidth;
                    ctrlLabel.Top    = iy;
                    ctrlLabel.Height = ControlHeight;
                    if (ctrlLabel is Label) ((Label)ctrlLabel).TextAlign = ContentAlignment.MiddleRight;
                    // Names use the pair's list position i / 2, so skipped pairs leave gaps in the
                    // numbering.
                    ctrlLabel.Name = "panelLabel" + (i / 2).ToString();

                    // The editor sits one pixel right and down from its label's cell.
                    ++ix;
                    ++iy;
                    ctrlEditor.Left   = ix + LabelWidth;
                    ctrlEditor.Width  = EditorWidth;
                    ctrlEditor.Top    = iy;
                    ctrlEditor.Height = EditorHeight;

                    // 调窗口高度
                    if (ctrlHeight < ((row + 1) * ControlHeight)) ctrlHeight = ((row + 1) * ControlHeight);

                    // A level of 20 is used when mLeaf has no item for the editor's upper-cased
                    // Tag, or the item has no "level" property. Tag must be non-null because
                    // ToString is called on it.
                    int levelNum = 20;
                    if (mLeaf.Items[ctrlEditor.Tag.ToString().ToUpper()] != null
                        && mLeaf.Items[ctrlEditor.Tag.ToString().ToUpper()].Properties.ContainsKey("level"))
                        levelNum = mLeaf.Items[ctrlEditor.Tag.ToString().ToUpper()].Properties["level"].ToInt32();

                    // Pairs filtered out here have already taken a grid slot and counted toward
                    // ctrlHeight, so they leave an empty cell instead of closing the gap.
                    if (mIsShowManual || levelNum >= this.mBDPriceLevel)
                    {
                        this.Controls.Add(ctrlLabel);
                        this.Controls.Add(ctrlEditor);
                    }
                }
            }


            // Width covers two or three full columns plus 4 pixels, regardless of how many columns
            // received pairs. For example, LabelWidth 80 and EditorWidth 120 in two columns give
            // 404.
            int wx = 4 + (this.ThreeColumn ? 3 : 2) * (LabelWidth + EditorWidth);
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AutoScroll = true;
            // Setting the maximum, minimum and current size to the same value pins the panel at
            // the grid's width and its tallest column plus 20 pixels, even with AutoSize on.
            this.MaximumSize = new System.Drawing.Size(wx, ctrlHeight + 20);
            this.MinimumSize = this.MaximumSize;
            this.Size = this.MaximumSize;
        }
    }
}

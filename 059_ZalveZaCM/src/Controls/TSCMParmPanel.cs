/*
 * Builds a parameter-entry panel for one BOM door header. ParmPanelInit takes the header ID and
 * fetches a DataTable through helper calls. It creates one editor per row with CreateParmEditor,
 * sizes the control from the largest EditorRow, and places each editor in autoPanel at its row's
 * EditorColumn, EditorRow and EditorWidth through ShowParmControl. EditorCollection holds the
 * editors built by the latest initialisation. The constructor reads the SMWoodParmCalculate and
 * SysAccountType config values once, so later changes to those settings reach this panel only when
 * a new instance is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.CM;
using ZalveZa.CM.Args;
using ZalveZa.SLDBAction;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 参数录入界面
    /// </summary>
    public partial class TSCMParmPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 首页参数传递
        /// </summary>
        public StringDict mPageParam;

        /// <summary>
        /// Header ID of the last ParmPanelInit call, kept for use after the editors are built.
        /// </summary>
        private long mBOMDoorHeaderID;
        /// <summary>
        /// Replaced on each ParmPanelInit, wrapping the freshly fetched table.
        /// </summary>
        private DataView mParmDataView;
        /// <summary>
        /// Null until ParmPanelInit runs, because that is the only place it is assigned.
        /// </summary>
        private List<ITSEditor> mEditorCollection;
        private bool mReadOnly;
        private bool mIsHideParmEditorCode;
        /// <summary>
        /// Created once in the constructor and handed to mer at the start of each initialisation,
        /// so the same instance is reused across rebuilds.
        /// </summary>
        private Dictionary<int, ITSEditor> mEditorDict;
        private Dictionary<string, Control> mControlDict;
        private long mSysAccountType;
        private List<string> mCodeList;
        private Dictionary<string, ITSEditor> mCodeEditorDict;
        private bool mSMWoodParmCalculate;
        private string mParmText;
        private Dictionary<string, string> mParmValueDict;
        private IContainer components;
        private GroupBox groupBox;
        private TSAutoPanel autoPanel;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TSCMParmPanel()
        {
            InitializeComponent();

            mCodeList = new List<string>();

            mParmText = "";

            mParmValueDict = new Dictionary<string, string>();

            men(this);
            meh();

            mEditorDict = new Dictionary<int, ITSEditor>();

            // Filled by reference from the config key of the same name.
            ZalveZa.AppConfig.Settings.GetConfigValue("SMWoodParmCalculate", ref mSMWoodParmCalculate);

            //增加类型，以判断能否操作累计板块参数，账户类型1.Customize=全部权限2.InstallerPer=安装工人权限3.TSCompery=TS公司员工权限
            ZalveZa.AppConfig.Settings.GetConfigValue("SysAccountType", ref mSysAccountType);
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 获取所有的编辑器合集
        /// </summary>
        public List<ITSEditor> EditorCollection
        {
            get
            {
                // Each ParmPanelInit swaps in a new list, so a reference taken earlier keeps the
                // previous editors.
                return mEditorCollection;
            }
        }
        /// <summary>
        /// 设置是否只读
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                mReadOnly = value;
            }
        }
        /// <summary>
        /// 设置是否隐藏参数编辑器编码
        /// </summary>
        public bool IsHideParmEditorCode
        {
            set
            {
                mIsHideParmEditorCode = value;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// BOM选中值改变
        /// </summary>
        public event TSSLDoorStructHeaderParamValueHandler TSSelectedBOMParmCodeChanged;
        /// <summary>
        /// 参数数据传递
        /// </summary>
        public event TSParmDataSourceEventHandle TSParmDataSourceEvent;
        /// <summary>
        /// 参数值修改
        /// </summary>
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;
        /// <summary>
        /// 参数值修改
        /// </summary>
        public event ParmValueChangedEventHandler ParmValueChangedEvent;
        /// <summary>
        /// 参数值修改
        /// </summary>
        public event TSSLDoorStructHeaderParamValueHandler TSSLDoorStructHeaderParamValueChanged;
        /// <summary>
        /// 参数值加价修改
        /// </summary>
        public event ParmAddPriceValueChangedEventHandler ParmAddPriceValueChangedEvent;

        #endregion

        #region 公共方法

        /// <summary>
        /// 进入设计模式
        /// </summary>
        public void EnterDesignMode()
        {
            // EnterDesignMode and ExitDesignMode differ only in the flag passed to meo and in
            // calling mep or meq on the panel.
            meo(autoPanel, true);
            mep(autoPanel);
        }
        /// <summary>
        /// 退出设计模式
        /// </summary>
        public void ExitDesignMode()
        {
            meo(autoPanel, false);
            meq(autoPanel);
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        public void ParmPanelInit(long lBOMDoorHeaderID)
        {
            try
            {
                // A fresh list per call, so editors from an earlier header are not carried over.
                mEditorCollection = new List<ITSEditor>();

                mer(mEditorDict);

                mBOMDoorHeaderID = lBOMDoorHeaderID;

                // Rebuilding always starts outside design mode.
                ExitDesignMode();

                mes(autoPanel);
                meu(met(autoPanel));

                //获取数据
                DataTable dtSelect = (DataTable)mev(mef(lBOMDoorHeaderID));
                DataRow drValue = null;
                //生成界面显示
                mParmDataView = new DataView(dtSelect);

                // The number of rows to turn into editors, obtained from the data view.
                int iRowCount = mey(mex(mew(mParmDataView)));

                int MaxRowIndex = 0;
                //建个对象，用于记录控件及对应的行
                Dictionary<Control, DataRow> ControlAndRow = new Dictionary<Control, DataRow>();

                for (int i = 0; i < iRowCount; i++)
                {
                    drValue = (DataRow)mfa(mez(mParmDataView, i));

                    // A row with no EditorRow value counts as row 0; the largest row seen drives
                    // the height below.
                    int RowIndex = mfb(drValue, "EditorRow") == DBNull.Value ? 0 : mfc(mfb(drValue, "EditorRow"));
                    if (RowIndex > MaxRowIndex)
                    {
                        MaxRowIndex = RowIndex;
                    }

                    ITSEditor oComBox = CreateParmEditor(drValue);
                    // The cast needs the editor to be a Control, and the dictionary rejects the
                    // same control twice; either failure throws and is handled by the catch block.
                    ControlAndRow.Add((Control)oComBox, drValue);
                    mEditorCollection.Add(oComBox);
                }

                //重新计算panel的高度
                mfd(this, (MaxRowIndex + 1) * 25 + 30);

                //显示参数控件
                foreach (KeyValuePair<Control, DataRow> kvp in ControlAndRow)
                {
                    Control control = kvp.Key;
                    drValue = kvp.Value;
                    // Null layout values fall back to column 0, row 0 and a column span of 1,
                    // while the row span is always 1; the caption is whatever mfe returns for the
                    // control, cast to string.
                    ShowParmControl(control, (string)mfe(control), false, 0, mfb(drValue, "EditorColumn") == DBNull.Value ? 0 : mfc(mfb(drValue, "EditorColumn")), mfb(drValue, "EditorRow") == DBNull.Value ? 0 : mfc(mfb(drValue, "EditorRow")), mfb(drValue, "EditorWidth") == DBNull.Value ? 1 : mfc(mfb(drValue, "EditorWidth")), 1);
                }
                //显示隐藏参数
                meg();
                // Returning from inside try still runs the finally block.
                return;
            }
            catch (System.Exception oError)
            {
                // The error goes to mff and is not rethrown, so a failed load can leave only some
                // editors created and added to EditorCollection.
                mff(oError);
                return;
            }
            finally
            {
                // Runs after both success and failure, always passing autoPanel with true.
                mfg(autoPanel, true);
            }

        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 显示参数控件
        /// </summary>
        /// <param name="control"></param>
        /// <param name="caption"></param>
        /// <param name="bFlag"></param>
        /// <param name="iIndex"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        /// <param name="columnSpan"></param>
        /// <param name="rowSpan"></param>
        private void ShowParmControl(Control control, string caption, bool bFlag, int iIndex, int column, int row, int columnSpan, int rowSpan)
        {
            mfh(met(autoPanel), control);

            // Zero padding so the control occupies its grid cell without margins.
            mfi(control, new Padding(0));
            //设置合理的宽度
            if (rowSpan == 0 || rowSpan == 1)
            {
                mfj(control, 20);
            }
            else
            {
                mfj(control, 20 * rowSpan);
            }

            // Places the control at the given column and row with the given spans.
            mfk(autoPanel, control, column, row, columnSpan, rowSpan);
        }
        #endregion

    }

}

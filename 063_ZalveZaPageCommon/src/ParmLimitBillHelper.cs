/*
 * Prepares the parameter data that a bill's door-parameter ratio controls depend on, and routes
 * default-value changes from those controls back to the hosting edit form. The constructor
 * allocates every lookup dictionary, picks the control-name prefix from the bill type, subscribes
 * its own handler to ControlParmSetDefault, stores the parameter view, and starts a background
 * loader thread without waiting for it. That loader fetches the view if none was given, runs the
 * Hash steps in a fixed order, and builds a static BOMDoorParmID-to-row table once per process.
 * Callers should call CheckThread before reading the loaded structures, because the constructor
 * returns while loading may still be running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Windows.Forms;

using ZalveZa;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using CYSAREX;
using ZalveZa.Data;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 单据档口配比所需要的一些公用方法
    /// </summary>
    public partial class ParmLimitBillHelper
    {
        #region 线程后台查询
        /// <summary>
        /// Loader thread running GetParmThead; CheckThread joins it, and it is null only if the
        /// constructor failed before creating it.
        /// </summary>
        private Thread threadGetParm;
        #endregion

        /// <summary>
        /// 系统参数表
        /// </summary>
        public static DataView mdvParm;
        /// <summary>
        /// 存在的参数ID
        /// </summary>
        public Dictionary<string, DataView> mdicNCodeClassAndNCode = null;

        /// <summary>
        /// 存储不同客户包含的参数 Key=CustomerID
        /// </summary>
        private Dictionary<long, List<int>> dicParmControlled = null;
        /// <summary>
        /// 存储客户的默认价
        /// </summary>
        private Dictionary<long, int> dicCustomerDefaultPrice = null;
        /// <summary>
        /// 当前所有客户的下一次单据号集合
        /// </summary>
        private Dictionary<long, long> dicNextID = null;
        /// <summary>
        /// 没有权限的参数
        /// </summary>
        public List<int> mlstParmControlled = null;

        /// <summary>
        /// 受参数限制的准换率组合
        /// </summary>
        public List<int> mlstParmCriteria = null;

        private List<int> lstParmLimited = null;

        private DataView mdvAllParmValue = null;
        //Key=参数ID，value=各行对应的值
        private Dictionary<int, DataRow[]> mdicAllParmValue = null;
        private Dictionary<int, DataRow[]> mdicAllParmValueLimit = null;
        //Key=参数ID，value=参数的含义集合(key=value=各行对应的值，value=各行对应的含义)
        private Dictionary<int, Dictionary<int, DataRow[]>> mdicAllParmValueExplain = null;
        //Key=参数ID，value=参数的含义集合
        private Dictionary<int, List<int>> mdicAllParmValueList = null;

        /// <summary>
        /// 单品参数优先级最高
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Item = null;

        /// <summary>
        /// 商品组
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Group = null;
        /// <summary>
        /// 客户分类参数
        /// </summary>
        public Dictionary<string, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Class = null;

        /// <summary>
        /// 单品参数优先级最高
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Item_Criteria = null;
        /// <summary>
        /// 商品组(受参数限制的都加上_Criteria)
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Group_Criteria = null;
        /// <summary>
        /// 客户分类参数(受参数限制的都加上_Criteria)
        /// </summary>
        public Dictionary<string, Dictionary<int, DataRow[]>> mdicParmRelateLimit_Class_Criteria = null;

        /// <summary>
        /// 单品参数优先级最高
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmLimit_Item = null;

        /// <summary>
        /// 商品组
        /// </summary>
        public Dictionary<long, Dictionary<int, DataRow[]>> mdicParmLimit_Group = null;
        /// <summary>
        /// 客户分类参数
        /// </summary>
        public Dictionary<string, Dictionary<int, DataRow[]>> mdicParmLimit_Class = null;

        /// <summary>
        /// 单据类型
        /// </summary>
        public int miBillType;

        /// <summary>
        /// 参数控件名前缀
        /// </summary>
        private string strParm_Control;

        #region 根据单据类型,得到需显示的单据参数控件
        /// <summary>
        /// 控件通过设置参数默认值,事件回调
        /// </summary>
        public event ControlParmSetDefaultHandle ControlParmSetDefault;
        /// <summary>
        /// Raises the event only when a handler is attached; the constructor always attaches
        /// SetControlParmDefault, so raising it updates this helper's own editors.
        /// </summary>
        private void OnControlParmSetDefault(ControlParmSetDefaultArgs e) { if (ControlParmSetDefault != null) ControlParmSetDefault(this, e); }
        /// <summary>
        /// 通过双参数Code,获取参数中单据字段信息事件回调
        /// </summary>
        public event GetBillFieldHandle GetBillField;
        private void OnGetBillField(GetBillFieldArgs e) { if (GetBillField != null) GetBillField(this, e); }

        /// <summary>
        /// 单据可销售标志或可购买标志(在YXFlagNCode参数中)(只有销售采购单据需要)
        /// </summary>
        private string mBackYXStateFlag;
        /// <summary>
        /// 单据档口配比参数
        /// </summary>
        private DataTable mDoorParmSetByVchType;
        /// <summary>
        /// 单据档口配比的参数
        /// </summary>
        private Dictionary<string, TSEditor> mdicDoorParmEdit;
        /// <summary>
        /// 单据档口配比的CheckBox
        /// </summary>
        private Dictionary<string, TSCheckBox> mdicDoorParmCheckEdit;
        /// <summary>
        /// 当前选中的单据档口配比的参数行
        /// </summary>
        private DataRow mCurDoorParmDataRow;
        /// <summary>
        /// 素引参数值默认值,可根据字典值进行设置默认值
        /// </summary>
        public Dictionary<string, ITSEditor> mdicDefaultValue;

        private bool mbParmLoaded;
        private Dictionary<string, DataTable> mdicParmTable;
        private int miCurParmID;

        /// <summary>
        /// 参数所在的窗体
        /// </summary>
        public BillDoorParmEdit mBillDoorParmEdit;

        /// <summary>
        /// Static, so it is shared by every instance; it is built once by the first loader that
        /// finds it null, and all later instances reuse it.
        /// </summary>
        private static Dictionary<int, DataRow> dicNRoomIDNIDToHeaderID;
        private Dictionary<string, string> mdicParmFieldName;
        private static Dictionary<string, bool> dicParmChecked;
        private Dictionary<string, string> mdicParmFieldCaption;

        /// <summary>
        /// 系统参数表
        /// </summary>
        public DataView DVParm
        {
            // Returns the static field, so every instance sees the view stored by the most
            // recently constructed instance or fetched by a loader thread.
            get { return mdvParm; }
        }

        /// <summary>
        /// 通过单据类型得到需要的单据档口参数设置
        /// </summary>
        /// <param name="iBillType"></param>
        public ParmLimitBillHelper(DataView dvParm, int iBillType)
        {
            mdicDefaultValue = new Dictionary<string, ITSEditor>();
            // Filter suffix that GetTableStringBack appends to every condition it builds.
            mBackYXStateFlag = "PostInUse = 1";
            mdicParmFieldName = new Dictionary<string, string>();
            mdicParmFieldCaption = new Dictionary<string, string>();
            mdicNCodeClassAndNCode = new Dictionary<string, DataView>();
            dicCustomerDefaultPrice = new Dictionary<long, int>();
            dicNextID = new Dictionary<long, long>();
            dicParmControlled = new Dictionary<long, List<int>>();
            mlstParmControlled = new List<int>();
            mlstParmCriteria = new List<int>();
            lstParmLimited = new List<int>();

            mdicAllParmValue = new Dictionary<int, DataRow[]>();
            mdicAllParmValueLimit = new Dictionary<int, DataRow[]>();
            mdicAllParmValueExplain = new Dictionary<int, Dictionary<int, DataRow[]>>();
            mdicAllParmValueList = new Dictionary<int, List<int>>();

            mdicParmRelateLimit_Item = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmRelateLimit_Group = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmRelateLimit_Class = new Dictionary<string, Dictionary<int, DataRow[]>>();

            mdicParmRelateLimit_Item_Criteria = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmRelateLimit_Group_Criteria = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmRelateLimit_Class_Criteria = new Dictionary<string, Dictionary<int, DataRow[]>>();

            mdicParmLimit_Item = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmLimit_Group = new Dictionary<long, Dictionary<int, DataRow[]>>();
            mdicParmLimit_Class = new Dictionary<string, Dictionary<int, DataRow[]>>();

            // Dictionaries are allocated before this try, so even if setup below fails the helper
            // still has empty, non-null collections.
            try
            {
                miBillType = iBillType;
                strParm_Control = "DoorParm_";

                // Bill type 1 names its parameter controls with the "txtParm_" prefix; every other
                // type keeps "DoorParm_".
                if (iBillType == 1)
                {
                    strParm_Control = "txtParm_";
                }
                // Routes the helper's own ControlParmSetDefault event into SetControlParmDefault.
                ControlParmSetDefault += new ControlParmSetDefaultHandle(SetControlParmDefault);
                // Assigns the static field, replacing the view for all instances; passing null
                // makes the loader fetch it through GetPage_Info.
                mdvParm = dvParm;
                mdicNCodeClassAndNCode = new Dictionary<string, DataView>();

                // Started last so that mdvParm and the dictionaries are already set when
                // GetParmThead reads them; the constructor does not wait for it.
                threadGetParm = new Thread(new ThreadStart(GetParmThead));
                threadGetParm.Start();
            }
            catch (Exception err)
            {
                // If setup fails here, threadGetParm may stay null, and CheckThread then returns
                // at once.
                ShowErr(err);
            }
        }
        #endregion
        #region 等待参数加载线程结束
        /// <summary>
        /// 等待参数加载线程结束
        /// </summary>
        public void CheckThread()
        {
            if (threadGetParm == null) return;
            // For any other state, Join blocks until the loader has finished, whether it ended
            // normally or through its own Abort.
            if (threadGetParm.ThreadState == ThreadState.Stopped) return;
            threadGetParm.Join();
        }
        #endregion
        #region 控件通过设置参数默认值
        /// <summary>
        /// 控件通过设置参数默认值
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">单据档口配比参数控件必要的参数集合</param>
        private void SetControlParmDefault(object sender, ControlParmSetDefaultArgs e)
        {
            ITSEditor tsEditor;
            DataRow dataRow;

            try
            {
                // With no door-parameter editors registered there is nothing to update, so the
                // event is ignored.
                if (mdicDoorParmEdit == null) return;
                if (mdicDoorParmEdit.Count == 0) return;
                // Looks the control up by ControlParmID across both the editor and checkbox
                // collections.
                tsEditor = GetParmTSEditor(e.ControlParmID, mdicDoorParmEdit, mdicDoorParmCheckEdit);
                // Anything that is not a TSEditor is cast to TSCheckBox; any other type throws
                // InvalidCastException, which the catch below reports.
                if (tsEditor is TSEditor)
                {
                    ParmValueChanged((TSEditor)tsEditor, e.ItemNCodeID, e.ItemNCode, e.strDoorParmGroupHeaderID, mdicDoorParmEdit);
                }
                else
                    ParmValueChanged_Check((TSCheckBox)tsEditor, e.ItemNCodeID, e.ItemNCode, e.strDoorParmGroupHeaderID);

                // Without a hosting form there is no one to notify, so the update ends after the
                // value change.
                if (this.mBillDoorParmEdit == null) return;
                // The control's Tag carries its parameter DataRow, and that row is what the form
                // receives.
                dataRow = (DataRow)((Control)tsEditor).Tag;
                this.mBillDoorParmEdit.AfterControlDefaultSet(dataRow);
            }
            catch (Exception err)
            {
                ShowErr(err);
            }
        }
        #endregion
        #region 从字符串拼串返回 后面会有个"PostInUse = 1"
        /// <summary>
        /// 从字符串拼串返回
        /// </summary>
        /// <param name="bIsComma">是否需要加入and关键字</param>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        private string GetTableStringBack(bool bIsComma, string strTableName)
        {
            // Example: (true, "a") gives " and a.PostInUse = 1", and (false, "") gives " PostInUse
            // = 1"; the leading space lets the result be appended directly to an existing
            // condition.
            return string.Format("{0} {1}{2}", bIsComma ? " and" : string.Empty,
                                               strTableName.Length == 0 ? string.Empty : strTableName + ".",
                                               mBackYXStateFlag);
        }
        #endregion


        #region 加载参数线程
        /// <summary>
        /// 性能优化之预加载
        /// </summary>
        private void GetParmThead()
        {
            try
            {
                // Only when the constructor received a null view is the parameter page fetched
                // from the server.
                if (mdvParm == null)
                {
                    mdvParm = GetPage_Info();
                }
                // Hash steps run in this order; an exception in any of them skips the remaining
                // steps and the ID table, and is reported by the catch.
                HashParmRelate_Item();
                HashParmRelate_Group();
                HashParmRelate_Class();
                HashParmLimit_Item();
                HashParmLimit_Group();

                // Filled into a local dictionary and assigned only when complete, so other
                // instances never see a partially built table.
                if (dicNRoomIDNIDToHeaderID == null)
                {
                    Dictionary<int, DataRow> dicFilled = new Dictionary<int, DataRow>();
                    // ToTable copies the rows visible through the view, so any row filter on
                    // mdvParm limits which IDs are added; a DBNull BOMDoorParmID makes
                    // Convert.ToInt32 throw.
                    foreach (DataRow dataRow in mdvParm.ToTable().Rows)
                    {
                        // Dictionary.Add throws on a repeated BOMDoorParmID, so a duplicate row
                        // stops the fill part-way, leaves the table unset, and is reported
                        // through ShowErr by the outer catch.
                        dicFilled.Add(Convert.ToInt32(dataRow["BOMDoorParmID"]), dataRow);
                    }
                    dicNRoomIDNIDToHeaderID = dicFilled;
                }
            }
            catch (Exception err)
            {
                ShowErr(err);
            }
            finally
            {
                try
                {
                    // The loader ends itself here after loading, successfully or not; the empty
                    // catch keeps an exception from the Abort call from leaving the finally block.
                    threadGetParm.Abort();
                }
                catch { }
            }
        }

        /// <summary>
        /// 性能优化之预加载
        /// </summary>
        internal DataView GetPage_Info()
        {
            int iFinalTotalRow = 0;
            enDataProxyError eError = default(enDataProxyError);
            string strErrMsg = "";
            // Fetches one page synchronously; the total row count, error code and error message
            // come back through the ref arguments.
            DataView dataView = Data.WSSynCaller.GetOnePage(false, 34900, "", ref iFinalTotalRow, ref eError, ref strErrMsg);
            // Hands the call's outcome to ShowErr; the view is returned either way, so callers
            // must handle whatever the proxy returned on failure.
            ShowErr(iFinalTotalRow, eError, strErrMsg);
            return dataView;
        }
        #endregion

    }
}

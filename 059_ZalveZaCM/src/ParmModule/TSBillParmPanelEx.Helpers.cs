// Lost pieces of CM's bill parameter panel: the fields, handlers and helpers its pieces set and call but no
// file declares, written from their use; the controls its lost designer made (the editors' panel, the link
// labels of the main piece), created plainly.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ModifyBill;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBillParmPanelEx
    {
        /// <summary>A control of the movable editor panel was double-clicked.</summary>
        public new event TSDesignControlEventHandler ItemClick;

        private int billTypeId;
        private string modifyBillIDs;
        private bool SMWoodParmCalculate;
        private long accountType;
        private ModifyStatus modifyBillType;
        private string billStatus;
        private TSBillPageMode mPageMode;

        /// <summary>The page edits its bill (its status is add or edit), not only shows it.</summary>
        private bool DataEditing
        {
            get
            {
                return mPageParam.ContainsKey("_PageStatus")
                    && (mPageParam["_PageStatus"].Contains("_Edit") || mPageParam["_PageStatus"].Contains("_Add"));
            }
        }

        /// <summary>Creates the controls of the main piece that its lost designer made.</summary>
        private void InitializeLostComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpBillParm = new Panel();
            this.timerDelayLoad = new Timer(this.components);
            this.gpOriClassParms = new GroupBox();
            this.llSaveAsTemplet = new LinkLabel();
            this.llLoadTemplet = new LinkLabel();
            this.llCheckAll = new LinkLabel();
            this.llCheckNone = new LinkLabel();
            this.llRestoreParamDefault = new LinkLabel();
            this.llClearParams = new LinkLabel();
            this.llViewParmSQL = new LinkLabel();
            this.llSelect = new LinkLabel();
            this.panelEx_ParmsTop = new TSAutoPanel();
            this.panelEx_ParmGroups = new Panel();
            this.billParamBase = new TSAutoParam();
            this.movePanel = new TSMovePanel();
            this._dic_Param_Editor = new Dictionary<string, ITSEditor>();
            this._dic_Param_ExpandControl = new Dictionary<string, Control>();
            this._cols_ExpandControl = new List<Control>();
            this._liSLParamCode = new List<string>();
            this.mdicSLParam_Editor = new Dictionary<string, ITSEditor>();
            this.mdicNCStructParam_Editor = new Dictionary<string, ITSEditor>();
            this.mdicNCodeID_Thickness = new Dictionary<long, object>();
            this.mdic_NCodeGroup_Class_Dtable = new Dictionary<int, DataTable>();
            this.mCurrentParamList = new Dictionary<string, string>();
            this.panelEx_ParmsTop.Dock = DockStyle.Fill;
            this.panelEx_ParmsTop.Name = "panelEx_ParmsTop";
            this.pnlMove.Controls.Add(this.panelEx_ParmsTop);
            this.panelEx_ParmsTop.BringToFront();
        }

        private ModifyStatus GetModifyBillType(string status)
        {
            ModifyStatus result;
            return Enum.TryParse(status, true, out result) ? result : ModifyStatus.None;
        }

        private void lkChangeToEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeEditorMode(EditorMode.Edit);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void lkChangeToCommon_Click(object sender, EventArgs e)
        {
            try
            {
                PerformChangeToCommonClick();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void lkSaveEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SaveParmEdit();
                PerformChangeToCommonClick();
                RefreshParmList();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void lkCancelEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                PerformChangeToCommonClick();
                RefreshParmList();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void lklParmValueLimit_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                new TSBatchEditParm(mPageParam, TSBatchEditParm.BatchEditType.EditValueLimit).ShowDialog();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void tsAutoParam_AddExistsParam(object sender, EventArgs e)
        {
            try
            {
                CMItemParam_d frmItemParam = new CMItemParam_d(0, Convert.ToInt64(mPageParam["BOMDoorHeaderID"]));
                frmItemParam.ShowDialog();
                if (frmItemParam.IsChangeParm)
                {
                    RefreshParmList();
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void tsAutoParam_ReturnNewParamHeader(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {
                RefreshParmList();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void ShowErrorMessage(Exception ex)
        {
            WinFunction.DealWithError(ex);
        }

        private void Alert(Exception ex)
        {
            WinFunction.DealWithError(ex);
        }

        /// <summary>Reads the panel's parameters again and shows their values.</summary>
        private void RefreshParmList()
        {
            BeginInitEditor();
            SetParamEditorDoorValue();
        }

        /// <summary>The editor of a parameter row, named by the panel's key of its parameter.</summary>
        private ITSEditor CreateEditor(DataRow row)
        {
            ITSEditor editor = CreateParmEditor(row);
            if (editor is ITSEditorNew)
            {
                ((ITSEditorNew)editor).ParamName = "ParmCode" + row["BOMParmCode"].ToString().TrimEnd();
            }
            return editor;
        }

        /// <summary>
        /// The editor of one parameter row: the one its use type names, else a read-only box showing its value;
        /// it carries its row and reports its value changes.
        /// </summary>
        private ITSEditor CreateParmEditor(DataRow row)
        {
            ITSEditor editor = GenParmControl(row);
            if (editor == null)
            {
                TSTextBox box = new TSTextBox();
                box.MemberType = enTSTextBoxMemberType.StringReadOnly;
                box.DataBindings.Simple("Value", row, "NCode");
                editor = box;
            }
            Control ctl = (Control)editor;
            ctl.Tag = row;
            if (ctl.Controls.Count > 0)
            {
                // the layout's save reads each editor's row from its last child
                ctl.Controls[ctl.Controls.Count - 1].Tag = row;
            }
            ctl.Name = "ParmCode" + row["BOMParmCode"].ToString().TrimEnd();
            editor.Caption = row["BOMParmName"].ToString().TrimEnd();
            if (editor is TSCheckBox)
            {
                int content = DBLookupDataToInt(GetItemProValue(row, "ParmCodeContent"));
                if (content == 131 || content == 132 || content == 137)
                {
                    ((TSCheckBox)editor).CheckedChanged += jlc;
                }
                ((TSCheckBox)editor).CheckedChanged += new EventHandler(ctl_TSControlClick);
            }
            else
            {
                editor.ValueChangedByEdit += new EventHandler(ctl_TSControlClick);
            }
            return editor;
        }

        /// <summary>A linkage box (content 131, 132, 137) was changed: the others follow it.</summary>
        private void jlc(object sender, EventArgs e)
        {
            TSCheckBox box = (TSCheckBox)sender;
            DataRow dr = box.Tag as DataRow;
            SetLinkageChecked(DBLookupDataToInt(dr["ParmCodeContent"]), box.Checked);
        }

        /// <summary>Parameters are laid out again from their own formulas, so no special formula stays on.</summary>
        private void ClearAllUseParmFormula()
        {
            foreach (ITSEditor editor in _dic_Param_Editor.Values)
            {
                DataRow dr = ((Control)editor).Tag as DataRow;
                if (dr != null && dr.Table.Columns.Contains("UseSpecialParmFormula"))
                {
                    dr["UseSpecialParmFormula"] = false;
                }
            }
        }

        /// <summary>Gathers the parameters the formulas use and reports the door's size values.</summary>
        private void CaculateParmValue()
        {
            InitIgnoreFormula();
            InitTagEditors();
            ChangeWHValue();
        }

        /// <summary>Edit mode lays the editors out by hand; common mode shows the parameters.</summary>
        public void ChangeEditorMode(EditorMode eEditorMode)
        {
            _Mode = eEditorMode;
            bool edit = eEditorMode == EditorMode.Edit;
            if (edit)
            {
                panelEx_ParmsTop.EnterDesignMode();
            }
            else
            {
                panelEx_ParmsTop.ExitDesignMode();
            }
            lkChangeToEdit.Visible = !edit;
            lkChangeToCommon.Visible = edit;
            lkSaveEdit.Visible = edit;
            lkCancelEdit.Visible = edit;
            lkBatchEditParmFormula.Visible = edit;
            lkBatchEditParmPosition.Visible = edit;
            lkBatchResetBillParm.Visible = edit;
        }

        public void PerformChangeToCommonClick()
        {
            ChangeEditorMode(EditorMode.Common);
        }

        /// <summary>Where each editor stands in the panel: its control, size and cell.</summary>
        public DataTable GetParmLocationInfo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TSControl", typeof(object));
            dt.Columns.Add("Width", typeof(int));
            dt.Columns.Add("Height", typeof(int));
            dt.Columns.Add("RowIndex", typeof(int));
            dt.Columns.Add("ColumnIndex", typeof(int));
            foreach (Control control in panelEx_ParmsTop.Controls)
            {
                int column, row, width, height;
                panelEx_ParmsTop.GetControlPosition(control, out column, out row, out width, out height);
                dt.Rows.Add(control, width, height, row, column);
            }
            return dt;
        }

        /// <summary>Saves the editors' layout.</summary>
        public void SaveParmEdit()
        {
            SaveParmEditorLayout();
        }

        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            if (TSPanelParmHeightChanged != null)
                TSPanelParmHeightChanged(this, e);
        }

        /// <summary>Related parameters follow a changed one: the door's price quantity by its formula.</summary>
        private void UpdateRelatedParm(string parmCode)
        {
            ComputeDoorPriceQty(parmCode);
        }

        /// <summary>The parameter codes (upper case) a formula uses.</summary>
        private List<string> jmg(string formula, List<string> parmCodes)
        {
            List<string> parts = new List<string>();
            Match m = new Regex("[A-Za-z_\u4e00-\ufa29]+[0-9A-Za-z_\u4e00-\ufa29]*").Match(formula);
            while (m.Success)
            {
                string code = m.Value.ToUpper();
                if (parmCodes.Contains(code) && !parts.Contains(code))
                {
                    parts.Add(code);
                }
                m = m.NextMatch();
            }
            return parts;
        }

        /// <summary>The codes of one code class, read once.</summary>
        private DataView CalQueryConByNCodeClassId(int nCodeClassID)
        {
            DataView dataView = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30400, "NCodeClassID=" + nCodeClassID);
            mdicNCodeClassAndNCode[nCodeClassID] = dataView;
            return dataView;
        }

        private DataView GetCustomSellBrandView(long customerNCodeID)
        {
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55314, "NCodeID=" + customerNCodeID);
        }

        private Image GetParmImageValue(long nCodeItemID)
        {
            return CommonHelper.GetMiniImageByNCodeID(nCodeItemID);
        }

        private static int DBLookupDataToInt(object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Trim() == "" ? 0 : Convert.ToInt32(value);
        }

        private static bool DBLookupDataToBoolean(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            bool b;
            return bool.TryParse(value.ToString(), out b) ? b : DBLookupDataToInt(value) != 0;
        }

        private static object GetItemProValue(DataRow row, string column)
        {
            return IsColExistsInDataRow(row, column) ? row[column] : DBNull.Value;
        }

        private static bool IsColExistsInDataRow(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column);
        }

        private static string StringNotNullOrEmpty(string value)
        {
            return value == null ? "" : value.Trim();
        }

        /// <summary>A code number whose upgrade is closed is not edited any more.</summary>
        private static bool NeedCloseUpgrade(DataRow row)
        {
            return IsColExistsInDataRow(row, "NeedCloseUpgrade") && DBLookupDataToBoolean(row["NeedCloseUpgrade"]);
        }

        /// <summary>A menu that shows the picture of the box's value.</summary>
        private ContextMenu CreateDoorParmImageContextMenu(TSTextBox box)
        {
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add("显示图片", delegate
            {
                DataRow dr = box.Tag as DataRow;
                box.SelectedImage = CommonHelper.GetMiniByItemNCodeName(DBLookupDataToInt(dr["NCodeClassID"]), box.Text);
            });
            return menu;
        }

        /// <summary>The prompt of a parameter box: the codes of its class the handlers' criteria leave.</summary>
        private void PromptButtonbutton_Click(object sender, PromptClickEventArgs e)
        {
            try
            {
                TSTextBox box = (TSTextBox)sender;
                DataRow dr = box.Tag as DataRow;
                PromptParmsNeedArgs parms = new PromptParmsNeedArgs(0, 0, mPageParam);
                box.OnPromptParmsNeed(parms);
                PromptBizObjCreatedArgs bizObj = new PromptBizObjCreatedArgs(null, enPromptBizObjCreatedAction.GetListData, "");
                box.OnPromptBizObjCreated(bizObj);
                int nCodeClassID = DBLookupDataToInt(dr["NCodeClassID"]);
                DataView codes = mdicNCodeClassAndNCode.ContainsKey(nCodeClassID) ? mdicNCodeClassAndNCode[nCodeClassID] : CalQueryConByNCodeClassId(nCodeClassID);
                box.DataSource = new DataView(codes.Table, bizObj.Filter, "NCode", DataViewRowState.CurrentRows);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        private void tssPromptButton_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            DataRow dr = ((Control)sender).Tag as DataRow;
            e.Criteria["NCodeClassID"] = dr["NCodeClassID"].ToString();
            e.Criteria["BOMDoorParmID"] = dr["BOMDoorParmID"].ToString();
        }

        /// <summary>The codes a parameter box offers: those of its parameter's code class.</summary>
        private void SetParmClassCriteria(object sender, PromptBizObjCreatedArgs e)
        {
            DataRow dr = ((Control)sender).Tag as DataRow;
            e.CriteriaCustomer = "NCodeClassID=" + DBLookupDataToInt(dr["NCodeClassID"]);
        }

        private void tssCNumber_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssFrameType_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssGroup_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssMaterial_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssPartInfo_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssMainType_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssControlType_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssNCode_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
        private void tssIsHandle_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e) { SetParmClassCriteria(sender, e); }
    }

    /// <summary>What the bill page does with its bill.</summary>
    public enum TSBillPageMode
    {
        Browse,
        Edit,
        Approve
    }

    /// <summary>The code class of a parameter whose values have pictures.</summary>
    public enum ImageClassCode
    {
    }

    /// <summary>Keys of page parameters the parameter panel sets.</summary>
    internal static class GLView
    {
        public const string BillTypeIsSM = "BillTypeIsSM";
        public const string BillTypeIsSMValue = "1";
    }

    internal static class PubFunc
    {
        private static readonly Dictionary<string, string> GlobalValues = new Dictionary<string, string>();
        private static readonly Dictionary<string, DateTime> TimeStamps = new Dictionary<string, DateTime>();

        /// <summary>When an operation (a button's key) was last used.</summary>
        public static void UpdateTimeStamp(string key)
        {
            TimeStamps[key] = DateTime.Now;
        }

        public static void SetGlobalValue(string key, string value)
        {
            GlobalValues[key] = value;
        }
    }

    internal static class ClientLogger
    {
        public static void ClientLog(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }
    }

    internal static class ClsConvert
    {
        public static decimal ObjectToDecimal(object value)
        {
            decimal d;
            return value == null || value == DBNull.Value || !decimal.TryParse(value.ToString(), out d) ? 0M : d;
        }
    }

    internal static class MSControlUtil
    {
        /// <summary>The controls a panel holds.</summary>
        public static IEnumerable<Control> GetControls(Control parent)
        {
            return parent.Controls.Cast<Control>().ToList();
        }
    }

    internal static class DrawParmImage
    {
        /// <summary>The picture of a value of a code class.</summary>
        public static Image GetImge(ImageClassCode classCode, string nCodeName)
        {
            return CommonHelper.GetMiniByItemNCodeName((int)classCode, nCodeName);
        }
    }

    internal static class DataConvertUtilities
    {
        /// <summary>A yes/no parameter's box draws as the system's check box.</summary>
        public static void SetBOOLImageOptions(TSCheckBox box)
        {
            box.UseVisualStyleBackColor = true;
        }
    }

    /// <summary>The tables the parameter panel reads whole and filters on the client.</summary>
    internal enum DataCacheKey
    {
        TCMBOMDoorParmItem,
        TCMItem,
        TNCodeItem,
        TCMItemClassify
    }

    internal static class DataCache
    {
        private static readonly Dictionary<DataCacheKey, DataTable> Tables = new Dictionary<DataCacheKey, DataTable>();

        /// <summary>The rows of a cached table (the key's name without its T) the filter leaves.</summary>
        public static object GetDataCache(DataCacheKey key, string filter)
        {
            DataTable table;
            if (!Tables.TryGetValue(key, out table))
            {
                int errorDataBase = 0, rowsAffected = 0;
                CYSAREX.Data.Contants.enDataProxyError errorDataProxy = CYSAREX.Data.Contants.enDataProxyError.None;
                string errorDescription = "";
                DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery("select * from " + key.ToString().Substring(1), "",
                    ref errorDataBase, ref errorDataProxy, ref errorDescription, ref rowsAffected);
                WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
                table = dv.Table;
                Tables[key] = table;
            }
            return new DataView(table, filter, "", DataViewRowState.CurrentRows);
        }
    }

    internal static class DataBindingsExtension
    {
        /// <summary>Binds a control's property to a column of one data row.</summary>
        public static void Simple(this ControlBindingsCollection bindings, string propertyName, DataRow row, string column)
        {
            foreach (DataRowView view in new DataView(row.Table))
            {
                if (view.Row == row)
                {
                    bindings.Add(propertyName, view, column);
                    return;
                }
            }
        }
    }
}

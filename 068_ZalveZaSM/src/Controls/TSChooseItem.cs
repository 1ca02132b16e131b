/*
 * Lets the user pick one item record in one of two modes: directly through tsEditorItemNCodeName,
 * or by drilling down a chain of category pickers in flowLayoutPanelTree until a leaf category
 * shows TSEditorItemsearch, which lists items under that leaf. mlChooseControl records the chain
 * in display order. mdataViewChooseTemp holds every category and is loaded once, so
 * ChooseTypeSwitch can walk parent links without further queries. A selection from any picker
 * reaches callers through OnCellPromptParmsNeed, which raises ItemValueChanged with the chosen ID
 * and its data row. mlItemNCodeID keeps the last ID so the direct picker can skip repeat
 * notifications. Unless _PageStatus is _Add or _Edit, the pickers are created read-only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Enums;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM.Controls
{
    public class TSChooseItem : UserControl
    {
        /// <summary>
        /// Built in code rather than by the designer, and rebuilt each time a leaf category is
        /// chosen, so the field points at a new instance afterwards. Its Tag holds the leaf
        /// category ID that its prompt criteria filter on.
        /// </summary>
        private TSEditor TSEditorItemsearch;
        /// <summary>
        /// Ordered picker chain: index 0 is tsEditorTsItemProperty, then one picker per deeper
        /// category level, with TSEditorItemsearch last once a leaf is reached.
        /// </summary>
        private List<Control> mlChooseControl = new List<Control>();//用于存储物料的控件
        /// <summary>
        /// Filled once by LoadAllProperty. ChooseTypeSwitch rewrites its RowFilter at each step, so
        /// the filter stays at whatever the last lookup set.
        /// </summary>
        private DataView mdataViewChooseTemp;
        public event ItemValueChangedEventHandler ItemValueChanged;
        private TSItemProperty mucTSProperty = null;
        /// <summary>
        /// The value 0 means nothing is selected. The direct picker's handlers compare against this
        /// value and raise no event when the ID has not changed.
        /// </summary>
        private long mlItemNCodeID = 0;//用于存储选中的物料ID
        private StringDict mpageParm;
        /// <summary>
        /// Stays 0 when PreferenceBill is missing or empty. The value 5 switches both criteria
        /// builders to ItemType 21; any other value uses ItemType 0 with the BOMDoor exclusions.
        /// </summary>
        private int mintChooseItemType;
        /// <summary>
        /// Set only from rows returned by the direct picker's prompt. A null return keeps the
        /// previous name.
        /// </summary>
        private string mstrItemFullName;

        private System.ComponentModel.IContainer components = null;
        private RadioButton rbItemDirect;
        private Panel pnlItemNCodeName;
        private ITSEditorNew tsEditorItemNCodeName;
        private Button btnReturnItem;
        private Panel panel2;
        private Panel panel5;
        private RadioButton rbItemProperty;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanelTree;
        private TSEditor tsEditorTsItemProperty;

        public TSChooseItem(StringDict pageParm)
        {
            // pageParm must contain _PageStatus. It is read with the indexer and no key check,
            // unlike PreferenceBill.
            InitializeComponent();
            mpageParm = pageParm;
            this.btnReturnItem.Visible = false;
            // Runs first so that mdataViewChooseTemp is filled before anything can call
            // ChooseTypeSwitch.
            LoadAllProperty();

            if (mpageParm.ContainsKey("PreferenceBill") && mpageParm["PreferenceBill"] != "")
            {
                // The constructor has no try block, so a non-numeric PreferenceBill makes
                // Convert.ToInt32 throw out of it.
                mintChooseItemType = Convert.ToInt32(mpageParm["PreferenceBill"]);
            }
            this.pnlItemNCodeName.Dock = DockStyle.Fill;
            this.tsEditorItemNCodeName.ListColumns.Clear();
            this.tsEditorItemNCodeName.ListColumns.Add("ItemNCodeName");
            this.tsEditorTsItemProperty.ListColumns.Clear();
            this.tsEditorTsItemProperty.ListColumns.Add("NCodeName");

            // TSEditorItemsearch must exist before any handler runs, because
            // rbItemProperty_CheckedChanged and OnItemPropertyChanged use it. rbItemDirect starts
            // checked, so SetChooseModeVisible first shows the direct panel and hides the tree.
            CreateItemSearchEditor();
            InitFirstProperty();
            SetChooseModeVisible();

            this.tsEditorTsItemProperty.SelectedIndexChanged += new EventHandler(OnItemPropertyChanged);
            this.tsEditorItemNCodeName.ValueChangedByEdit += new EventHandler(tsEditorItemNCodeName_ValueChangedByEdit);
            this.tsEditorItemNCodeName.PromptReturn += new PromptReturnEventHandler(tsEditorItemNCodeName_PromptReturn);
            this.tsEditorItemNCodeName.PromptParmsNeed += new PromptParmsNeedEventHandler(tsEditorItemNCodeName_PromptParmsNeed);
            this.tsEditorItemNCodeName.PopupAddClicked += new HandledEventHandler(tsEditorItemNCodeName_PopupAddClicked);
            this.tsEditorItemNCodeName.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsEditorItemNCodeName_PromptBizObjCreated);
            this.tsEditorItemNCodeName.PopupManageClicked += new HandledEventHandler(tsEditorItemNCodeName_PopupManageClicked);

            //设置页面默认值
            if (mpageParm["_PageStatus"] != "_Add" && mpageParm["_PageStatus"] != "_Edit")
            {
                this.tsEditorTsItemProperty.ReadOnly = true;
                this.tsEditorItemNCodeName.ReadOnly = true;
            }
            // Overrides the designer setting, which made the manage button visible.
            this.tsEditorItemNCodeName.PopupManageButtonVisible = false;
        }

        /// <summary>
        /// 只读
        /// </summary>
        /// <param name="bolReadOnly"></param>
        public void SetEditorReadOnly(bool bolReadOnly)
        {
            // Only the top category picker and the direct picker are changed. TSEditorItemsearch
            // and the child pickers created at run time keep the ReadOnly they were given when
            // created.
            this.tsEditorTsItemProperty.ReadOnly = bolReadOnly;
            this.tsEditorItemNCodeName.ReadOnly = bolReadOnly;
        }

        void tsEditorItemNCodeName_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Builds the popup filter for the direct picker. It matches the ItemType choice in
                // tsEditorItemNCodeName_PromptParmsNeed, so the popup list and the prompt page
                // offer the same item set.
                if (mintChooseItemType == 5)
                {
                    e.CriteriaCustomer = "ItemType in (21)";
                }
                else
                {
                    e.CriteriaCustomer = "ItemType in (0) and BOMDoorHeaderType <> 4 and BOMDoorHeaderType <> 5 and isnull(BOMDoorType,0) <> 1";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物料选择下拉框，添加按钮事件
        /// </summary>
        void tsEditorItemNCodeName_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                // After the shared add handling, the new item is looked up by its ID with query
                // 30800. The result is announced through ItemValueChanged, and the direct list is
                // then reloaded so that it includes the new item.
                PopupClickHelper.HandlePopupClick(sender, PopupClickType.AddClick);
                TSEditor myEditor = sender as TSEditor;
                if (myEditor.SelectedID != null)
                {
                    DataTable dtItemNCode = (DataTable)((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + myEditor.SelectedID.ToString())).Table;
                    DataRow drItemNCode = null;
                    if (dtItemNCode.Rows.Count <= 0)
                    {
                        // Returns before e.Handled is set, so when no row is found the event keeps
                        // its incoming Handled value.
                        return;
                    }
                    drItemNCode = (DataRow)dtItemNCode.Rows[0];
                    ItemValueChangedArgs args = new ItemValueChangedArgs(myEditor.SelectedID, drItemNCode);
                    OnCellPromptParmsNeed(args);
                    this.tsEditorItemNCodeName.DataSource = SelectItemNCode();
                }
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物料选择下拉框，管理按钮事件
        /// </summary>
        void tsEditorItemNCodeName_PopupManageClicked(object sender, HandledEventArgs e)
        {
            try
            {
                PopupClickHelper.HandlePopupClick(sender, PopupClickType.ManageClick);
                e.Handled = true;
                // The list is reloaded after the manage page closes, so any edits made there show
                // up in the picker.
                this.tsEditorItemNCodeName.DataSource = SelectItemNCode();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 用于处理物料属性的数据消息传递
        /// </summary>
        public string ItemPropertyFullName{get {return mstrItemFullName;}}
        public string ItemNCodeName
        {
            get
            {
                // In category mode the name comes from the search picker, which holds a value only
                // after a leaf category has been chosen.
                if (this.rbItemDirect.Checked)
                    return tsEditorItemNCodeName.Value4DB.ToString();
                else
                    return TSEditorItemsearch.Value4DB.ToString();
            }
        }

        void tsEditorItemNCodeName_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                TSEditor tsEditor = (TSEditor)sender;
                long lNewItemNCodeID = 0;
                // When the returned row is null the new ID stays 0. If the current ID is already
                // 0, the check below then raises no event.
                if (e.SelectedDataRow != null)
                {
                    lNewItemNCodeID = Convert.ToInt64(((DataRow)e.SelectedDataRow)["ItemNCodeID"]);
                    mstrItemFullName = ((DataRow)e.SelectedDataRow)["ItemPropertyFullName"].ToString();
                }
                // The arguments are built before the duplicate check, so building them costs
                // nothing extra when the ID is unchanged.
                ItemValueChangedArgs args = new ItemValueChangedArgs(e.SelectedDataRow == null ? null : ((DataRow)e.SelectedDataRow)["ItemNCodeID"], (DataRow)e.SelectedDataRow);
                // Picking the item that is already selected raises no ItemValueChanged. For
                // example, re-choosing ID 42 while mlItemNCodeID is 42 does nothing.
                if (mlItemNCodeID == lNewItemNCodeID)
                {
                    return;
                }

                mlItemNCodeID = lNewItemNCodeID;
                OnCellPromptParmsNeed(args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tsEditorItemNCodeName_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {

            // Forces NCodeClassID and TreeType to "3" and sets ItemType, overwriting any values
            // the caller passed in.
            try {
                //分叉这个物料选择，用标准的物料型号
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", "3");
                }
                else
                {
                    e.PageParms["NCodeClassID"] = "3";
                }
                if (!e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms.Add("TreeType", "3");
                }
                else
                {
                    e.PageParms["TreeType"] = "3";
                }
                string strItemType = "0";
                if (mintChooseItemType == 5)
                {
                    strItemType = "21";
                }

                if (!e.PageParms.ContainsKey("ItemType"))
                {
                    e.PageParms.Add("ItemType", strItemType);
                }
                else
                {
                    e.PageParms["ItemType"] = strItemType;
                }
                // An existing CustomerCriteria is wrapped in parentheses before the exclusions are
                // ANDed on, so an OR inside it cannot escape them. For example, "A or B" becomes
                // "(A or B) and BOMDoorHeaderType <> 4 and ...".
                if (!e.PageParms.ContainsKey("CustomerCriteria"))
                {
                    e.PageParms.Add("CustomerCriteria", "BOMDoorHeaderType <> 4 and BOMDoorHeaderType <> 5 and isnull(BOMDoorType,0) <> 1");
                }
                else
                {
                    StringDict sdPageParm = (StringDict)e.PageParms;
                    sdPageParm["CustomerCriteria"] = "(" + sdPageParm["CustomerCriteria"] + ") and BOMDoorHeaderType <> 4 and BOMDoorHeaderType <> 5 and isnull(BOMDoorType,0) <> 1";
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 直接选择物料后返回
        /// </summary>
        void TSEditorItemsearch_PromptReturn(object sender, PromptReturnArgs e)
        {
            // Unlike the direct picker, this handler has no duplicate check, so every return from
            // the search picker raises ItemValueChanged. A null SelectedID resets the stored ID to
            // 0.
            try
            {
                TSEditor myEditor = (TSEditor)sender;
                DataRow selectedData = null;
                if (e.SelectedDataRow != null)
                {
                    selectedData = (DataRow)e.SelectedDataRow;
                }
                ItemValueChangedArgs args = new ItemValueChangedArgs(myEditor.SelectedID, selectedData);
                mlItemNCodeID = myEditor.SelectedID == null ? 0 : Convert.ToInt64(myEditor.SelectedID);
                OnCellPromptParmsNeed(args);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 得到对象类型和编码id
        /// </summary>
        internal long ItemNCodeID
        {
            get
            {
                return mlItemNCodeID;
            }
            // The ID is stored before the lookup. If query 1001600 returns no row, the editor is
            // left as it was and no event fires, but mlItemNCodeID still holds the new value.
            set
            {
                mlItemNCodeID = value;
                DataView dvItemNCode = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemNCodeID=" + value);
                if (dvItemNCode.Count > 0)
                {
                    DataRowView dr = (DataRowView)dvItemNCode[0];
                    // The editor's selection is set field by field from the row, then the event is
                    // raised directly instead of relying on the editor's own change events.
                    this.tsEditorItemNCodeName.SelectedID = dr["ItemNCodeID"];
                    this.tsEditorItemNCodeName.SelectedCode = dr["ItemNCode"];
                    this.tsEditorItemNCodeName.SelectedText = dr["ItemNCodeName"];
                    this.tsEditorItemNCodeName.SelectedValue = dr["ItemNCodeName"];
                    ItemValueChangedArgs args = new ItemValueChangedArgs(mlItemNCodeID, ((DataRowView)dvItemNCode[0]).Row);
                    OnCellPromptParmsNeed(args);
                }
            }
        }

        void tsEditorItemNCodeName_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                long lNewItemNCodeID = 0;
                TSEditor myEditor = (TSEditor)sender;
                DataRow selectedData = null;
                DataRowView drvSelected = null;
                // Runs when the user types into the picker. The typed value counts only if it
                // matches a row in the editor's current DataSource. Otherwise the method returns
                // without an event and leaves mlItemNCodeID unchanged.
                if (myEditor.DataSource != null && myEditor.SelectedID != null)
                {
                    drvSelected = FindItemRow((DataView)myEditor.DataSource, myEditor.SelectedID);
                }
                if (drvSelected == null)
                {
                    return;
                }
                selectedData = drvSelected.Row;
                if (myEditor.SelectedID != null)
                {
                    lNewItemNCodeID = Convert.ToInt64(myEditor.SelectedID);
                }
                ItemValueChangedArgs args = new ItemValueChangedArgs(myEditor.SelectedID, selectedData);
                if (mlItemNCodeID == lNewItemNCodeID)
                {
                    return;
                }
                mlItemNCodeID = myEditor.SelectedID == null ? 0 : Convert.ToInt64(myEditor.SelectedID);
                OnCellPromptParmsNeed(args);
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// The only place ItemValueChanged is raised. Every picker and the ItemNCodeID setter go
        /// through here.
        /// </summary>
        protected virtual void OnCellPromptParmsNeed(ItemValueChangedArgs e)
        {
            if (ItemValueChanged != null)
            {
                ItemValueChanged(this, e);
            }
        }

        private void SetChooseModeVisible()
        {
            // Exactly one of the tree and the direct panel is visible. The two radio buttons share
            // panel1, so they work as one group.
            flowLayoutPanelTree.Visible = rbItemProperty.Checked;
            pnlItemNCodeName.Visible = !rbItemProperty.Checked;
        }

        /// <summary>
        /// Only rbItemProperty has this handler, but as a radio pair it receives both the checked
        /// and the unchecked transition. The handlers are detached so that the synchronising
        /// assignments below raise no ItemValueChanged. Removing a fresh delegate works because
        /// delegates compare by target and method.
        /// </summary>
        private void rbItemProperty_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.tsEditorItemNCodeName.ValueChangedByEdit -= new EventHandler(tsEditorItemNCodeName_ValueChangedByEdit);
                this.TSEditorItemsearch.PromptReturn -= new PromptReturnEventHandler(TSEditorItemsearch_PromptReturn);
                SetChooseModeVisible();
                if (rbItemProperty.Checked)
                {
                    // The chain is rebuilt only when the direct pick is set and differs from the
                    // search picker's ID, which avoids reloading when both already agree.
                    if (tsEditorItemNCodeName.SelectedID != null
                        && (TSEditorItemsearch.SelectedID == null || TSEditorItemsearch.SelectedID.ToString() != tsEditorItemNCodeName.SelectedID.ToString()))
                    {
                        DataRowView drvNCodeItem = GetNCodeItemRow(Convert.ToInt64(tsEditorItemNCodeName.SelectedID));
                        if (drvNCodeItem != null)
                        {
                            DataRow drItem = drvNCodeItem.Row;
                            ChooseTypeSwitch(drItem);
                        }
                    }
                }
                else
                {
                    // Switching back to direct mode copies the search picker's value over, so the
                    // direct picker shows the item chosen through the categories.
                    tsEditorItemNCodeName.SelectedValue = TSEditorItemsearch.SelectedValue;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // The handlers are reattached in finally, so they return even if the
                // synchronisation throws.
                this.tsEditorItemNCodeName.ValueChangedByEdit += new EventHandler(tsEditorItemNCodeName_ValueChangedByEdit);
                this.TSEditorItemsearch.PromptReturn += new PromptReturnEventHandler(TSEditorItemsearch_PromptReturn);
            }
        }

        private DataRowView FindItemRow(DataView dvSource, object itemNCodeID)
        {
            if (dvSource == null)
            {
                return null;
            }
            // ToTable copies the rows, so filtering here leaves the editor's own DataSource view
            // and its filter untouched. A null ID gives the filter "ItemNCodeID=0", and an ID of
            // 42 gives "ItemNCodeID=42".
            DataView dvFind = dvSource.ToTable().DefaultView;
            dvFind.RowFilter = "ItemNCodeID=" + (itemNCodeID == null ? (object)0 : itemNCodeID);
            if (dvFind.Count > 0)
            {
                return (DataRowView)dvFind[0];
            }
            return null;
        }

        private DataRowView GetNCodeItemRow(long lNCodeItemID)
        {
            // Returns the first matching row from query 30800, or null if there is none.
            // ChooseTypeSwitch needs this row shape, with ItemPropertyNCodeID01, NCodeItemID and
            // NCodeName.
            DataView dvNCodeItem = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + lNCodeItemID);
            if (dvNCodeItem.Count > 0)
            {
                return (DataRowView)dvNCodeItem[0];
            }
            return null;
        }

        public void SetItemNCodeNameValue(DataRow drItem)
        {
            if (this.rbItemDirect.Checked)
            {
                // Direct mode sets the stored ID and the editor's SelectedID but does not raise
                // ItemValueChanged. A DBNull ItemNCodeID makes Convert.ToInt64 throw
                // InvalidCastException.
                mlItemNCodeID = Convert.ToInt64(drItem["ItemNCodeID"]);
                this.tsEditorItemNCodeName.SelectedID = drItem["ItemNCodeID"];
            }
            else
            {
                // In category mode the item's category path is replayed in the picker chain rather
                // than set directly.
                mlItemNCodeID = Convert.ToInt64(drItem["ItemNCodeID"]);
                DataRowView drvNCodeItem = GetNCodeItemRow(mlItemNCodeID);
                if (drvNCodeItem != null)
                {
                    ChooseTypeSwitch(drvNCodeItem.Row);
                }
            }
        }

        /// <summary>
        /// 快速选择产品型号
        /// </summary>
        private void btnItemSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a modal prompt page and does not read its result here. The button that
                // triggers this is hidden in the constructor.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10016&NCodeClassID=3&TreeType=3&_MultiPromptMode=0&_PromptMode=1"));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 创建按类别直接选择物料的参照
        /// </summary>
        private void CreateItemSearchEditor()
        {
            // Every call creates a new instance with its own handlers. The Width set at the end
            // overrides the width given in Size, so the final width is 200.
            TSEditorItemsearch = new TSEditor();
            TSEditorItemsearch.IncludeNCodeForbidden = false;
            TSEditorItemsearch.Location = new System.Drawing.Point(51, 3);
            TSEditorItemsearch.Name = "txtItem";
            TSEditorItemsearch.Caption = "产品名称";
            TSEditorItemsearch.NCodeClassID = 3;
            TSEditorItemsearch.PromptBizObjID = 308;
            TSEditorItemsearch.PromptButtonType = enPromptButtonType.Tree;
            TSEditorItemsearch.TSValueType = enTSTextBoxValueType.ValueForCode;
            TSEditorItemsearch.ValueMember = enTSTextBoxMemberType.Text;
            TSEditorItemsearch.TextColumnName = "NCodeName";
            TSEditorItemsearch.CodeColumnName = "NCode";
            TSEditorItemsearch.IDColumnName = "NCodeItemID";
            TSEditorItemsearch.ResetInputPromptDataNextTime = false;
            TSEditorItemsearch.SelectionStart = 0;
            TSEditorItemsearch.Size = new System.Drawing.Size(108, 25);
            TSEditorItemsearch.TabIndex = 2;
            TSEditorItemsearch.Text = "";
            TSEditorItemsearch.Width = 200;

            TSEditorItemsearch.ListColumns.Clear();
            TSEditorItemsearch.ListColumns.Add("NCodeName");
            TSEditorItemsearch.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(TSEditorItemsearch_PromptBizObjCreated);
            TSEditorItemsearch.PromptReturn += new PromptReturnEventHandler(TSEditorItemsearch_PromptReturn);
            // Uses the same read-only rule as the constructor, so a rebuilt search picker matches
            // the page state.
            if (mpageParm["_PageStatus"] != "_Add" && mpageParm["_PageStatus"] != "_Edit")
            {
                TSEditorItemsearch.ReadOnly = true;
            }
        }

        /// <summary>
        /// 物料属性与编码关联查询,过滤物料编码对应的属性ID
        /// </summary>
        void TSEditorItemsearch_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Restricts the item list to the leaf category held in Tag. For example, Tag 57
                // gives "ItemPropertyNCodeID01=57".
                e.CriteriaCustomer = "ItemPropertyNCodeID01=" + TSEditorItemsearch.Tag;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 初始化一级物料分类
        /// </summary>
        private void InitFirstProperty()
        {
            // Parent 0 selects the top level, because SelectProperty matches a null or 0
            // ParentNCodeItemID. This picker stays at index 0 of mlChooseControl from here on.
            tsEditorTsItemProperty.DataSource = SelectProperty(0);
            mlChooseControl.Add(tsEditorTsItemProperty);
        }

        /// <summary>
        /// 动态创建下级物料分类参照
        /// </summary>
        private TSEditor CreatePropertyEditor(long lParentNCodeItemID)
        {
            TSEditor ucItem = new TSEditor();
            ucItem.IncludeNCodeForbidden = false;
            ucItem.Location = new System.Drawing.Point(51, 3);
            // Names follow the chain length. With two pickers already in the chain, the new one is
            // tsItemProperty3.
            ucItem.Name = "tsItemProperty" + (mlChooseControl.Count + 1);
            ucItem.NCodeClassID = 0;
            ucItem.PromptBizObjID = 0;
            ucItem.PromptButtonType = enPromptButtonType.Tree;
            ucItem.TSValueType = enTSTextBoxValueType.ValueForCode;
            ucItem.ValueMember = enTSTextBoxMemberType.Text;
            ucItem.TextColumnName = "NCodeName";
            ucItem.CodeColumnName = "NCodeName";
            ucItem.ResetInputPromptDataNextTime = false;
            ucItem.SelectionStart = 0;
            ucItem.Size = new System.Drawing.Size(108, 25);
            ucItem.TabIndex = 2;
            ucItem.Width = 120;
            ucItem.Text = "";

            ucItem.ListColumns.Clear();
            ucItem.ListColumns.Add("NCodeName");
            // Lists only the children of the chosen category. Because it shares
            // OnItemPropertyChanged, choosing in this picker can add a further level.
            ucItem.DataSource = SelectProperty(lParentNCodeItemID);
            ucItem.SelectedIndexChanged += new EventHandler(OnItemPropertyChanged);
            if (mpageParm["_PageStatus"] != "_Add" && mpageParm["_PageStatus"] != "_Edit")
            {
                ucItem.ReadOnly = true;
            }
            return ucItem;
        }

        /// <summary>
        /// 响应物料属性事件
        /// </summary>
        private void OnItemPropertyChanged(object sender, EventArgs e)
        {
            try
            {
                TSEditor myEditor = (TSEditor)sender;
                // An index of -1 means nothing is selected, and the chain is left as it is.
                if (myEditor.SelectedIndex <= -1)
                {
                    return;
                }
                DataRowView selectedData = (DataRowView)((DataView)myEditor.DataSource)[myEditor.SelectedIndex];
                long lItemNCodeID = Convert.ToInt64(selectedData["NCodeItemID"]);
                bool bIsLeaf = Convert.ToBoolean(selectedData["NCodeIsLeaf"]);

                //首先清除当前参照之后的所有参照
                int entrance = mlChooseControl.IndexOf(myEditor) + 1;
                // Removes every picker after the one that changed, working from the end so that
                // indexes stay valid. For example, with the chain [top, A, B, search] and a change
                // in A, entrance is 2: search goes first, then B. The search picker is skipped by
                // Dispose here because the leaf branch below disposes and rebuilds it.
                for (int i = mlChooseControl.Count - 1; i >= entrance; i--)
                {
                    if (this.flowLayoutPanelTree.Controls.Contains(mlChooseControl[i]))
                    {
                        this.flowLayoutPanelTree.Controls.Remove(mlChooseControl[i]);
                    }
                    Control ctlRemoved = mlChooseControl[i];
                    mlChooseControl.RemoveAt(i);
                    if (ctlRemoved != TSEditorItemsearch)
                    {
                        ctlRemoved.Dispose();
                    }
                }

                // A leaf ends the chain with a fresh search picker whose Tag is the leaf ID, so
                // its criteria show only items in that category.
                if (bIsLeaf)
                {
                    TSEditorItemsearch.Dispose();
                    CreateItemSearchEditor();
                    TSEditorItemsearch.Visible = true;
                    TSEditorItemsearch.Tag = lItemNCodeID;
                    this.flowLayoutPanelTree.Controls.Add(TSEditorItemsearch);
                    mlChooseControl.Add(TSEditorItemsearch);
                    // The count includes the search picker just added. Three category pickers plus
                    // the search picker make 4, which uses the one-row heights 45/48/65. Five or
                    // more switch to 90. This requires the control to have a Parent.
                    if (this.flowLayoutPanelTree.Controls.Count < 5)
                    {
                        this.flowLayoutPanelTree.Height = 45;
                        this.Height = 48;
                        this.Parent.Height = 65;
                    }
                    else
                    {
                        this.flowLayoutPanelTree.Height = 90;
                        this.Height = 90;
                        this.Parent.Height = 90;
                    }
                }
                else
                {
                    // For a non-leaf choice the search picker is hidden and its Tag is reset to 0,
                    // then a child picker for the next level is appended. In this branch a count
                    // of exactly 5 still uses the one-row heights.
                    TSEditorItemsearch.Visible = false;
                    TSEditorItemsearch.Tag = 0;
                    TSEditor ucItem = CreatePropertyEditor(lItemNCodeID);
                    this.flowLayoutPanelTree.Controls.Add(ucItem);
                    mlChooseControl.Add(ucItem);
                    if (this.flowLayoutPanelTree.Controls.Count <= 5)
                    {
                        this.flowLayoutPanelTree.Height = 45;
                        this.Height = 48;
                        this.Parent.Height = 65;
                    }
                    else
                    {
                        this.flowLayoutPanelTree.Height = 90;
                        this.Height = 90;
                        this.Parent.Height = 90;
                    }
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 动态创建物料属性参照，查找出物料分叉父类
        /// </summary>
        /// <param name="itemNCodeID"></param>
        /// <returns></returns>
        private DataView SelectProperty(long itemNCodeID)
        {
            int totalRecords = 0;
            enDataProxyError theError = enDataProxyError.None;
            string strMessage = "";
            // The filter takes the parent ID directly, so SelectProperty(0) returns the top-level
            // categories. ParseDBReturn receives the record count and the error details from the
            // call.
            DataView dvPropertyType = WSSynCaller.GetOnePage(false, 30301, "NCodeClassID = 1009 and isnull(ParentNCodeItemID,0) = " + itemNCodeID, ref totalRecords, ref theError, ref strMessage);
            WinFunction.ParseDBReturn(totalRecords, theError, strMessage);
            return dvPropertyType;
        }

        /// <summary>
        /// 查询物料列表
        /// </summary>
        /// <returns></returns>
        private DataView SelectItemNCode()
        {
            int totalRecords = 0;
            enDataProxyError theError = enDataProxyError.None;
            string strMessage = "";
            // An empty filter requests the list without any restriction.
            DataView dvItemNCode = WSSynCaller.GetOnePage(false, 1001600, "", ref totalRecords, ref theError, ref strMessage);
            WinFunction.ParseDBReturn(totalRecords, theError, strMessage);
            return dvItemNCode;
        }

        /// <summary>
        /// 加载全部物料分类
        /// </summary>
        private void LoadAllProperty()
        {
            int totalRecords = 0;
            enDataProxyError theError = enDataProxyError.None;
            string strMessage = "";

            // This is the same class filter as SelectProperty but without a parent restriction, so
            // every level is available for ChooseTypeSwitch to walk.
            this.mdataViewChooseTemp = WSSynCaller.GetOnePage(false, 30301, "NCodeClassID = 1009 ", ref totalRecords, ref theError, ref strMessage);
            WinFunction.ParseDBReturn(totalRecords, theError, strMessage);
        }

        /// <summary>
        /// 按物料所属分类逐级定位分类参照
        /// </summary>
        public void ChooseTypeSwitch(DataRow drItem)
        {
            //首先判断
            if (drItem["ItemPropertyNCodeID01"] == System.DBNull.Value)
            {
                // An item without a category leaves the current chain untouched.
                return;
            }
            long lPropertyNCodeID = Convert.ToInt64(drItem["ItemPropertyNCodeID01"]);
            long lNCodeItemID = Convert.ToInt64(drItem["NCodeItemID"]);
            string strItemName = drItem["NCodeName"].ToString().TrimEnd();

            //查找父类物料属性
            List<DataRow> lstPropertyPath = new List<DataRow>();
            // Climbs from the item's category through ParentNCodeItemID, collecting rows
            // leaf-first. The walk stops when a parent is DBNull (ToString gives "") or is not
            // found. For example, 30→20→10 with an empty parent on 10 gives the list [30, 20, 10].
            string strParentID = lPropertyNCodeID.ToString();
            do
            {
                this.mdataViewChooseTemp.RowFilter = "NCodeItemID=" + strParentID;
                if (this.mdataViewChooseTemp.Count <= 0)
                {
                    break;
                }
                lstPropertyPath.Add(((DataRowView)this.mdataViewChooseTemp[0]).Row);
                strParentID = ((DataRowView)this.mdataViewChooseTemp[0])["ParentNCodeItemID"].ToString();
            } while (strParentID != "");

            // Resets the chain to just the top picker before replaying the path.
            this.flowLayoutPanelTree.Controls.Clear();
            mlChooseControl.Clear();
            mlChooseControl.Add(tsEditorTsItemProperty);
            this.flowLayoutPanelTree.Controls.Add(tsEditorTsItemProperty);

            // Replays the path from the root down. For [30, 20, 10] it handles 10 first, in the
            // top picker, then 20, then 30. Each non-root level is written into whichever picker
            // is last in mlChooseControl at that moment, and this loop never appends pickers
            // itself.
            for (int i = lstPropertyPath.Count - 1; i >= 0; i--)
            {
                DataRow drProperty = lstPropertyPath[i];
                string item = drProperty["NCodeName"].ToString().TrimEnd();
                long lPropertyItemID = Convert.ToInt64(drProperty["NCodeItemID"]);
                bool bIsLeaf = Convert.ToBoolean(drProperty["NCodeIsLeaf"]);
                string strParent = drProperty["ParentNCodeItemID"].ToString();
                if (strParent == "")
                {
                    this.tsEditorTsItemProperty.Value4DB = item;
                }
                else
                {
                    TSEditor lastTsEditor = mlChooseControl[mlChooseControl.Count - 1] as TSEditor;
                    lastTsEditor.SelectedValue = item;
                    lastTsEditor.Value4DB = item;
                }
                if (bIsLeaf)
                {
                    // At the leaf, the search picker receives the item's NCodeItemID and trimmed
                    // name, and its Tag is set to the leaf category ID that its criteria filter
                    // on.
                    TSEditorItemsearch.Tag = lPropertyItemID;
                    TSEditorItemsearch.SelectedID = lNCodeItemID;
                    TSEditorItemsearch.SelectedText = strItemName;
                    TSEditorItemsearch.Tag = lPropertyItemID;
                }
                else
                {
                    TSEditorItemsearch.Tag = 0;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. rbItemDirect starts checked, so the control opens in direct mode, and
        /// the button's click handler is the only one wired here besides rbItemProperty's
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbItemDirect = new System.Windows.Forms.RadioButton();
            this.pnlItemNCodeName = new System.Windows.Forms.Panel();
            this.tsEditorItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnReturnItem = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanelTree = new System.Windows.Forms.FlowLayoutPanel();
            this.tsEditorTsItemProperty = new ZalveZa.Controls.TSEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbItemProperty = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlItemNCodeName.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanelTree.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbItemDirect
            // 
            this.rbItemDirect.AutoSize = true;
            this.rbItemDirect.Checked = true;
            this.rbItemDirect.Location = new System.Drawing.Point(3, 23);
            this.rbItemDirect.Name = "rbItemDirect";
            this.rbItemDirect.Size = new System.Drawing.Size(71, 16);
            this.rbItemDirect.TabIndex = 1;
            this.rbItemDirect.TabStop = true;
            this.rbItemDirect.Text = "选择物料";
            this.rbItemDirect.UseVisualStyleBackColor = true;
            // 
            // pnlItemNCodeName
            // 
            this.pnlItemNCodeName.Controls.Add(this.tsEditorItemNCodeName);
            this.pnlItemNCodeName.Location = new System.Drawing.Point(3, 50);
            this.pnlItemNCodeName.Name = "pnlItemNCodeName";
            this.pnlItemNCodeName.Size = new System.Drawing.Size(526, 36);
            this.pnlItemNCodeName.TabIndex = 1;
            // 
            // tsEditorItemNCodeName
            // 
            this.tsEditorItemNCodeName.CaculateCanEdit = false;
            this.tsEditorItemNCodeName.Caption = "产品名称";
            this.tsEditorItemNCodeName.CaptionForeColor = System.Drawing.Color.Black;
            this.tsEditorItemNCodeName.CodeColumnName = "ItemNCode";
            this.tsEditorItemNCodeName.fTVNCodeClassID = 1009;
            this.tsEditorItemNCodeName.IDColumnName = "ItemNCodeID";
            this.tsEditorItemNCodeName.IncludeNCodeForbidden = false;
            this.tsEditorItemNCodeName.Location = new System.Drawing.Point(12, 7);
            this.tsEditorItemNCodeName.Name = "txtItemNCodeName";
            this.tsEditorItemNCodeName.NCodeClassID = 3;
            this.tsEditorItemNCodeName.PopupManageButtonVisible = true;
            this.tsEditorItemNCodeName.PromptBizObjID = 10016;
            this.tsEditorItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.All;
            this.tsEditorItemNCodeName.ResetInputPromptDataNextTime = false;
            this.tsEditorItemNCodeName.SelectionStart = 0;
            this.tsEditorItemNCodeName.ShowImageBox = false;
            this.tsEditorItemNCodeName.Size = new System.Drawing.Size(335, 23);
            this.tsEditorItemNCodeName.TabIndex = 10;
            this.tsEditorItemNCodeName.Text = "";
            this.tsEditorItemNCodeName.TextColumnName = "ItemNCodeName";
            this.tsEditorItemNCodeName.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default3;
            this.tsEditorItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.tsEditorItemNCodeName.WordWrap = true;
            // 
            // btnReturnItem
            // 
            this.btnReturnItem.Location = new System.Drawing.Point(3, 10);
            this.btnReturnItem.Name = "btnReturnItem";
            this.btnReturnItem.Size = new System.Drawing.Size(71, 23);
            this.btnReturnItem.TabIndex = 0;
            this.btnReturnItem.Text = "图片选择";
            this.btnReturnItem.UseVisualStyleBackColor = true;
            this.btnReturnItem.Click += new System.EventHandler(this.btnItemSelect_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flowLayoutPanelTree);
            this.panel2.Controls.Add(this.pnlItemNCodeName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(81, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(590, 99);
            this.panel2.TabIndex = 6;
            // 
            // flowLayoutPanelTree
            // 
            this.flowLayoutPanelTree.Controls.Add(this.tsEditorTsItemProperty);
            this.flowLayoutPanelTree.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelTree.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelTree.Name = "pnlFlowLayout";
            this.flowLayoutPanelTree.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.flowLayoutPanelTree.Size = new System.Drawing.Size(590, 44);
            this.flowLayoutPanelTree.TabIndex = 2;
            // 
            // tsEditorTsItemProperty
            // 
            this.tsEditorTsItemProperty.Caption = "产品类别";
            this.tsEditorTsItemProperty.CodeColumnName = "NCode";
            this.tsEditorTsItemProperty.IDColumnName = "NCodeItemID";
            this.tsEditorTsItemProperty.IncludeNCodeForbidden = false;
            this.tsEditorTsItemProperty.Location = new System.Drawing.Point(8, 3);
            this.tsEditorTsItemProperty.Name = "txtFirstProperty";
            this.tsEditorTsItemProperty.NCodeClassID = 0;
            this.tsEditorTsItemProperty.PromptBizObjID = 0;
            this.tsEditorTsItemProperty.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Tree;
            this.tsEditorTsItemProperty.ResetInputPromptDataNextTime = false;
            this.tsEditorTsItemProperty.SelectionStart = 0;
            this.tsEditorTsItemProperty.ShowImageBox = false;
            this.tsEditorTsItemProperty.Size = new System.Drawing.Size(201, 25);
            this.tsEditorTsItemProperty.TabIndex = 0;
            this.tsEditorTsItemProperty.Text = "";
            this.tsEditorTsItemProperty.TextColumnName = "NCodeName";
            this.tsEditorTsItemProperty.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.tsEditorTsItemProperty.WordWrap = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnReturnItem);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(671, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(77, 99);
            this.panel5.TabIndex = 7;
            // 
            // rbItemProperty
            // 
            this.rbItemProperty.AutoSize = true;
            this.rbItemProperty.Location = new System.Drawing.Point(3, 5);
            this.rbItemProperty.Name = "rbItemProperty";
            this.rbItemProperty.Size = new System.Drawing.Size(71, 16);
            this.rbItemProperty.TabIndex = 0;
            this.rbItemProperty.Text = "选择类别";
            this.rbItemProperty.UseVisualStyleBackColor = true;
            this.rbItemProperty.CheckedChanged += new System.EventHandler(this.rbItemProperty_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbItemDirect);
            this.panel1.Controls.Add(this.rbItemProperty);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(81, 99);
            this.panel1.TabIndex = 5;
            // 
            // TSChooseItem
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Name = "TSChooseItem";
            this.Size = new System.Drawing.Size(748, 99);
            this.pnlItemNCodeName.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanelTree.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

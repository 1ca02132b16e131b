/*
 * Builds the editor control for one parameter row of a DataTable and returns it as an ITSEditor.
 * Values read from the row, with defaults when a column is DBNull, combine with panel state
 * (_Items_ReadOnly, mPageParam, PageStatus, BillState, HideParmCode and the colour fields) to
 * decide read-only state, colour, caption and number format. A ControlType of 3 returns a
 * TSCheckBox at once; every other row gets an ITSEditorNew whose lookup settings and event
 * handlers are chosen from ParmCodeContent, NCodeClassID, ControlType and NCodeRefMember. Before
 * returning, a text editor is passed to LoadEditorData on a newly started thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.AppShop;
using ZalveZa.SM.ModifyBill;
using ZalveZa.Controls;
using ZalveZa.Enums;
namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Gets its result in stages: reads and defaults the row's columns, works out pageReadOnly,
        /// then either returns a checkbox early or configures an ITSEditorNew through the
        /// bill-state, value-type, lookup and free-input steps in that order. Later steps overwrite
        /// earlier ones, so moving a block changes the outcome.
        /// </summary>
        private ITSEditor GetControl(DataRow r)
        {
            // Only the exact text "1" counts as true; a DBNull cell turns into an empty string and
            // so reads as false.
            bool isReadOnly = r["IsReadOnly"].ToString() == "1";
            bool canEditFree = r["CanEditFree"].ToString() == "1";
            string defaultValue = r["DefaultValue"].ToString().Trim();
            string parmCode = r["BOMParmCode"].ToString().Trim();
            string parmName = r["BOMParmName"].ToString().Trim();
            // Unlike most columns below, this one has no DBNull fallback, so the row must carry a
            // value here.
            int DoorParmDBType = Convert.ToInt32(r["DoorParmDBType"]);

            // The cell is trimmed and then parsed as text, so surrounding blanks are allowed;
            // DBNull gives 0, which matches none of the content codes tested later.
            int parmCodeContent;
            if (r["ParmCodeContent"] != DBNull.Value)
                parmCodeContent = Convert.ToInt32(r["ParmCodeContent"].ToString().Trim());
            else
                parmCodeContent = 0;

            int DoorParmUseType;
            if (r["DoorParmUseType"] != DBNull.Value)
                DoorParmUseType = Convert.ToInt32(r["DoorParmUseType"]);
            else
                DoorParmUseType = 0;

            int NCodeClassID = 0;
            // Like DoorParmDBType, read without a DBNull check; only the value 1 is tested later,
            // every other value takes the code-and-name path.
            byte NCodeRefMember = Convert.ToByte(r["NCodeRefMember"]);
            int controlType = 0;

            // A missing value means the field may be left empty.
            bool canBeEmpty;
            if (r["CanBeEmpty"] != DBNull.Value)
                canBeEmpty = Convert.ToBoolean(r["CanBeEmpty"]);
            else
                canBeEmpty = true;

            // A missing value means the field is not editable during calculation, so the normal
            // page lock applies to it.
            bool caculateCanEdit;
            if (r["CaculateCanEdit"] != DBNull.Value)
                caculateCanEdit = Convert.ToBoolean(r["CaculateCanEdit"]);
            else
                caculateCanEdit = false;

            int ParmDigitsType;
            if (r["ParmDigitsType"] != DBNull.Value)
                ParmDigitsType = Convert.ToInt32(r["ParmDigitsType"]);
            else
                ParmDigitsType = 0;

            bool pageReadOnly = false;
            bool isDBTypeDiff = false;

            #region 数值格式
            // Example: DoorParmDBType 3 with ParmDigitsType 3 gives "0.000"; DoorParmDBType 2
            // always gives "0" whatever the digit count, and a digit count of 0 also gives "0".
            string valueFormat = "";
            if (DoorParmDBType == 2)
                valueFormat = "0";
            else if (ParmDigitsType != 0)
            {
                valueFormat = "0.";
                for (int i = 0; i < ParmDigitsType; i++)
                    valueFormat = valueFormat + "0";
            }
            else
                valueFormat = "0";
            #endregion

            // The column is optional in the table; when it is absent the flag stays false.
            if (r.Table.Columns.Contains("IsDBTypeDiff"))
                isDBTypeDiff = Convert.ToBoolean(r["IsDBTypeDiff"]);

            // Starts from the panel-wide lock, then tightens it from the page status: any status
            // other than _Add or _Edit locks the page, except _VersionDone when multi-approve is
            // on. mPageParam must be a Dictionary<string, string> for these casts to succeed.
            pageReadOnly = _Items_ReadOnly;
            if (((Dictionary<string, string>)mPageParam).ContainsKey("_PageStatus"))
            {
                string pageStatus = ((Dictionary<string, string>)mPageParam)["_PageStatus"];
                if (pageStatus != "_Add" && pageStatus != "_Edit")
                {
                    pageReadOnly = true;
                    if (ApplicationPermission.App_MultiApprove && pageStatus == "_VersionDone")
                        pageReadOnly = false;
                }
            }
            // Applied last, so a BeginModify state clears every lock set above, unless the
            // parameter's use type is 2.
            if (PageStatus == ModifyStatus.BeginModify && DoorParmUseType != 2)
                pageReadOnly = false;

            // A class ID of 0, whether read as 0 or left at 0 because the cell is DBNull, means
            // the editor gets no code lookup unless content 155 or 160 forces one below.
            if (r["NCodeClassID"] != DBNull.Value)
                NCodeClassID = Convert.ToInt32(r["NCodeClassID"]);
            if (r["ControlType"] != DBNull.Value)
                controlType = Convert.ToInt32(r["ControlType"]);

            #region 复选框
            // The checkbox path returns before the bill-state, value-type, IsReadOnly, CanEditFree
            // and background-load steps, so its read-only state comes from pageReadOnly alone.
            if (controlType == 3)
            {
                TSCheckBox cbx = new TSCheckBox();
                cbx.Width = 100;
                cbx.Height = 20;
                cbx.Name = "ParmCode" + parmCode;
                // With HideParmCode off, a row named "Width" with code "W1" is captioned
                // "Width(W1)".
                cbx.Text = HideParmCode ? parmName : parmName + "(" + parmCode + ")";
                cbx.DataRow = r;
                cbx.ReadOnly = pageReadOnly;
                cbx.InitStyle();
                bool isChecked = false;
                // "1" or "true" in any letter case checks the box; any other default, including
                // empty, leaves it unchecked.
                if (defaultValue == "1" || defaultValue.ToLower() == "true")
                    isChecked = true;
                cbx.Checked = isChecked;
                // Subscribed after Checked is set, so applying the default does not fire
                // CheckBox_CheckedChanged.
                cbx.CheckedChanged += CheckBox_CheckedChanged;
                if (isDBTypeDiff)
                    cbx.BackColor = DBTypeDiffColor;
                return cbx;
            }
            #endregion

            ITSEditorNew retItem = new ITSEditorNew();
            retItem.Format = valueFormat;
            retItem.AutoSize = true;
            // A calc-editable field never takes pageReadOnly; it keeps the editor's own ReadOnly
            // value and is marked by CaculateEditColor instead.
            if (!caculateCanEdit)
            {
                retItem.ReadOnly = pageReadOnly;
                retItem.BackColor = EditorBackColor;
            }
            else
            {
                retItem.BackColor = CaculateEditColor;
                retItem.CaculateCanEdit = caculateCanEdit;
            }
            // The type-difference colour overrides both EditorBackColor and CaculateEditColor.
            if (isDBTypeDiff)
                retItem.BackColor = DBTypeDiffColor;
            // An empty default leaves both DefaultValue and Value as the new editor has them.
            if (defaultValue != "")
            {
                retItem.DefaultValue = defaultValue;
                retItem.Value = defaultValue;
            }
            retItem.CanBeEmpty = canBeEmpty;
            retItem.CaculateCanEdit = caculateCanEdit;
            retItem.DataRow = r;
            retItem.Name = "ParmCode" + parmCode;
            retItem.Caption = HideParmCode ? parmName : parmName + "(" + parmCode + ")";
            // Bill state is compared by enum name. Completed locks every editor and also removes
            // calculation editing; AllowProcedure locks only fields that are not calc-editable.
            if (BillState == BillStatus.Completed.ToString())
            {
                retItem.ReadOnly = true;
                retItem.CaculateCanEdit = false;
            }
            else if (BillState == BillStatus.AllowProcedure.ToString() && !caculateCanEdit)
            {
                retItem.ReadOnly = true;
            }

            // Types 2 and 3 are numeric; together with the format above, type 2 shows whole
            // numbers and type 3 shows ParmDigitsType decimals.
            if (DoorParmDBType == 2 || DoorParmDBType == 3)
            {
                retItem.ValueType = enTSTextBoxValueType.Number;
                retItem.TextAlign = HorizontalAlignment.Left;
            }
            else
                retItem.ValueType = enTSTextBoxValueType.String;

            retItem.Enter += Editor_Enter;
            retItem.Leave += Editor_Leave;
            // Each editor gets exactly one ValueChanged handler: contents 138 to 141 go to the
            // range handler, all others to the general one.
            if (parmCodeContent >= 138 && parmCodeContent <= 141)
                retItem.ValueChanged += RangeEditor_ValueChanged;
            else
                retItem.ValueChanged += Editor_ValueChanged;

            // Forces contents 155 and 160 into the lookup branch even when the row has no class ID
            // of its own.
            if (parmCodeContent == 155 || parmCodeContent == 160)
                NCodeClassID = 3;

            if (NCodeClassID > 0)
            {
                #region 加载数据
                // The first chain picks at most one data-loading hook. Because it tests content
                // before class, a row with content 155 and class 2061 gets
                // VariableContent_BizObjCreated, not IntegerParm_BizObjCreated; contents 75 to 77
                // get a help button instead of a hook.
                if (parmCodeContent == 155)
                    retItem.BizObjCreated += VariableContent_BizObjCreated;
                else if (parmCodeContent == 160)
                    retItem.BizObjCreated += MatrixContent_BizObjCreated;
                else if (parmCodeContent == 75 || parmCodeContent == 76 || parmCodeContent == 77)
                {
                    retItem.ShowHelpButton = true;
                    retItem.HelpButtonClick += Editor_HelpButtonClick;
                }
                else if (NCodeClassID == 3)
                    retItem.BizObjCreated += ClassParm_BizObjCreated;
                else if (NCodeClassID == 2061)
                    retItem.BizObjCreated += IntegerParm_BizObjCreated;
                else if (NCodeClassID == 2067)
                    retItem.BizObjCreated += NCodeParm_BizObjCreated;
                else if (NCodeClassID == 2068)
                    retItem.BizObjCreated += VariableParm_BizObjCreated;
                #endregion

                #region 代码选择
                // The second chain sets the lookup itself, again testing content ranges before
                // class IDs. Contents 155 and 160 also add Editor_BizObjCreated here, so they end
                // up with two BizObjCreated handlers.
                if (parmCodeContent >= 100 && parmCodeContent <= 104)
                {
                    retItem.EntryCode = "ItemNCode";
                    retItem.NCodeClassID = 1009;
                    retItem.PromptMember = "ItemNCodeID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10016;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "ItemNCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.Code;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("ItemNCodeName");
                    retItem.HelpButtonClick += Editor_HelpButtonClick;
                }
                else if (parmCodeContent == 155)
                {
                    retItem.EntryCode = "ItemNCode";
                    retItem.NCodeClassID = 2071;
                    retItem.PromptMember = "ItemNCodeID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10245;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "ItemNCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.CodeName;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("ItemNCodeName");
                    retItem.HelpButtonClick += Editor_HelpButtonClick;
                    retItem.BizObjCreated += Editor_BizObjCreated;
                }
                else if (parmCodeContent == 160)
                {
                    retItem.EntryCode = "ItemNCode";
                    retItem.NCodeClassID = 2071;
                    retItem.PromptMember = "ItemNCodeID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10016;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "ItemNCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.CodeName;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("ItemNCodeName");
                    retItem.HelpButtonClick += Editor_HelpButtonClick;
                    retItem.BizObjCreated += Editor_BizObjCreated;
                }
                else if (parmCodeContent >= 105 && parmCodeContent <= 109)
                {
                    retItem.EntryCode = "NCode";
                    retItem.NCodeClassID = 2062;
                    retItem.PromptMember = "NCodeItemID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 2062;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 303;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "NCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.Code;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("NCode");
                    retItem.ListColumns.Add("NCodeName");
                }
                else if (NCodeClassID == 2061)
                {
                    retItem.EntryCode = "NCode";
                    retItem.NCodeClassID = 2061;
                    retItem.PromptMember = "NCodeItemID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10130;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "NCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.CodeName;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("NCode");
                    retItem.ListColumns.Add("NCodeName");
                }
                else if (NCodeClassID == 2067)
                {
                    retItem.EntryCode = "NCode";
                    retItem.NCodeClassID = 2061;
                    retItem.PromptMember = "NCodeItemID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10132;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "NCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.CodeName;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("NCode");
                    retItem.ListColumns.Add("NCodeName");
                }
                else if (NCodeClassID == 2068)
                {
                    retItem.EntryCode = "NCode";
                    retItem.NCodeClassID = 2061;
                    retItem.PromptMember = "NCodeItemID";
                    retItem.MultiSelect = false;
                    retItem.ParentClassID = 3;
                    retItem.AutoAddNCode = false;
                    retItem.PromptFormID = 10131;
                    retItem.PromptButtonType = enPromptButtonType.PromptList;
                    retItem.DisplayMember = "NCodeName";
                    retItem.EditorStyle = EditorStyle.Normal;
                    retItem.ContentType = enTSTextBoxMemberType.CodeName;
                    retItem.ListColumns.Clear();
                    retItem.ListColumns.Add("NCode");
                    retItem.ListColumns.Add("NCodeName");
                }
                else
                {
                    // Fallback for any other class ID: ControlType 2 gives a drop-down, 4 a prompt
                    // list with free input, and anything else a normal prompt on form 301 with no
                    // list columns.
                    if (controlType == 2)
                    {
                        retItem.PromptButtonType = enPromptButtonType.DropDown;
                        retItem.PromptFormID = 303;
                        retItem.PromptMember = "NCodeItemID";
                        retItem.EntryCode = "NCode";
                        retItem.DisplayMember = "NCodeName";
                        retItem.ListColumns.Add("NCode");
                        retItem.ListColumns.Add("NCodeName");
                        // NCodeRefMember 1 displays only the name; any other value displays code
                        // and name.
                        if (NCodeRefMember != 1)
                            retItem.ViewContentType = retItem.EditContentType = retItem.ContentType = enTSTextBoxMemberType.CodeName;
                        else
                            retItem.ViewContentType = retItem.EditContentType = retItem.ContentType = enTSTextBoxMemberType.Name;
                    }
                    else if (controlType == 4)
                    {
                        retItem.PromptButtonType = enPromptButtonType.PromptList;
                        retItem.PromptFormID = 303;
                        retItem.PromptMember = "NCodeItemID";
                        retItem.EntryCode = "NCode";
                        retItem.DisplayMember = "NCodeName";
                        retItem.ListColumns.Add("NCode");
                        retItem.ListColumns.Add("NCodeName");
                        retItem.FreeInput = true;
                        if (NCodeRefMember != 1)
                            retItem.ViewContentType = retItem.EditContentType = retItem.ContentType = enTSTextBoxMemberType.CodeName;
                        else
                            retItem.ViewContentType = retItem.EditContentType = retItem.ContentType = enTSTextBoxMemberType.Name;
                    }
                    else
                    {
                        retItem.PromptButtonType = enPromptButtonType.Normal;
                        retItem.PromptFormID = 301;
                    }
                    retItem.AutoAddNCode = false;
                    retItem.NCodeClassID = NCodeClassID;
                    retItem.ParentClassID = NCodeClassID;
                    retItem.BizObjCreated += Editor_BizObjCreated;
                    // The stored value follows the same switch in reverse: NCodeRefMember 1
                    // returns the code, any other value returns the name.
                    if (NCodeRefMember != 1)
                        retItem.ReturnMember = "NCodeName";
                    else
                        retItem.ReturnMember = "NCode";
                }
                #endregion
                // Every lookup editor, whichever branch configured it, asks Editor_ParmsNeed for
                // its parameters.
                retItem.ParmsNeed += Editor_ParmsNeed;
            }
            else
            {
                #region 日期时间文本框
                // Only editors without a lookup can become date fields; this replaces the number
                // format set at the start.
                if (DoorParmDBType == 4)
                {
                    retItem.ValueType = enTSTextBoxValueType.Date;
                    retItem.Format = "yyyy-MM-dd";
                }
                #endregion
            }

            // Fixed after AutoSize was switched on, so these values are the last size set here.
            retItem.Height = 20;
            retItem.Width = 100;
            // The row's IsReadOnly flag adds to the page, bill-state and calculation locks set
            // above; it never unlocks the text editor.
            retItem.ReadOnly = retItem.ReadOnly || isReadOnly;
            // Applied after the lookup setup, so CanEditFree overrides it: for example, a
            // ControlType 4 editor with NCodeRefMember 1 first gets Name content, then CodeName
            // here. When the flag is off, FreeInput is cleared, including on ControlType 4
            // editors.
            if (canEditFree)
            {
                retItem.FreeInput = true;
                retItem.ViewContentType = retItem.EditContentType = retItem.ContentType = enTSTextBoxMemberType.CodeName;
            }
            else
            {
                retItem.FreeInput = false;
            }
            // Each text editor gets its own new thread running LoadEditorData with the editor as
            // argument, so the editor is returned while that call may still be running.
            Thread loadThread = new Thread(new ParameterizedThreadStart(LoadEditorData));
            loadThread.Start(retItem);
            return retItem;
        }
    }
}

/*
 * Builds the editor control for one parameter row of a bill parameter panel and binds it to that
 * row. GenParmControl first reads the row's flags (IsReadOnly, CanBeEmpty, CanEditFree,
 * DoorParmUseType). DoorParmUseType 0 picks a control by ControlType and 2 picks one by
 * NCodeClassID; any other value returns null. Most branches return a TSTextBox whose Value is
 * bound to the row's NCode column. Lookup boxes share PromptButtonbutton_Click as their prompt
 * handler, and each kind gets its own PromptBizObjCreated handler. Page state held in DataEditing,
 * mPageMode and the "_PageStatus" entry of mPageParam can force a box to read-only.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ServiceModel;
using ZalveZa.UIBase;
using ZalveZa.AppShop;
using ZalveZa.BD;
using ZalveZa.CM.ModifyBill;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.BLSteel.Tooling;
using ZalveZa.BLSteel;
using ZalveZa.Enums;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.PERef;
using ZalveZa.PageCommon;
using System.Linq;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 单据参数界面：用于参数式UI界面展示部分
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// Returns a configured ITSEditor for itemRow, or null when the row's use type or control
        /// type has no editor here; every non-null result is created fresh on each call.
        /// </summary>
        ITSEditor GenParmControl(DataRow itemRow)
        {
            //建立最多的配置信息，各种变量预先定义为最大限度重复使用
            int ControlType;
            int ITSEditorType = 0;
            bool CanEdit = true;
            int CNumberDigitalType = 0;

            //增加CNumber的编辑器字符串重复，但显示编码
            string strCNumberEditorString = string.Empty;
            string CNumberCode = string.Empty;
            string CNumberName = string.Empty;

            //赋值种类
            int TempType = DBLookupDataToInt(GetItemProValue(itemRow, "DoorParmUseType"));

            //正常控件，参数绘制，设置参数：是正常参数::::界面控件是：正常的编辑器样式
            if (TempType == 0)
            {
                ITSEditorType = 0;
            }
            else
            {
                ITSEditorType = 3; //目前以为100种U8等于104种FM参数要改成编辑框
            }

            bool bCanBeEmpty = false, bIsReadOnly = false;

            //用于当前控件是否能修改，变量是：布尔参数
            bIsReadOnly = GetItemProValue(itemRow, "IsReadOnly") != DBNull.Value ? bool.Parse(itemRow["IsReadOnly"].ToString()) : false;
            //“是否可以为空”设置：“可以为空”、“不可为空”
            bCanBeEmpty = GetItemProValue(itemRow, "CanBeEmpty") != DBNull.Value ? bool.Parse(itemRow["CanBeEmpty"].ToString()) : true;

            //新增对于是否可编辑Free的权限判断
            CanEdit = GetItemProValue(itemRow, "CanEditFree") != DBNull.Value ? bool.Parse(itemRow["CanEditFree"].ToString()) == true ? true : false : false;
            //其他控件
            if (TempType == 0) //参数：常规类型
            {
                //获取控件类型种类
                ControlType = GetItemProValue(itemRow, "ControlType") != DBNull.Value ? DBLookupDataToInt(itemRow["ControlType"]) : 0;
                // An empty string is used when the row has no DefaultValue column at all; only the
                // code editor (case 5) reads this value.
                string DefaultValueTemp = !IsColExistsInDataRow(itemRow, "DefaultValue") ? "" : StringNotNullOrEmpty(itemRow["DefaultValue"].ToString());
                switch (ControlType)
                {
                    //FullName类型
                    case 12:
                        {
                            // FullName editor: starts as an editable string box, and the branches
                            // below may switch it to read-only depending on browse or edit mode.
                            TSTextBox tt = new TSTextBox();
                            tt.MemberType = enTSTextBoxMemberType.String;
                            // In browse mode the mere presence of a "_PageStatus" key forces
                            // read-only, whatever the row flags say; without the key the
                            // IsReadOnly/CanEditFree flags decide.
                            if (DataEditing == false) //非编辑状态（浏览状态可以直接招开，提高效率
                            {
                                //防止FullName控件中没有ReadOnly属性，出现UpgradeNoDataError
                                if (mPageParam.ContainsKey("_PageStatus"))
                                {
                                    tt.MemberType = enTSTextBoxMemberType.StringReadOnly;
                                }
                                else
                                {
                                    tt.MemberType = (bIsReadOnly == true || CanEdit == false) ? enTSTextBoxMemberType.StringReadOnly : enTSTextBoxMemberType.String;
                                }
                            }
                            else //编辑状态
                            {
                                // In edit mode the row flags are applied first, and the
                                // multi-approve check below can only tighten the result to
                                // read-only, never loosen it.
                                tt.MemberType = (bIsReadOnly == true || CanEdit == false) ? enTSTextBoxMemberType.StringReadOnly : enTSTextBoxMemberType.String;
                                // With multi-approve off, or in Approve mode, the flag-derived
                                // type stands unchanged.
                                if (!ApplicationPermission.App_MultiApprove || mPageMode == TSBillPageMode.Approve)
                                {
                                    //不需要处理

                                }
                                else if (ApplicationPermission.App_MultiApprove && mPageMode == TSBillPageMode.Edit)
                                {
                                    // In Edit mode under multi-approve, the box is editable only
                                    // while _PageStatus contains "_VersionDone". This indexes
                                    // mPageParam directly, so the key must be present on this
                                    // path.
                                    if (!mPageParam["_PageStatus"].Contains("_VersionDone"))
                                    {
                                        tt.MemberType = enTSTextBoxMemberType.StringReadOnly;
                                    }
                                }
                            }
                            // Binding is attached after MemberType is settled, so the box shows
                            // NCode whether it ended up read-only or editable.
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;

                        }

                    case 1: //字符串,文本
                        {
                            TSTextBox tt = new TSTextBox();
                            // Plain text: read-only if the row is flagged read-only or lacks
                            // free-edit permission, else editable.
                            tt.MemberType = (bIsReadOnly == true || CanEdit == false) ? enTSTextBoxMemberType.StringReadOnly : enTSTextBoxMemberType.String;
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;

                        }
                    case 2: //布尔
                        {
                            // The check box gets its look only from
                            // DataConvertUtilities.SetBOOLImageOptions; this branch attaches no
                            // binding and applies no read-only flags.
                            TSCheckBox tc = new TSCheckBox();
                            DataConvertUtilities.SetBOOLImageOptions(tc);
                            return tc;
                        }
                    case 3: //数值
                        {
                            // When CaculateCanEdit parses true, the numeric box below becomes
                            // DoubleReadonly; DBNull counts as false.
                            bool CaculateCanEdit = GetItemProValue(itemRow, "CaculateCanEdit") != DBNull.Value ? bool.Parse(itemRow["CaculateCanEdit"].ToString()) == true ? true : false : false;
                            TSTextBox tt = new TSTextBox();
                            // ParmDigitsType is read only when the column exists, and a DBNull
                            // value also yields 0.
                            if (IsColExistsInDataRow(itemRow, "ParmDigitsType"))
                            {
                                CNumberDigitalType = GetItemProValue(itemRow, "ParmDigitsType") != DBNull.Value ? DBLookupDataToInt(itemRow["ParmDigitsType"]) : 0;
                            }
                            else
                            {
                                CNumberDigitalType = 0;
                            }

                            // Any one of IsReadOnly, CaculateCanEdit or a missing edit permission
                            // is enough to make the number box DoubleReadonly.
                            tt.MemberType = (bIsReadOnly == true || CaculateCanEdit == true || CanEdit == false) ? enTSTextBoxMemberType.DoubleReadonly : enTSTextBoxMemberType.Double;
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;

                        }
                    case 4: //单选,这里是单行
                        {
                            TSTextBox tt = new TSTextBox();
                            // The two Chinese answers for yes and no are added as autocomplete
                            // entries; the value itself is still free text bound to NCode.
                            tt.AutoCompleteCustomSource.Add("是");
                            tt.AutoCompleteCustomSource.Add("否");
                            tt.MemberType = (bIsReadOnly == true || CanEdit == false) ? enTSTextBoxMemberType.StringReadOnly : enTSTextBoxMemberType.String;
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;

                        }
                    case 5: //编码,这里是CNumber
                        {
                            // When the page status contains "_Add", the code editor is an empty
                            // read-only box with no binding and no prompt button, so existing
                            // coding rules aren't applied to a new record.
                            if (mPageParam.ContainsKey("_PageStatus") && mPageParam["_PageStatus"].ToString().Contains("_Add"))//进入创建状态不用之前的编码规则
                            {
                                TSTextBox tt = new TSTextBox();
                                tt.MemberType = enTSTextBoxMemberType.StringReadOnly;
                                return tt;
                            }
                            else
                            {
                                //区别编码及显示编码
                                strCNumberEditorString = DefaultValueTemp;
                                CNumberCode = strCNumberEditorString;
                                CNumberName = strCNumberEditorString;
                                String strRemainder = string.Empty;
                                // The first comma-separated part becomes CNumberCode. Example:
                                // "A01,Door,Left" gives CNumberCode "A01" and strRemainder
                                // ",Door,Left", while a value without a comma leaves both names
                                // equal to the whole string.
                                if (null != strCNumberEditorString && strCNumberEditorString.Contains(','))
                                {
                                    bool bIsFirst = true;
                                    foreach (String str in strCNumberEditorString.Split(','))
                                    {
                                        if (bIsFirst)
                                        {
                                            bIsFirst = false;
                                            CNumberCode = str;

                                        }
                                        else
                                        {
                                            // Each later part is prefixed with a comma, so
                                            // strRemainder keeps the original separators,
                                            // including a leading one.
                                            strRemainder = strRemainder + "," + str;
                                        }
                                    }
                                    // Code plus remainder rebuilds the full original string, so
                                    // CNumberName equals strCNumberEditorString again; in the
                                    // example it is "A01,Door,Left".
                                    CNumberName = CNumberCode + strRemainder;
                                }
                                TSTextBox tt = new TSTextBox();
                                // Bound before the read-only checks so the early returns below
                                // still hand back a box that shows the row's NCode.
                                tt.DataBindings.Simple("Value", itemRow, "NCode");
                                // When NeedCloseUpgrade reports true for the row, the box is
                                // returned read-only before any prompt setup, and this check takes
                                // precedence over the row flags.
                                if (NeedCloseUpgrade(itemRow))
                                {
                                    tt.MemberType = enTSTextBoxMemberType.StringReadOnly;
                                    return tt;
                                }
                                // Flag-driven read-only boxes also return early, so only editable
                                // code boxes get the lookup list and prompt handlers.
                                if (bIsReadOnly == true || CanEdit == false)
                                {
                                    tt.MemberType = enTSTextBoxMemberType.StringReadOnly;
                                    return tt;
                                }
                                else
                                {
                                    tt.MemberType = enTSTextBoxMemberType.String;
                                }
                                // The lookup lists NCode and NCodeName and writes NCode back as
                                // the value.
                                tt.PromptValueItemMember = "NCode";
                                tt.ListColumns.Add("NCode");
                                tt.ListColumns.Add("NCodeName");
                                // The row must carry an EditorRow column here, since the DataRow
                                // indexer throws for an unknown column name.
                                tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                                //这个需要提示的编码数值
                                tt.PromptButtonType = enPromptButtonType.Normal;
                                // Code editors are the only boxes in this method that also
                                // subscribe PromptParmsNeed, alongside the shared click handler
                                // and their own BizObjCreated handler.
                                tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                                tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssCNumber_PromptBizObjCreated);
                                tt.PromptParmsNeed += new PromptParmsNeedEventHandler(tssPromptButton_PromptParmsNeed);
                                return tt;
                            }
                        }

                    // Unknown control types produce no editor.
                    default:
                        {
                            return null;
                        }
                }
            }
            else if (TempType == 2) //窗型必须配置对应补间类型：一个控件类型有很多方法，一些方法提示，有时候需要点击启动，有的需要转换
            {
                //k3控件类别类型设置
                int k3ControlType = DBLookupDataToInt(GetItemProValue(itemRow, "NCodeClassID"));
                switch (k3ControlType)
                {
                    // The lookup branches below share the same setup: an NCode/NCodeName list,
                    // EditorRow from the row, a normal prompt button and the shared click handler.
                    // They differ only in the PromptBizObjCreated handler, and unlike the TempType
                    // 0 branch they don't consult bIsReadOnly or CanEdit.
                    case 0://外框类型
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            // As with the code editor, this indexer requires an EditorRow column
                            // on the row.
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // tssFrameType_PromptBizObjCreated supplies the frame-type lookup
                            // object for this box.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssFrameType_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    case 1://组
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Group lookup: same box setup, with the group-specific BizObjCreated
                            // handler.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssGroup_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    case 2://物料
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Material lookup: same box setup, with the material-specific
                            // BizObjCreated handler.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssMaterial_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    // Classes 3 and 4 get no editor.
                    case 3:
                        return null;
                    case 4:
                        return null;
                    case 5://分体信息项
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Split-info lookup: same box setup, with
                            // tssPartInfo_PromptBizObjCreated.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssPartInfo_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    // Classes 6 and 7 also yield null.
                    case 6:
                        {
                            return null;
                        }
                    case 7:
                        {
                            return null;
                        }
                    case 9:
                        {
                            bool bIsShowImage;
                            // The image flag is read only when the DoorParmShowImage column
                            // exists, and is false otherwise.
                            bIsShowImage = IsColExistsInDataRow(itemRow, "DoorParmShowImage") ? DBLookupDataToBoolean(itemRow["DoorParmShowImage"]) : false;
                            if (bIsShowImage)
                            {
                                // An image parameter gets a bound text box with a context menu
                                // instead of a prompt button. Without the image flag, class 9
                                // returns null.
                                TSTextBox tt = new TSTextBox();
                                // The menu is built for this specific box, so each image editor
                                // has its own ContextMenu instance.
                                tt.ContextMenu = CreateDoorParmImageContextMenu(tt);
                                tt.DataBindings.Simple("Value", itemRow, "NCode");
                                return tt;
                            }
                            else
                            {
                                return null;
                            }

                        }
                    case 11:
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Class 11 uses the main-type lookup handler.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssMainType_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    case 12:
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Class 12 uses the control-type lookup handler.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssControlType_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    case 13:
                        {
                            //NCODE编码
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType=enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Class 13 uses the NCode lookup handler.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssNCode_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    case 21://是否
                        {
                            TSTextBox tt = new TSTextBox();
                            tt.PromptValueItemMember = "NCode";
                            tt.ListColumns.Add("NCode");
                            tt.ListColumns.Add("NCodeName");
                            tt.EditorRow = DBLookupDataToInt(itemRow["EditorRow"]);
                            //这个需要提示的编码数值
                            tt.PromptButtonType = enPromptButtonType.Normal;
                            tt.PromptClick += new PromptClickEventHandler(PromptButtonbutton_Click);
                            // Class 21, a yes/no item, is served by
                            // tssIsHandle_PromptBizObjCreated rather than a check box.
                            tt.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tssIsHandle_PromptBizObjCreated);
                            tt.DataBindings.Simple("Value", itemRow, "NCode");
                            return tt;
                        }
                    // Class 100 and every unlisted class, such as 8, 10 or 14 through 20, produce
                    // no editor.
                    case 100:
                        return null;
                    default:
                        return null;
                }

            }
            else
            {
                // Use types other than 0 and 2 never get an editor from this method.
                return null;
            }

        }

    }
}

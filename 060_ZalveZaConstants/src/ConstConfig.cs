/*
 * Maps codes to labels for a set of business and screen enumerations: approval states, item kinds,
 * editor kinds, paging modes, query operators and others. Each nested class pairs v-prefixed
 * constants (the code, an int or a string) with t-prefixed constants (the label for that code).
 * Where a class has a static Value2Text, it turns a code back into its label with a switch or an
 * if-chain and returns an empty string for any code it does not list. There is no shared or
 * mutable state, and nothing must be called in a set order; callers reach members as
 * ConstConfig.ClassName.Member.
 */
using System;

namespace ZalveZa.Constants
{

    /// <summary>
    /// Acts only as a container for the nested classes below; it declares no fields or methods of
    /// its own, so every lookup goes through one of the nested types.
    /// </summary>
    public class ConstConfig
    {
        #region 审核状态

        /// <summary>
        /// 审核状态
        /// </summary>
        public class ApproveStatus
        {
            /// <summary>
            /// Finds the label for an approval code by matching it against the three constants
            /// below. Value2Text(1) matches vApproving and returns tApproving. Value2Text(3) or
            /// Value2Text(-1) matches no case and falls through to the empty string.
            /// </summary>
            public static new string Value2Text(int value)
            {
                // C# requires switch case labels to be distinct constants. If two v constants in
                // this class are given the same number, this switch stops compiling, which
                // protects the one-code-one-label rule.
                switch (value)
                {
                    case vApproved: //已审核
                        return tApproved;
                    case vApproving: //审核中
                        return tApproving;
                    case vNotApprove: //未审核
                        return tNotApprove;
                }
                // The empty string is the only signal that the code was not recognised. Callers
                // cannot tell an unknown code from a label unless they test for "" themselves.
                return "";
            }

            /// <summary>
            /// These are const fields, so their values are copied into every assembly that uses
            /// them when that assembly is compiled. After a number here changes, those assemblies
            /// must be rebuilt, or they keep the old value.
            /// </summary>
            public const int vApproved = 2;
            public const String tApproved = "已审核"; //已审核

            public const int vApproving = 1;
            public const String tApproving = "审核中"; //审核中

            public const int vNotApprove = 0;
            public const String tNotApprove = "未审核"; //未审核

        }

        #endregion 审核状态

        #region 属性类型

        /// <summary>
        /// 属性类型
        /// </summary>
        public class AttributeClassType
        {
            /// <summary>
            /// Turns the two attribute-class codes into labels: 0 gives tBase and 1 gives tCombo.
            /// Any other int, such as 2, returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vBase: //基础类
                        return tBase;
                    case vCombo: //组合类
                        return tCombo;
                }
                return "";
            }

            public const int vBase = 0;
            public const String tBase = "基础类"; //基础类

            public const int vCombo = 1;
            public const String tCombo = "组合类"; //组合类

        }

        #endregion 属性类型

        #region 配置件明细类型

        /// <summary>
        /// 配置件明细类型
        /// </summary>
        public class ChildItemConfig
        {
            /// <summary>
            /// Turns a child-item configuration code into its label: vC0_Common (0) gives
            /// tC0_Common and vC1_Config (1) gives tC1_Config. Any other value returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vC0_Common: //通用
                        return tC0_Common;
                    case vC1_Config: //可选
                        return tC1_Config;
                }
                return "";
            }

            /// <summary>
            /// 通用
            /// </summary>
            public const int vC0_Common = 0;
            public const String tC0_Common = "通用";// 通用

            /// <summary>
            /// 可选
            /// </summary>
            public const int vC1_Config = 1;
            public const String tC1_Config = "可选";// 可选

        }

        #endregion 配置件明细类型

        #region 编辑器类型

        /// <summary>
        /// 编辑器类型
        /// </summary>
        public class ControlType
        {
            /// <summary>
            /// Turns an editor code from 0 to 4 into the English control name below. For example,
            /// Value2Text(2) returns "DropDownList". EditorType declares the same numbers and names
            /// as separate constants, so editing one class does not change the other.
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vE0_Default:
                        return tE0_Default;
                    case vE1_TextBox:
                        return tE1_TextBox;
                    case vE2_DropDownList:
                        return tE2_DropDownList;
                    case vE3_CheckBox:
                        return tE3_CheckBox;
                    case vE4_NCodeTextBox:
                        return tE4_NCodeTextBox;
                }
                return "";
            }

            public const int vE0_Default = 0;
            /// <summary>
            /// Each label in this class is the same English word as the part of its identifier
            /// after the prefix, so the label is a name rather than a translated caption.
            /// </summary>
            public const String tE0_Default = "Default";

            public const int vE1_TextBox = 1;
            public const String tE1_TextBox = "TextBox";

            public const int vE2_DropDownList = 2;
            public const String tE2_DropDownList = "DropDownList";

            public const int vE3_CheckBox = 3;
            public const String tE3_CheckBox = "CheckBox";

            public const int vE4_NCodeTextBox = 4;
            public const String tE4_NCodeTextBox = "NCodeTextBox";

        }

        #endregion 编辑器类型

        #region 转换比例方向

        /// <summary>
        /// 转换比例方向
        /// </summary>
        public class ConvertRateDirect
        {
            /// <summary>
            /// Turns a conversion direction code into its label: 0 is vT0_FromBase and 1 is
            /// vT1_ToBase. Any other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vT0_FromBase:
                        return tT0_FromBase;
                    case vT1_ToBase:
                        return tT1_ToBase;
                }
                return "";
            }

            public const int vT0_FromBase = 0;
            public const String tT0_FromBase = "正向";

            public const int vT1_ToBase = 1;
            public const String tT1_ToBase = "反向";

        }

        #endregion 转换比例方向

        #region 转换比例类型

        /// <summary>
        /// 转换比例类型
        /// </summary>
        public class ConvertRateType
        {
            /// <summary>
            /// Turns a conversion rate type code from 0 to 2 into its label. For example,
            /// Value2Text(2) matches vT2_Formula and returns tT2_Formula. A value such as 3 returns
            /// "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vT0_Fixed:
                        return tT0_Fixed;
                    case vT1_UnFixed:
                        return tT1_UnFixed;
                    case vT2_Formula:
                        return tT2_Formula;
                }
                return "";
            }

            public const int vT0_Fixed = 0;
            public const String tT0_Fixed = "固定";

            public const int vT1_UnFixed = 1;
            public const String tT1_UnFixed = "浮动";

            public const int vT2_Formula = 2;
            public const String tT2_Formula = "公式";

        }

        #endregion 转换比例类型

        #region 数据类型

        /// <summary>
        /// 数据类型
        /// </summary>
        public class DataType
        {
            /// <summary>
            /// Matches a data type name string against the 21 codes below. A C# string switch
            /// compares ordinally and is case-sensitive, so "t_bigid" returns "". A null argument
            /// matches no case and also returns "".
            /// </summary>
            public static new string Value2Text(string value)
            {
                // Every label in this class equals its code, so for a listed code the method
                // returns a string equal to its input. In practice this is a membership test: a
                // known name comes back unchanged, and anything else becomes "".
                switch (value)
                {
                    case vt_BigID:
                        return tt_BigID;
                    case vt_Bool:
                        return tt_Bool;
                    case vt_Code:
                        return tt_Code;
                    case vt_Desc:
                        return tt_Desc;
                    case vt_Discount:
                        return tt_Discount;
                    case vt_DT:
                        return tt_DT;
                    case vt_DTSmall:
                        return tt_DTSmall;
                    case vt_Float:
                        return tt_Float;
                    case vt_ID:
                        return tt_ID;
                    case vt_Money:
                        return tt_Money;
                    case vt_nCode:
                        return tt_nCode;
                    case vt_nDesc:
                        return tt_nDesc;
                    case vt_nLongDesc:
                        return tt_nLongDesc;
                    case vt_nText:
                        return tt_nText;
                    case vt_NumCode:
                        return tt_NumCode;
                    case vt_nUser:
                        return tt_nUser;
                    case vt_Qty:
                        return tt_Qty;
                    case vt_QtyPlus:
                        return tt_QtyPlus;
                    case vt_SmallID:
                        return tt_SmallID;
                    case vt_Status:
                        return tt_Status;
                    case vt_Version:
                        return tt_Version;
                }
                return "";
            }

            #region

            /// <summary>
            /// The code and the label are separate constants with the same text. Changing only
            /// tt_BigID changes what Value2Text returns, while vt_BigID stays the string that is
            /// matched.
            /// </summary>
            public const String vt_BigID = "t_BigID";
            public const String tt_BigID = "t_BigID";

            #endregion

            #region

            public const String vt_Bool = "t_Bool";
            public const String tt_Bool = "t_Bool";

            #endregion

            #region

            public const String vt_Code = "t_Code";
            public const String tt_Code = "t_Code";

            #endregion

            #region

            public const String vt_Desc = "t_Desc";
            public const String tt_Desc = "t_Desc";

            #endregion

            #region

            public const String vt_Discount = "t_Discount";
            public const String tt_Discount = "t_Discount";

            #endregion

            #region

            public const String vt_DT = "t_DT";
            public const String tt_DT = "t_DT";

            #endregion

            #region

            public const String vt_DTSmall = "t_DTSmall";
            public const String tt_DTSmall = "t_DTSmall";

            #endregion

            #region

            public const String vt_Float = "t_Float";
            public const String tt_Float = "t_Float";

            #endregion

            #region

            public const String vt_ID = "t_ID";
            public const String tt_ID = "t_ID";

            #endregion

            #region

            public const String vt_Money = "t_Money";
            public const String tt_Money = "t_Money";

            #endregion

            #region

            public const String vt_nCode = "t_nCode";
            public const String tt_nCode = "t_nCode";

            #endregion

            #region

            public const String vt_nDesc = "t_nDesc";
            public const String tt_nDesc = "t_nDesc";

            #endregion

            #region

            public const String vt_nLongDesc = "t_nLongDesc";
            public const String tt_nLongDesc = "t_nLongDesc";

            #endregion

            #region

            public const String vt_nText = "t_nText";
            public const String tt_nText = "t_nText";

            #endregion

            #region

            public const String vt_NumCode = "t_NumCode";
            public const String tt_NumCode = "t_NumCode";

            #endregion

            #region

            public const String vt_nUser = "t_nUser";
            public const String tt_nUser = "t_nUser";

            #endregion

            #region

            public const String vt_Qty = "t_Qty";
            public const String tt_Qty = "t_Qty";

            #endregion

            #region

            public const String vt_QtyPlus = "t_QtyPlus";
            public const String tt_QtyPlus = "t_QtyPlus";

            #endregion

            #region

            public const String vt_SmallID = "t_SmallID";
            public const String tt_SmallID = "t_SmallID";

            #endregion

            #region

            public const String vt_Status = "t_Status";
            public const String tt_Status = "t_Status";

            #endregion

            #region

            public const String vt_Version = "t_Version";
            public const String tt_Version = "t_Version";

            #endregion
        }

        #endregion 数据类型

        #region 编辑器类型

        /// <summary>
        /// 编辑器类型
        /// </summary>
        public class EditorType
        {
            /// <summary>
            /// Turns an editor code into its name in the same way ControlType does, with the same
            /// five numbers and the same labels. For example, Value2Text(4) returns "NCodeTextBox"
            /// and Value2Text(5) returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vE0_Default:
                        return tE0_Default;
                    case vE1_TextBox:
                        return tE1_TextBox;
                    case vE2_DropDownList:
                        return tE2_DropDownList;
                    case vE3_CheckBox:
                        return tE3_CheckBox;
                    case vE4_NCodeTextBox:
                        return tE4_NCodeTextBox;
                }
                return "";
            }

            public const int vE0_Default = 0;
            public const String tE0_Default = "Default";

            public const int vE1_TextBox = 1;
            public const String tE1_TextBox = "TextBox";

            public const int vE2_DropDownList = 2;
            public const String tE2_DropDownList = "DropDownList";

            public const int vE3_CheckBox = 3;
            public const String tE3_CheckBox = "CheckBox";

            public const int vE4_NCodeTextBox = 4;
            public const String tE4_NCodeTextBox = "NCodeTextBox";

        }

        #endregion 编辑器类型

        #region 字段位置

        /// <summary>
        /// 字段位置
        /// </summary>
        public class FieldLocationType
        {
            /// <summary>
            /// Turns a field location code into its label: 0 is the detail page, 1 is the query
            /// result and 2 is the query criteria. Any other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vF0_Detail:
                        return tF0_Detail;
                    case vF1_Result:
                        return tF1_Result;
                    case vF2_Criteria:
                        return tF2_Criteria;
                }
                return "";
            }

            public const int vF0_Detail = 0;
            public const String tF0_Detail = "明细页面";

            public const int vF1_Result = 1;
            public const String tF1_Result = "查询结果";

            public const int vF2_Criteria = 2;
            public const String tF2_Criteria = "查询条件";

        }

        #endregion 字段位置

        #region 编辑界面是否显示关闭按钮

        /// <summary>
        /// 编辑界面是否显示关闭按钮
        /// </summary>
        public class HideEditCloseButton
        {
            /// <summary>
            /// Turns the edit-screen close-button setting into its label. Code 0 (vT0_Defaul)
            /// defers to the program default, 1 hides and 2 shows. Any other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vT0_Defaul:
                        return tT0_Defaul;
                    case vT1_Hide:
                        return tT1_Hide;
                    case vT2_Show:
                        return tT2_Show;
                }
                return "";
            }

            public const int vT0_Defaul = 0;
            public const String tT0_Defaul = "程序缺省";

            public const int vT1_Hide = 1;
            public const String tT1_Hide = "隐藏";

            public const int vT2_Show = 2;
            public const String tT2_Show = "显示";

        }

        #endregion 编辑界面是否显示关闭按钮

        #region 查询界面是否显示关闭按钮

        /// <summary>
        /// 查询界面是否显示关闭按钮
        /// </summary>
        public class HideQueryTabCloseButton
        {
            /// <summary>
            /// Uses the same codes 0, 1 and 2 and the same labels as HideEditCloseButton, but
            /// declares them as its own constants. A value valid in one class is therefore valid in
            /// the other only while both stay in step.
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vT0_Defaul:
                        return tT0_Defaul;
                    case vT1_Hide:
                        return tT1_Hide;
                    case vT2_Show:
                        return tT2_Show;
                }
                return "";
            }

            public const int vT0_Defaul = 0;
            public const String tT0_Defaul = "程序缺省";

            public const int vT1_Hide = 1;
            public const String tT1_Hide = "隐藏";

            public const int vT2_Show = 2;
            public const String tT2_Show = "显示";

        }

        #endregion 查询界面是否显示关闭按钮

        #region 产品类别

        /// <summary>
        /// 产品类别
        /// </summary>
        public class ItemComboType
        {
            /// <summary>
            /// Turns an item category code from 0 to 3 into its label. For example, Value2Text(3)
            /// matches vC3_Config and returns tC3_Config. Value2Text(4) returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vC0_Normal:
                        return tC0_Normal;
                    case vC1_Simple:
                        return tC1_Simple;
                    case vC2_Character:
                        return tC2_Character;
                    case vC3_Config:
                        return tC3_Config;
                }
                return "";
            }

            public const int vC0_Normal = 0;
            public const String tC0_Normal = "普通件";

            public const int vC1_Simple = 1;
            public const String tC1_Simple = "组装件";

            public const int vC2_Character = 2;
            public const String tC2_Character = "特征类";

            public const int vC3_Config = 3;
            public const String tC3_Config = "配置类";

        }

        #endregion 产品类别

        #region 绑定属性

        /// <summary>
        /// 绑定属性
        /// </summary>
        public class Member4Binding
        {
            /// <summary>
            /// Turns a binding member code into the English member name: 0 gives "CodeMember", 1
            /// gives "DisplayMember" and 2 gives "ValueMember". Any other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vM0_CodeMember:
                        return tM0_CodeMember;
                    case vM1_DisplayMember:
                        return tM1_DisplayMember;
                    case vM2_ValueMember:
                        return tM2_ValueMember;
                }
                return "";
            }

            public const int vM0_CodeMember = 0;
            public const String tM0_CodeMember = "CodeMember";

            public const int vM1_DisplayMember = 1;
            public const String tM1_DisplayMember = "DisplayMember";

            public const int vM2_ValueMember = 2;
            public const String tM2_ValueMember = "ValueMember";

        }

        #endregion 绑定属性

        #region 焦点进入属性

        /// <summary>
        /// 焦点进入属性
        /// </summary>
        public class Member4Focus
        {
            /// <summary>
            /// Uses the same three codes and member-name labels as Member4Binding, kept as separate
            /// constants for the focus-enter setting. Value2Text(1) returns "DisplayMember".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vM0_CodeMember:
                        return tM0_CodeMember;
                    case vM1_DisplayMember:
                        return tM1_DisplayMember;
                    case vM2_ValueMember:
                        return tM2_ValueMember;
                }
                return "";
            }

            public const int vM0_CodeMember = 0;
            public const String tM0_CodeMember = "CodeMember";

            public const int vM1_DisplayMember = 1;
            public const String tM1_DisplayMember = "DisplayMember";

            public const int vM2_ValueMember = 2;
            public const String tM2_ValueMember = "ValueMember";

        }

        #endregion 焦点进入属性

        #region 焦点离开属性

        /// <summary>
        /// 焦点离开属性
        /// </summary>
        public class Member4Lostfocus
        {
            /// <summary>
            /// Mirrors Member4Focus for the focus-leave setting: the same 0 to 2 codes give the
            /// same member names, and any other value returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vM0_CodeMember:
                        return tM0_CodeMember;
                    case vM1_DisplayMember:
                        return tM1_DisplayMember;
                    case vM2_ValueMember:
                        return tM2_ValueMember;
                }
                return "";
            }

            public const int vM0_CodeMember = 0;
            public const String tM0_CodeMember = "CodeMember";

            public const int vM1_DisplayMember = 1;
            public const String tM1_DisplayMember = "DisplayMember";

            public const int vM2_ValueMember = 2;
            public const String tM2_ValueMember = "ValueMember";

        }

        #endregion 焦点离开属性

        #region 菜单类型

        /// <summary>
        /// 菜单类型
        /// </summary>
        public class OperationType
        {
            /// <summary>
            /// The constants below are declared out of numeric order: vMenu is 0, vView is 1 and
            /// vOperation is 2. The switch matches by value, so Value2Text(1) returns tView, and
            /// Value2Text(2) returns tOperation.
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vMenu: //菜单
                        return tMenu;
                    case vOperation: //操作
                        return tOperation;
                    case vView: //查询
                        return tView;
                }
                return "";
            }

            public const int vMenu = 0;
            public const String tMenu = "菜单"; //菜单

            /// <summary>
            /// Its code is 2 even though it is declared second. Code 1 belongs to vView below, so
            /// this number cannot be changed to 1 without also changing vView.
            /// </summary>
            public const int vOperation = 2;
            public const String tOperation = "操作"; //操作

            public const int vView = 1;
            public const String tView = "查询"; //查询

        }

        #endregion 菜单类型

        #region 会计期间状态

        /// <summary>
        /// 会计期间状态
        /// </summary>
        public class PeriodStatusIM
        {
            /// <summary>
            /// Turns an accounting period state code into its label: 0 is not yet enabled, 1 is
            /// enabled and 2 is closed. Any other int, such as 3, returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vPeriodClosed: //已结账
                        return tPeriodClosed;
                    case vStartUsed: //已启用
                        return tStartUsed;
                    case vUnStartUsed: //未启用
                        return tUnStartUsed;
                }
                return "";
            }

            public const int vPeriodClosed = 2;
            public const String tPeriodClosed = "已结账"; //已结账

            public const int vStartUsed = 1;
            public const String tStartUsed = "已启用"; //已启用

            public const int vUnStartUsed = 0;
            public const String tUnStartUsed = "未启用"; //未启用

        }

        #endregion 会计期间状态

        #region 采购收料状态

        /// <summary>
        /// 采购收料状态
        /// </summary>
        public class PMReceiveStatus
        {
            /// <summary>
            /// The receive-status codes start at 1. Value2Text(1) returns tUnCompleteReceived and
            /// Value2Text(2) returns tCompleteReceived, but 0 is not listed, so Value2Text(0)
            /// returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vUnCompleteReceived: //未完全收料
                        return tUnCompleteReceived;
                    case vCompleteReceived: //已完全收料
                        return tCompleteReceived;
                }
                return "";
            }

            public const int vUnCompleteReceived = 1;
            public const String tUnCompleteReceived = "未完全收料"; //未完全收料

            public const int vCompleteReceived = 2;
            public const String tCompleteReceived = "已完全收料"; //已完全收料

        }

        #endregion 采购收料状态

        #region 辅助查询动作

        /// <summary>
        /// 辅助查询动作
        /// </summary>
        public class PromptActionType
        {
            /// <summary>
            /// Turns a prompt action code into its label: 0 is vP0_Return and 1 is vP1_Criteria.
            /// Any other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vP0_Return:
                        return tP0_Return;
                    case vP1_Criteria:
                        return tP1_Criteria;
                }
                return "";
            }

            public const int vP0_Return = 0;
            public const String tP0_Return = "返回";

            public const int vP1_Criteria = 1;
            public const String tP1_Criteria = "查询条件";

        }

        #endregion 辅助查询动作

        #region 查询是否需要分页

        /// <summary>
        /// 查询是否需要分页
        /// </summary>
        public class QueryNeedPaging
        {
            /// <summary>
            /// Turns a paging mode code from 0 to 3 into its label. Code 0 defers to the program
            /// default, 1 is scroll paging, 2 is page-number paging and 3 means no paging.
            /// Value2Text(4) returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vT0_Default:
                        return tT0_Default;
                    case vT1_Scroll:
                        return tT1_Scroll;
                    case vT2_Page:
                        return tT2_Page;
                    case vT3_Non:
                        return tT3_Non;
                }
                return "";
            }

            public const int vT0_Default = 0;
            public const String tT0_Default = "程序缺省";

            public const int vT1_Scroll = 1;
            public const String tT1_Scroll = "滚动条分页";

            public const int vT2_Page = 2;
            public const String tT2_Page = "页码分页";

            public const int vT3_Non = 3;
            public const String tT3_Non = "不需要";

        }

        #endregion 查询是否需要分页

        #region 分解深度类型

        /// <summary>
        /// 分解深度类型
        /// </summary>
        public class RepackDepthType
        {
            /// <summary>
            /// Turns a breakdown depth code into its label: 0 (vOneLayer) breaks down to the next
            /// level only and 1 (vLeafLayer) breaks down to the bottom level. Any other int returns
            /// "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vOneLayer:
                        return tOneLayer;
                    case vLeafLayer:
                        return tLeafLayer;
                }
                return "";
            }

            public const int vOneLayer = 0;
            public const String tOneLayer = "分解至下一层";

            public const int vLeafLayer = 1;
            public const String tLeafLayer = "分解至底层";

        }

        #endregion 分解深度类型

        #region 配置件明细显示

        /// <summary>
        /// 配置件明细显示
        /// </summary>
        public class ShowAttributeType
        {
            /// <summary>
            /// Turns a display filter code for configured-item details into its label: 0 is
            /// combinations already generated, 1 is those not generated and 2 is all of them. Any
            /// other int returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vS0_Gened:
                        return tS0_Gened;
                    case vS1_UnGened:
                        return tS1_UnGened;
                    case vS2_All:
                        return tS2_All;
                }
                return "";
            }

            public const int vS0_Gened = 0;
            public const String tS0_Gened = "已生成组合";

            public const int vS1_UnGened = 1;
            public const String tS1_UnGened = "未生成组合";

            public const int vS2_All = 2;
            public const String tS2_All = "所有组合";

        }

        #endregion 配置件明细显示

        #region 生管生产入库状态

        /// <summary>
        /// 生管生产入库状态
        /// </summary>
        public class SMProduceInStockStatus
        {
            /// <summary>
            /// Like PMReceiveStatus, these codes start at 1: 1 is not fully put into stock and 2 is
            /// fully put into stock. Value2Text(0) returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vUnCompleteInStock: //未完全入库
                        return tUnCompleteInStock;
                    case vCompleteInStock: //已完全入库
                        return tCompleteInStock;
                }
                return "";
            }

            public const int vUnCompleteInStock = 1;
            public const String tUnCompleteInStock = "未完全入库"; //未完全入库

            public const int vCompleteInStock = 2;
            public const String tCompleteInStock = "已完全入库"; //已完全入库

        }

        #endregion 生管生产入库状态

        #region 生管销售出库状态

        /// <summary>
        /// 生管销售出库状态
        /// </summary>
        public class SMSalesOutStockStatus
        {
            /// <summary>
            /// These codes also start at 1: 1 is not fully shipped out and 2 is fully shipped out.
            /// Any other value, including 0, returns "".
            /// </summary>
            public static new string Value2Text(int value)
            {
                switch (value)
                {
                    case vUnCompleteOutStock: //未完全出库
                        return tUnCompleteOutStock;
                    case vCompleteOutStock: //已完全出库
                        return tCompleteOutStock;
                }
                return "";
            }

            public const int vUnCompleteOutStock = 1;
            public const String tUnCompleteOutStock = "未完全出库"; //未完全出库

            public const int vCompleteOutStock = 2;
            public const String tCompleteOutStock = "已完全出库"; //已完全出库

        }

        #endregion 生管销售出库状态

        #region 系统通用

        /// <summary>
        /// 系统通用
        /// </summary>
        public class SysCommon
        {
            /// <summary>
            /// Unlike the other nested classes, SysCommon holds only fixed caption strings, with no
            /// codes and no Value2Text lookup.
            /// </summary>
            public const String EditColumnToolTipText = "编辑";
            public const String PromptReturnToolTipText = "返回值";
            public const String ToCaption = "至";
            public const String ViewColumnToolTipText = "查看";

        }

        #endregion 系统通用

        #region 左括号

        /// <summary>
        /// 左括号
        /// </summary>
        public class Z_FieldBracketLeft
        {
            /// <summary>
            /// Maps a run of one to five open brackets to its label, which is the same run. Each
            /// test is an exact string equality, so checking the longest run first does not change
            /// the result. "((((((" (six brackets) and " (" (with a space) both return "". A null
            /// argument makes every == false and returns "".
            /// </summary>
            public static new string Value2Text(string value)
            {
                if (value == vBracket5) { return tBracket5;}
                if (value == vBracket4) { return tBracket4; }
                if (value == vBracket3) { return tBracket3; }
                if (value == vBracket2) { return tBracket2; }
                if (value == vBracket1) { return tBracket1; }
                return "";
            }

            /// <summary>
            /// The code is the literal bracket text, so vBracket1 through vBracket5 hold one to
            /// five open parentheses.
            /// </summary>
            public const string vBracket1 = "(";
            public const string tBracket1 = "("; //(

            public const string vBracket2 = "((";
            public const string tBracket2 = "(("; //((

            public const string vBracket3 = "(((";
            public const string tBracket3 = "((("; //(((

            public const string vBracket4 = "((((";
            public const string tBracket4 = "((((";

            public const string vBracket5 = "(((((";
            public const string tBracket5 = "(((((";

        }

        #endregion 左括号

        #region 右括号

        /// <summary>
        /// 右括号
        /// </summary>
        public class Z_FieldBracketRight
        {
            /// <summary>
            /// Mirrors Z_FieldBracketLeft for closing brackets: an input of one to five ")" comes
            /// back unchanged, and any other string or null returns "". For example,
            /// Value2Text("))") returns tBracket2, which is "))".
            /// </summary>
            public static new string Value2Text(string value)
            {
                if (value == vBracket5) { return tBracket5;}
                if (value == vBracket4) { return tBracket4; }
                if (value == vBracket3) { return tBracket3; }
                if (value == vBracket2) { return tBracket2; }
                if (value == vBracket1) { return tBracket1; }
                return "";
            }

            /// <summary>
            /// The code is the literal bracket text, so vBracket1 through vBracket5 hold one to
            /// five closing parentheses.
            /// </summary>
            public const string vBracket1 = ")";
            public const string tBracket1 = ")"; //)

            public const string vBracket2 = "))";
            public const string tBracket2 = "))"; //))

            public const string vBracket3 = ")))";
            public const string tBracket3 = ")))"; //)))

            public const string vBracket4 = "))))";
            public const string tBracket4 = "))))";

            public const string vBracket5 = ")))))";
            public const string tBracket5 = ")))))";

        }

        #endregion 右括号

        #region 比较符

        /// <summary>
        /// 比较符
        /// </summary>
        public class Z_FieldCompare
        {
            /// <summary>
            /// Maps a comparison operator code to its label by case-sensitive ordinal matching.
            /// Codes with spaces must match exactly: "Not Like" with one space returns
            /// tC08_NotLike, while "NOT LIKE" or "Not  Like" returns "". A null argument matches no
            /// case and returns "".
            /// </summary>
            public static new string Value2Text(string value)
            {
                switch (value)
                {
                    // For the six symbol operators from = to <=, the label is the symbol itself.
                    // The word operators from Like onward return a Chinese label that differs from
                    // the code.
                    case vC01_Equal:
                        return tC01_Equal;
                    case vC02_NotEqual:
                        return tC02_NotEqual;
                    case vC03_Biger:
                        return tC03_Biger;
                    case vC04_BigerEqual:
                        return tC04_BigerEqual;
                    case vC05_Less:
                        return tC05_Less;
                    case vC06_LessEqual:
                        return tC06_LessEqual;
                    case vC07_Like:
                        return tC07_Like;
                    case vC08_NotLike:
                        return tC08_NotLike;
                    // The Empty and NotEmpty codes are single words with no space, unlike "Not
                    // Like" and "Start With". A caller building a code string has to follow each
                    // spelling exactly.
                    case vC09_Empty:
                        return tC09_Empty;
                    case vC10_NotEmpty:
                        return tC10_NotEmpty;
                    case vC11_StartWith:
                        return tC11_StartWith;
                }
                return "";
            }

            /// <summary>
            /// =
            /// </summary>
            public const string vC01_Equal = "=";

            /// <summary>
            /// =
            /// </summary>
            public const string tC01_Equal = "=";

            /// <summary>
            /// <>
            /// </summary>
            public const string vC02_NotEqual = "<>";

            /// <summary>
            /// <>
            /// </summary>
            public const string tC02_NotEqual = "<>";

            /// <summary>
            /// >
            /// </summary>
            public const string vC03_Biger = ">";

            /// <summary>
            /// >
            /// </summary>
            public const string tC03_Biger = ">";

            /// <summary>
            /// >=
            /// </summary>
            public const string vC04_BigerEqual = ">=";

            /// <summary>
            /// >=
            /// </summary>
            public const string tC04_BigerEqual = ">=";

            /// <summary>
            /// <
            /// </summary>
            public const string vC05_Less = "<";

            /// <summary>
            /// <
            /// </summary>
            public const string tC05_Less = "<";

            /// <summary>
            /// <=
            /// </summary>
            public const string vC06_LessEqual = "<=";

            /// <summary>
            /// <=
            /// </summary>
            public const string tC06_LessEqual = "<=";

            /// <summary>
            /// Like
            /// </summary>
            public const string vC07_Like = "Like";

            /// <summary>
            /// 包含
            /// </summary>
            public const string tC07_Like = "包含";

            /// <summary>
            /// Not Like
            /// </summary>
            public const string vC08_NotLike = "Not Like";

            /// <summary>
            /// 不包含
            /// </summary>
            public const string tC08_NotLike = "不包含";

            /// <summary>
            /// Empty
            /// </summary>
            public const string vC09_Empty = "Empty";

            /// <summary>
            /// 为空值
            /// </summary>
            public const string tC09_Empty = "为空值";

            /// <summary>
            /// NotEmpty
            /// </summary>
            public const string vC10_NotEmpty = "NotEmpty";

            /// <summary>
            /// 不为空值
            /// </summary>
            public const string tC10_NotEmpty = "不为空值";

            /// <summary>
            /// Start With
            /// </summary>
            public const string vC11_StartWith = "Start With";

            /// <summary>
            /// 起始于
            /// </summary>
            public const string tC11_StartWith = "起始于";

        }

        #endregion 比较符

        #region 连接符

        /// <summary>
        /// 连接符
        /// </summary>
        public class Z_FieldLogic
        {
            /// <summary>
            /// Maps the two logic connector codes to labels by exact equality: "AND" gives tL1_AND
            /// and "OR" gives tL2_OR. Lower-case "and", any other string, or null returns "".
            /// </summary>
            public static new string Value2Text(string value)
            {
                if (value == vL1_AND){ return tL1_AND;}
                if (value == vL2_OR) { return tL2_OR; }
                return "";
            }

            /// <summary>
            /// The codes are upper-case words, and the labels below are the Chinese words shown for
            /// them.
            /// </summary>
            public const String vL1_AND = "AND";
            public const String tL1_AND = "并且";

            public const String vL2_OR = "OR";
            public const String tL2_OR = "或者";

        }

        #endregion 连接符

        #region 时间段

        /// <summary>
        /// 时间段
        /// </summary>
        public class Z_TimeCriteria
        {
            /// <summary>
            /// This Value2Text is an instance method, unlike the static ones in the other classes,
            /// so a caller must first create an object, for example with new Z_TimeCriteria(). It
            /// matches "Today", "CurrentWeek" and "CurrentMonth" exactly and returns "" for
            /// anything else, including null.
            /// </summary>
            public new string Value2Text(string value)
            {
                if (value == vT2_Today){ return tT2_Today;}
                if (value == vT3_CurrentWeek) { return tT3_CurrentWeek; }
                if (value == vT4_CurrentMonth) { return tT4_CurrentMonth; }
                return "";
            }

            /// <summary>
            /// The constants are static even though the lookup method is not, so
            /// ConstConfig.Z_TimeCriteria.vT2_Today can be read without an instance.
            /// </summary>
            public const String vT2_Today = "Today";
            public const String tT2_Today = "当天";

            public const String vT3_CurrentWeek = "CurrentWeek";
            public const String tT3_CurrentWeek = "本周";

            public const String vT4_CurrentMonth = "CurrentMonth";
            public const String tT4_CurrentMonth = "本月";
        }

        #endregion 时间段
    }
}

/*
 * Toolbar event handlers for a query page: most of them forward the click to a named button on
 * mtoolStrip through ClickButton, and some first write an activity record through
 * ActionLogHelper.PrincipalActiveLog. Whether a record is written, and with which labels, often
 * depends on the page identity in mPageKeeper.Identify. The two picture handlers do more work.
 * They read NCodeClassID and ParentNCodeItemID from QueryCommandCondition, climb from the node
 * selected in mtvList to its root to get the root's name, and pass these three values as strings
 * to an import or export form. Every handler wraps its body in try/catch and hands any exception
 * to ShowAndLog, so no exception leaves the event.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;


using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENROVIO.Base;

using ZalveZa.BaseType;
using FastReport;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using ZalveZa.BarcodeLib;

using ZalveZa.ConfigData;
using CYSAREX.DWPUB.Contants;
using ZalveZa.AppShop;
using ZalveZa.StyleResource;
using ZalveZa.Constants;

namespace ZalveZa.BD
{
    /// <summary>
    /// 编码项目物件Class
    /// </summary>
    public partial class BDNCodePage : UIQueryPerm
    {
        /// <summary>
        /// Batch export of pictures: collects the class ID, the parent item ID and the root node's
        /// name, then opens frmExportImg with them; unlike the import handler below, it writes no
        /// activity record.
        /// </summary>
        void mtbtnLeadinPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both IDs stay 0 when their key is absent from the query condition, and a class
                // ID of 0 stops the handler at the check below.
                long lngNCodeClassID = 0;
                long lParentNCodeItemID = 0;
                string strNCodeClassName = string.Empty;
                TreeNode result = null;
                DataRow MDataRow = null;

                // The explicit cast requires QueryCommandCondition to really be a
                // Dictionary<string, string>; otherwise an InvalidCastException is thrown and
                // reported by the catch.
                if (((Dictionary<string, string>)this.QueryCommandCondition)
                                                .ContainsKey("NCodeClassID"))
                {
                    lngNCodeClassID = TypeConvert.ObjectToInt64(this.QueryCommandCondition["NCodeClassID"]); ;
                }
                if (((Dictionary<string, string>)this.QueryCommandCondition).ContainsKey("ParentNCodeItemID"))
                {
                    // The parent ID is converted with Convert.ToInt64 rather than TypeConvert, so
                    // a value that is not a number throws here and ends in the catch instead of
                    // opening the form.
                    lParentNCodeItemID = Convert.ToInt64(this.QueryCommandCondition["ParentNCodeItemID"]);
                }

                // Covers both a missing NCodeClassID key and an explicit 0: the user is warned and
                // no form is opened.
                if (lngNCodeClassID == 0)
                {
                    ShowAndLog(MsgLevel.Exclamation, "请选择编码项目");
                    return;
                }

                // With no selected node, strNCodeClassName stays empty but the form is still
                // opened with the two IDs.
                result = mtvList.mSelectedTreeNode;
                if (result != null)
                {
                    MDataRow = result.Tag as DataRow;
                    if (MDataRow.Table.Rows.Count > 0)
                    {
                        // Climbs toward the root: a row whose fTVParentItemID is "0" is treated as
                        // the root. For example, starting at a row with parent 12, the loop moves
                        // to the node's Parent and checks that row, repeating until it reaches a
                        // row with "0".
                        while (MDataRow["fTVParentItemID"].ToString().Trim() != "0")
                        {
                            result = result.Parent;

                            MDataRow = result.Tag as DataRow;
                        }
                        // The name sent to the form is always the root's name, not the name of the
                        // node that was selected.
                        strNCodeClassName = MDataRow["fTVItemName"].ToString().Trim();
                    }
                }

                // The three values go to the form as strings keyed by name, so the IDs are
                // converted with ToString.
                StringDict ThestrDicParam = new StringDict();

                ThestrDicParam.Add("lngNCodeClassID", lngNCodeClassID.ToString());//前台选中物件的ID
                ThestrDicParam.Add("lParentNCodeItemID", lParentNCodeItemID.ToString());//下一级父节点ID
                ThestrDicParam.Add("strNCodeClassName", strNCodeClassName);//根节点名称

                this.ShowForm(new frmExportImg(ThestrDicParam));//批量导出图片
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 批量导入图片
        /// </summary>
        void mtbtnLeadInPic_Click(object sender, System.EventArgs e)
        {
            // Batch import of pictures: gathers the same three values as the export handler and
            // opens frmImportImg, but first writes an activity record when the page is the "303"
            // one.
            try
            {
                long lngNCodeClassID = 0;
                long lParentNCodeItemID = 0;
                string strNCodeClassName = string.Empty;
                TreeNode result = null;
                DataRow MDataRow = null;

                // The record is written only for identity "303", before the class ID is checked,
                // so it is written even when the handler then stops with the warning.
                if (mPageKeeper.Identify == "303")//编码项目
                {
                    string MyTextContent = "编码项目";
                    string Module = "操作";//模块
                    string MenuName = "系统管理_基础资料_编码项目_批量导入图片";//菜单名称
                    string Record = "添加编码项目图片操作";//活动记录

                    ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);
                }

                if (((Dictionary<string, string>)this.QueryCommandCondition).ContainsKey("NCodeClassID"))
                {
                    lngNCodeClassID = TypeConvert.ObjectToInt64(this.QueryCommandCondition["NCodeClassID"]); ;
                }
                if (((Dictionary<string, string>)this.QueryCommandCondition).ContainsKey("ParentNCodeItemID"))
                {
                    lParentNCodeItemID = Convert.ToInt64(this.QueryCommandCondition["ParentNCodeItemID"]);
                }

                // Same guard as in the export handler: without a class ID the import form never
                // opens.
                if (lngNCodeClassID == 0)
                {
                    ShowAndLog(MsgLevel.Exclamation, "请选择编码项目");
                    return;
                }

                result = mtvList.mSelectedTreeNode;
                if (result != null)
                {
                    MDataRow = result.Tag as DataRow;
                    if (MDataRow.Table.Rows.Count > 0)
                    {
                        // Same climb to the root row whose fTVParentItemID is "0"; the root's
                        // fTVItemName becomes the class name sent to the import form.
                        while (MDataRow["fTVParentItemID"].ToString().Trim() != "0")
                        {
                            result = result.Parent;

                            MDataRow = result.Tag as DataRow;
                        }
                        strNCodeClassName = MDataRow["fTVItemName"].ToString().Trim();
                    }
                }

                StringDict ThestrDicParam = new StringDict();

                ThestrDicParam.Add("lngNCodeClassID", lngNCodeClassID.ToString());//前台选中物件的ID
                ThestrDicParam.Add("lParentNCodeItemID", lParentNCodeItemID.ToString());//下一级父节点ID
                ThestrDicParam.Add("strNCodeClassName", strNCodeClassName);//根节点名称

                this.ShowForm(new frmImportImg(ThestrDicParam));//批量导入图片
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// </summary>
        void mtbtnEditArea_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The click goes to the toolbar button named "btnEditArea"; any exception it
                // raises is caught and shown here.
                this.ClickButton(mtoolStrip, "btnEditArea");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnImportImg_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the "303" page writes the record; on every page the "btnAddPicture" button
                // is still clicked afterwards.
                if (mPageKeeper.Identify == "303")//编码项目
                {
                    string MyTextContent = "编码项目";

                    string Module = "操作";//模块
                    string MenuName = "系统管理_基础资料_编码项目_添加图片";//菜单名称
                    string Record = "添加编码项目图片操作";

                    ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);
                }

                //编码项目_添加图片
                this.ClickButton(mtoolStrip, "btnAddPicture");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// 批量维护公式
        /// </summary>
        void mtbtnFormulaBatchMaintain_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the "303" handlers, the record here is written on every page, whatever
                // the identity, before the button is clicked.
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_批量维护公式";//菜单名称
                string Record = "打开产品信息批量维护公式界面";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_批量公式维护
                this.ClickButton(mtoolStrip, "btnFormulaMultiEdit");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 工程变量管理
        /// </summary>
        void mtDutyPeiji_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the variable manager directly instead of going through a toolbar button.
                this.ShowProjectVariableManager();
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 包套属性管理
        /// </summary>
        void mtDutyPeiji_clickUD(object sender, System.EventArgs e)
        {
            try
            {
                // This handler and the one below differ only in the string passed to TpFormFeature
                // ("90002" here, "90001" there).
                this.ShowForm(new ZalveZa.BD.TpFormFeature("90002"));
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 产品属性管理
        /// </summary>
        void mtDutyPeiji_clickNormal(object sender, System.EventArgs e)
        {
            try
            {
                this.ShowForm(new ZalveZa.BD.TpFormFeature("90001"));
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// 批量复制公式
        /// </summary>
        void mtbtnBatchCopyFormula_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The record is written before the click, so it is kept even when
                // "btnBatchCopyFormula" then throws.
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_批量复制公式";//菜单名称
                string Record = "打开产品信息批量复制公式界面";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_批量公式复制
                this.ClickButton(mtoolStrip, "btnBatchCopyFormula");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// 批量删除参数
        /// </summary>
        void mtbtnBatchDelParam_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Records the delete-parameter screen being opened, then forwards to
                // "btnBatchDelParam".
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_批量删除参数";//菜单名称
                string Record = "打开批量删除参数_请删除需要的产品参数界面";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_批量删除参数
                this.ClickButton(mtoolStrip, "btnBatchDelParam");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// 批量增加参数
        /// </summary>
        void mtbtnBatchAddParam_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Records the add-parameter screen being opened, then forwards to
                // "btnBatchAddParam".
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_批量增加参数";//菜单名称
                string Record = "打开批量增加参数_请添加需要的产品参数界面";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_批量增加参数
                this.ClickButton(mtoolStrip, "btnBatchAddParam");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnAppStructId_Click(object sender, System.EventArgs e)
        {
            try
            {
                // No activity record is written; the click goes straight to "_PickBack".
                this.ClickButton(mtoolStrip, "_PickBack");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 查看超大图产品信息
        /// </summary>
        void mtbtnBigImageType_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This handler and the two view-mode handlers below follow one pattern: a record
                // whose menu name ends in the view mode, then a click on "BigImageType",
                // "ImageType" or "DetailType".
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_查看方式_超大图";//菜单名称
                string Record = "查看超大图产品信息";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_查看方式_超大图
                this.ClickButton(mtoolStrip, "BigImageType");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 查看缩略图产品信息
        /// </summary>
        void mtbtnImageType_Click(object sender, System.EventArgs e)
        {
            try
            {
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_查看方式_缩略图";//菜单名称
                string Record = "查看缩略图产品信息";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_查看方式_缩略图
                this.ClickButton(mtoolStrip, "ImageType");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 查看详细产品信息
        /// </summary>
        void mtbtnDetailType_Click(object sender, System.EventArgs e)
        {
            try
            {
                string MyTextContent = "产品公式";
                string Module = "操作";//模块
                string MenuName = "系统管理_基础资料_产品公式_查看方式_详细信息";//菜单名称
                string Record = "查看详细产品信息";//活动记录
                ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);

                //产品公式_查看方式_详细信息
                this.ClickButton(mtoolStrip, "DetailType");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// </summary>
        void mtbtnNewGenFormula_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The identity picks the labels for the record: "10245" logs under the package
                // formula menu and "10016" under the product formula menu. Any other identity logs
                // nothing, but "btnGenFormula" is clicked in all cases.
                string strIdentify = mPageKeeper.Identify;

                if (strIdentify == "10245")//包套数
                {
                    string MyTextContent = "包套公式";
                    string Module = "操作";//模块
                    string MenuName = "系统管理_基础资料_包套公式_批量模拟计算";//菜单名称
                    string Record = "打开产品算料界面";//活动记录
                    ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);
                }
                else if (strIdentify == "10016")//PAK产品数
                {
                    string MyTextContent = "产品公式";
                    string Module = "操作";//模块
                    string MenuName = "系统管理_基础资料_产品公式_批量模拟计算";//菜单名称
                    string Record = "打开产品算料界面";//活动记录
                    ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);
                }
                //产品公式_生成公式
                this.ClickButton(mtoolStrip, "btnGenFormula");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        /// <summary>
        /// 自定义按钮
        /// 自定义物件_公式Copy
        /// </summary>
        void mtbtnDouzhunCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Forwards to "btnTransfer" with no activity record.
                this.ClickButton(mtoolStrip, "btnTransfer");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnCallAccessory_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Forwards to "btnAccessory" with no activity record.
                this.ClickButton(mtoolStrip, "btnAccessory");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnDelete_Click(object e, EventArgs o)
        {
            try
            {
                // Forwards to "btnDelete"; this handler writes no activity record of its own.
                this.ClickButton(mtoolStrip, "btnDelete");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnUnForbid_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This handler and the next forward to "btnUnForbid" and "btnForbid" with no
                // activity record.
                this.ClickButton(mtoolStrip, "btnUnForbid");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnForbid_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.ClickButton(mtoolStrip, "btnForbid");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnUnApprove_Click(object e, EventArgs o)
        {
            try
            {
                // Two buttons are clicked in order, "btnUnApprove" and then "UnApprove"; an
                // exception from the first skips the second.
                this.ClickButton(mtoolStrip, "btnUnApprove");

                //FrmTemplateInfo 该界面的反审核
                this.ClickButton(mtoolStrip, "UnApprove");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        void mtbtnApprove_Click(object e, EventArgs o)
        {
            try
            {
                // Same two-step pattern as the handler above, with "btnApprove" followed by
                // "Approve".
                this.ClickButton(mtoolStrip, "btnApprove");

                //FrmTemplateInfo 该界面的审核
                this.ClickButton(mtoolStrip, "Approve");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }

        #region 界面保存

        /// <summary>
        /// Save handler: writes an activity record labelled for the current page, then forwards to
        /// "btnSave".
        /// </summary>
        void mBDtnSave_Click(object e, EventArgs o)
        {
            try
            {
                // Module is the same for every page; only the display name, menu name and record
                // text change with the identity below.
                string strIdentify = mPageKeeper.Identify;
                string MyTextContent = string.Empty;
                string Module = "操作";
                string MenuName = string.Empty;
                string Record = string.Empty;

                // Each known identity fills its three labels: "10016", "10147", "303", "10013",
                // "10003" or "10011". For example, "10147" gives the menu name that ends in _保存
                // under the supplier entry.
                if (strIdentify == "10016")//产品
                {
                    MyTextContent = "产品公式";//活动记录的名称
                    MenuName = "系统管理_基础资料_产品公式_保存";//菜单名称
                    Record = "保存产品信息";//活动记录
                }
                else if (strIdentify == "10147")//供应商
                {
                    MyTextContent = "供应商";//活动记录的名称
                    MenuName = "系统管理_基础资料_供应商_保存";//菜单名称
                    Record = "保存供应商信息";//活动记录
                }
                else if (strIdentify == "303")//编码项目
                {
                    MyTextContent = "编码项目";//活动记录的名称
                    MenuName = "系统管理_基础资料_编码项目_保存";//菜单名称
                    Record = "保存编码项目信息";//活动记录
                }
                else if (strIdentify == "10013")//结构描述
                {
                    MyTextContent = "结构描述";//活动记录的名称
                    MenuName = "系统管理_基础资料_结构描述_保存";//菜单名称
                    Record = "保存结构描述信息";//活动记录
                }
                else if (strIdentify == "10003")//客户资料
                {
                    MyTextContent = "客户资料";//活动记录的名称
                    MenuName = "系统管理_基础资料_客户资料_保存";//菜单名称
                    Record = "保存客户资料信息";//活动记录
                }
                else if (strIdentify == "10011")//职员资料
                {
                    MyTextContent = "职员资料";//活动记录的名称
                    MenuName = "系统管理_基础资料_职员资料_保存";//菜单名称
                    Record = "保存职员资料信息";//活动记录
                }

                // An identity not listed above leaves MyTextContent empty, so no record is
                // written, but the save still runs.
                if (MyTextContent != string.Empty)
                {
                    ActionLogHelper.PrincipalActiveLog(MyTextContent, Module, MenuName, Record);
                }
                // The record is written before the save button is clicked, so it exists even when
                // the save then throws and is reported by the catch.
                this.ClickButton(mtoolStrip, "btnSave");
            }
            catch (Exception ex)
            {
                this.ShowAndLog(ex);
            }
        }
        #endregion
    }
}

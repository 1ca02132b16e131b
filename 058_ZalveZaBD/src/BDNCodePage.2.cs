/*
 * Handles the toolbar clicks of BDNCodePage, a partial class that derives from UIQueryPerm. Most
 * handlers turn a click into a command string and pass it to CallBack_Gotoedit. The add, close and
 * filter handlers first write a user-log entry through AddLog_Table, chosen by
 * CurrentLastBizPermMark; close then calls BackPage instead of a callback. The three
 * report-template handlers call AfterCallBack after their callback. Each handler wraps its work in
 * try/catch and sends any exception to MessageErrorSys, so a failure at one step skips every step
 * after it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    public partial class BDNCodePage : UIQueryPerm
    {
        /// <summary>
        /// btnAdd 的单击事件： 单击工具栏的添加按钮
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnAdd_Click(object e, EventArgs o)
        {
            // The logging and the choice of command run in one try block, so an exception from
            // AddLog_Table stops the handler before any command is sent.
            try
            {
                // The mark only chooses which log entry is written. Just the seven marks tested
                // below write anything. Any other mark, including an empty one, writes no entry
                // and goes straight on to choosing the command.
                string lastBizPermMark = this.CurrentLastBizPermMark;

                if (lastBizPermMark == "10003")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("客户资料", "操作", "系统管理_基础资料_客户资料_添加", "添加客户资料信息");
                }
                else if (lastBizPermMark == "10245")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("包套公式", "操作", "系统管理_基础资料_包套公式_添加", "添加包套公式信息");
                }
                else if (lastBizPermMark == "10147")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("供应商", "操作", "系统管理_基础资料_供应商_添加", "添加供应商信息");
                }
                else if (lastBizPermMark == "10011")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("职员资料", "操作", "系统管理_基础资料_职员资料_添加", "添加职员资料信息");
                }
                else if (lastBizPermMark == "10013")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("结构描述", "操作", "系统管理_基础资料_结构描述_添加", "添加结构描述信息");
                }
                else if (lastBizPermMark == "10016")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("产品公式", "操作", "系统管理_基础资料_产品公式_添加", "添加产品信息");
                }
                else if (lastBizPermMark == "303")
                {
                    Lansavan.IPCClient.UserLogClient.AddLog_Table("编码项目", "操作", "系统管理_基础资料_编码项目_添加", "添加编码项目信息");
                }

                // The command is chosen from a second value, _BizObjID in PageContext, and not
                // from the mark used for logging, so the two can differ. Starting from an empty
                // string means a missing key falls through to the final else branch.
                string bizObjID = "";
                if (this.PageContext.ContainsKey("_BizObjID"))
                {
                    // TrimEnd removes trailing whitespace, so a stored value such as "10003  "
                    // still matches "10003" in the tests below.
                    bizObjID = this.PageContext["_BizObjID"].ToString().TrimEnd();
                }

                // There are three outcomes. For example, "10016" or "10245" sends "btnAdd",
                // "10003" or "10011" sends "btnAddNCode", and an empty string or any unlisted ID
                // sends "btnOpenAdd".
                if (bizObjID == "10016" || bizObjID == "10245")
                {
                    CallBack_Gotoedit("btnAdd");
                }
                else if (bizObjID == "10003" || bizObjID == "10011")
                {
                    CallBack_Gotoedit("btnAddNCode");
                }
                else
                {
                    CallBack_Gotoedit("btnOpenAdd");
                }
            }
            catch (Exception er)
            {
                // This catches failures from both AddLog_Table and CallBack_Gotoedit. In either
                // case the user sees the error and no command is left half-sent by this method.
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnFieldShow 的单击事件： 调用回调，执行工具栏的栏位显示动作
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnFieldShow_Click(object e, EventArgs o)
        {
            try
            {
                // This handler writes no log entry and does not call AfterCallBack. It only
                // forwards the fixed command string.
                CallBack_Gotoedit("btnFieldShow");
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnTaxis 的单击事件：显示排序对话框
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnTaxis_Click(object e, EventArgs o)
        {
            try
            {
                // Like btnFieldShow_Click, this forwards a fixed command with no logging and no
                // AfterCallBack.
                CallBack_Gotoedit("btnTaxis");
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnClose 的单击事件：关闭按钮的处理事件:当工具栏的关闭按钮被单击时发生
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnClose_Click(object e, EventArgs o)
        {
            try
            {
                // This uses the same seven-mark mapping as btnAdd_Click. The four log fields are
                // held in locals and passed to AddLog_Table inside each branch, so an unlisted
                // mark leaves them empty and never logs them.
                string lastBizPermMark = this.CurrentLastBizPermMark;
                string actTitle = "";
                string operType = "";
                string operNo = "";
                string operDsr = "";
                // 新增操作日志
                if( lastBizPermMark == "10003" )
                {
                    actTitle = "客户资料";
                    operType = "操作";
                    operNo = "系统管理_基础资料_客户资料_关闭";
                    operDsr = "关闭客户资料界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10245" )
                {
                    actTitle = "包套公式";
                    operType = "操作";
                    operNo = "系统管理_基础资料_包套公式_关闭";
                    operDsr = "关闭包套公式界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10147" )
                {
                    actTitle = "供应商";
                    operType = "操作";
                    operNo = "系统管理_基础资料_供应商_关闭";
                    operDsr = "关闭供应商界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10011" )
                {
                    actTitle = "职员资料";
                    operType = "操作";
                    operNo = "系统管理_基础资料_职员资料_关闭";
                    operDsr = "关闭职员资料界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10013" )
                {
                    actTitle = "结构描述";
                    operType = "操作";
                    operNo = "系统管理_基础资料_结构描述_关闭";
                    operDsr = "关闭结构描述界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10016" )
                {
                    actTitle = "产品公式";
                    operType = "操作";
                    operNo = "系统管理_基础资料_产品公式_关闭";
                    operDsr = "关闭产品公式界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "303" )
                {
                    actTitle = "编码项目";
                    operType = "操作";
                    operNo = "系统管理_基础资料_编码项目_关闭";
                    operDsr = "关闭编码项目界面";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                
                // BackPage runs after the logging block whatever the mark is, so an unlisted mark
                // closes the page with no log entry. If AddLog_Table throws, control jumps to the
                // catch and BackPage is not called, so the page stays open.
                this.BackPage();
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnReportTemplateConfig2 的单击事件：报表模板电脑上设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnReportTemplateConfig2_Click(object e, EventArgs o)
        {
            try
            {
                // The command strings in the three report-template handlers do not use the btnX
                // form of the other handlers. Each string is forwarded exactly as written, so the
                // receiving side must match it character for character.
                CallBack_Gotoedit("ReportTemplateConfig2");
                // AfterCallBack runs only when CallBack_Gotoedit returns without throwing. A
                // failed callback skips it and goes to MessageErrorSys.
                AfterCallBack();
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnReportTemplateConfig1 的单击事件：报表模板手机上设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnReportTemplateConfig1_Click(object e, EventArgs o)
        {
            try
            {
                // This follows the same callback-then-AfterCallBack order as
                // btnReportTemplateConfig2_Click, with its own command string.
                CallBack_Gotoedit("ReportTemplateConfig1");
                // AfterCallBack is skipped if the callback above throws.
                AfterCallBack();
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnReportTemplateConfigA 的单击事件：根据当前界面生成报表模板按钮
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnReportTemplateConfigA_Click(object e, EventArgs o)
        {
            try
            {
                // The command string here differs from the handler's name. Keep it as is, because
                // it is the value the callback receives.
                CallBack_Gotoedit("GenReportTemp");
                // As in the other report-template handlers, AfterCallBack only runs after a
                // callback that succeeds.
                AfterCallBack();
            }
            catch (Exception er)
            {
                this.MessageErrorSys(er);
            }
        }

        /// <summary>
        /// btnFilter 的单击事件：弹出高级过滤条件对话框窗体
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnFilter_Click(object e, EventArgs o)
        {
            // Unlike btnClose_Click, these log fields are declared outside the try block, but they
            // are only read and assigned inside it.
            string actTitle = "";
            string operType = "";
            string operNo = "";
            string operDsr = "";

            try
            {
                // This uses the same seven-mark mapping as the add and close handlers. An unlisted
                // mark writes no log entry but still reaches the btnFilter callback after the
                // region.
                string lastBizPermMark = this.CurrentLastBizPermMark;

                #region 系统日志相关
                // 新增操作日志
                if( lastBizPermMark == "10003" )
                {
                    actTitle = "客户资料";
                    operType = "操作";
                    operNo = "系统管理_基础资料_客户资料_高级过滤";
                    operDsr = "过滤客户资料数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10245" )
                {
                    actTitle = "包套公式";
                    operType = "操作";
                    operNo = "系统管理_基础资料_包套公式_高级过滤";
                    operDsr = "过滤包套公式数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10147" )
                {
                    actTitle = "供应商";
                    operType = "操作";
                    operNo = "系统管理_基础资料_供应商_高级过滤";
                    operDsr = "过滤供应商数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10011" )
                {
                    actTitle = "职员资料";
                    operType = "操作";
                    operNo = "系统管理_基础资料_职员资料_高级过滤";
                    operDsr = "过滤职员资料数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10013" )
                {
                    actTitle = "结构描述";
                    operType = "操作";
                    operNo = "系统管理_基础资料_结构描述_高级过滤";
                    operDsr = "过滤结构描述数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "10016" )
                {
                    actTitle = "产品公式";
                    operType = "操作";
                    operNo = "系统管理_基础资料_产品公式_高级过滤";
                    operDsr = "过滤产品公式数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                else if( lastBizPermMark == "303" )
                {
                    actTitle = "编码项目";
                    operType = "操作";
                    operNo = "系统管理_基础资料_编码项目_高级过滤";
                    operDsr = "过滤编码项目数据";
                    Lansavan.IPCClient.UserLogClient.AddLog_Table(actTitle, operType, operNo, operDsr);
                }
                #endregion
                // 调用回调方法
                this.CallBack_Gotoedit("btnFilter");
            }
            catch (Exception er)
            {
                // An exception thrown by AddLog_Table lands here before the callback is made, so
                // the btnFilter command is not sent for that click.
                this.MessageErrorSys(er);
            }
        }
    }
}

/*
 * Handles the custom toolbar actions of an edit page for coded records, dispatching on the action
 * string inside one override of CustomAction. The base handler always runs first. Action names
 * that open related pages, such as images, copy, customer, attachments, work-day settings,
 * barcodes and advance receipts, each build or open a dialog page and then return early. The
 * addsubmit action works out the next sequential code for a fresh entry. Standard actions such as
 * save, delete, approve and navigation fall through to WriteOperationLog, which writes a system
 * log entry chosen by the page's pev value.
 */
using System;
using ZalveZa.BD.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public partial class NCode_Edit : PresentationEditPerm
    {
        /// <summary>
        /// Passes the page parameters and the form's control collection straight to the base edit
        /// page.
        /// </summary>
        public NCode_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {
            // The base handler runs for every action, even the ones returned from below, so any
            // branch here adds to the base behaviour rather than replacing it.
            base.CustomAction(strAction);
            IPageApp newApp = null;

            // After the base handler runs, this action gets no extra handling and no log entry.
            if (strAction == "btnUnForbid")
                return;

            if (strAction == "btnImage")//图片
            {
                NCode_Field actionNCode = AdapterField as NCode_Field;
                string ncodeName = actionNCode.GetEditorValue("NCodeName").ToString();
                bool addInput = true;
                long ProductNCodeID = actionNCode.NCodeItemID_Actor;
                // An ID of zero means the header record has no saved ID yet, so the user is asked
                // to save first and no image page opens.
                if (ProductNCodeID == 0)
                {
                    WinFunction.ShowNormalMessage("请先保存单头!");
                    return;
                }

                // Only the listed view, approved, completed, canceled and version-done statuses
                // make the image page read-only. Add, Edit and any status not listed keep addInput
                // at its initial true.
                switch (Convert.ToString(EditPageStatus))
                {
                    case "_Add":
                    case "_Edit":
                        addInput = true;
                        break;
                    case "_View":
                    case "_Approved":
                    case "_Completed":
                    case "_Canceled":
                    case "_VersionDone":
                        addInput = false;
                        break;
                }
                CommonHelper.OpenImagePageByNCode(ProductNCodeID, ncodeName, addInput);
                return;
            }

            // Builds the code for the next new entry from the current one by incrementing its last
            // dot-separated segment.
            if (strAction.ToLower() == "addsubmit")
            {
                string parents = AdapterField.GetEditorValue("NCode").ToString().Trim();
                string ncodeName = AdapterField.GetEditorValue("NCodeName").ToString().Trim();
                string prefix = "";
                string child = "";
                // A dot at index 0 is not treated as a separator, so a code such as ".5" falls to
                // the else branch and is used whole as the numeric part.
                if (parents.IndexOf(".") > 0)
                {
                    prefix = parents.Substring(0, parents.LastIndexOf(".") + 1);
                    child = parents.Substring(parents.LastIndexOf(".") + 1);
                }
                else
                {
                    child = parents;
                }

                int curID = 0;
                try
                {
                    // If the segment is not a valid Int32, the exception is swallowed and curID
                    // stays 0. A non-numeric segment such as "ABC" therefore becomes "001".
                    curID = Convert.ToInt32(child);
                }
                catch { }
                curID++;

                string format = "";
                // The zero-pad format has one "0" per character of the old segment, which keeps
                // the width. For example, "A.B.007" gives prefix "A.B.", child "007", curID 8 and
                // format "000", so the result is "A.B.008". "999" becomes "1000", because the
                // format only sets a minimum width.
                for (int i = 0; i < child.Length; i++)
                {
                    format = format + "0";
                }

                AdapterField.SetEditorValue("NCode", prefix + curID.ToString(format));
                if (ncodeName != null)
                {
                    AdapterField.SetEditorValue("NCodeName", "");
                }
                // Marks the values just set as the unchanged baseline, so these programmatic edits
                // do not count as user changes.
                ResetInputUnChanged();
                return;
            }

            if (strAction.ToLower() == "copyall")// 复制
            {
                // Falls back to an empty class ID when the page was opened without NCodeClassID.
                string operationNCodeClassID = "";
                if (PageParms.ContainsKey("NCodeClassID"))
                {
                    operationNCodeClassID = PageParms["NCodeClassID"];
                }

                NCode_Field actionNCode = AdapterField as NCode_Field;
                long ActionNCodeItemID = actionNCode.NCodeItemID_Actor;
                // When the field reports no item ID, the page's primary key value is parsed
                // instead. This needs PKeyValue to hold a numeric string.
                if (ActionNCodeItemID == 0)
                {
                    ActionNCodeItemID = Convert.ToInt64((string)PKeyValue);
                }
                string nCode = (string)actionNCode.NCode_Actor;
                string nCodeName = (string)actionNCode.NCodeName_Actor;

                // The first array element selects the target page, and the rest are name/value
                // pairs passed to it as URL parameters.
                IPageApp copyApp =
                    RequestPage.GetPageByURLParams(new string[] { 
                            Convert.ToString(1045), 
                            "_BizObjID", Convert.ToString(355),
                            "NCodeClassID", operationNCodeClassID, 
                            "NCodeItemID", ActionNCodeItemID.ToString().TrimEnd(), 
                            "NCode", nCode,
                            "NCodeName", nCodeName 
                    });

                RequestPage.ShowDialogPage(copyApp);
                return;
            }

            if (strAction.Equals("Customer"))//客户
            {
                long itemID = 0;
                NCode_Field msg = AdapterField as NCode_Field;
                itemID = msg.NCodeItemID_Actor;
                // With no saved item, the customer name is sent as the literal text "null".
                // Otherwise the actual name is passed.
                if (itemID <= 0)
                {
                    newApp = RequestPage.GetPageByURLParams(new string[] {
                        Convert.ToString(31010),
                        "_BizObjID", Convert.ToString(2226),
                        "CustomerNCodeID", itemID.ToString(),
                        "CustomerNCode", (string)msg.NCode_Actor,
                        "CustomerNCodeName", "null"
                    });
                }
                else
                {
                    newApp = RequestPage.GetPageByURLParams(new string[] {
                        Convert.ToString(31010),
                        "_BizObjID", Convert.ToString(2226),
                        "CustomerNCodeID", itemID.ToString(),
                        "CustomerNCode", (string)msg.NCode_Actor,
                        "CustomerNCodeName", (string)msg.NCodeName_Actor
                    });
                }
                RequestPage.ShowDialogPage(newApp);
                return;
            }

            if (strAction == "btnAccessory")//附件
            {
                // Writes a log entry under the customer or employee page name, depending on pev.
                WriteOperationLog("系统管理_基础资料_客户_客户明细_附件", "系统管理_基础资料_职员_职员明细_附件");

                // Unlike the other branches, the ID comes only from the page key. long.Parse
                // throws if PKeyValue is missing or not numeric.
                long ProductNCodeID = long.Parse((string)PKeyValue);
                StringDict p = new StringDict();
                p.Add("_BizObjID", "396");
                // Source type 0 tags the attachments as belonging to code management records, per
                // the original comment.
                p.Add("AccessorySourceType", "0");//编码管理
                p.Add("AccessoryBillID", ProductNCodeID.ToString());
                RequestPage.ShowDialogPage(new BDAccessory_q(p));
                return;
            }

            if (strAction == "btnWorkDaysConfig")
            {
                long workDaysConfigID = (AdapterField as NCode_Field).NCodeItemID_Actor;
                if (workDaysConfigID == 0)
                {
                    // Uses the same fallback to the page key as the copy action when the field has
                    // no item ID.
                    workDaysConfigID = Convert.ToInt64((string)PKeyValue);
                }

                IPageApp workDaysConfigPage = RequestPage.GetPageByURLParams(new string[] {
                    Convert.ToString(1072),
                    "_BizObjID", Convert.ToString(2416),
                    "_Status", PageParms["_PageStatus"],
                    "_PKeyValue", workDaysConfigID.ToString()
                });
                RequestPage.ShowDialogPage(workDaysConfigPage);
                return;
            }

            if (strAction.ToLower() == "openbarcode")
            {
                long ProductNCodeID = ((NCode_Field)AdapterField).NCodeItemID_Actor;
                // Indexes PageParms directly with no ContainsKey check, unlike copyall, which
                // defaults to an empty class ID.
                string operationNCodeClassID = PageParms["NCodeClassID"];

                newApp = RequestPage.GetPageByURLParams(new string[] {
                    Convert.ToString(1039),
                    "_BizObjID", "350",
                    "ItemNCodeID", ProductNCodeID.ToString(),
                    "NCodeItemID", ProductNCodeID.ToString(),
                    "NCodeClassID", operationNCodeClassID
                });
                RequestPage.ShowDialogPage(newApp);
                return;
            }

            if (strAction.ToLower() == "openimage")
            {
                NCode_Field actionNCode = AdapterField as NCode_Field;
                string ncode = AdapterField.GetEditorValue("NCode").ToString().Trim();
                // Reads NCodeItemID rather than the _Actor property used elsewhere. The code sent
                // is the editor's NCode value, not the name.
                long ProductNCodeID = actionNCode.NCodeItemID;
                bool addInput = false;
                // Here editability depends on the approval flag, not on the page status as in
                // btnImage.
                if (!(AdapterField as NCode_Field).NCodeApproved)  //未审核时允许维护图片
                {
                    addInput = true;
                }
                CommonHelper.OpenImagePageByNCode(ProductNCodeID, ncode, addInput);
                return;
            }

            if (strAction.ToLower().Equals("btnadvancereceive"))
            {
                NCode_Field actionNCode = AdapterField as NCode_Field;
                string ncodeName = actionNCode.GetEditorValue("NCodeName").ToString().Trim();
                CommonHelper.SysLog("客户", "操作", "系统管理_基础资料_客户_客户明细_查看预收单", string.Format("", ncodeName));

                long NCodeITemID = ((NCode_Field)AdapterField).NCodeItemID_Actor;
                // The ID is appended to the criteria string as a long, so the expression holds
                // only digits for the customer ID.
                string customCriteria = "ReceiveType = 2 and CustomerNCodeID=" + NCodeITemID;

                IPageApp advRecv = RequestPage.GetPageByURLParams(new string[] {
                    Convert.ToString(30015),
                    "_BizObjID", "10105",
                    "CustomerNCodeID", NCodeITemID.ToString(),
                    "CustomCriteria", customCriteria,
                    "ReceiveType", "2"
                });
                RequestPage.ShowDialogPage(advRecv);
                return;
            }

            // These actions open no page here. Each one only adds a log entry after the base
            // handler has already processed it.
            if (strAction == "Copy")//单头复制
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_复制", "系统管理_基础资料_职员_职员明细_复制");
            }
            else if (strAction == "Delete")//单头删除
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_删除", "系统管理_基础资料_职员_职员明细_删除");
            }
            else if (strAction == "EditSubmit")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_保存", "系统管理_基础资料_职员_职员明细_保存");
            }
            else if (strAction == "Reset")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_重置", "系统管理_基础资料_职员_职员明细_重置");
            }
            else if (strAction == "btnApprove")//审核
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_审核", "系统管理_基础资料_职员_职员明细_审核");
            }
            else if (strAction == "btnUnApprove")//反审核（弃审）
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_反审核", "系统管理_基础资料_职员_职员明细_反审核");
            }
            else if (strAction == "btnForbid")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_禁用", "系统管理_基础资料_职员_职员明细_禁用");
            }
            else if (strAction == "NavigateFirst")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_首张", "系统管理_基础资料_职员_职员明细_首张");
            }
            else if (strAction == "NavigatePrevious")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_上张", "系统管理_基础资料_职员_职员明细_上张");
            }
            else if (strAction == "NavigateNext")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_下张", "系统管理_基础资料_职员_职员明细_下张");
            }
            else if (strAction == "NavigateLast")
            {
                WriteOperationLog("系统管理_基础资料_客户_客户明细_末张", "系统管理_基础资料_职员_职员明细_末张");
            }
        }

        /// <summary>
        /// Looks up the current record's name from the NCodeName editor and logs under one of two
        /// page names. pev "10003" selects the customer name and "10011" selects the employee name,
        /// and any other pev value writes nothing.
        /// </summary>
        private void WriteOperationLog(string customerPageName, string employeePageName)
        {
            NCode_Field actionNCode = AdapterField as NCode_Field;
            string ncodeName = actionNCode.GetEditorValue("NCodeName").ToString().Trim();
            if (pev == "10003")//客户
            {
                CommonHelper.SysLog("客户", "操作", customerPageName, string.Format("", ncodeName));
            }
            else if (pev == "10011")//职员
            {
                CommonHelper.SysLog("职员", "操作", employeePageName, string.Format("", ncodeName));
            }
        }
    }
}

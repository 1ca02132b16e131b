/*
 * Holds the business rules for report records, their templates and the printer settings kept per
 * report and per template. Each public method checks its inputs first. It then puts its
 * data-access calls in a delegate that is handed to DBHelper.ExecInTrans along with the caller's
 * args. The five data-access objects are created once in the constructor and shared by every
 * method. Reads that decide what to write, such as loading a report's template rows, run with args
 * before the delegate, while writes inside it use the delegate's own argument.
 * UpdateTemplate4SOLRELIA and BLLBDReportInfo_DownloadTemplateFromServer both rebuild reports by
 * calling Insert and then adding one template row per report.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryBD;
using System.Data;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 打印报表
    /// </summary>
    public class BLLBDReportInfo : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Data-access objects for reports, per-report printer settings, templates, printer
        /// settings keyed by template ID, and report types. The constructor fills all five, and
        /// every method below reaches the data only through them.
        /// </summary>
        public IDALBDReportInfo mBDReportInfo;
        public IDALBDPrinterConfig4ReportInfo mBDPrinterConfig4ReportInfo;
        public IDALBDReportTemplate mBDReportTemplate;
        public IDALBDPrinterConfig mBDPrinterConfig;
        public IDALBDReportType mBDReportType;

        /// <summary>
        /// Runs the base constructor first and then creates the data-access objects. Because they
        /// are public fields, a caller can replace any of them after construction.
        /// </summary>
        public BLLBDReportInfo()
            : base()
        {
            // Each factory result is cast to its interface, so a factory that returns some other
            // type fails here with InvalidCastException while the object is being built.
            mBDReportInfo = (IDALBDReportInfo)DataOpeartion.CreateBDReportInfo();
            mBDPrinterConfig4ReportInfo = (IDALBDPrinterConfig4ReportInfo)DataOpeartion.CreateBDPrinterConfig4ReportInfo();
            mBDReportTemplate = (IDALBDReportTemplate)DataOpeartion.CreateBDReportTemplate();
            mBDPrinterConfig = (IDALBDPrinterConfig)DataOpeartion.CreateBDPrinterConfig();
            mBDReportType = (IDALBDReportType)DataOpeartion.CreateBDReportType();
        }

        /// <summary>
        /// 返回存储过程名称
        /// </summary>
        /// <param name="iSPType">存储过程类型编号</param>
        /// <returns>存储过程名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps a numeric operation code to the name of a method of this class. Each of the
            // codes 1017703 to 1017710 gives one name, and any other code, including 0, returns an
            // empty string.
            string strSPType = "";
            switch (iSPType)
            {
                case 1017703:
                    strSPType = "Insert";
                    break;
                case 1017704:
                    strSPType = "Update";
                    break;
                case 1017705:
                    strSPType = "Delete";
                    break;
                case 1017706:
                    strSPType = "UpdateTemplateData";
                    break;
                case 1017707:
                    strSPType = "BatchUpdateTemplateData";
                    break;
                case 1017708:
                    strSPType = "UpdateTemplate4SOLRELIA";
                    break;
                case 1017709:
                    strSPType = "BLLBDReportInfo_DownloadTemplateFromServer";
                    break;
                case 1017710:
                    strSPType = "BLLBDReportInfo_UpdateTemplateName";
                    break;
                default:
                    strSPType = "";
                    break;
            }
            return strSPType;
        }

        /// <summary>
        /// 新增一条报表信息及打印配置信息
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="ReportInfoID">输出的报表编号</param>
        /// <param name="ReportTypeID">报表类型</param>
        /// <param name="ReportInfoName">报表名称</param>
        /// <param name="TemplateData">字节流</param>
        /// <param name="ReportTemplateTypeID">模版格式: 0为Excel表格 1为Word文档</param>
        /// <param name="TemplateDataImage">模版图片数据，在模版设置的时候一并保存，加载的时候使用</param>
        /// <param name="PrinterConfigID">打印机配置ID</param>
        /// <param name="PrinterName">打印机名称</param>
        /// <param name="MachineName">打印机所属于的机器</param>
        /// <param name="IsManualPaperType">是否为指定纸张类型（true：指定，false：不指定）</param>
        /// <param name="PaperType">纸张类型</param>
        /// <param name="IsManualPaperSize">是否为指定纸张的大小（true：指定，false：不指定）</param>
        /// <param name="PaperSizeHeight">纸张高度，单位（厘米）（当手动设置时需要记录）</param>
        /// <param name="PaperSizeWidth">纸张宽度，单位（厘米）（当手动设置时需要记录）</param>
        /// <param name="IsPaperTransverse">纸张是否横向（为0时打印机配置的值）</param>
        /// <param name="IsPrintDuplex">是否单双面打印（为0时打印机配置的值）</param>
        /// <param name="IsPrintDuplexVertical">是否单双面打印--装订方式为横向</param>
        /// <param name="PaperSourceKind">纸张来源（为0时打印机配置的值）</param>
        /// <param name="PaperKind">纸张大小</param>
        public void Insert(DALExecuteArgs args, out t_BigID ReportInfoID, t_BigID ReportTypeID, t_nDesc ReportInfoName,
            t_Image TemplateData, t_ID ReportTemplateTypeID, t_Image TemplateDataImage, out t_BigID PrinterConfigID, t_nDesc PrinterName, t_nDesc MachineName,
            t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight, t_ID PaperSizeWidth,
            t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind)
        {
            // A report must have a type, so a missing type ID stops the insert before any name
            // check or write.
            if (ReportTypeID.Value == null)
                throw new Exception("未知报表分类编号");

            // The name is tested after TrimEnd, so a name made only of spaces is refused as empty.
            // A non-empty name is checked against existing reports with ID 0, where Update passes
            // the report's own ID.
            if (ReportInfoName.Value.ToString().TrimEnd() != "")
            {
                if (mBDReportInfo.CheckNameExist(args, new t_BigID(0), ReportInfoName) == true)
                    throw new Exception("该报表名称已存在");
            }
            else
            {
                throw new Exception("报表名称不能为空");
            }

            // C# does not allow an anonymous method to use out parameters, so the delegate writes
            // into the locals reportInfoID and printerConfigID. The out parameters still get fresh
            // objects here because they must be assigned before the method returns; they are
            // filled at the end.
            ReportInfoID = new t_BigID();
            t_BigID reportInfoID = new t_BigID();
            PrinterConfigID = new t_BigID();
            t_BigID printerConfigID = new t_BigID();

            // Every write inside uses e, the argument the delegate is called with, not args. The
            // report row is inserted first because its new ID is needed by the printer-settings
            // step.
            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
          {
              #region 操作BDReportInfo表
              mBDReportInfo.Insert(e, out reportInfoID, ReportTypeID, ReportInfoName,
                  TemplateData, ReportTemplateTypeID, TemplateDataImage);
              #endregion

              #region 操作BDPrinterConfig4ReportInfo表

              // If the new report already has settings for MachineName, they are updated.
              // Otherwise settings are inserted only when PrinterName is non-blank, so a blank
              // printer name leaves the report without printer settings and printerConfigID as
              // created above.
              if (mBDPrinterConfig4ReportInfo.IsExistConfig(e, reportInfoID, MachineName) == true)
              {
                  mBDPrinterConfig4ReportInfo.Update(e, reportInfoID, PrinterName, MachineName,
                       IsManualPaperType, PaperType, IsManualPaperSize, PaperSizeHeight, PaperSizeWidth,
                       IsPaperTransverse, IsPrintDuplex, IsPrintDuplexVertical, PaperSourceKind, PaperKind);
              }
              else if (PrinterName.Value != null && PrinterName.Value.ToString().TrimEnd() != "")
              {
                  mBDPrinterConfig4ReportInfo.Insert(e, out printerConfigID, reportInfoID,
                      PrinterName, MachineName, IsManualPaperType, PaperType, IsManualPaperSize,
                      PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex,
                      IsPrintDuplexVertical, PaperSourceKind, PaperKind);
              }
              #endregion
          };

            // If ExecInTrans throws, the copy below is skipped and the out parameters keep the
            // empty objects created above.
            DBHelper.ExecInTrans(args, da);

            // Only the Value is copied, so the caller ends up holding the objects made above, not
            // the locals captured by the delegate.
            ReportInfoID.Value = reportInfoID.Value;
            PrinterConfigID.Value = printerConfigID.Value;
        }//end

        /// <summary>
        /// 更新报表的打印设置
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="ReportInfoID">报表编号</param>
        /// <param name="ReportTypeID">报表类型</param>
        /// <param name="ReportInfoName">报表名称</param>
        /// <param name="TemplateData">模版</param>
        /// <param name="ReportTemplateTypeID">模板格式：0为Excel表格  1为Word文档</param>
        /// <param name="TemplateDataImage">模版图片数据，在模版设置的时候一并保存，加载的时候使用</param>
        /// <param name="PrinterName">打印机名称</param>
        /// <param name="MachineName">打印机所属于的机器</param>
        /// <param name="IsManualPaperType">是否为指定纸张类型（true：指定，false：不指定）</param>
        /// <param name="PaperType">纸张类型</param>
        /// <param name="IsManualPaperSize">是否为指定纸张的大小（true：指定，false：不指定）</param>
        /// <param name="PaperSizeHeight">纸张高度，单位（厘米）（当手动设置时需要记录）</param>
        /// <param name="PaperSizeWidth">纸张宽度，单位（厘米）（当手动设置时需要记录）</param>
        /// <param name="IsPaperTransverse">纸张是否横向（为0时打印机配置的值）</param>
        /// <param name="IsPrintDuplex">是否单双面打印（为0时打印机配置的值）</param>
        /// <param name="IsPrintDuplexVertical">是否单双面打印--装订方式为横向</param>
        /// <param name="PaperSourceKind">纸张来源（为0时打印机配置的值）</param>
        /// <param name="PaperKind">纸张大小</param>
        public void Update(DALExecuteArgs args, t_BigID ReportInfoID, t_BigID ReportTypeID,
            t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID, t_Image TemplateDataImage,
            t_nDesc PrinterName, t_nDesc MachineName,
            t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight,
            t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex,
            t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind)
        {
            // Only the ID is required here; unlike Insert, neither the type ID nor a blank name is
            // checked.
            if (ReportInfoID.Value == null)
                throw new Exception("未知报表编号");

            if (mBDReportInfo.CheckNameExist(args, ReportInfoID, ReportInfoName) == true)
                throw new Exception("该报表名称已存在");

            // The template rows are read with args before the delegate, and only in the two cases
            // where the printer step will touch per-template settings. Otherwise dtReportTemplate
            // stays null, which the null checks inside the delegate allow for.
            DataTable dtReportTemplate = null;
            if (mBDPrinterConfig4ReportInfo.IsExistConfig(args, ReportInfoID, MachineName) == true)
            {
                dtReportTemplate = (DataTable)mBDReportTemplate.GetTemplateByInfoID(args, ReportInfoID);
            }
            else if (PrinterName.Value != null && PrinterName.Value.ToString().TrimEnd() != "")
            {
                dtReportTemplate = (DataTable)mBDReportTemplate.GetTemplateByInfoID(args, ReportInfoID);
            }

            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                #region 处理报表及模版

                // The report row and its template rows get the same name, template data and
                // template type, so the templates follow the report.
                mBDReportInfo.Update(e, ReportInfoID, ReportTypeID, ReportInfoName,
                    TemplateData, ReportTemplateTypeID, TemplateDataImage);
                mBDReportTemplate.UpdateByInfo(e, ReportInfoID, ReportInfoName, TemplateData, ReportTemplateTypeID);

                #endregion

                #region 处理打印配置信息

                // IsExistConfig is asked again, this time with e. If settings exist and the
                // printer name is blank, they are removed. If settings exist and a name is given,
                // they are updated. If there are no settings and a name is given, they are
                // created. No settings and a blank name changes nothing.
                if (mBDPrinterConfig4ReportInfo.IsExistConfig(e, ReportInfoID, MachineName) == true)
                {
                    if (PrinterName.Value == null || PrinterName.Value.ToString().TrimEnd() == "")
                    {
                        if (dtReportTemplate != null)
                        {
                            // Settings stored under each template's ReportTemplateID are deleted
                            // first, then the report's own settings for this machine.
                            foreach (DataRow dr in dtReportTemplate.Rows)
                            {
                                mBDPrinterConfig.Delete(e, new t_BigID(Convert.ToInt64(dr["ReportTemplateID"])));
                            }
                        }
                        mBDPrinterConfig4ReportInfo.Delete(e, ReportInfoID, MachineName);
                    }
                    else
                    {
                        mBDPrinterConfig4ReportInfo.Update(e, ReportInfoID, PrinterName, MachineName,
                            IsManualPaperType, PaperType, IsManualPaperSize, PaperSizeHeight,
                            PaperSizeWidth, IsPaperTransverse, IsPrintDuplex,
                            IsPrintDuplexVertical, PaperSourceKind, PaperKind);

                        if (dtReportTemplate != null)
                        {
                            // Every template of the report gets the same printer values that were
                            // just written to the report's settings.
                            foreach (DataRow dr in dtReportTemplate.Rows)
                            {
                                mBDPrinterConfig.Update(e, new t_BigID(Convert.ToInt64(dr["ReportTemplateID"])),
                                    PrinterName, MachineName, IsManualPaperType, PaperType, IsManualPaperSize,
                                    PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex,
                                    IsPrintDuplexVertical, PaperSourceKind, PaperKind);
                            }
                        }
                    }
                }
                else if (PrinterName.Value != null && PrinterName.Value.ToString().TrimEnd() != "")
                {
                    // The new settings ID is not used afterwards. Each template's settings are
                    // then built by InsertFromInfo from the report ID and machine name, not from
                    // the parameters of this call.
                    t_BigID printerConfigID = new t_BigID();
                    mBDPrinterConfig4ReportInfo.Insert(e, out printerConfigID, ReportInfoID,
                        PrinterName, MachineName, IsManualPaperType, PaperType, IsManualPaperSize,
                        PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex,
                        IsPrintDuplexVertical, PaperSourceKind, PaperKind);

                    foreach (DataRow dr in dtReportTemplate.Rows)
                    {
                        mBDPrinterConfig.InsertFromInfo(e, ReportInfoID, MachineName,
                            new t_BigID(Convert.ToInt64(dr["ReportTemplateID"])));
                    }
                }

                #endregion
            };
            DBHelper.ExecInTrans(args, da);
        }

        /// <summary>
        /// 删除一条报表
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="ReportInfoID">报表编号</param>
        public void Delete(DALExecuteArgs args, t_BigID ReportInfoID)
        {
            if (ReportInfoID.Value == null)
                throw new Exception("未知报表编号");
            // Template rows are read before the delegate, so their IDs are still at hand while the
            // template rows themselves are deleted inside it.
            DataTable dt = (DataTable)mBDReportTemplate.GetTemplateByInfoID(args, ReportInfoID);

            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                // Order inside: settings for each template, then the templates, then all of the
                // report's printer settings (this Delete overload takes no machine name), and the
                // report row last.
                foreach (DataRow dr in dt.Rows)
                {
                    mBDPrinterConfig.Delete(e, new t_BigID(Convert.ToInt64(dr["ReportTemplateID"])));
                }
                mBDReportTemplate.DeleteByInfoID(e, ReportInfoID);
                mBDPrinterConfig4ReportInfo.Delete(e, ReportInfoID);
                mBDReportInfo.Delete(e, ReportInfoID);
            };
            DBHelper.ExecInTrans(args, da);
        }

        /// <summary>
        /// 修改报表模版数据
        /// </summary>
        /// <param name="args">DALExecuteArgs对象</param>
        /// <param name="ReportInfoID">报表编号</param>
        /// <param name="TemplateData">模版数据</param>
        public void UpdateTemplateData(DALExecuteArgs args, t_BigID ReportInfoID,
            t_Image TemplateData)
        {
            if (ReportInfoID.Value == null)
                throw new Exception("未知报表编号");

            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                // The same bytes go to the report row and to its template rows, so both hold the
                // same template data.
                mBDReportInfo.UpdateTemplateData(e, ReportInfoID, TemplateData);
                mBDReportTemplate.UpdateTemplateData(e, ReportInfoID, TemplateData);
            };
            DBHelper.ExecInTrans(args, da);
        }

        /// <summary>
        /// 修改报表的模版
        /// </summary>
        public void BatchUpdateTemplateData(DALExecuteArgs args, t_BigID ReportTemplateID,
            t_Image TemplateData)
        {
            if (ReportTemplateID.Value == null)
                throw new Exception("未知报表编号");

            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                // Only the template row with this ReportTemplateID changes; unlike
                // UpdateTemplateData, the report row's TemplateData is left as it is.
                mBDReportTemplate.UpdateTemplateDataByReportTemplateID(e, ReportTemplateID, TemplateData);
            };
            DBHelper.ExecInTrans(args, da);
        }

        /// <summary>
        /// 更新报表模板信息
        /// </summary>
        public void UpdateTemplate4SOLRELIA(DALExecuteArgs args, t_Table BDReportInfo, t_Table BDReportTemplate)
        {
            // Keeps the first template row for each ReportInfoID: if source report 7 has template
            // rows A then B, only A is inserted later. The (long) cast unboxes, so the column must
            // hold Int64 values; DBNull or another numeric type throws InvalidCastException.
            Dictionary<long, DataRow> dtis = new Dictionary<long, DataRow>();
            foreach (DataRow drTemplate in BDReportTemplate.Value.Rows)
            {
                long lngReportInfoId = (long)drTemplate["ReportInfoID"];
                if (dtis.ContainsKey(lngReportInfoId)) continue;
                dtis.Add(lngReportInfoId, drTemplate);
            }

            // These wrappers are created once and reused by every loop iteration, with each row
            // overwriting their Value. The printer and machine wrappers are never filled, so every
            // Insert below receives them exactly as constructed.
            t_BigID reportInfoID = new t_BigID();
            t_BigID reportTypeID = new t_BigID();
            t_nDesc reportInfoName = new t_nDesc();
            t_Image templateData = new t_Image();
            t_ID reportTemplateTypeID = new t_ID();
            t_Image templateDataImage = new t_Image();
            t_BigID newReportInfoID = new t_BigID();
            t_BigID printerConfigID = new t_BigID();
            t_nDesc printerName = new t_nDesc();
            t_nDesc machineName = new t_nDesc();
            t_Bool isManualPaperType = new t_Bool();
            t_Desc paperType = new t_Desc();
            t_Bool isManualPaperSize = new t_Bool();
            t_ID paperSizeHeight = new t_ID();
            t_ID paperSizeWidth = new t_ID();
            t_Bool isPaperTransverse = new t_Bool();
            t_Bool isPrintDuplex = new t_Bool();
            t_Bool isPrintDuplexVertical = new t_Bool();
            t_ID paperSourceKind = new t_ID();
            t_ID paperKind = new t_ID();
            t_ID bizObjID = new t_ID();
            t_Bool isQueryPage = new t_Bool();
            t_nDesc reportTemplateName = new t_nDesc();
            t_DT templateFileTime = new t_DT();
            t_nDesc description = new t_nDesc();
            t_Code reportTemplateNameExt = new t_Code();
            t_ID reportTemplateID = new t_ID();

            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                // Existing rows are cleared first, templates before reports, and then every row of
                // BDReportInfo is inserted again.
                mBDReportTemplate.Delete4SOLRELIA(e);
                mBDReportInfo.Delete4SOLRELIA(e);

                foreach (DataRow drInfo in BDReportInfo.Value.Rows)
                {
                    // These are unboxing casts, so each column must hold exactly long, string,
                    // byte[] or int. A DBNull in any of them throws InvalidCastException.
                    reportInfoID.Value = (long)drInfo["ReportInfoID"];
                    reportTypeID.Value = (long)drInfo["ReportTypeID"];
                    reportInfoName.Value = (string)drInfo["ReportInfoName"];
                    templateData.Value = (byte[])drInfo["TemplateData"];
                    reportTemplateTypeID.Value = (int)drInfo["ReportTemplateTypeID"];
                    templateDataImage.Value = (byte[])drInfo["TemplateDataImage"];

                    // Calls this class's Insert with e as its args, so the type and name checks
                    // run for each row and Insert's own ExecInTrans call sits inside this one. The
                    // row receives a new ID in newReportInfoID.
                    Insert(e, out newReportInfoID, reportTypeID, reportInfoName,
                        templateData, reportTemplateTypeID, templateDataImage, out printerConfigID,
                        printerName, machineName, isManualPaperType, paperType, isManualPaperSize,
                        paperSizeHeight, paperSizeWidth, isPaperTransverse, isPrintDuplex,
                        isPrintDuplexVertical, paperSourceKind, paperKind);

                    // The lookup uses the source row's ReportInfoID, not the new one, because the
                    // dictionary was keyed by source IDs. A report with no template row is kept
                    // without a template.
                    if (!dtis.ContainsKey(reportInfoID.Value.Value)) continue;

                    DataRow dr = dtis[reportInfoID.Value.Value];
                    bizObjID.Value = (int)dr["BizObjID"];
                    isQueryPage.Value = (byte)dr["IsQueryPage"];
                    reportTemplateName.Value = (string)dr["ReportTemplateName"];
                    templateFileTime.Value = (DateTime)dr["TemplateFileTime"];
                    description.Value = (string)dr["Description"];
                    reportTemplateNameExt.Value = (string)dr["ReportTemplateNameExt"];

                    // The template is linked to newReportInfoID and takes the report's template
                    // data and template type, not any data column of the template row.
                    mBDReportTemplate.Insert(e, out reportTemplateID, bizObjID, isQueryPage, reportTemplateName, templateFileTime,
                        description, templateData, newReportInfoID, reportTemplateNameExt, reportTemplateTypeID);
                }
            };
            DBHelper.ExecInTrans(args, da);
        }

        /// <summary>
        /// 下载服务器模板
        /// </summary>
        /// <param name="ReportTypeName">报表类型</param>
        public void BLLBDReportInfo_DownloadTemplateFromServer(DALExecuteArgs args, t_nDesc ReportTypeName,
            t_Table DTSelectReport, t_Table BDReportInfo, t_Table BDReportTemplate)
        {
            DataTable dtSelectReport = DTSelectReport.Value;
            DataTable dtCurentReportInfo = BDReportInfo.Value;
            DataTable dtCurentBDReportTemplate = BDReportTemplate.Value;
            // The report type is looked up, or created, once with args before the loop, and every
            // downloaded report is filed under it.
            long repTypeID = getReportTypeID(args, ReportTypeName);

            foreach (DataRow drSelectReport in dtSelectReport.Rows)
            {
                long serverReportInfoID = Convert.ToInt64(drSelectReport["ServerReportInfoID"]);
                string strReportInfoName = drSelectReport["ReportInfoName"].ToString();
                t_nDesc reportInfoName = new t_nDesc(strReportInfoName);

                // Finds the server report's full row in BDReportInfo by building a Select filter
                // from the numeric ID. A selected report missing from that table is skipped.
                DataRow[] drNeedUpdateRow = dtCurentReportInfo.Select("ReportInfoID = " + serverReportInfoID);
                if (drNeedUpdateRow.Length == 0) continue;
                DataRow drReportInfo = drNeedUpdateRow[0];

                #region 名称重复时追加序号
                // The name check runs with args outside any transaction, and clashes are resolved
                // by the loop below before anything is inserted.
                DataTable dtSameName = (DataTable)mBDReportInfo.GetBDReportInfoByReportInfoName(args, reportInfoName);
                int iCount = 0;
                string strNum = "";
                // Appends a two-digit suffix to the name the server supplied until no local report
                // has that name: 1 gives "01", 9 gives "09", 10 and up are used as they are, so
                // "Sales" becomes "Sales01", then "Sales02". The suffix is always added to the
                // original name, never stacked. It stays empty when there was no clash.
                while (dtSameName.Rows.Count > 0)
                {
                    string strNewName = strReportInfoName;
                    iCount++;
                    if (iCount.ToString().Length == 1)
                        strNum = "0" + iCount;
                    else
                        strNum = iCount.ToString();
                    strNewName = strNewName + strNum;
                    reportInfoName = new t_nDesc(strNewName);
                    dtSameName = (DataTable)mBDReportInfo.GetBDReportInfoByReportInfoName(args, reportInfoName);
                }
                #endregion

                // Fresh wrappers are made for each report. The printer and machine ones are passed
                // to Insert as constructed, so Insert's printer step sees no values from the
                // server data.
                t_BigID reportInfoId = new t_BigID();
                t_BigID reportTypeId = new t_BigID();
                t_Image templateData = new t_Image();
                t_ID reportTemplateTypeId = new t_ID();
                t_Image templateDataImage = new t_Image();
                t_BigID printerConfigId = new t_BigID();
                t_nDesc printerName = new t_nDesc();
                t_nDesc machineName = new t_nDesc();
                t_Bool isManualPaperType = new t_Bool();
                t_Desc paperType = new t_Desc();
                t_Bool isManualPaperSize = new t_Bool();
                t_ID paperSizeHeight = new t_ID();
                t_ID paperSizeWidth = new t_ID();
                t_Bool isPaperTransverse = new t_Bool();
                t_Bool isPrintDuplex = new t_Bool();
                t_Bool isPrintDuplexVertical = new t_Bool();
                t_ID paperSourceKind = new t_ID();
                t_ID paperKind = new t_ID();
                t_ID reportTemplateId = new t_ID();
                t_ID bizObjId = new t_ID();
                t_Bool isQueryPage = new t_Bool();
                t_nDesc reportTemplateName = new t_nDesc();
                t_DT templateFileTime = new t_DT();
                t_nDesc description = new t_nDesc();
                t_Code reportTemplateNameExt = new t_Code();

                #region 下载服务器模板
                // Each selected report is written by its own ExecInTrans call rather than one call
                // for the whole list.
                DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
                {
                    reportTypeId.Value = repTypeID;
                    templateData.Value = (byte[])drReportInfo["TemplateData"];
                    reportTemplateTypeId.Value = (int)drReportInfo["ReportTemplateTypeID"];
                    templateDataImage.Value = (byte[])drReportInfo["TemplateDataImage"];

                    // Goes through Insert, which checks the possibly suffixed name again and
                    // inserts the report under the type from getReportTypeID.
                    Insert(e, out reportInfoId, reportTypeId, reportInfoName, templateData,
                        reportTemplateTypeId, templateDataImage, out printerConfigId, printerName,
                        machineName, isManualPaperType, paperType, isManualPaperSize,
                        paperSizeHeight, paperSizeWidth, isPaperTransverse, isPrintDuplex,
                        isPrintDuplexVertical, paperSourceKind, paperKind);

                    // Only the first template row of the server report is copied. The return
                    // leaves just this delegate, so a report without templates is still inserted
                    // and the loop moves on.
                    DataRow[] drTemplates = dtCurentBDReportTemplate.Select("ReportInfoID = " + serverReportInfoID);
                    if (drTemplates.Length == 0) return;
                    DataRow drTemplate = drTemplates[0];

                    bizObjId.Value = (int)drTemplate["BizObjID"];
                    isQueryPage.Value = (byte)drTemplate["IsQueryPage"];
                    // The template name gets the same suffix as the report name, so a renamed
                    // report "Sales02" gets the template name plus "02". When there was no clash,
                    // strNum is empty, so the template name is kept as it is.
                    reportTemplateName.Value = (string)drTemplate["ReportTemplateName"] + strNum;
                    templateFileTime.Value = (DateTime)drTemplate["TemplateFileTime"];
                    description.Value = (string)drTemplate["Description"];
                    reportTemplateNameExt.Value = (string)drTemplate["ReportTemplateNameExt"];

                    // The new template is tied to the new local report ID and stores the report's
                    // template data and type, not the template row's.
                    mBDReportTemplate.Insert(e, out reportTemplateId, bizObjId, isQueryPage, reportTemplateName, templateFileTime,
                        description, templateData, reportInfoId, reportTemplateNameExt, reportTemplateTypeId);
                };
                DBHelper.ExecInTrans(args, da);
                #endregion
            }
        }

        /// <summary>
        /// 获取服务器所下载模板所填写的报表类型
        /// 如果类型不存在则自动创建该类型，并返回类型编号
        /// </summary>
        /// <param name="serverReportTypeName">报表类型</param>
        public Int64 getReportTypeID(DALExecuteArgs args, t_nDesc serverReportTypeName)
        {
            long typeID = 0;
            // Looks up the type by name, with 3 as the second argument. When several rows match,
            // the first row's ReportTypeID is used.
            DataTable dt = (DataTable)mBDReportType.GetReportTypeByName(args, serverReportTypeName, new t_BigID(3));
            if (dt.Rows.Count <= 0)
            {
                // On no match, a type is inserted with the same name and the same argument 3, and
                // its ID is read from the out value. This insert uses args directly, outside any
                // ExecInTrans call.
                t_BigID res = new t_BigID();
                mBDReportType.Insert(args, out res, serverReportTypeName, new t_BigID(3));
                typeID = Convert.ToInt64(res.Value);
            }
            else
            {
                typeID = Convert.ToInt64(dt.Rows[0]["ReportTypeID"]);
            }
            return typeID;
        }

        /// <summary>
        /// 通过服务器下载模板所获取到的名字来更新本地的名字
        /// </summary>
        /// <param name="ReportInfoID">报表编号</param>
        /// <param name="ReportInfoName">报表名称</param>
        public void BLLBDReportInfo_UpdateTemplateName(DALExecuteArgs args, t_BigID ReportInfoID,
            t_nDesc ReportInfoName)
        {
            // Unlike Update, no report ID is given to this check, so any existing report with the
            // name, whichever report it is, blocks the rename.
            if (((DataTable)mBDReportInfo.GetBDReportInfoByReportInfoName(args, ReportInfoName)).Rows.Count > 0)
            {
                throw new Exception("该报表名称已存在");
            }
            DBHelper.ExecInTransDelegate da = delegate(DALExecuteArgs e)
            {
                // The report and its template rows both take ReportInfoName, so template names
                // follow the report name.
                mBDReportInfo.UpdateTemplateName(e, ReportInfoID, ReportInfoName);
                mBDReportTemplate.UpdateTemplateName(e, ReportInfoID, ReportInfoName);
            };

            DBHelper.ExecInTrans(args, da);
        }
    }//end
}

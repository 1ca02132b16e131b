using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;

namespace CYSAREX.Service.Processor.Export
{
    public class SafariHistoryExportInfo
    {
        private string _url;
        private string _title;

        public string Url { get => _url; set => _url = value; }
        public string Title { get => _title; set => _title = value; }

        public SafariHistoryExportInfo(string url, string title)
        {
            Url = url;
            Title = title;
        }
    }

    public class LocalSafariHistoryExportProcessor : IProcessor, IProgressor
    {
        private const double FORMAT_WEIGHT = 0.85;
        private const double EXPORT_WEIGHT = 0.10;

        private enum WorkStep
        {
            Format,
            Export
        }
        private ApplicationContext _AppContext;

        public LocalSafariHistoryExportProcessor(ApplicationContext objAppContext, List<SafariHistoryExportInfo> safariHistorys, string localPath)
        {
            _AppContext = objAppContext;
            SafariHistorys = safariHistorys;
            ExportPath = localPath;

            TypeOfProcessor = ProcessorType.LocalSafariHistoryExporter;
            Progressor = null;
            Interrupted = false;
            ValueProcessed = 0;
            Step = WorkStep.Format;
        }

        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
            ValueProcessed = 0;
            Step = WorkStep.Format;
        }


        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<SafariHistoryExportInfo> SafariHistorys { get; set; }
        private WorkStep Step { get; set; }
        private double ValueProcessed { get; set; }
        private string ExportPath { get; set; }

        #region public methods

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public UInt64 Weight()
        {
            UInt64 weight = 0;

            if (SafariHistorys != null && SafariHistorys.Count > 0)
            {
                weight = 1024 * (UInt32)SafariHistorys.Count;
            }

            return weight;
        }

        public int Process(IProgressor progressor)
        {
            int iResult = 0;

            Initializer();

            Progressor = progressor;
            OnProgressStarted(null);

            if (SafariHistorys == null)
            {
                iResult = -1;
            }
            else if (SafariHistorys.Count <= 0)
            {
                iResult = -2;
            }
            else if (string.IsNullOrEmpty(ExportPath))
            {
                iResult = -3;
            }
            else
            {
                if (!Directory.Exists(ExportPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ExportPath);
                    }
                    catch (Exception ex)
                    {
                        LoggerHelper.Error(string.Format("LocalBookmarkExportProcessor : Directory Create Failed."), ex);
                    }
                }

                if (!Directory.Exists(ExportPath))
                {
                    iResult = -4;
                }
                else
                {
                    iResult = ExportToHtml(SafariHistorys, ExportPath);
                }
            }

            if (iResult != 0)
            {
                OnProgressFailured(iResult, null);
            }
            OnProgressCompleted(null);

            LoggerHelper.Info(string.Format("ExportToHtml Result:{0}", iResult));

            return iResult;
        }

        public void Stop()
        {
            Interrupted = true;
        }
        #endregion

        #region IProgressor
        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(TypeOfProcessor);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(TypeOfProcessor);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
            {
                return;
            }

            switch (Step)
            {
                case WorkStep.Format:
                    {
                        dblProgress *= FORMAT_WEIGHT;
                        if (dblProgress > FORMAT_WEIGHT)
                        {
                            dblProgress = FORMAT_WEIGHT;
                        }
                    }
                    break;
                case WorkStep.Export:
                    {
                        dblProgress *= EXPORT_WEIGHT;
                        if (dblProgress > EXPORT_WEIGHT)
                        {
                            dblProgress = EXPORT_WEIGHT;
                        }
                    }
                    break;

            }

            Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
            // Not going to worry about it...
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
            // Not going to worry about it...
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
            }
        }


        public bool OnProgressCancelled()
        {
            bool bInterrupted = Interrupted;

            if (!bInterrupted && Progressor != null)
            {
                bInterrupted = Progressor.OnProgressCancelled();
            }

            return bInterrupted;
        }
        #endregion

        #region Privarte methods

        private int ExportToHtml(List<SafariHistoryExportInfo> safariHistorys, string localPath)
        {
            int iResult = 0;

            int iTotal = safariHistorys.Count;
            int iCount = 0;

            Step = WorkStep.Format;

            StringBuilder safariHistoryListEncoded = new StringBuilder();

            safariHistoryListEncoded.Append("<!DOCTYPE NETSCAPE-Safari-file-1>\r\n");
            safariHistoryListEncoded.Append("<!-- This is an automatically generated file.\r\n     It will be read and overwritten.\r\n     DO NOT EDIT! -->\r\n");
            safariHistoryListEncoded.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">\r\n");
            safariHistoryListEncoded.Append("<TITLE>Safari History</TITLE>\r\n");
            safariHistoryListEncoded.Append("<H1>Safari History</H1>\r\n");
            safariHistoryListEncoded.Append("<DL><p>\r\n");
            safariHistoryListEncoded.Append("    <DT><H3>Safari History</H3>\r\n");
            safariHistoryListEncoded.Append("    <DL><p>\r\n");

            UInt64 total = Weight();
            UInt64 currentProcessed = 0;
            bool bCancelled = false;
            foreach (SafariHistoryExportInfo item in safariHistorys)
            {
                if (OnProgressCancelled())
                {
                    bCancelled = true;
                    break;
                }
                ++iCount;

                currentProcessed += 1024;

                ProgressMsgArgs objProgressMsgArgs = new ProgressMsgArgs();

                objProgressMsgArgs.Total = (int)iTotal;
                objProgressMsgArgs.Current = (int)iCount;
                objProgressMsgArgs.TotalSpace = total;
                objProgressMsgArgs.TotalProcessed = currentProcessed;
                objProgressMsgArgs.Obj = TypeOfProcessor;
                OnProgressUpdated((double)iCount / iTotal, objProgressMsgArgs);

                if (!string.IsNullOrEmpty(item.Url) && !string.IsNullOrEmpty(item.Title))
                {
                    string strLile = string.Format("        <DT><A HREF=\"{0}\">{1}</A>\r\n", WebUtility.HtmlEncode(item.Url), WebUtility.HtmlEncode(item.Title));
                    safariHistoryListEncoded.Append(strLile);
                }
            }

            if (bCancelled)
            {
                return -6;
            }

            safariHistoryListEncoded.Append("    </DL><p>\r\n");
            safariHistoryListEncoded.Append("</DL><p>\r\n");

            ValueProcessed += FORMAT_WEIGHT;
            Step = WorkStep.Export;

            FileStream fs = null;
            try
            {
                byte[] content = Encoding.UTF8.GetBytes(safariHistoryListEncoded.ToString());

                fs = new FileStream(Path.Combine(localPath, "SafariHistory.html"), FileMode.Create, FileAccess.Write, FileShare.None);
                fs.Write(content, 0, content.Length);
            }
            catch (Exception ex)
            {
                iResult = -5;
                LoggerHelper.Error(string.Format("Local SafariHistory Export Processor : HTML Serialize Failed."), ex);
            }

            if (fs != null)
            {
                fs.Dispose();
            }

            return iResult;
        }
        #endregion

    }


}

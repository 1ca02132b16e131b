using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation.Data.Bookmark;

namespace CYSAREX.Service.Processor.Export
{
    public class LocalBookmarkExportToFileProcessor : IProcessor, IProgressor
    {
        private ApplicationContext objApplicationContext;

        public LocalBookmarkExportToFileProcessor(
                ApplicationContext objApplicationContext,
                List<BookmarkInfoWrapper> bookmarks,
                string localPath)
        {            
            this.objApplicationContext = objApplicationContext;
            this.Bookmarks = bookmarks;
            this.ExportPath = localPath;

            this.TypeOfProcessor = ProcessorType.LocalBookmarkExporter;
            this.Progressor = null;
            this.Interrupted = false;
            this.ValueProcessed = 0;
            this.Step = WorkStep.Format;
        }

        private enum WorkStep
        { 
            Format, 
            Export
        };

        static readonly double FORMAT_WEIGHT = 0.85;
        static readonly double EXPORT_WEIGHT = 0.10;

        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
            this.ValueProcessed = 0;
            this.Step = WorkStep.Format;
        }

        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }
        private List<BookmarkInfoWrapper> Bookmarks { get; set; }
        private WorkStep Step { get; set; }
        private double ValueProcessed { get; set; }
        private string ExportPath { get; set; }

        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        public UInt64 Weight()
        {
            UInt64 ulWeight = 0;

            if (this.Bookmarks != null && this.Bookmarks.Count > 0)
            {
                ulWeight = (uint)this.Bookmarks.Count * OptionWeight.BOOKMARK_DEFAULT_WEIGHT;
            }

            return ulWeight;
        }

        public int Process(IProgressor progressor)
        {
            int iRet = 0;

            Initializer();
            this.Progressor = progressor;

            OnProgressStarted(null);

            if (this.Bookmarks == null)
            {
                iRet = -1;
            }
            else if (this.Bookmarks.Count <= 0)
            {
                iRet = -2;
            }
            else if (string.IsNullOrEmpty(ExportPath) == true)
            {
                iRet = -3;
            }
            else if (File.Exists(this.ExportPath) == false && CanCreateFile(this.ExportPath) == false)
            {
                objApplicationContext.WriteLog("Local Bookmark Export Processor : File is Incorrect.");
                iRet = -4;
            }
            else
            {
                iRet = ExportToHtml(this.Bookmarks, this.ExportPath);
            }

            if (iRet != 0)
            {
                OnProgressFailured(iRet, null);
            }

            OnProgressCompleted(null);

            return iRet;
        }

        public void Stop()
        {
            this.Interrupted = true;
        }

        private static bool CanCreateFile(string path)
        {
            try
            {
                return Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(path)));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void OnProgressStarted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressStarted(this.TypeOfProcessor);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressCompleted(this.TypeOfProcessor);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (this.Progressor == null)
            {
                return;
            }

            switch (Step)
            {
                case WorkStep.Format:
                    dblProgress *= FORMAT_WEIGHT;
                    if (dblProgress > FORMAT_WEIGHT)
                    {
                        dblProgress = FORMAT_WEIGHT;
                    }
                    break;
                case WorkStep.Export:
                    dblProgress *= EXPORT_WEIGHT;
                    if (dblProgress > EXPORT_WEIGHT)
                    {
                        dblProgress = EXPORT_WEIGHT;
                    }
                    break;
                default:
                    break;
            }

            this.Progressor.OnProgressUpdated(ValueProcessed + dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {

        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (this.Progressor != null)
            {
                this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
            }
        }

        public bool OnProgressCancelled()
        {
            bool bCancelled = Interrupted;
            if (bCancelled == false && this.Progressor != null)
            {
                bCancelled = this.Progressor.OnProgressCancelled();
            }

            return bCancelled;
        }

        private int ExportToHtml(List<BookmarkInfoWrapper> bookmarks, string localPath)
        {
            int iRet = 0;

            int iTotal = bookmarks.Count;
            int iCurrent = 0;

            Step = WorkStep.Format;
            StringBuilder sbBookmarks = new StringBuilder();

            //It's better to keep the header format for compatibility.
            sbBookmarks.Append("<!DOCTYPE NETSCAPE-Bookmark-file-1>\r\n");
            sbBookmarks.Append("<!-- This is an automatically generated file.\r\n     It will be read and overwritten.\r\n     DO NOT EDIT! -->\r\n");
            sbBookmarks.Append("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">\r\n");
            sbBookmarks.Append("<TITLE>Bookmarks</TITLE>\r\n");
            sbBookmarks.Append("<H1>Bookmarks</H1>\r\n");
            sbBookmarks.Append("<DL><p>\r\n");
            sbBookmarks.Append("    <DT><H3>书签栏</H3>\r\n");
            sbBookmarks.Append("    <DL><p>\r\n");

            UInt64 ulTotalSpace = Weight();
            UInt64 ulTotalSpaceProcessed = 0;
            foreach (BookmarkInfoWrapper bookmarkWrapper in bookmarks)
            {
                if (OnProgressCancelled())
                {
                    return -6;
                }

                iCurrent++;

                ulTotalSpaceProcessed += OptionWeight.BOOKMARK_DEFAULT_WEIGHT;

                ProgressMsgArgs args = new ProgressMsgArgs();
                args.Total = iTotal;
                args.Current = iCurrent;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulTotalSpaceProcessed;
                args.Obj = this.TypeOfProcessor;

                OnProgressUpdated(((double)iCurrent) / ((double)iTotal), args);

                if (!string.IsNullOrEmpty(bookmarkWrapper.Url) && !string.IsNullOrEmpty(bookmarkWrapper.Name))
                {
                    string strBookmark = string.Format("        <DT><A HREF=\"{0}\">{1}</A>\r\n", WebUtility.HtmlEncode(bookmarkWrapper.Url), WebUtility.HtmlEncode(bookmarkWrapper.Name));
                    sbBookmarks.Append(strBookmark);
                }
            }

            sbBookmarks.Append("    </DL><p>\r\n");
            sbBookmarks.Append("</DL><p>\r\n");
            ValueProcessed += FORMAT_WEIGHT;
            
            Step = WorkStep.Export;
            FileStream fs = null;
            try
            {
                byte[] contentBytes = Encoding.UTF8.GetBytes(sbBookmarks.ToString());
                fs = new FileStream(localPath, FileMode.Create, FileAccess.Write, FileShare.None);
                fs.Write(contentBytes, 0, contentBytes.Length);
            }
            catch (Exception e)
            {
                iRet = -5;
                objApplicationContext.WriteLog("Local Bookmark Export Processor : HTML Serialize Failed. {0}", e.Message);
            }
            if (null != fs)
            {
                fs.Dispose();
            }

            return iRet;
        }
    }
}

/*
 * Lets the user attach a report template file to a record and moves its data in and out of the
 * record's data row. After the editors are created, clicking the file prompt opens a file picker.
 * The chosen file is zipped into bytes, and its name, extension and write time are kept in fields,
 * with a flag set to mark that a file was picked. That flag drives two later steps. In add mode,
 * validation fails without a picked file, and on read-out the bytes, time and template type are
 * written into the row. Loading a record stores its template ID, which GetTemplateData later sends
 * to a server call to fetch the stored bytes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using ZalveZa;
using ZalveZa.Adapter;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Report;
using ZalveZa.ReportExt;


namespace ZalveZa.BD.Adapter
{
	public partial class ReportTemplate_Field : ZalveZa.Adapter.AdapterFieldPanel
	{
	    public ReportTemplate_Field(System.Windows.Forms.Panel panel)
	        : base(panel)
	    {
	    }

		#region 控件与字段名的Map
		/// <summary>
		/// 控件与字段名的Map
		/// </summary>
		protected override void OnEditorCreated()
		{
			base.OnEditorCreated();
			reportTemplateNameExt = (ITSEditor)GetEditor("ReportTemplateNameExt");
			reportTemplateName = (ITSEditor)GetEditor("ReportTemplateName");	
			fileprompt = (ITSEditor)GetEditor("FilePrompt");	
			templateFileTime = (ITSEditor)GetEditor("TemplateFileTime");	
			// Any of the four lookups may yield null, but only the file prompt is checked, so the
			// click handler is attached only when that editor exists.
			if (fileprompt != null)
                fileprompt.PromptClick +=new PromptClickEventHandler(fileprompt_PromptClick);
		}
		#endregion

		#region fileprompt_PromptClick
		private void fileprompt_PromptClick(object e, PromptClickEventArgs o)
		{
			try
			{ 
				// The click is marked handled before the dialog opens, so it stays handled even if
				// the user cancels or an error follows.
				o.Handled = true;
                OpenFileDialog f = new OpenFileDialog();
                f.Filter = "FastReport (*.frx)|*.frx|tsrpt (*.tsrpt)|*.tsrpt|rdlc (*.rdlc)|*.rdlc";
                f.CheckFileExists =true ;
                f.Multiselect = false;    
                f.InitialDirectory = ReportExt.Helper.GetReportDirectory();
                if (f.ShowDialog() == DialogResult.OK)
                { 
                    // The stream is declared outside the try so the finally block can close it;
                    // only the .tsrpt branch opens one.
                    FileStream fileStream = null;
                    try
                    {
                        try
                        {
                            string sFileName = f.FileName;
                            string ext = System.IO.Path.GetExtension(sFileName);
                            string Filename = System.IO.Path.GetFileName(sFileName);
                            // The compare ignores case, so ".TSRPT" also takes this branch.
                            if (string.Compare(ext, ".tsrpt", true) == 0)
                            {
                                fileStream = System.IO.File.OpenRead(sFileName);
                                ZalveZa.Report.Report report = ZalveZa.Report.Report.ReadTsrpt(fileStream);
                                // If either BizObjID or ReportIsFromEditPage differs from the
                                // owning page, the user must confirm. Answering No returns before
                                // anything is stored. Continuing keeps the previous
                                // templateTypeID.
                                if (report.BizObjID != ((ZalveZa.BD.Presentation.ReportTemplate_Edit)Presentation).BizObjID || report.ReportIsFromEditPage != ((ZalveZa.BD.Presentation.ReportTemplate_Edit)Presentation).ReportIsFromEditPage)
                                {
                                    if (WinFunction.ShowConfirmMessage("所选择模板不属于当前页面，可能无法正常使用，可尝试更新参数及调整模板引用的参数与字段来解决问题。\n请确认是否继续添加该模板。") == DialogResult.No)
                                        return ;
                                }
                                else
                                {
                                    this.templateTypeID = report.ReportTemplateTypeID;
                                }
                            }
                            // The whole file is zipped into a byte array that is held until
                            // OnReadFieldsValue copies it into the row.
                            reportFileTmplateBinary = ReportExt.Helper.Zip(sFileName);
                            // Only the last extension is removed: "Q1.sales.tsrpt" becomes
                            // "Q1.sales", and a name with no dot stays whole.
                            if (Filename.LastIndexOf('.') != -1)
                                Filename = Filename.Substring(0, Filename.LastIndexOf('.'));
                            reportTemplateName.Text = Filename;
                            reportTemplateNameExt.Value4DB = ext;
                            fileprompt.Text = sFileName;
                            this.SettingFileName(Filename + ext);
                            this.templateTime = System.IO.File.GetLastWriteTime(sFileName);
                            // The flag is set last, so if zipping or any earlier step throws, it
                            // keeps its previous value.
                            bReportTemplateTypeFlag = true;
                        }
                        catch (Exception e3)
                        {
                            // Errors while reading or zipping the file are shown as a message. The
                            // outer handler covers failures around the dialog itself.
                            WinFunction.ShowErrorMessage(e3.Message);
                        }
                    }
                    finally
                    {
                        if (fileStream != null)
                            fileStream.Close();
                    }
                }
			}
			catch(Exception e2)
			{
                WinFunction.DealWithError(e2);
            }
        }
		#endregion
		
		public string ReportTemplateNameExt
		{
			get
			{
				// Trims surrounding spaces from the stored value, so ".frx  " becomes ".frx".
				return reportTemplateNameExt.Value4DB.ToString().Trim();
			}
		
		}
		 
		public string ReportTemplateName
		{
			get
			{
				return reportTemplateName.Value4DB.ToString().Trim();
			}
		
		}
		
		#region SettingFileName
		/// <summary>
		/// Called both after a file is picked and when a record is loaded. It shows filePrompt and
		/// puts the name in fileNameText.
		/// </summary>
		private void SettingFileName(string fileName)
		{
			this.filePrompt.Visible = true;
			fileNameText.Text = fileName;
		}
		
		#endregion
		
		#region 生成数据检查
		
		protected override void OnValidateFields(ValidateFieldsEventArgs e)
		{
			base.OnValidateFields(e);
			// The check starts from the base result and can only turn a pass into a fail, never
			// the reverse.
			bool bCanSave = e.PassValidation;

            //... 增加记录时进行效验。
            if (bCanSave && this.PageStatus.ToString() == "_Add")
            {
                // In add mode, a file must have been picked before saving. Edit mode does not
                // require a new file.
                if (!bReportTemplateTypeFlag)
				{ 
					WinFunction.ShowErrorMessage("请选择文件!");
					bCanSave = false;
				}

			}

			e.PassValidation = bCanSave;

		}
		
		#endregion
		
		 
		
		protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
		{
			DataRow	dr = e.DataRecord;
								
			// This column must hold integer text, or int.Parse throws. The ID is kept for
			// GetTemplateData.
			reportTemplateID = int.Parse(dr["ReportTemplateID"].ToString());

			base.OnSetFieldsValue(e);
	
			// The shown name is the trimmed stored name plus ".tsrpt", whatever the stored
			// extension: "Sales  " becomes "Sales.tsrpt".
			this.SettingFileName(((string)dr["ReportTemplateName"].ToString().TrimEnd(null)+".tsrpt"));
		}
		
		protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
		{
			base.OnReadFieldsValue(e);
			DataRow dr = e.DataRecord;

            // The file path column is dropped from the row. ReportTemplateTypeID is added whenever
            // it is missing, even if no value is set below.
            if (dr.Table.Columns.Contains("FilePrompt"))
                dr.Table.Columns.Remove("FilePrompt");
            if (!(dr.Table.Columns.Contains("ReportTemplateTypeID")))
                dr.Table.Columns.Add("ReportTemplateTypeID", typeof(int));

            // Template bytes and file time are written only when a file was picked. Otherwise
            // their columns are not added here.
            if (bReportTemplateTypeFlag)
            {
                if (!(dr.Table.Columns.Contains("TemplateFileTime")))
                    dr.Table.Columns.Add("TemplateFileTime", typeof(System.DateTime));
                if (!(dr.Table.Columns.Contains("TemplateData")))
                    dr.Table.Columns.Add("TemplateData", typeof(byte[]));
                dr["TemplateData"] = reportFileTmplateBinary;
                dr["TemplateFileTime"] = templateTime;
                // The type ID is set only for .tsrpt files, so for other formats a newly added
                // column stays empty.
                if (string.Compare(reportTemplateNameExt.Value4DB.ToString(), ".tsrpt", true) == 0)
                    dr["ReportTemplateTypeID"] = templateTypeID;
            }

            // In edit mode, the update flag is 1 when a new file was picked and 0 otherwise.
            if (this.PageStatus.ToString() == "_Edit")
            {
                if (!(dr.Table.Columns.Contains("TemplateDataUpdateFlag")))
                    dr.Table.Columns.Add("TemplateDataUpdateFlag", typeof(int));
                if (bReportTemplateTypeFlag)
                    dr["TemplateDataUpdateFlag"] = 1;
                else
                    dr["TemplateDataUpdateFlag"] = 0;
            }

            if (this.PageStatus.ToString() == "_Add")
            {
				if(!(dr.Table.Columns.Contains("BizObjID")))
					dr.Table.Columns.Add("BizObjID", typeof(int));

                if (!(dr.Table.Columns.Contains("IsQueryPage")))
                    dr.Table.Columns.Add("IsQueryPage",typeof(int));

				// New records take BizObjID and IsQueryPage from the page parameters.
				dr["BizObjID"] = PageParms["BizObjID"];
				dr["IsQueryPage"] = PageParms["IsQueryPage"];
            }
        }
		//... 在页面中需要使用代码取得该数据
		#region GetTemplateData

		public byte[] GetTemplateData()
		{
			// Builds a one-row input table keyed by the loaded reportTemplateID, calls
			// WSSynCaller.Execute, checks the reply, and returns the first cell as bytes.
			CYSAREX.Data.Contants.enDataProxyError dpErrorCode;
			String errorMsg;
			int RecordCount, ReturnFromServer;
			System.Data.DataView DicDV = null, ReturnData;
			System.Data.DataSet DicDS = null;

			System.Data.DataTable IN = new DataTable("IN");
			// SessionID and LoginID columns are declared but left unset in the row; only
			// ReportTemplateID gets a value.
			IN.Columns.Add("SessionID", typeof(System.Int64));
			IN.Columns.Add("LoginID");
			IN.Columns.Add("ReportTemplateID", typeof(System.Int32));
			DataRow dr = IN.NewRow();
			dr["ReportTemplateID"] = reportTemplateID;
			IN.Rows.Add(dr);
			IN.AcceptChanges();
			ReturnFromServer = 0;
			dpErrorCode = default(CYSAREX.Data.Contants.enDataProxyError);
			errorMsg = "";
			RecordCount = 0;
			ReturnData = ZalveZa.Data.WSSynCaller.Execute(37903, IN, "", ref DicDV, ref DicDS, ref ReturnFromServer, ref dpErrorCode, ref errorMsg, ref RecordCount);
			// The server return code, error code and message are passed to ParseDBReturn before
			// the result is read.
			WinFunction.ParseDBReturn(ReturnFromServer, dpErrorCode, errorMsg);

			// No rows gives null. Otherwise the first column of the first row is cast to a byte
			// array.
			if (ReturnData.Count == 0)
				return null;
			return (byte[])ReturnData[0][0];

		}
		 
		#endregion
		
	}
}

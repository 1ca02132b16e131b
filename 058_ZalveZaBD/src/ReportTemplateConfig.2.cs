/*
 * Drives the report-template configuration page. gridView1 lists templates on one tab and
 * gridView2 lists referenced templates on another. Delete, add and tab-change handlers refresh the
 * query behind the affected tab, and RefreshView picks the init call and query from the selected
 * tab. Showing or updating a template loads its row through GetTemplateInfo and writes it to a
 * local file. The update path then rebuilds the file's parameter dataset, zips it and uploads it
 * through UploadtReportTemplateData. State shared across handlers is pageParams (BizObjID,
 * IsQueryPage), the Presentation object and the query views such as refQuery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
//本地类引用
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.SQLDef;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;

namespace ZalveZa.BD
{	
	public partial class ReportTemplateConfig : ZalveZa.UIBase.UIPageBase, ZalveZa.Controls.IReportTemplateConfig
	{
		/// <summary>
		/// True only when pageParams holds the key "IsQueryPage" with the exact value "1"; a
		/// missing key or any other value gives false. ShowTemplateData instead tests the raw
		/// parameter against "0", so a value such as "2" reads as false here but as true there.
		/// </summary>
		protected bool IsQueryPage
		{
			get
			{
				if (this.pageParams.ContainsKey("IsQueryPage") &&
					this.pageParams["IsQueryPage"] == "1")
					return true;
				return false;
			}
		}

		/// <summary>
		/// tStripBtnUpdateParam_Click casts this to PresentationQuery when IsQueryPage is true and
		/// to PresentationEdit otherwise, so the assigned object has to match that flag.
		/// </summary>
		public object Presentation
		{
			get { return _presentation; }
			set { _presentation = value; }
		}

		/// <summary>
		/// Asks for one confirmation, then deletes the template of each selected gridView1 row
		/// through DeleteReportTemplate. Rows whose ReportTemplateID is DBNull are skipped. A
		/// failing row shows its error and the loop moves on to the next one.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			try
			{
				if (gridView1.SelectedRows.Count == 0)
				{
					this.ShowMessageError("请选择要删除的行！");
					return;
				}

				if (this.ShowMessageQuestion("确定要删除选中行吗？") == DialogResult.Yes)
				{
					IEnumerator iEnumerator = gridView1.SelectedRows.GetEnumerator();
					while (iEnumerator.MoveNext())
					{
						DataRowView drv = ((DataGridViewRow)iEnumerator.Current).DataBoundItem as DataRowView;
						if (drv["ReportTemplateID"] != DBNull.Value)
						{
							try
							{
								int iReportTemplateID = Convert.ToInt32(drv["ReportTemplateID"].ToString());
								DeleteReportTemplate(iReportTemplateID);
							}
							catch (Exception ex)
							{
								this.ShowError(ex);
							}
						}
					}
				}
				
				// Runs even when the user answers No, so ucReportInfo is refreshed in both cases.
				this.RefreshView(ucReportInfo);
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		/// <summary>
		/// Same flow as btnDel_Click, but for gridView2, and it removes references through
		/// DeleteReportTemplateRef rather than deleting templates.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			try
			{
				if (gridView2.SelectedRows.Count == 0)
				{
					this.ShowMessageError("请选择要删除的行！");
					return;
				}

				if (this.ShowMessageQuestion("确定要删除选中行吗？") == DialogResult.Yes)
				{
					IEnumerator iEnumerator = gridView2.SelectedRows.GetEnumerator();
					while (iEnumerator.MoveNext())
					{
						DataRowView drv = ((DataGridViewRow)iEnumerator.Current).DataBoundItem as DataRowView;
						if (drv["ReportTemplateID"] != DBNull.Value)
						{
							try
							{
								int iReportTemplateID = Convert.ToInt32(drv["ReportTemplateID"].ToString());
								DeleteReportTemplateRef(iReportTemplateID);
							}
							catch (Exception ex)
							{
								this.ShowError(ex);
							}
						}
					}
				}

				// refQuery can be null when the attached tab has not been set up yet;
				// skipping the refresh then avoids a NullReferenceException.
				if (refQuery != null)
					this.RefreshView(refQuery);
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		/// <summary>
		/// Opens the add page for business object 378 in add mode, forwarding this page's BizObjID
		/// and IsQueryPage. The forwarded IsQueryPage is read by direct indexing, so pageParams
		/// must contain that key.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try
			{
				StringDict pageParameters = new StringDict();
				pageParameters.Add("_BizObjID", "378");
				pageParameters.Add("_PageStatus", "_Add");

				// Passes the IDs already listed in gridView2 as a comma-separated string, for
				// example "5,12".
				pageParameters.Add("ReportTemplateIDs", GetReportTemplateIDs());
				pageParameters.Add("BizObjID", this.pageParams["BizObjID"]);
                pageParameters.Add("IsQueryPage", this.pageParams["IsQueryPage"]);

                this.ShowPage(new ReportTemplateRefNew_d(pageParameters));

				// Refreshes refQuery once ShowPage returns, so any added references show up in
				// gridView2.
				if (refQuery != null)
					this.RefreshView(refQuery);

			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		/// <summary>
		/// Uses the grid's current row index as an index into the bound DataView, which assumes
		/// grid row order matches the view order. A DBNull ID exits quietly; otherwise the ID goes
		/// to the int overload of RefreshView.
		/// </summary>
		private void dataGridViewExtAll_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (gridView2.CurrentRow == null) return;

				int rowIndex = gridView2.CurrentRow.Index;
				object reportTemplateID = ((DataView)gridView2.DataSource)[rowIndex]["ReportTemplateID"];
				if (reportTemplateID == DBNull.Value)
					return;

				int iReportTemplateID = Convert.ToInt32(reportTemplateID.ToString());
				this.RefreshView(iReportTemplateID);
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		private void dataGridViewExtAll_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A RowIndex of -1 means the header was clicked, so there is no data row to read.
				if (e.RowIndex == -1) return;
				if (((DataView)gridView2.DataSource)[e.RowIndex]["ReportTemplateID"] == DBNull.Value)
					return;

				int iReportTemplateID = Convert.ToInt32(((DataView)gridView2.DataSource)[e.RowIndex]["ReportTemplateID"].ToString());
				this.RefreshView(iReportTemplateID);

			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}
		
		#region 模板id列表
		/// <summary>
		/// 获取列表中的模板id
		/// </summary>
		/// <returns></returns>
		public string GetReportTemplateIDs()
		{
			string ReportTemplateIDs = "";

			if (gridView2.DataSource == null) return "";
			if (((DataView)gridView2.DataSource).Count == 0) return "";

			// Walks the view's underlying Table.Rows rather than the view itself, so rows hidden
			// by a view filter are still included.
			IEnumerator enu = ((DataView)gridView2.DataSource).Table.Rows.GetEnumerator();
			while (enu.MoveNext())
			{
				System.Data.DataRow dr = (System.Data.DataRow)enu.Current;

				int ReportTemplateID = 0;
				// Any row whose ID cannot be read or converted is skipped. For example, a DBNull
				// ID gives "" and a FormatException, and the row is left out. Rows 5, DBNull and
				// 12 therefore give "5,12".
				try
				{
					ReportTemplateID = Convert.ToInt32(dr["ReportTemplateID"].ToString());
				}
				catch
				{
					continue;
				}

				if (ReportTemplateIDs == "")
					ReportTemplateIDs = ReportTemplateID.ToString();
				else
					ReportTemplateIDs += "," + ReportTemplateID.ToString();
			}
			return ReportTemplateIDs;
		}
		#endregion

        /// <summary>
        /// Fixes gridView2's header height at 30 and colours rows. A true NeedUpdateSelectField
        /// gives light green and takes precedence; otherwise a true NeedChooseSelectField gives
        /// light yellow. Null and DBNull count as false. Colouring is applied only when the
        /// NeedUpdateSelectField column exists, and then NeedChooseSelectField is read as well.
        /// </summary>
        private void dataGridViewExtAll_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                gridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                gridView2.ColumnHeadersVisible = true;
                gridView2.ColumnHeadersHeight = 30;

                if (gridView2.Columns.Contains("NeedUpdateSelectField"))
                {
                    foreach (DataGridViewRow dgRow in gridView2.Rows)
                    {
                        if (dgRow.Cells["NeedUpdateSelectField"].Value != null &&
                            dgRow.Cells["NeedUpdateSelectField"].Value != DBNull.Value &&
                            Convert.ToBoolean(dgRow.Cells["NeedUpdateSelectField"].Value) == true)
                        {
                            dgRow.DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (dgRow.Cells["NeedChooseSelectField"].Value != null &&
                            dgRow.Cells["NeedChooseSelectField"].Value != DBNull.Value &&
                            Convert.ToBoolean(dgRow.Cells["NeedChooseSelectField"].Value) == true)
                        {
                            dgRow.DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                    }
                }

                    
            }
            catch (Exception myException)
            {
                this.ShowError(myException);
            }
        }

        /// <summary>
        /// Applies the same header settings as dataGridViewExtAll_DataBindingComplete to gridView1,
        /// without row colouring.
        /// </summary>
        private void tabPageT_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                gridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                gridView1.ColumnHeadersVisible = true;
                gridView1.ColumnHeadersHeight = 30;
            }
            catch (Exception myException)
            {
                this.ShowError(myException);
            }
        }



		/// <summary>
		/// Identifies which tab of tabControl1 is showing; CheckTabPage maps tabPage1 and tabPage2
		/// to the first two values.
		/// </summary>
		private enum enShowTab
		{
			tabT,
			tabA,
			other
		}
		#region 显示模板Tab页
		/// <summary>
		/// Maps the selected tab control page to tabPage1 (tabT) or tabPage2 (tabA). Any other page counts as
		/// other.
		/// </summary>
		private enShowTab CheckTabPage()
		{
			if (this.tabControl1.SelectedTab == tabPage1)
				return enShowTab.tabT;
			else if (this.tabControl1.SelectedTab == tabPage2)
				return enShowTab.tabA;

			return enShowTab.other;
		}

		#region 获取模板
		/// <summary>
		/// Runs query 37901 filtered by "ReportTemplateID=&lt;id&gt;" and passes the session, error
		/// and SQL text to WSSynCaller.CheckResult. Returns the first matching row, or null when
		/// nothing matches. Callers index the result directly, so a missing template ends in an
		/// exception that their handlers display.
		/// </summary>
		private DataRow GetTemplateInfo(int iReportTemplateID)
		{
			int SessionID;
			CYSAREX.Data.Contants.enDataProxyError error;
			string sSQLstr;

			DataView dv;

			SessionID = 0;
			error = default(CYSAREX.Data.Contants.enDataProxyError);
			sSQLstr = "";
			dv = WSSynCaller.GetOnePage(false, 37901, "ReportTemplateID=" + iReportTemplateID, ref SessionID, ref error, ref sSQLstr);
			WSSynCaller.CheckResult(SessionID, error, sSQLstr);
			if (dv.Count > 0)
				return dv[0].Row;
			return null;

		}
		#endregion
		/// <summary>
		/// tabA initialises and refreshes refQuery, tabT does the same for ucReportInfo, and any
		/// other tab uses uiRptTemplateQuery. Each init call runs before the refresh of the query
		/// it pairs with.
		/// </summary>
		private void RefreshView()
		{
			enShowTab enCurType = CheckTabPage();

			switch (enCurType)
			{
				case enShowTab.tabA:
					InitReportTemplateRef();
					this.RefreshView(refQuery);
					break;
				case enShowTab.tabT:
					InitReportTemplateCom();
					this.RefreshView(ucReportInfo);
					break;
				case enShowTab.other:
					InitReportTemplateInfo();
					this.RefreshView(uiRptTemplateQuery);
					break;
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				RefreshView();
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}
		
		/// <summary>
		/// Loads the template row, writes its bytes to a local file through WriteReportWithCheck
		/// and opens that file in the report designer. TemplateFileTime is parsed from its string
		/// form, and a DBNull ReportTemplateTypeID becomes 0.
		/// </summary>
		private void ShowTemplateData(int iReportTemplateID)
		{
			DataRow dr = GetTemplateInfo(iReportTemplateID);

			string ReportName = dr["ReportTemplateName"].ToString().Trim();
			DateTime TemplateFileTime = Convert.ToDateTime(dr["TemplateFileTime"].ToString());
			int ReportTemplateTypeID = (dr["ReportTemplateTypeID"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["ReportTemplateTypeID"]);
			byte[] templateBytes = (byte[])dr["TemplateData"];
			string reportTemplateNameExt = dr["ReportTemplateNameExt"].ToString().Trim();
			// An empty BizObjID falls back to 99999, which int.Parse then converts; any other
			// non-numeric value makes int.Parse throw.
			string bizObjID = (this.pageParams["BizObjID"] == "") ? "99999" : this.pageParams["BizObjID"];

			ReportExt.Helper.OpenDesigner(ReportExt.Helper.WriteReportWithCheck(ReportName, TemplateFileTime, templateBytes, reportTemplateNameExt), int.Parse(bizObjID), this.pageParams["IsQueryPage"] != "0", ReportTemplateTypeID);
		}


		/// <summary>
		/// Context-menu handler that opens the designer for gridView2's current row; it does
		/// nothing when no row is current.
		/// </summary>
		private void showTemplatedataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (gridView2.CurrentRow == null)
					return;

				DataRow dr = ((DataRowView)gridView2.CurrentRow.DataBoundItem).Row;
				int iReportTemplateID = Convert.ToInt32(dr["ReportTemplateID"].ToString());

				ShowTemplateData(iReportTemplateID);
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}

		/// <summary>
		/// Same as showTemplatedataToolStripMenuItem_Click, but reads gridView1's current row.
		/// </summary>
		private void tsmShowTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				if (gridView1.CurrentRow == null)
					return;

				DataRow dr = ((DataRowView)gridView1.CurrentRow.DataBoundItem).Row;
				int iReportTemplateID = Convert.ToInt32(dr["ReportTemplateID"].ToString());

				ShowTemplateData(iReportTemplateID);
			}
			catch (Exception ex)
			{
				this.ShowError(ex);
			}
		}
		#endregion

        #region 模板更新功能

        /// <summary>
        /// Replaces the local copy with the server template, rebuilds its parameter dataset, zips
        /// and uploads it, then calls CreateNewTemplate. A confirmation is required first, and
        /// answering No exits before anything is written.
        /// </summary>
        private void tStripBtnUpdateParam_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridView2.CurrentRow == null)
                    return;

                DataRow dr = ((DataRowView)gridView2.CurrentRow.DataBoundItem).Row;
                int iReportTemplateID = Convert.ToInt32(dr["ReportTemplateID"].ToString());
                int ReportTemplateTypeID = 0;
                if (dr["ReportTemplateTypeID"] != DBNull.Value)
                    ReportTemplateTypeID = Convert.ToInt32(dr["ReportTemplateTypeID"].ToString());

                DataRow dataTemplate = GetTemplateInfo(iReportTemplateID);
                DateTime TemplateFileTime = Convert.ToDateTime(dataTemplate["TemplateFileTime"].ToString());
                string reportTemplateNameExt = dataTemplate["ReportTemplateNameExt"].ToString().Trim();
                string ReportName = dataTemplate["ReportTemplateName"].ToString().Trim();
                // The value is converted to int and then to bool, so the column must hold a
                // number; DBNull would throw here.
                bool needUpdateSelectField = Convert.ToBoolean(Convert.ToInt32(dataTemplate["NeedUpdateSelectField"]));

                string localFileName = Path.Combine(ReportExt.Helper.LocalReportPath, ReportName + reportTemplateNameExt);
                // With no local file the time stays at DateTime.MinValue, which is never later
                // than the server time, so the second, milder prompt appears.
                DateTime localFileTime = DateTime.MinValue;
                if (File.Exists(localFileName))
                    localFileTime = File.GetLastWriteTime(localFileName);

                // Example: a local file written at 10:05 against a server time of 10:00 triggers
                // the stronger warning that local edits will be lost.
                if (localFileTime > TemplateFileTime)
                {
                    if (this.ShowMessageQuestion("检测到本地的模板比服务器的模板新\n此操作会取服务器的模板来覆盖本地的模板\n如果想保留本地模板的修改，请先在报表设计器中上传\n如果继续，本地模板将被覆盖，修改将丢失\n请确定是否继续操作") != DialogResult.Yes)
                        return;
                }
                else if (this.ShowMessageQuestion("此操作会取服务器的模板来覆盖本地的模板\n如果本地模板是最新的，请先在报表设计器中上传\n本地模板将被覆盖，确定要继续吗？") != DialogResult.Yes)
                {
                    return;
                }

                byte[] templateBytes = (byte[])dataTemplate["TemplateData"];
                // Uses WriteReport rather than WriteReportWithCheck, so the local file is
                // overwritten with the server bytes once the user has confirmed.
                string templateFile = ReportExt.Helper.WriteReport(ReportName, TemplateFileTime, templateBytes, reportTemplateNameExt);

                RequestReportArgs requestArgs = null;
                if (this.IsQueryPage)
                    requestArgs = ((PresentationQuery)this.Presentation).BuildReportArgs(enRequestReportActionType.SetParameter, ReportTemplateTypeID, dataTemplate);
                else
                    requestArgs = ((PresentationEdit)this.Presentation).BuildReportArgs(enRequestReportActionType.SetParameter, ReportTemplateTypeID, dataTemplate);

                // The parameter dataset is updated in the local file first, and the zipped result
                // of that file is what gets uploaded.
                ReportExt.Helper.UpdateReportParameterDataSet(templateFile, requestArgs);
                templateBytes = ReportExt.Helper.Zip(templateFile);
                UploadtReportTemplateData(iReportTemplateID, templateBytes);

                CreateNewTemplate(iReportTemplateID, templateFile, reportTemplateNameExt, needUpdateSelectField, requestArgs);

                if (refQuery != null)
                    this.RefreshView(refQuery);

                this.ShowMessageOk("参数更新完毕。");

            }
            catch (Exception ex)
            {
                this.ShowError(ex);
            }
        }


        #endregion

        #region 上传服务器
        /// <summary>
        /// Builds a one-row "IN" table and runs command 37806, then checks the outcome with
        /// ParseDBReturnWithCount. SessionID and LoginName are left unset. TemplateFileTime is
        /// stamped with the client's DateTime.Now, not the time of the file. The method is static,
        /// so it can run without a page instance.
        /// </summary>
        public static void UploadtReportTemplateData(int iReportTemplateID, byte[] templateData)
		{
			DataTable dataTable = new DataTable("IN");
			dataTable.Columns.Add("SessionID", typeof(int));
			dataTable.Columns.Add("LoginName", typeof(string));
			dataTable.Columns.Add("ReportTemplateID", typeof(int));
			dataTable.Columns.Add("TemplateData", typeof(byte[]));
			dataTable.Columns.Add("TemplateFileTime", typeof(DateTime));

			DataRow dr = dataTable.NewRow();
			dr["ReportTemplateID"] = iReportTemplateID;
			dr["TemplateFileTime"] = DateTime.Now;
			dr["TemplateData"] = templateData;

			dataTable.Rows.Add(dr);

			int SessionID = 0;
			CYSAREX.Data.Contants.enDataProxyError error = default(CYSAREX.Data.Contants.enDataProxyError);
			string errorString = "";

			int MaxRows = 0;
			DataView dv = null;
			DataSet ds = null;

			WSSynCaller.Execute(37806, dataTable, "", ref dv, ref ds, ref SessionID, ref error, ref errorString, ref MaxRows);
			ParseDBReturnWithCount(SessionID, error, errorString, MaxRows);
		}
		#endregion
    }
}

/*
 * Loads the customer sheet named "客户资料" from an Excel workbook into a DataTable held in a new
 * DataSet. StartImportExcelDB calls ExcelTableForOleDb, which opens the workbook with NPOI through
 * XlsPathExistsForSheet. The fourth sheet row becomes the column headers, typed through the static
 * globalProviders map, and later rows become data converted by GetCellValue. DealWithColl then
 * checks the 23 header captions in a fixed order. A second path reads the same sheet through Jet
 * OLE DB: ImportExcelByOleDb opens the connection, and GetSheetTable probes the sheet, fills the
 * table and runs DealWithCus on the raw header row.
 */
namespace ZalveZa.BD.Presentation {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Data.OleDb;
	using ZalveZa.Helper;
	using ZENROVIO.Base;
	using NPOI.SS.UserModel;

	public class BDImport {
		/// <summary>
		/// Maps a header caption to its column type; defDataCol gives every caption not listed here
		/// the string type.
		/// </summary>
		private static Dictionary<string, Type> globalProviders;

		static BDImport() {
			globalProviders = new Dictionary<string, Type>();
			globalProviders.Add("是否需要收订金", typeof(Boolean));
			globalProviders.Add("完全收款后才允许发货", typeof(Boolean));
		}

		/// <summary>
		/// A missing file is not an error: the caller gets an empty DataSet named "ExcelData". A
		/// missing sheet or an empty sheet makes ExcelTableForOleDb return null, which is turned
		/// into an exception here.
		/// </summary>
		public static void StartImportExcelDB(string strFileName, out DataSet dsData)
		{
			DataTable dtCus = null;                       // 客户资料

			dsData = new DataSet("ExcelData");
			if( !File.Exists(strFileName) )
				return;

			dtCus = ExcelTableForOleDb(strFileName);

			if( dtCus == null )
				throw new Exception("没找到适合的页签，请检查是否选择错误Excel或重新导出格式在尝试！");

			DataTableCollection excelTables = dsData.Tables;
			excelTables.Add(dtCus);
		}

		static void defDataCol(DataColumn col, string caption) {
			if(globalProviders.ContainsKey(caption)) {
				col.DataType = globalProviders[caption];
			} else {
				col.DataType = typeof(string);
			}
		}

		/// <summary>
		/// Converts a cell to the column's type. Non-Boolean columns get the trimmed text. Boolean
		/// columns compare case-insensitively with "true", so " TRUE " gives true, while "", "yes"
		/// and "1" give false.
		/// </summary>
		static object GetCellValue(DataColumn col, object val) {
			string colVal = ZalveZa.PageCommon.ImportExcel.IMImportExcelBD.GetCellText((ICell)val).Trim();
			if(col.DataType != typeof(Boolean)) {
				return colVal;
			}
			if(colVal == "") {
				return false;
			}
			if(colVal.ToLower() == bool.TrueString.ToLower()) {
				return true;
			}
			return false;
		}

		private static void ImportExcelByOleDb(string strFileName, ref DataSet dsData) {
			OleDbConnection conn = null;
			try {
				OleDbCommand cmd = null;
				string strConn = GetConnectionString(true, strFileName);
				conn = new OleDbConnection(strConn);
				// Errors here, including a failed Open, go to WinFunction.DealWithError instead of
				// reaching the caller; the finally block closes the connection either way.
				if(conn.State != ConnectionState.Open) {
					conn.Open();
				}
				DataTable dtCus = GetSheetTable(conn, cmd, "客户资料");
				dsData.Tables.Add(dtCus);
			} catch(Exception ex) {
				WinFunction.DealWithError(ex);
			} finally {
				if(conn != null && conn.State != ConnectionState.Closed) {
					conn.Close();
				}
			}
		}

		private static DataTable GetSheetTable(OleDbConnection conn, OleDbCommand cmd, string sheetName) {
			bool isExist = false;
			// Jet addresses a worksheet as [name$]. This probe query only tests that the sheet
			// exists, and any exception it raises is treated as "sheet missing".
			string strSql = "select 1 from [" + sheetName + "$]";
			if(cmd == null) {
				cmd = new OleDbCommand(strSql, conn);
			} else {
				cmd.CommandText = strSql;
			}
			try {
				cmd.ExecuteNonQuery();
				isExist = true;
			} catch {
				isExist = false;
			}
			if(!isExist) {
				throw new Exception("该Excel表格式不正确！请重新生成新的模板格式，再执行数据导入！");
			}
			DataTable dtData = new DataTable(sheetName);
			strSql = "select * from [" + sheetName + "$]";
			cmd.CommandText = strSql;
			OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
			// The connection uses HDR=No, so the filled table has no captions from the sheet, and
			// the template headers stay as ordinary data in row index 3.
			adapter.Fill(dtData);
			DealWithCus(dtData, sheetName);
			return dtData;
		}

		static void DealWithCus(DataTable dt, string sheetName) {
			string sErrFormat = "该Excel表[{0}]数据格式不正确！请重新生成新的模板格式，再执行数据导入！";
			if(!sheetName.Equals("")) {
				return;
			}
			// The header row is checked at index 3, so at least 4 rows are required. More than 23
			// columns is also rejected, and each of the 23 cells must match its template text
			// exactly, without trimming.
			if(dt.Rows.Count < 4) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(dt.Columns.Count > 23) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			DataRow row = dt.Rows[3];
			if(!"名称*".Equals(row[0].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"专营业务员".Equals(row[1].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"接单文员".Equals(row[2].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"发货物流/地址".Equals(row[3].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"经营品牌".Equals(row[4].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"区域名称*".Equals(row[5].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"联系人".Equals(row[6].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"电话".Equals(row[7].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"传真号码".Equals(row[8].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"手机号码".Equals(row[9].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"邮政编码".Equals(row[10].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"收货物流/送货地址".Equals(row[11].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场联系电话".Equals(row[12].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场地址".Equals(row[13].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"备注".Equals(row[14].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"可支配预收金额".Equals(row[15].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"是否需要收订金".Equals(row[16].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"收订比例".Equals(row[17].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"完全收款后才允许发货".Equals(row[18].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"客户结款方式".Equals(row[19].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"客户信用等级".Equals(row[20].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货运路线".Equals(row[21].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场".Equals(row[22].ToString())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
		}

		static void DealWithColl(DataTable dt) {
			string sheetName = "客户资料";
			string sErrFormat = "该Excel表[{0}]数据格式不正确！请重新生成新的模板格式，再执行数据导入！";
			// Too many columns gets its own "no data" message, while every caption mismatch uses
			// the format message. Captions are compared by position: a blank header cell was
			// skipped when the columns were built, which shifts every later caption one place left
			// so it fails here.
			if(dt.Columns.Count > 23) {
				sErrFormat = "该Excel表[{0}]没有录入或读取到相关的数据！请填充数据到模板格式，再执行数据导入！";
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			// Captions were only TrimEnd'ed when the columns were created, so Trim here also
			// ignores leading spaces.
			if(!"名称*".Equals(dt.Columns[0].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"专营业务员".Equals(dt.Columns[1].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"接单文员".Equals(dt.Columns[2].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"发货物流/地址".Equals(dt.Columns[3].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"经营品牌".Equals(dt.Columns[4].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"区域名称*".Equals(dt.Columns[5].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"联系人".Equals(dt.Columns[6].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"电话".Equals(dt.Columns[7].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"传真号码".Equals(dt.Columns[8].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"手机号码".Equals(dt.Columns[9].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"邮政编码".Equals(dt.Columns[10].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"收货物流/送货地址".Equals(dt.Columns[11].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场联系电话".Equals(dt.Columns[12].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场地址".Equals(dt.Columns[13].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"备注".Equals(dt.Columns[14].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"可支配预收金额".Equals(dt.Columns[15].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"是否需要收订金".Equals(dt.Columns[16].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"收订比例".Equals(dt.Columns[17].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"完全收款后才允许发货".Equals(dt.Columns[18].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"客户结款方式".Equals(dt.Columns[19].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"客户信用等级".Equals(dt.Columns[20].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货运路线".Equals(dt.Columns[21].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
			if(!"货场".Equals(dt.Columns[22].Caption.Trim())) {
				throw new Exception(string.Format(sErrFormat, sheetName));
			}
		}

		static DataTable ExcelTableForOleDb(string strFileName) {
			string strMsg = Environment.NewLine;
			Int32 dtRowCount = 0;
			// Maps a sheet column index to the caption of the DataColumn built from the header
			// row. Data cells in columns with no entry here are dropped.
			Dictionary<int, string> dictSheetName = new Dictionary<int, string>(); // 保存sheet名称的key
			DataTable dtData = new DataTable();
			dtData.TableName = "";
			IWorkbook workbook;
			ISheet sheet;
			if(!XlsPathExistsForSheet(strFileName, "客户资料", out workbook, out sheet)) {
				strMsg += "导入[客户资料]失败!(要引入的文件不存在)" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
				return null;
			}
			// LastRowNum is zero-based, so a sheet whose last row index is 9 gives 10 iterations.
			// A sheet with no physical rows gives 0, and the method returns null.
			dtRowCount = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
			if(dtRowCount == 0) {
				return null;
			}

			for(int i = 0; i < dtRowCount; i++) {
				IRow row = sheet.GetRow(i);
				// Rows that were never created in the sheet produce no DataRow. A row that exists
				// but has only empty cells still adds a blank DataRow.
				if(row == null) {
					continue;
				}
				//二进制和OLE DB数据源，列的序号是从0开始的
				int colCount = row.PhysicalNumberOfCells;

				// Rows 0 to 2 are skipped, row 3 holds the headers and rows from 4 onward hold
				// data, so the headers must come before any data row is read.
				if(i > 3) {
					//填充数据行
					DataRow newRow = dtData.NewRow();
					for(int j = 0; j < colCount; j++) {
						// row.Cells lists only the cells that physically exist, so j is not a
						// column number. For cells in columns 0, 2 and 5, colCount is 3 and
						// colIndex takes the values 0, 2 and 5.
						int colIndex = row.Cells[j].ColumnIndex;
						ICell dataCell = row.GetCell(colIndex);
						if(dataCell != null && dictSheetName.ContainsKey(colIndex)) {
							newRow[dictSheetName[colIndex]] = GetCellValue(dtData.Columns[dictSheetName[colIndex]], dataCell);
						}
					}
					dtData.Rows.Add(newRow);
				} else if(i == 3) {
					//填充列
					for(int j = 0; j < row.LastCellNum; j++) {
						string cell = "";
						ICell dataCell = row.GetCell(j);
						if(dataCell == null) {
							continue;
						}
						cell = dataCell.ToString().TrimEnd();
						if(cell == "") {
							continue;
						}
						DataColumn column = new DataColumn();
						column.Caption = cell;
						column.ColumnName = cell;
						defDataCol(column, cell);
						// Two header cells with the same text would clash on ColumnName, and
						// DataColumnCollection.Add rejects the duplicate with an exception.
						dtData.Columns.Add(column);
						dictSheetName.Add(j, cell);
					}
				}
			}
			// Marks every row as Unchanged, so later consumers of the table do not see the
			// imported rows as pending additions.
			dtData.AcceptChanges();
			DealWithColl(dtData);

			return dtData;
		}

		/// <summary>
		/// 执行导入所用 创建ole连接 
		/// </summary>
		/// <param name="isCheck">是否检查</param>
		/// <param name="filePath">地址</param>
		/// <returns>连接字符串</returns>
		private static string GetConnectionString(bool isCheck, object filePath) {
			// isCheck selects IMEX=1 or IMEX=2. HDR=No makes Jet read the first sheet row as data,
			// which lets the header rows be validated by position.
			return @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
				   + filePath + ";Extended Properties=" +
				   "\"Excel 8.0;" +
				   "Imex=" + (isCheck ? "1" : "2") + ";" +
				   "HDR=No;\"";
		}

		/// <summary>
		/// 检查excel是否存在
		/// </summary>
		/// <param name="strPath">execel路径</param>
		/// <param name="sheetName">数据页名</param>
		/// <param name="wk">工作簿</param>
		/// <param name="sheet">数据页</param>
		private static bool XlsPathExistsForSheet(string strPath, string sheetName, out IWorkbook wk, out ISheet sheet) {
			sheet = null;
			wk = null;
			if(!File.Exists(strPath)) {
				return false;
			}
			// FileShare.ReadWrite lets the file be read while another program still has it open.
			// WorkbookFactory.Create reads the workbook from the stream, and the finally block
			// disposes the stream right after, so the workbook is used without the file held open.
			FileStream fs = File.Open(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try {
				wk = WorkbookFactory.Create(fs);
			} finally {
				if(fs != null) {
					fs.Dispose();
				}
			}
			// Returns false, with the out values left null, when the file, the workbook or the
			// named sheet is missing. GetSheet matches the sheet name as given.
			if(wk == null) {
				return false;
			}
			sheet = wk.GetSheet(sheetName);
			if(sheet == null) {
				return false;
			}
			return true;
		}
	}
}

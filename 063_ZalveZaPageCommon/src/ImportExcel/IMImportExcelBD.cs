/*
 * Moves data between Excel workbooks and ADO.NET tables using NPOI. The import path finds each
 * requested sheet by name through GetSheet and turns it into a DataTable. In that table the fourth
 * row supplies the column names and later rows supply the data, and all the tables go into one
 * DataSet. The two export methods reopen an existing workbook through the same GetSheet, write a
 * DataView into the named sheet cell by cell following an ordered column map, and save the
 * workbook back to the same path. Column data types on import come from the static
 * dictColumnTypeMap, with string as the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon.ImportExcel
{
 public  class IMImportExcelBD
    {
     /// <summary>
     /// Maps a header text to the DataType given to an imported column with that caption. It is
     /// static, so every import in the process shares it, and headers not found here become string
     /// columns.
     /// </summary>
     static Dictionary<string, Type> dictColumnTypeMap = new Dictionary<string, Type>();

     #region 导入
     ///<summary>
     ///把Excel页签导入为DATATABLE，并转换数据到DATAET中
     ///</summary>
     ///<param name="strFileName">Excel名称</param>
     ///<param name="dsData">返回DataSet转换值</param>
     /// <param name="lstTabName">页签名</param>
     public static void StartImportExcelDB(string strFileName, out DataSet dsData, List<string> lstTabName)
     {
         // Counts requested sheets that were missing or had no rows. If it reaches the number of
         // requested names, no table was loaded.
         int blInt = 0;

         // The DataSet is created before the existence check, so a missing file returns an empty
         // DataSet with no message and no exception.
         dsData = new DataSet("ExcelData");

         //判断文件是否存在
         if (System.IO.File.Exists(strFileName))
         {
             foreach (string col in lstTabName)
             {
                 // Each call reopens and parses the whole workbook, so N sheet names mean N reads
                 // of the file.
                 DataTable dtTabName = ExcelPageToDataTable(strFileName, col);
                 if (dtTabName == null) //文件为空或格式不对
                 {
                     blInt++;
                     continue;
                 }
                 dsData.Tables.Add(dtTabName);
             }

             // With an empty lstTabName both sides are zero, so an existing file with no requested
             // sheets also ends here with the error message.
             if (blInt == lstTabName.Count)
             {
                 WinFunction.ShowErrorMessage("没找到适合的页签，请检查是否选择错误Excel或重新导出格式再尝试！");
                 // The exception is thrown after the message box is shown, so the caller's flow is
                 // interrupted rather than continuing with the partly filled DataSet.
                 throw new Exception("");
             }
         }
     }

     /// <summary>
     /// 把指定的Excel页签为TABLE，并转换数据到TABLE中
     /// </summary>
     /// <param name="strFileName">Excel名称(文件路径+文件全名)</param>
     /// <param name="strPageName">页签名</param>
     /// <returns>返回DataTable转换值</returns>
     private static DataTable ExcelPageToDataTable(string strFileName, string strPageName)
     {
         DataTable dtTable = new DataTable(); //DataTable
         IWorkbook workbook = null; //EXCEL WorkBook
         ISheet sheet = null; //EXCEL WorkSheet
         int shtCount = 0; //EXCEL总行数
         int CellCount = 0;
         DataColumn columns = null;//给DataTable定义变量
         // Links a sheet column index to its DataColumn, so data cells line up with headers even
         // when header cells are blank. For example, headers in columns 0 and 2 leave column 1
         // unmapped, and its data is ignored.
         Dictionary<int, DataColumn> columnMap = new Dictionary<int, DataColumn>();

         dtTable.TableName = strPageName;
         if (GetSheet(strFileName, strPageName, out workbook, out sheet) == false)
         {
             return null;
         }

         // LastRowNum is zero-based, so a sheet whose last used row index is 10 gives 11. Rows
         // inside that range may still be absent and are skipped below.
         shtCount = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
         if (shtCount == 0)
         {
             return null;
         }

         for (var rwIndex = 0; rwIndex < shtCount; rwIndex++)
         {
             IRow row = sheet.GetRow(rwIndex);
             if (row == null)
             {
                continue;
             }

             // Only physically present cells are visited, and each cell's own ColumnIndex is used,
             // so sparse rows still map to the right header.
             CellCount = row.PhysicalNumberOfCells;
             if (rwIndex > 3) //正文 第五行以后开始读取
             {
                 DataRow dr = dtTable.NewRow();
                 int emptyCount = 0;
                 for (int i = 0; i < CellCount; i++)
                 {
                     int colIndex = row.Cells[i].ColumnIndex;
                     ICell cell = row.GetCell(colIndex);
                     // Blank and whitespace-only cells count toward the empty-row test and leave
                     // the field as DBNull.
                     if (cell == null || string.IsNullOrWhiteSpace(cell.ToString()))
                     {
                         emptyCount++;
                         continue;
                     }
                     // Values under columns without a header are dropped but do not count as
                     // empty. A row holding only such values is therefore still added, with every
                     // field null.
                     if (!columnMap.ContainsKey(colIndex))
                     {
                         continue;
                     }
                     dr[columnMap[colIndex]] = ConvertDataType(columnMap[colIndex], GetCellText(cell));
                 }

                 // Example: a row whose four present cells are all blank gives emptyCount 4, equal
                 // to CellCount 4, and is skipped. One filled cell keeps the row.
                 if (emptyCount != CellCount) //整行为空则不导入
                 {
                     dtTable.Rows.Add(dr);
                 }
             }
             else if (rwIndex == 3) //第四行为列名
             {
                 // Rows at indexes 0 to 2 fall through both branches and are never read. This loop
                 // runs up to LastCellNum, which is one past the last cell index.
                 for (int i = 0; i < row.LastCellNum; i++)
                 {
                     string strValue = "";
                     ICell celli = row.GetCell(i);
                     if (celli == null || string.IsNullOrWhiteSpace(celli.ToString()))
                         continue;

                     // An empty char array makes TrimEnd strip trailing white space, so a header
                     // cell "Qty " becomes the column Qty.
                     strValue = celli.ToString().TrimEnd(new char[0]);
                     if (strValue == "")
                         continue;

                     columns = new DataColumn();
                     columns.Caption = strValue;
                     columns.ColumnName = strValue;
                     SetColumnDataType(columns, strValue);
                     // Two header cells with the same trimmed text make Columns.Add throw, because
                     // DataTable column names must be unique.
                     dtTable.Columns.Add(columns);
                     columnMap[i] = columns;
                 }
             }
         }

         // AcceptChanges marks every added row Unchanged, so callers checking RowState or
         // GetChanges see no pending inserts.
         dtTable.AcceptChanges();  //提交内存中的变化
         return dtTable;
     }

     private static void SetColumnDataType(DataColumn column, string strColumnName)
     {
         if (dictColumnTypeMap.ContainsKey(strColumnName))
         {
             column.DataType = dictColumnTypeMap[strColumnName];
         }
         else
         {
             column.DataType = typeof(string);
         }
     }

     /// <summary>
     /// A formula cell gives its last computed value, not its formula text.
     /// </summary>
     public static string GetCellText(ICell cell)
     {
         if (cell.CellType != CellType.Formula)
         {
             return cell.ToString();
         }
         // The cached result is what Excel last computed. Error and blank results return an empty
         // string, and numbers use the current culture's default formatting.
         switch (cell.CachedFormulaResultType)
         {
             case CellType.Numeric:
                 return cell.NumericCellValue.ToString();
             case CellType.String:
                 return cell.StringCellValue;
             case CellType.Boolean:
                 return cell.BooleanCellValue.ToString();
             default:
                 return "";
         }
     }

     private static object ConvertDataType(DataColumn column, String strCellValue)
     {
         string strValue = strCellValue.Trim();
         // Only Boolean columns are converted; every other column receives the trimmed text.
         if (column.DataType != typeof(Boolean))
         {
             return strValue;
         }

         if (strValue == "")
         {
             return false;
         }

         // The comparison ignores case, so TRUE and True give true, while values such as 1 or yes
         // give false.
         return strValue.ToLower() == bool.TrueString.ToLower();
     }

     private static bool GetSheet(string strFilePath, string pageName, out IWorkbook workbook, out ISheet sheet)
     {
         FileStream fileStream = null;
         sheet = null;
         workbook = null;

         if (File.Exists(strFilePath) == false)
         {
             return false;
         }

         // FileShare.ReadWrite lets the file be read while another program has it open for
         // writing.
         fileStream = File.Open(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
         try
         {
             // The stream is disposed right after parsing, so the workbook lives wholly in memory
             // and any later save needs a new stream. A parse exception still reaches the caller
             // after disposal.
             workbook = WorkbookFactory.Create(fileStream);
         }
         finally
         {
             if (fileStream != null)
                 fileStream.Dispose();
         }

         if (workbook == null)
         {
             return false;
         }

         // The sheet is looked up by exact name, and a missing name returns false just like a
         // missing file.
         sheet = workbook.GetSheet(pageName);
         if (sheet == null)
         {
             return false;
         }

         return true;
     }
    #endregion

        #region 导出

     /// <summary>
     /// Writes a DataView into an existing sheet starting at index 4, the first data row of the
     /// import layout, and then saves to the same path. Only the order of ExcelColumns decides
     /// placement: the n-th entry goes to column n, and its Value names the DataView column to
     /// read, while the key is not used.
     /// </summary>
     public static void StockCheckDataToExcel(string strExcelTabName, DataView dvTemp, Dictionary<string, string> ExcelColumns, string strFilePath = "")
     {
         Dictionary<string, string> dtColTitle = ExcelColumns;

         IWorkbook workbook;
         ISheet sheet;
         if (GetSheet(strFilePath, strExcelTabName, out workbook, out sheet) == false)
         {
             // A missing file or an unknown sheet shows the same message and returns without
             // writing.
             WinFunction.ShowErrorMessage("导入[" + strExcelTabName + "]失败!(要引入的文件不存在)" + Environment.NewLine + Environment.NewLine + Environment.NewLine);
             return;
         }
         // A sheet with no rows at all is left unchanged, and the file is not rewritten.
         if (sheet.PhysicalNumberOfRows == 0)
         {
             return;
         }
         //定义行和列
         int rwIndex = 4;
         IRow rowo = null;
         ICell celli = null;
         //写数据
         foreach (DataRowView dr in dvTemp)
         {
             
             // Existing rows and cells are reused, so any cell not written below keeps its earlier
             // content and formatting.
             rowo = (IRow)sheet.GetRow(rwIndex);
             if (rowo == null)
             {
                 rowo = (IRow)sheet.CreateRow(rwIndex);
             }

             int clIndex = 0;
             foreach (var colt in dtColTitle)
             {
                 
                 celli = (ICell)rowo.GetCell(clIndex);
                 if (celli == null)
                     celli = (ICell)rowo.CreateCell(clIndex);

                 //列名
                 TypeCode tc = TypeCode.Empty;
                 string txtCellReadValue = string.Empty;
                 // A blank column name writes its own value as a literal instead of reading the
                 // row, and the type code stays Empty.
                 if (string.IsNullOrWhiteSpace(colt.Value))
                 {
                     txtCellReadValue = colt.Value;
                 }
                 else
                 {
                     txtCellReadValue = dr[colt.Value].ToString();
                     tc = Convert.GetTypeCode(dr[colt.Value]);
                 }

                 // Reaching the 合计 marker stops filling the rest of this row only; the next
                 // DataView row still moves down one line.
                 if (txtCellReadValue == "合计")
                     break;

                 // Object values such as a Guid leave the cell as it was. A Boolean or DateTime
                 // whose text fails to parse back also leaves it untouched.
                 switch (tc)
                 {
                     case TypeCode.Object:
                         break;
                     case TypeCode.DBNull:
                         celli.SetCellValue("");
                         
                         break;
                     case TypeCode.Empty:
                     case TypeCode.String:
                         celli.SetCellValue(txtCellReadValue);
                         
                         break;
                     case TypeCode.Boolean:
                         bool b;
                         if (!bool.TryParse(txtCellReadValue, out b))
                             break;
                         celli.SetCellValue(b);
                         
                         break;
                     case TypeCode.DateTime:
                         DateTime t;
                         if (!DateTime.TryParse(txtCellReadValue, out t))
                             break;
                         celli.SetCellValue(t);
                         
                         break;
                     // Numeric types are written as doubles. For example, a decimal 12.50 gives
                     // the text 12.50 and then the number 12.5, and text that fails to parse is
                     // written as a string.
                     default:
                         double d;
                         if (double.TryParse(txtCellReadValue, out d))
                         {
                             celli.SetCellValue(d);
                         }
                         else
                         {
                             celli.SetCellValue(txtCellReadValue);
                         }
                         
                         break;
                 }

                 clIndex++;
             }
             rwIndex++;
         }
         // The three sheet names select tabs 0, 1 and 2 by position, and any other name leaves the
         // selected tab unchanged.
         if (strExcelTabName == "型材")
         {
             workbook.SetSelectedTab(0);

         } if (strExcelTabName == "玻璃")
         {
             workbook.SetSelectedTab(1);

         } if (strExcelTabName == "配件")
         {
             workbook.SetSelectedTab(2);
         }
         //保存Excel
         using (FileStream stream = new FileStream(strFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
         {
             // FileMode.OpenOrCreate writes over the existing file from its start instead of
             // deleting it first.
             workbook.Write(stream);
             stream.Close();
             stream.Dispose();
         }
     }

     /// <summary>
     /// Performs the same cell-by-cell write as StockCheckDataToExcel, but starts at the zero-based
     /// row index the caller passes and always selects the first tab before saving.
     /// </summary>
     public static void DataSourceImportToExcel(int RowIndex,string ExcelTabName, DataView DataSource,Dictionary<string,string> ExcelColumns,string FilePath)
     {
         int indexRow = RowIndex;
         Dictionary<string, string> dictCol = ExcelColumns;
         IWorkbook workbook; //EXCEL WorkBook
         ISheet sheet; //EXCEL WorkSheet
         if (GetSheet(FilePath, ExcelTabName, out workbook, out sheet) == false)
         {
             WinFunction.ShowErrorMessage("导入[" + ExcelTabName + "]失败!(要引入的文件不存在)" + Environment.NewLine + Environment.NewLine + Environment.NewLine);
             return;
         }
         if (sheet.PhysicalNumberOfRows == 0)
         {
             return;
         }
         //定义行和列
         IRow rowo = null;
         ICell celli = null;
         //写数据
         foreach (DataRowView dr in DataSource)
         {

             rowo = (IRow)sheet.GetRow(indexRow);
             if (rowo == null)
             {
                 rowo = (IRow)sheet.CreateRow(indexRow);
             }

             int clIndex = 0;
             foreach (var colt in dictCol)
             {

                 celli = (ICell)rowo.GetCell(clIndex);
                 if (celli == null)
                     celli = (ICell)rowo.CreateCell(clIndex);

                 //列名
                 TypeCode tc = TypeCode.Empty;
                 string txtCellReadValue = string.Empty;
                 if (string.IsNullOrWhiteSpace(colt.Value))
                 {
                     txtCellReadValue = colt.Value;
                 }
                 else
                 {
                     txtCellReadValue = dr[colt.Value].ToString();
                     tc = Convert.GetTypeCode(dr[colt.Value]);
                 }

                 // As in the other export, the total marker ends the current row early without
                 // stopping later rows.
                 if (txtCellReadValue == "合计")
                     break;

                 switch (tc)
                 {
                     case TypeCode.Object:
                         break;
                     case TypeCode.DBNull:
                         celli.SetCellValue("");

                         break;
                     case TypeCode.Empty:
                     case TypeCode.String:
                         celli.SetCellValue(txtCellReadValue);

                         break;
                     case TypeCode.Boolean:
                         bool b;
                         if (!bool.TryParse(txtCellReadValue, out b))
                             break;
                         celli.SetCellValue(b);

                         break;
                     case TypeCode.DateTime:
                         DateTime t;
                         if (!DateTime.TryParse(txtCellReadValue, out t))
                             break;
                         celli.SetCellValue(t);

                         break;
                     default:
                         double d;
                         if (double.TryParse(txtCellReadValue, out d))
                         {
                             celli.SetCellValue(d);
                         }
                         else
                         {
                             celli.SetCellValue(txtCellReadValue);
                         }

                         break;
                 }

                 clIndex++;
             }
             indexRow++;
         }
         
             // The first tab is selected whatever sheet was written.
             workbook.SetSelectedTab(0);
         //保存Excel
         using (FileStream stream = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
         {
             workbook.Write(stream);
             stream.Close();
             stream.Dispose();
         }
     }


        #endregion
    }
}

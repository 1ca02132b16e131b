/*
 * Moves stock-count sheets between Excel workbooks and DataTables using NPOI. On import,
 * StartImportExcelDB reads each named sheet through ReadExcelTableDB, which opens the file with
 * OpenWorkbookAndSheet, takes column names from the fourth row and reads data from the fifth row
 * on. On export, StockCheckDataToExcel and NewStockCheckDataToExcel open an existing template
 * sheet, fill rows from a DataView starting at the fifth row, and write the workbook back over the
 * same file. The two export paths differ only in their header maps and in whether they check that
 * a mapped column exists. Both the import and export sides rely on the same fixed layout: four
 * header rows, then data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ZalveZa.Helper;

using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ZalveZa.IM.ExcelImportStock
{
    public class IMImportExcelBD
    {
        /// <summary>
        /// Maps header text to the DataColumn type that ConvertDataColumnDataType assigns; header
        /// text with no entry gets a string column.
        /// </summary>
        private static Dictionary<string, Type> dictDataColumnType = new Dictionary<string, Type>();

        /// <summary>
        /// 转换DataColumn类型
        /// </summary>
        /// <param name="p_DataColumn"></param>
        /// <param name="p_DataType"></param>
        private static void ConvertDataColumnDataType(DataColumn p_DataColumn, string p_DataType)
        {
            // The lookup key is the trimmed header cell text, so the match is exact and
            // case-sensitive.
            if (dictDataColumnType.ContainsKey(p_DataType))
            {
                p_DataColumn.DataType = dictDataColumnType[p_DataType];
            }
            else
            {
                p_DataColumn.DataType = Type.GetType("System.String");
            }
        }

        /// <summary>
        /// 转换单元格的值
        /// </summary>
        /// <param name="p_DataColumn"></param>
        /// <param name="p_Cell"></param>
        /// <returns></returns>
        private static object ConvertDataCellValue(DataColumn p_DataColumn, ICell p_Cell)
        {
            // Reads the cell's display text through the helper and trims it, so every non-boolean
            // column receives a string, whatever the cell's Excel type.
            string strValue = ZalveZa.PageCommon.ImportExcel.IMImportExcelBD.GetCellText(p_Cell).Trim();

            if (p_DataColumn.DataType != typeof(bool))
            {
                return strValue;
            }

            // A blank cell in a boolean column becomes false rather than DBNull.
            if (strValue == "")
            {
                return false;
            }

            // Case-insensitive comparison with "True": "TRUE" or "true" gives true, while "1",
            // "yes" or "False" all give false.
            return strValue.ToLower() == bool.TrueString.ToLower();
        }


        #region Sql盘点单Excel转换
        /// <summary>
        /// 开始导入
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="dsData"></param>
        /// <param name="lstTabName"></param>
        public static void StartImportExcelDB(string strFileName, out DataSet dsData, List<string> lstTabName)
        {
            #region 错误提示！
            // Counts requested sheets that could not be read, so the method can tell when none of
            // them matched.
            int error = 0;
            #endregion

            // The DataSet is created before the file check, so a missing file yields an empty
            // DataSet with no message or exception.
            dsData = new DataSet("ExcelData");

            if (File.Exists(strFileName))
            {
                foreach (string str in lstTabName)
                {
                    // A null result means the sheet was absent, empty or could not be opened; the
                    // method skips it and reads the remaining names.
                    DataTable dt = ReadExcelTableDB(strFileName, str);//获取table集合

                    if (dt == null)
                    {
                        error++;
                        continue;
                    }

                    // Tables keep the sheet names as TableName, so callers can look them up by the
                    // same strings they passed in.
                    dsData.Tables.Add(dt);
                }

                // Fails only when every sheet failed; with two names and one missing, error is 1
                // and the other table is still returned. An empty name list also meets this test
                // (0 == 0) and raises the error.
                if (error == lstTabName.Count)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("没找到适合的页签，请检查是否选择错误Excel或重新导出格式再尝试！");
                    // The exception carries an empty message; the user sees only the dialog shown
                    // just before it.
                    throw new Exception("");
                }
            }
        }

        /// <summary>
        /// 转Excel转Table
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tabName"></param>
        /// <returns></returns>
        private static DataTable ReadExcelTableDB(object path, object tabName)
        {
            DataTable dt = new DataTable();
            // Setting TableName here lets the caller find the table by sheet name inside the
            // DataSet.
            dt.TableName = (string)tabName;

            IWorkbook workbook = null;
            ISheet sheet = null;

            // Returns null rather than throwing when the file or sheet is missing, which
            // StartImportExcelDB counts as a failed sheet.
            if (!OpenWorkbookAndSheet(path, tabName, out workbook, out sheet))
            {
                return null;
            }

            // LastRowNum is zero-based, so a sheet whose last used row is index 9 gives rows = 10;
            // PhysicalNumberOfRows is checked first so an empty sheet gives 0.
            int rows = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
            if (rows == 0)
            {
                return null;
            }

            // Rows 0–2 are ignored, row 3 (the fourth row) supplies column names, and rows from
            // index 4 on are data, matching the row index used by the export methods.
            int startIndex = 4;//第n行开始获取数据
            Dictionary<int, DataColumn> columnMap = new Dictionary<int, DataColumn>();
            for (int row = 0; row < rows; row++)
            {
                IRow itemRow = sheet.GetRow(row);
                // Rows missing from the sheet come back null from GetRow and are skipped.
                if (itemRow == null)
                {
                    continue;
                }

                int columns = itemRow.PhysicalNumberOfCells;

                if (row < startIndex)
                {
                    //表头在数据的上一行
                    if (row != startIndex - 1)
                    {
                        continue;
                    }

                    // LastCellNum is one past the last cell index, so j covers every position up
                    // to the last header cell, including gaps.
                    for (int j = 0; j < itemRow.LastCellNum; j++)
                    {
                        ICell cell = itemRow.GetCell(j);

                        //表头单元格为空时跳过
                        if (cell == null || System.String.IsNullOrWhiteSpace(cell.ToString()))
                        {
                            continue;
                        }

                        // Only trailing spaces are removed; a duplicate header name makes
                        // Columns.Add throw a DuplicateNameException.
                        string cellName = cell.ToString().TrimEnd();

                        DataColumn column = new DataColumn();

                        column.Caption = cellName;
                        column.ColumnName = cellName;
                        ConvertDataColumnDataType(column, cellName);

                        dt.Columns.Add(column);
                        // Keyed by sheet column index, so a gap in the header leaves that index
                        // unmapped and data under it is dropped.
                        columnMap[j] = column;
                    }

                    continue;
                }

                DataRow dataRow = dt.NewRow();

                int emptyCount = 0;
                // Walks the row's physical cells and takes each cell's real ColumnIndex, so sparse
                // rows line up with the header columns.
                for (int i = 0; i < columns; i++)
                {
                    int colIndex = itemRow.Cells[i].ColumnIndex;
                    ICell cell = itemRow.GetCell(colIndex);

                    if (cell == null || System.String.IsNullOrWhiteSpace(cell.ToString()))
                    {
                        // Blank cells count toward the empty-row test and leave their field as
                        // DBNull.
                        emptyCount++;
                        continue;
                    }

                    // Non-blank cells under columns with no header are ignored and do not count as
                    // empty.
                    if (!columnMap.ContainsKey(colIndex))
                    {
                        continue;
                    }
                    dataRow[columnMap[colIndex]] = ConvertDataCellValue(columnMap[colIndex], cell);
                }

                //整行为空时不添加
                if (emptyCount == columns)
                {
                    continue;
                }

                dt.Rows.Add(dataRow);
            }
            // Marks every added row as Unchanged, so callers see no pending Added rows.
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// 打开工作薄和Sheet
        /// </summary>
        /// <param name="path"></param>
        /// <param name="tabName"></param>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private static bool OpenWorkbookAndSheet(object path, object tabName, out IWorkbook workbook, out ISheet sheet)
        {
            FileStream fileStream = null;
            workbook = null;
            sheet = null;

            // An empty or nonexistent path returns false before any stream is opened.
            if (!File.Exists((string)path))
            {
                return false;
            }

            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            fileStream = File.Open((string)path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                // WorkbookFactory picks the XLS or XLSX reader from the content; any exception
                // from it reaches the caller after the finally block closes the stream.
                workbook = WorkbookFactory.Create(fileStream);
            }
            finally
            {
                if (fileStream != null)
                {
                    // The stream is closed as soon as the workbook has been created, so the file
                    // is not locked later when the export methods overwrite it.
                    fileStream.Dispose();//释放资源
                }
            }

            if (workbook == null)
            {
                return false;
            }

            // The sheet is matched by name; a missing sheet gives false, and the caller treats
            // that like a missing file.
            sheet = workbook.GetSheet(tabName as string);
            if (sheet == null)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 把DataView的数据转成Excel----盘点单导入(带格式)
        /// </summary>
        /// <param name="strExcelTabName"></param>
        /// <param name="dvTemp"></param>
        /// <param name="strFilePath">自动创建时为空字符串</param>
        public static void StockCheckDataToExcel(string strExcelTabName, DataView dvTemp, string strFilePath = "")
        {
            #region 1.获取Excel表里面的指定页，指定Excel文件
            //key--表头列表的列名(型材/玻璃);value--数据表里面的列名
            Dictionary<string, string> dictHeader = GetDictHeaderStock(strExcelTabName);

            IWorkbook workbook;
            ISheet sheet;

            // The template must already exist at strFilePath; with the default empty path the open
            // fails and only an error dialog is shown.
            if (!OpenWorkbookAndSheet(strFilePath, strExcelTabName, out workbook, out sheet))
            {
                WinFunction.ShowErrorMessage(@"导入[" + strExcelTabName + "]失败!(要引入的文件不存在)" + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                return;
            }

            // An empty template sheet makes the method return without writing, so the file stays
            // unchanged.
            if (sheet.PhysicalNumberOfRows == 0)
            {
                return;
            }
            #endregion

            // Writing starts at row index 4, the same index ReadExcelTableDB reads data from.
            int rowIndex = 4;//前0-3行是表头，是固定的。数据从第5行开始
            IRow dataRow = null;
            ICell cell = null;
            bool boolValue;
            DateTime dateValue;
            double doubleValue;
            foreach (DataRowView drv in dvTemp)
            {
                // Existing template rows and cells are reused, so their formatting is kept; rows
                // past the last DataView row are left as they were.
                dataRow = sheet.GetRow(rowIndex);
                if (dataRow == null)
                {
                    dataRow = sheet.CreateRow(rowIndex);
                }

                #region colIndex成员
                int colIndex = 0;
                foreach (var item in dictHeader)
                {
                    #region 每一个colndex的数据
                    cell = dataRow.GetCell(colIndex);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(colIndex);
                    }


                    string columnName = item.Value;//获得列名
                    string cellValue = string.Empty;
                    TypeCode typecode = TypeCode.Empty;

                    #region 判断数据是布尔?日期?
                    if (string.IsNullOrWhiteSpace(columnName))
                    {
                        cellValue = columnName;
                    }
                    else
                    {
                        // A DataView column with this name must exist; otherwise the indexer
                        // throws and nothing is written to the file.
                        cellValue = drv[columnName].ToString();
                        typecode = Convert.GetTypeCode(drv[columnName]);
                    }

                    //遇到空值时结束当前行
                    if (cellValue == "")
                    {
                        break;
                    }
                    #endregion

                    #region 将数据填入cell
                    switch (typecode)
                    {
                        case TypeCode.Empty: cell.SetCellValue(cellValue); break;
                        case TypeCode.DBNull: cell.SetCellValue(""); break;
                        // Values with TypeCode.Object leave the cell as it was.
                        case TypeCode.Object: break;
                        case TypeCode.Boolean:
                            // Parses the ToString form back ("True"/"False"), so the cell gets a
                            // real Excel boolean.
                            if (bool.TryParse(cellValue, out boolValue))
                            {
                                cell.SetCellValue(boolValue);
                            }
                            break;

                        case TypeCode.DateTime:
                            {
                                // The round trip goes through the current culture's date format;
                                // if parsing fails the cell keeps its old content.
                                if (DateTime.TryParse(cellValue, out dateValue))
                                {
                                    cell.SetCellValue(dateValue);
                                }
                                break;
                            }
                        default:
                            // Strings are written as text even when they look numeric, so codes
                            // such as "00123" keep their leading zeros.
                            if (typecode == TypeCode.String)
                            {
                                cell.SetCellValue(cellValue);
                                break;
                            }
                            else if (double.TryParse(cellValue, out doubleValue)) { cell.SetCellValue(doubleValue); }
                            else { cell.SetCellValue(cellValue); }
                            break;
                    }
                    #endregion
                    colIndex++;
                    #endregion
                }
                #endregion
                rowIndex++;
            }

            if (strExcelTabName == "")
            {
                workbook.SetSelectedTab(0);
            }

            // FileMode.Create truncates and overwrites the template file that was just read, and
            // an exception while writing can leave it truncated.
            using (FileStream fileStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                try
                {
                    workbook.Write(fileStream);

                    fileStream.Close();
                }
                finally
                {
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取Stock盘点单导入Excel格式字典
        /// </summary>
        /// <param name="p_Type"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetDictHeaderStock(object p_Type)
        {
            // Returns an empty dictionary for any other sheet name, so the row loop then writes
            // nothing; Add throws if a key were repeated in one case.
            Dictionary<string, string> dictHeader = new Dictionary<string, string>();

            switch ((string)p_Type)
            {
                case "型材":
                    dictHeader.Add("型材系列", "MeterialSeriesNCodeName");
                    dictHeader.Add("型材名称*", "ItemNCodeName");
                    dictHeader.Add("型材编码*", "ItemNCode");
                    dictHeader.Add("长度*", "ItemAttrib1");
                    dictHeader.Add("颜色*", "ItemAttrib4");
                    dictHeader.Add("盘点支数*", "");
                    dictHeader.Add("盘点重量", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("单位换算率", "SndUOMRate");
                    dictHeader.Add("备注", "");
                    break;
                case "玻璃":
                    dictHeader.Add("玻璃分类", "MeterialSeriesNCodeName");
                    dictHeader.Add("玻璃名称*", "ItemNCodeName");
                    dictHeader.Add("玻璃编码*", "ItemNCode");
                    dictHeader.Add("长度*", "ItemAttrib1");
                    dictHeader.Add("宽度*", "ItemAttrib2");
                    dictHeader.Add("厚度", "ItemAttrib3");
                    dictHeader.Add("玻璃款式", "ItemAttrib5");
                    dictHeader.Add("玻璃材质", "ItemAttrib6");
                    dictHeader.Add("盘点块数(辅助数)*", "");
                    dictHeader.Add("盘点平方数(主数)", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("单位换算率", "SndUOMRate");
                    dictHeader.Add("备注", "");
                    break;
                case "配件":
                    // The trailing space in this key has no effect because keys are only
                    // enumerated, never matched against the sheet.
                    dictHeader.Add("配件及辅件分 ", "MeterialSeriesNCodeName");
                    dictHeader.Add("配件及辅件名称*", "ItemNCodeName");
                    dictHeader.Add("配件及辅件编码*", "ItemNCode");
                    dictHeader.Add("型号规格", "ItemModel");
                    dictHeader.Add("盘点数*", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("备注", "");
                    break;
            }

            return dictHeader;
        }


        /// <summary>
        /// Works the same way as StockCheckDataToExcel, but uses the MeterialItem-prefixed header
        /// map and tolerates mapped columns that are missing from the view.
        /// </summary>
        public static void NewStockCheckDataToExcel(string strExcelTabName, DataView dvTemp, string strFilePath = "")
        {
            #region 1.获取Excel表里面的指定页，指定Excel文件
            Dictionary<string, string> dictHeader = GetNewDictHeaderStock(strExcelTabName);
            //key--表头列表的列名(型材/玻璃);value--数据表里面的列名

            IWorkbook workbook;
            ISheet sheet;

            if (!OpenWorkbookAndSheet(strFilePath, strExcelTabName, out workbook, out sheet))
            {
                WinFunction.ShowErrorMessage(@"导入[" + strExcelTabName + "]失败!(要引入的文件不存在)" + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                return;
            }

            if (sheet.PhysicalNumberOfRows == 0)
            {
                return;
            }
            #endregion

            // The column collection lets each mapped name be checked before the DataRowView
            // indexer is used.
            DataColumnCollection dt = dvTemp.Table.Columns;

            #region 每一行填数据
            int rowIndex = 4;
            IRow dataRow = null;
            ICell cell = null;
            bool boolValue;
            DateTime dateValue;
            double doubleValue;
            foreach (DataRowView drv in dvTemp)
            {
                dataRow = sheet.GetRow(rowIndex);
                if (dataRow == null)
                {
                    dataRow = sheet.CreateRow(rowIndex);
                }

                int colIndex = 0;
                foreach (var item in dictHeader)
                {
                    #region 每一个colndex的数据
                    cell = dataRow.GetCell(colIndex);
                    if (cell == null)
                    {
                        cell = dataRow.CreateCell(colIndex);
                    }

                    string columnName = item.Value;//获得列名
                    string cellValue = string.Empty;
                    TypeCode typecode = TypeCode.Empty;

                    #region 判断数据是布尔?日期?
                    if (string.IsNullOrWhiteSpace(columnName))
                    {
                        cellValue = columnName;
                    }
                    else if (dt.Contains(columnName))
                    {
                        cellValue = drv[columnName].ToString();
                        typecode = Convert.GetTypeCode(drv[columnName]);
                    }

                    //遇到空值时结束当前行
                    if (cellValue == "")
                    {
                        break;
                    }
                    #endregion

                    #region 将数据填入cell
                    switch (typecode)
                    {
                        case TypeCode.Empty: cell.SetCellValue(cellValue); break;
                        case TypeCode.DBNull: cell.SetCellValue(""); break;
                        case TypeCode.Object: break;
                        case TypeCode.Boolean:
                            if (bool.TryParse(cellValue, out boolValue))
                            {
                                cell.SetCellValue(boolValue);
                            }
                            break;

                        case TypeCode.DateTime:
                            {
                                if (DateTime.TryParse(cellValue, out dateValue))
                                {
                                    cell.SetCellValue(dateValue);
                                }
                                break;
                            }
                        default:
                            if (typecode == TypeCode.String)
                            {
                                cell.SetCellValue(cellValue);
                                break;
                            }
                            else if (double.TryParse(cellValue, out doubleValue)) { cell.SetCellValue(doubleValue); }
                            else { cell.SetCellValue(cellValue); }
                            break;
                    }
                    #endregion
                    colIndex++;
                    #endregion
                }
                rowIndex++;
            }
            #endregion

            if (strExcelTabName == "")
            {
                workbook.SetSelectedTab(0);
            }

            // Overwrites the template in place once every row has been filled; the workbook holds
            // all of its data in memory at this point.
            using (FileStream fileStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                try
                {
                    workbook.Write(fileStream);

                    fileStream.Close();
                }
                finally
                {
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// 获取Stock盘点单导入Excel格式字典
        /// </summary>
        /// <param name="p_Type"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetNewDictHeaderStock(object p_Type)
        {
            // Same layout and column order as GetDictHeaderStock; only the name and code entries
            // point to the MeterialItemNCodeName and MeterialItemNCode columns.
            Dictionary<string, string> dictHeader = new Dictionary<string, string>();

            switch ((string)p_Type)
            {
                case "型材":
                    dictHeader.Add("型材系列", "MeterialSeriesNCodeName");
                    dictHeader.Add("型材名称*", "MeterialItemNCodeName");
                    dictHeader.Add("型材编码*", "MeterialItemNCode");
                    dictHeader.Add("长度*", "ItemAttrib1");
                    dictHeader.Add("颜色*", "ItemAttrib4");
                    dictHeader.Add("盘点支数*", "");
                    dictHeader.Add("盘点重量", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("单位换算率", "SndUOMRate");
                    dictHeader.Add("备注", "");
                    break;
                case "玻璃":
                    dictHeader.Add("玻璃分类", "MeterialSeriesNCodeName");
                    dictHeader.Add("玻璃名称*", "MeterialItemNCodeName");
                    dictHeader.Add("玻璃编码*", "MeterialItemNCode");
                    dictHeader.Add("长度*", "ItemAttrib1");
                    dictHeader.Add("宽度*", "ItemAttrib2");
                    dictHeader.Add("厚度", "ItemAttrib3");
                    dictHeader.Add("玻璃款式", "ItemAttrib5");
                    dictHeader.Add("玻璃材质", "ItemAttrib6");
                    dictHeader.Add("盘点块数(辅助数)*", "");
                    dictHeader.Add("盘点平方数(主数)", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("单位换算率", "SndUOMRate");
                    dictHeader.Add("备注", "");
                    break;
                case "配件":
                    dictHeader.Add("配件及辅件分 ", "MeterialSeriesNCodeName");
                    dictHeader.Add("配件及辅件名称*", "MeterialItemNCodeName");
                    dictHeader.Add("配件及辅件编码*", "MeterialItemNCode");
                    dictHeader.Add("型号规格", "ItemModel");
                    dictHeader.Add("盘点数*", "");
                    dictHeader.Add("盘点单价", "");
                    dictHeader.Add("盘点金额", "");
                    dictHeader.Add("备注", "");
                    break;
            }

            return dictHeader;
        }
        #endregion
    }
}

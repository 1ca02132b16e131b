/*
 * Reads up to three fixed-name sheets (型材, 玻璃, 配件) from an Excel workbook through NPOI and returns
 * them as DataTables inside one DataSet. For each sheet, GetExcelToDataTable opens the workbook
 * through GetFromExcelToDataSet, skips the first three rows, takes the fourth row as captions and
 * turns each later non-blank row into a DataRow, using SetColumnType and GetDataValue for the
 * column types and cell values. The captions are then checked against one of three layouts, chosen
 * from the file path text and application settings. Any layout mismatch goes through
 * ShowFormatError, which shows a message and throws, so the import stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;
using System.IO;
using System.Data;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.AppShop;

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>
    /// 实现Excel读取转换成可用DataSet数据集
    /// </summary>
    public class BDImportExcel
    {

        /// <summary>
        /// Maps a caption, after trimming and star removal, to its column type; captions not in it
        /// get string columns. It is static, so every import in the process shares it. Only a bool
        /// type changes how GetDataValue converts a cell.
        /// </summary>
        static Dictionary<string, Type> dicTypeMapping = new Dictionary<string, Type>();

        //判断返回Excel的表
        public static void StartImportExcelDB(string strFileName, out DataSet dsData)
        {
            // A sheet that is missing, empty or unreadable leaves its table null, and that table
            // is left out of the set.
            DataTable dt = null;
            DataTable dtSheet1 = null;
            DataTable dtSheet2 = null;
            dsData = new DataSet("ExcelData");
            // When the file does not exist, no exception is raised and dsData comes back as an
            // empty DataSet named ExcelData.
            if (File.Exists(strFileName))
            {
                // Each call reopens the workbook and reads one sheet. A layout error in any sheet
                // throws inside the call, so later sheets are not read and nothing is returned.
                // The call order sets the table order in the set: 型材, 玻璃, 配件.
                dtSheet1 = GetExcelToDataTable(strFileName, "型材");
                dt = GetExcelToDataTable(strFileName, "玻璃");
                dtSheet2 = GetExcelToDataTable(strFileName, "配件");
                // The file is rejected only when all three sheets are absent or empty; one usable
                // sheet is enough.
                if (dtSheet1 != null || dt != null || dtSheet2 != null)
                {
                    if (dtSheet1 != null)
                    {
                        dsData.Tables.Add(dtSheet1);
                    }
                    if (dt != null)
                    {
                        dsData.Tables.Add(dt);
                    }
                    if (dtSheet2 != null)
                    {
                        dsData.Tables.Add(dtSheet2);
                    }

                }
                else
                {
                    throw new Exception("没找到适合的页签，请检查是否选择错误Excel或重新导出格式在尝试！");
                }
            }

        }

        /// <summary>
        /// Looks up the exact caption in dicTypeMapping and falls back to string.
        /// </summary>
        private static void SetColumnType(DataColumn column, string columnName)
        {
            if (dicTypeMapping.ContainsKey(columnName))
            {
                column.DataType = dicTypeMapping[columnName];
            }
            else
            {
                column.DataType = typeof(string);
            }
        }

        /// <summary>
        /// For non-bool columns this returns the trimmed text unchanged. For bool columns, for
        /// example, "1", "TRUE", "True" or "是" give true, while "", "0", "否" or any other text give
        /// false.
        /// </summary>
        private static object GetDataValue(DataColumn column, ICell cell)
        {
            string strCelldata = ZalveZa.PageCommon.ImportExcel.IMImportExcelBD.GetCellText(cell).Trim();
            if (column.DataType != typeof(bool))
            {
                return strCelldata;
            }
            if (strCelldata == "")
            {
                return false;
            }
            if (strCelldata == "1" || strCelldata.ToLower() == bool.TrueString.ToLower() || strCelldata == "是")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the file exists, the workbook opens and a sheet with exactly that
        /// name is found. On a false return sheetData is null, and excel is also null when the file
        /// is missing.
        /// </summary>
        private static bool GetFromExcelToDataSet(string Route, string strSheetName, out IWorkbook excel, out ISheet sheetData)
        {
            FileStream stream = null;
            sheetData = null;
            excel = null;
            if (!File.Exists(Route))
            {
                return false;
            }
            try
            {
                // Opening for reading with FileShare.ReadWrite lets the code read a workbook that
                // another program still holds open. The finally block disposes the stream even
                // when WorkbookFactory.Create throws, and that exception still reaches the caller.
                stream = File.Open(Route, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                excel = WorkbookFactory.Create(stream);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
            if (excel == null)
            {
                return false;
            }
            sheetData = excel.GetSheet(strSheetName);
            if (sheetData == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转换成可用的DataTable
        /// </summary>        
        private static DataTable GetExcelToDataTable(object _route, object strSheetName)
        {
            DataTable dtDataExcel = new DataTable();
            // The table is named after the sheet, so callers can find it in the DataSet by sheet
            // name.
            dtDataExcel.TableName = strSheetName.ToString();
            int RowCount = 0;
            IWorkbook excel;//创建Excel工作组
            ISheet sheetData;
            if (!GetFromExcelToDataSet(_route.ToString(), strSheetName.ToString(), out excel, out sheetData))
            {
                return null;
            }

            // LastRowNum is zero-based, so a sheet whose last used row has index 9 gives 10 rows
            // to scan. Missing rows in between come back null from GetRow and are skipped.
            RowCount = sheetData.PhysicalNumberOfRows == 0 ? 0 : sheetData.LastRowNum + 1;//获取行数
            if (RowCount == 0)
            {
                return null;
            }
            //获取数据       
            IRow columns;
            int mlength;
            Dictionary<int, DataColumn> columnMap = new Dictionary<int, DataColumn>();
            for (int i = 0; i < RowCount; i++)
            {
                columns = sheetData.GetRow(i);
                if (columns == null)
                {
                    continue;
                }
                // This is counted before the header check so that data rows below can compare it
                // with the number of blank cells.
                mlength = columns.PhysicalNumberOfCells;
                // Sheet rows 0–2 are never read. Row index 3 holds the captions, and data starts
                // at index 4.
                if (i < 3)
                {
                    continue;
                }
                if (i == 3)
                {
                    //第四行为列名
                    for (int j = 0; j < columns.LastCellNum; j++)
                    {
                        string columnName = "";
                        ICell cell = columns.GetCell(j);
                        if (cell == null)
                        {
                            continue;
                        }
                        // Blank header cells make no column, so table column positions close up
                        // while columnMap keeps the sheet index. For example, headers in sheet
                        // columns 0, 1 and 3 become table columns 0, 1 and 2.
                        if (string.IsNullOrWhiteSpace(cell.ToString()))
                        {
                            continue;
                        }
                        columnName = cell.ToString().TrimEnd();
                        // Stars are dropped from stock captions on every sheet, and from length
                        // and width captions only on the 玻璃 sheet. So "最低库存(支)*" becomes
                        // "最低库存(支)", while the 型材 "长度*" keeps its star.
                        if (columnName.StartsWith("最低库存") || columnName.StartsWith("安全库存") || columnName.StartsWith("最高库存")
                            || (strSheetName.ToString() == "玻璃" && (columnName.StartsWith("长度") || columnName.StartsWith("宽度"))))
                        {
                            columnName = columnName.Replace("*", "");
                        }
                        if (columnName == "")
                        {
                            continue;
                        }
                        DataColumn column = new DataColumn();
                        column.Caption = columnName;
                        column.ColumnName = columnName;
                        SetColumnType(column, columnName);
                        // A repeated caption makes Columns.Add throw DuplicateNameException, which
                        // ends the import.
                        dtDataExcel.Columns.Add(column);
                        columnMap[j] = column;
                    }
                    continue;
                }

                DataRow drNewRow = dtDataExcel.NewRow();
                // Counts cells that exist in the row but are blank; a row whose physical cells are
                // all blank is dropped below. A cell with text under no header does not count as
                // blank, so a row holding only such cells is still added, with every column
                // DBNull.
                int emptyCount = 0;
                for (int r = 0; r < mlength; r++)
                {
                    // Cells are placed by their sheet column index, not by their order in the row.
                    // Data in sheet column N lands in the table column made from the header in
                    // sheet column N. Cells under no header are not imported.
                    int ColumnIndex = columns.Cells[r].ColumnIndex;
                    ICell cell = columns.GetCell(ColumnIndex);
                    if (cell == null || string.IsNullOrWhiteSpace(cell.ToString()))
                    {
                        emptyCount++;
                        continue;
                    }
                    if (!columnMap.ContainsKey(ColumnIndex))
                    {
                        continue;
                    }
                    drNewRow[columnMap[ColumnIndex]] = GetDataValue(columnMap[ColumnIndex], cell);
                }
                if (emptyCount == mlength)
                {
                    continue;
                }
                dtDataExcel.Rows.Add(drNewRow);
            }
            // Marks every added row as Unchanged, so the returned table carries no pending Added
            // rows.
            dtDataExcel.AcceptChanges();

            string route = _route.ToString();
            // Chooses which layout check runs. IndexOf must be greater than 1, so a path where the
            // text starts at position 0 or 1 falls through to the standard check. The master check
            // needs both its name text and the DTMater client flag, and the simple check needs the
            // other name text and App_SimpleBill.
            if (route.IndexOf("杜特门窗大师傅原材料") > 1
                && ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.DTMater)
            {
                CheckMasterTemplate(dtDataExcel, strSheetName);
            }
            else if (route.IndexOf("杜特门窗管家原材料Excel导入模板") > 1 && ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                CheckSimpleTemplate(dtDataExcel, strSheetName);
            }
            else
            {
                CheckTemplate(dtDataExcel, strSheetName);
            }

            return dtDataExcel;//转换完成并返回
        }

        private static string GetCaption(DataTable dtDataExcel, int index)
        {
            // An index past the last column gives "", so a table with too few columns fails the
            // caption comparison instead of throwing.
            return index < dtDataExcel.Columns.Count ? dtDataExcel.Columns[index].Caption.Trim() : "";
        }

        private static string GetStockCaption(DataTable dtDataExcel, int index)
        {
            // Has no bounds check, so an index past the last column throws. CheckTemplate and
            // CheckSimpleTemplate call it only after rejecting tables with fewer than 11 columns,
            // so indexes 5 to 10 are in range.
            return dtDataExcel.Columns[index].Caption.Replace("*", "").Trim();
        }

        private static void ShowFormatError(object strSheetName)
        {
            // Shows the message first, then throws with an empty message so the whole import
            // stops. Callers should treat this method as never returning.
            WinFunction.ShowNormalMessage(string.Format("该Excel表[{0}]数据格式不正确！请重新生成新的模板格式，再执行数据导入！", strSheetName));
            throw new Exception("");
        }

        private static void CheckTemplate(DataTable dtDataExcel, object strSheetName)
        {
            string sheetName = strSheetName.ToString();
            // Every sheet fails below 11 columns; upper limits and captions are then checked per
            // sheet.
            if (dtDataExcel.Columns.Count < 11)
            {
                ShowFormatError(strSheetName);
            }
            if (sheetName.Equals("型材"))
            {
                // Together with the price-pair check below, this means the 型材 sheet must have
                // exactly 13 columns. With only 11, captions 11 and 12 read as "" and fail.
                if (dtDataExcel.Columns.Count > 13)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属型材系列*"
                    || GetCaption(dtDataExcel, 1) != "铝材名称*"
                    || GetCaption(dtDataExcel, 2) != "铝材编码*"
                    || GetCaption(dtDataExcel, 3) != "米重(KG/米)*"
                    || GetCaption(dtDataExcel, 4) != "壁厚"
                    || GetCaption(dtDataExcel, 5) != "长度*"
                    || GetCaption(dtDataExcel, 6) != "颜色*"
                    || GetStockCaption(dtDataExcel, 7) != "最低库存(支)"
                    || GetStockCaption(dtDataExcel, 8) != "安全库存(支)"
                    || GetStockCaption(dtDataExcel, 9) != "最高库存(支)"
                    || GetCaption(dtDataExcel, 10) != "初始库存(支)")
                {
                    ShowFormatError(strSheetName);
                }
                // Either price pair is accepted for 型材; any other captions in columns 11–12 are a
                // format error.
                if (GetCaption(dtDataExcel, 11) == "采购单价" && GetCaption(dtDataExcel, 12) == "采购金额")
                {
                    return;
                }
                if (GetCaption(dtDataExcel, 11) == "单价" && GetCaption(dtDataExcel, 12) == "金额")
                {
                    return;
                }
                ShowFormatError(strSheetName);
            }
            else if (sheetName.Equals("玻璃"))
            {
                if (dtDataExcel.Columns.Count > 13)
                {
                    ShowFormatError(strSheetName);
                }
                // Length and width are accepted with or without a star, since the header step
                // already removes it. The 玻璃 sheet must also have exactly 13 columns and accepts
                // only 采购单价/采购金额 as its price pair.
                if (GetCaption(dtDataExcel, 0) != "所属玻璃分类*"
                    || GetCaption(dtDataExcel, 1) != "玻璃名称*"
                    || GetCaption(dtDataExcel, 2) != "玻璃编码*"
                    || GetCaption(dtDataExcel, 3).Replace("*", "") != "长度"
                    || GetCaption(dtDataExcel, 4).Replace("*", "") != "宽度"
                    || GetCaption(dtDataExcel, 5) != "厚度"
                    || GetCaption(dtDataExcel, 6) != "玻璃材质"
                    || GetStockCaption(dtDataExcel, 7) != "最低库存(块)"
                    || GetStockCaption(dtDataExcel, 8) != "安全库存(块)"
                    || GetStockCaption(dtDataExcel, 9) != "最高库存(块)"
                    || GetCaption(dtDataExcel, 10) != "初始库存(块)")
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 11) == "采购单价" && GetCaption(dtDataExcel, 12) == "采购金额")
                {
                    return;
                }
                ShowFormatError(strSheetName);
            }
            else if (sheetName.Equals("配件"))
            {
                // With the lower bound of 11 above, the 配件 sheet must have exactly 11 columns,
                // ending in 单价 and 金额.
                if (dtDataExcel.Columns.Count > 11)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属配件分类*"
                    || GetCaption(dtDataExcel, 1) != "配件名称*"
                    || GetCaption(dtDataExcel, 2) != "配件编码*"
                    || GetCaption(dtDataExcel, 3) != "型号规格"
                    || GetCaption(dtDataExcel, 4) != "计量单位*"
                    || GetStockCaption(dtDataExcel, 5) != "最低库存"
                    || GetStockCaption(dtDataExcel, 6) != "安全库存"
                    || GetStockCaption(dtDataExcel, 7) != "最高库存"
                    || GetCaption(dtDataExcel, 8) != "初始库存"
                    || GetCaption(dtDataExcel, 9) != "单价"
                    || GetCaption(dtDataExcel, 10) != "金额")
                {
                    ShowFormatError(strSheetName);
                }
            }
        }

        /// <summary>
        /// This is a looser check with no lower column bound: only the upper limits and the first
        /// three or five captions are compared, and later columns may hold anything. A table with
        /// fewer columns than are compared still fails, because GetCaption returns "".
        /// </summary>
        private static void CheckMasterTemplate(DataTable dtDataExcel, object strSheetName)
        {
            string sheetName = strSheetName.ToString();
            if (sheetName.Equals("型材"))
            {
                if (dtDataExcel.Columns.Count > 13)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属型材系列*"
                    || GetCaption(dtDataExcel, 1) != "铝材名称*"
                    || GetCaption(dtDataExcel, 2) != "铝材编码*"
                    || GetCaption(dtDataExcel, 3) != "米重(KG/米)*"
                    || GetCaption(dtDataExcel, 4) != "壁厚")
                {
                    ShowFormatError(strSheetName);
                }
            }
            else if (sheetName.Equals("玻璃"))
            {
                if (dtDataExcel.Columns.Count > 13)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属玻璃分类*"
                    || GetCaption(dtDataExcel, 1) != "玻璃名称*"
                    || GetCaption(dtDataExcel, 2) != "玻璃编码*")
                {
                    ShowFormatError(strSheetName);
                }
            }
            else if (sheetName.Equals("配件"))
            {
                if (dtDataExcel.Columns.Count > 11)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属配件分类*"
                    || GetCaption(dtDataExcel, 1) != "配件名称*"
                    || GetCaption(dtDataExcel, 2) != "配件编码*"
                    || GetCaption(dtDataExcel, 3) != "型号规格"
                    || GetCaption(dtDataExcel, 4) != "计量单位*")
                {
                    ShowFormatError(strSheetName);
                }
            }
        }

        private static void CheckSimpleTemplate(DataTable dtDataExcel, object strSheetName)
        {
            string sheetName = strSheetName.ToString();
            // Uses the same captions as CheckTemplate's first 11 columns, but every sheet must
            // have exactly 11 columns. So 型材 and 玻璃 carry no price columns here, while 配件 keeps 单价
            // and 金额.
            if (dtDataExcel.Columns.Count < 11)
            {
                ShowFormatError(strSheetName);
            }
            if (sheetName.Equals("型材"))
            {
                if (dtDataExcel.Columns.Count > 11)
                {
                    ShowFormatError(strSheetName);
                }
                if (GetCaption(dtDataExcel, 0) != "所属型材系列*"
                    || GetCaption(dtDataExcel, 1) != "铝材名称*"
                    || GetCaption(dtDataExcel, 2) != "铝材编码*"
                    || GetCaption(dtDataExcel, 3) != "米重(KG/米)*"
                    || GetCaption(dtDataExcel, 4) != "壁厚"
                    || GetCaption(dtDataExcel, 5) != "长度*"
                    || GetCaption(dtDataExcel, 6) != "颜色*"
                    || GetStockCaption(dtDataExcel, 7) != "最低库存(支)"
                    || GetStockCaption(dtDataExcel, 8) != "安全库存(支)"
                    || GetStockCaption(dtDataExcel, 9) != "最高库存(支)"
                    || GetCaption(dtDataExcel, 10) != "初始库存(支)")
                {
                    ShowFormatError(strSheetName);
                }
            }
            else if (sheetName.Equals("玻璃"))
            {
                if (dtDataExcel.Columns.Count > 11)
                {
                    ShowFormatError(strSheetName);
                }
                // Length and width are compared without removing stars, yet a starred header still
                // passes because the header step already dropped the star on this sheet.
                if (GetCaption(dtDataExcel, 0) != "所属玻璃分类*"
                    || GetCaption(dtDataExcel, 1) != "玻璃名称*"
                    || GetCaption(dtDataExcel, 2) != "玻璃编码*"
                    || GetCaption(dtDataExcel, 3) != "长度"
                    || GetCaption(dtDataExcel, 4) != "宽度"
                    || GetCaption(dtDataExcel, 5) != "厚度"
                    || GetCaption(dtDataExcel, 6) != "玻璃材质"
                    || GetStockCaption(dtDataExcel, 7) != "最低库存(块)"
                    || GetStockCaption(dtDataExcel, 8) != "安全库存(块)"
                    || GetStockCaption(dtDataExcel, 9) != "最高库存(块)"
                    || GetCaption(dtDataExcel, 10) != "初始库存(块)")
                {
                    ShowFormatError(strSheetName);
                }
            }
            else if (sheetName.Equals("配件"))
            {
                if (dtDataExcel.Columns.Count > 11)
                {
                    ShowFormatError(strSheetName);
                }
                // The stock captions for 配件 carry no unit suffix, unlike the (支) and (块) forms on
                // the other two sheets.
                if (GetCaption(dtDataExcel, 0) != "所属配件分类*"
                    || GetCaption(dtDataExcel, 1) != "配件名称*"
                    || GetCaption(dtDataExcel, 2) != "配件编码*"
                    || GetCaption(dtDataExcel, 3) != "型号规格"
                    || GetCaption(dtDataExcel, 4) != "计量单位*"
                    || GetStockCaption(dtDataExcel, 5) != "最低库存"
                    || GetStockCaption(dtDataExcel, 6) != "安全库存"
                    || GetStockCaption(dtDataExcel, 7) != "最高库存"
                    || GetCaption(dtDataExcel, 8) != "初始库存"
                    || GetCaption(dtDataExcel, 9) != "单价"
                    || GetCaption(dtDataExcel, 10) != "金额")
                {
                    ShowFormatError(strSheetName);
                }
            }
        }
    }
}

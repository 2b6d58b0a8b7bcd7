/*
 * Moves tabular data between Excel workbooks and DataTables with NPOI, and fetches blank templates
 * for the user. Import runs through ImportExcel, ExcelToDataTable and ExcelToWorkbook into the
 * ISheet overload of SheetToDataTable. That overload names columns from a header row, reads each
 * later row cell by cell (numbers go through NumericCellText) and drops blank rows. Export runs
 * the path-taking DataTableToExcel through DataTableToStream and DataTableToWorkbook. These write
 * captions, then one sheet row per DataRow through SetCellValue, using one shared date style. The
 * template downloads and the file-name DataTableToExcel ask the user for a target path and then
 * open the written file with its default program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NPOI.HSSF.UserModel;
using System.IO;
using NPOI.SS.UserModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace BraveFen
{
    public static class ExcelUtil
    {
        /// <summary>
        /// 下载模板文件
        /// 模板从客户端loacl下载
        /// </summary>
        /// <param name="templateName">模板文件名</param>
        /// <param name="saveFileName">保存名称</param>
        public static void DownloadTemplate(string templateName,string saveFileName)
        {
            string saveFilePath = string.Empty;
            SaveFileDialog sFileDialog = new SaveFileDialog
            {
                Filter = "Excel文件|*.xls",
                FileName = saveFileName,
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (sFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            saveFilePath = sFileDialog.FileName;
            try
            {
                // Templates are read from a Templates folder under the application's base
                // directory.
                string templateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", templateName);
                if (!File.Exists(templateFile))
                {
                    MessageBox.Show("下载失败，模板不存在"); return ;
                }
                //首先删除
                if (File.Exists(saveFilePath))
                {
                    // File.Copy without overwrite throws when the target exists, so an existing
                    // file is deleted first. A target locked by another program makes the delete
                    // throw and lands in the catch below.
                    System.IO.File.Delete(saveFilePath);
                }
                File.Copy(templateFile, saveFilePath);
                MessageBox.Show("下载成功");
                //自动打开文件
                Process.Start(saveFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("模板下载失败,请确认模板是否已打开");
            }
        }

        /// <summary>
        /// 下载模板文件
        /// 模板从服务器下载
        /// </summary>
        /// <param name="templateName">模板文件名</param>
        /// <param name="saveFileName">保存名称</param>
        public static void DownloadTemplateForService(string templateName, string saveFileName)
        {
            string saveFilePath = string.Empty;
            SaveFileDialog sFileDialog = new SaveFileDialog
            {
                Filter = "Excel文件|*.xls",
                FileName = saveFileName,
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (sFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            saveFilePath = sFileDialog.FileName;
            try
            {
                // The template is fetched by file name from the server's Templates folder.
                // DownloadFile replaces any file already at the chosen path, so no delete is
                // needed here.
                string templateUrl = "http://update-server.example/data/Upgrade/Templates/" + templateName;
                using (var client = new WebClient())
                {
                    client.Headers.Add("Pragma", "no-cache");
                    client.DownloadFile(templateUrl, saveFilePath);
                }
                MessageBox.Show("下载成功");
                //自动打开文件
                Process.Start(saveFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("模板下载失败");
            }
        }

        /// <summary>
        /// 客户端导入Excel
        /// </summary>
        /// <returns></returns>
        public static DataTable ImportExcel(string excelPath = "", int headerIndex = 0)
        {
            // Without a path the user is asked to choose one. Whatever path results must exist, or
            // null is returned.
            if (string.IsNullOrEmpty(excelPath))
            {
                var filter = string.Format("Excel{0}|{0}", "*.xlsx;*.xls;");
                excelPath = AppUtil.OpenFile("请选择需要导入的Excel", filter);
            }
            if (!File.Exists(excelPath)) { return null; }//不存在，返回null

            // Always reads the first sheet. Null also comes back when that sheet has no usable
            // header row.
            var dt = ExcelToDataTable(excelPath, 0, headerIndex);
            if (dt == null)
            {
                return null;
            }

            // The source path travels with the table under the excelPath key, so code holding only
            // the table can find its file.
            dt.ExtendedProperties["excelPath"] = excelPath;
            return dt;
        }

        /// <summary>
        /// 读取Excel中的指定表单至DataTable
        /// </summary>
        /// <param name="excelPath">Excel文件路径</param>
        /// <param name="sheetIndex">表单在Excel中的序号，从0开始</param>
        /// <param name="headerIndex">列名在表单中的行序号，从0开始</param>
        /// <returns>指定Excel文件中的指定表单的DataTable</returns>
        public static DataTable ExcelToDataTable(string excelPath, int sheetIndex, int headerIndex = 0)
        {
            // Throws when the file is missing; GetSheetAt throws for a sheet index outside the
            // workbook.
            IWorkbook workbook = ExcelToWorkbook(excelPath);
            return SheetToDataTable(workbook.GetSheetAt(sheetIndex), headerIndex);
        }

        /// <summary>
        /// 读取指定Excel文件为Workbook
        /// </summary>
        /// <param name="excelPath">Excel文件路径</param>
        /// <returns>指定Excel文件的Workbook</returns>
        public static IWorkbook ExcelToWorkbook(string excelPath)
        {
            if (!File.Exists(excelPath))
            {
                throw new Exception("指定路径的Excel文件不存在");
            }

            // FileShare.ReadWrite lets the file be read while another program, such as a
            // spreadsheet editor, has it open for writing.
            using (FileStream stream = File.Open(excelPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // WorkbookFactory decides between .xls and .xlsx parsing from the stream's
                // content, and it reads the stream before the using block closes it.
                return WorkbookFactory.Create(stream);
            }
        }

        /// <summary>
        /// 表单转DataTable
        /// </summary>
        /// <param name="workbook">表单所在的workbook</param>
        /// <param name="sheetIndex">表单在workbook中的序号,从0开始</param>
        /// <param name="headerIndex">列名在表单中的行序号,从0开始</param>
        /// <returns>转换后的DataTable</returns>
        private static DataTable SheetToDataTable(IWorkbook workbook, int sheetIndex, int headerIndex)
        {
            // Does the same conversion as the ISheet overload below, but looks the sheet up by
            // index and keeps rows that are blank in every column.
            ISheet sheet = workbook.GetSheetAt(sheetIndex);           
            if (sheet.LastRowNum < headerIndex || sheet.PhysicalNumberOfRows < 1)
            {
                return null;
            }
            bool headerIsTitle = headerIndex < 0; //如果是负数，则以A、B、C...命名列 

            DataTable dt = new DataTable();
            IRow headerRow = headerIsTitle ? sheet.GetRow(0) : sheet.GetRow(headerIndex);
            if (headerRow == null)
            {
                return null;
            }
            int cellCount = headerRow.LastCellNum;

            for (int j = 0; j < cellCount; j++)
            {
                string colName = string.Empty;
                if (headerIsTitle)
                {
                    colName = "A" + j;
                }
                else
                {
                    ICell cell = headerRow.GetCell(j);
                    colName = cell == null ? "A1" : cell.ToString();
                }

                int n = 2;
                while (dt.Columns.Contains(colName))
                {
                    colName = "A" + n;
                    n++;
                }
                dt.Columns.Add(colName);
            }

            IEnumerator rows = sheet.GetRowEnumerator();
            // 行枚举只给出实际存在的行，跳到列名行为止
            while (headerIndex >= 0 && rows.MoveNext() && ((IRow)rows.Current).RowNum < headerIndex)
            {
            }

            HSSFFormulaEvaluator eva = new HSSFFormulaEvaluator(workbook);
            while (rows.MoveNext())
            {
                DataRow dr = dt.NewRow();
                IRow row = (IRow)rows.Current;
                for (int m = 0; m < cellCount; m++)
                {
                    ICell cell = row.GetCell(m);
                    if (cell == null)
                    {
                        // A missing cell leaves the column empty; the row is still added even when
                        // all its cells are missing.
                        dr[m] = null;
                        continue;
                    }
                    else
                    {
                        CellType cellType = cell.CellType;
                        if (cellType == CellType.Formula)
                        {
                            try
                            {
                                cellType = cell.CachedFormulaResultType;
                            }
                            catch
                            {
                            }                          
                        }

                        switch (cellType)
                        {
                            case CellType.Numeric:
                                dr[m] = NumericCellText(cell);
                                break;
                            case CellType.String:
                                dr[m] = cell.StringCellValue;
                                break;
                            default:

                                dr[m] = cell.ToString();
                                break;
                        }
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Turns one sheet into a DataTable: the header row gives the column names and the column
        /// count, each later physical row becomes a DataRow, and rows blank across those columns
        /// are left out. A negative headerIndex switches to generated names and treats row 0 as
        /// data. Null is returned when headerIndex is past the last row, when the sheet has no
        /// rows, or when the header row is absent.
        /// </summary>
        private static DataTable SheetToDataTable(ISheet sheet, int headerIndex)
        {
            // Example: headerIndex 3 on a sheet whose last row is 2 returns null.
            if (sheet.LastRowNum < headerIndex || sheet.PhysicalNumberOfRows < 1)
            {
                return null;
            }
            bool headerIsTitle = headerIndex < 0; //如果是负数，则以A、B、C...命名列 

            DataTable dt = new DataTable();
            // With generated names, row 0 only sets how many columns there are.
            IRow headerRow = headerIsTitle ? sheet.GetRow(0) : sheet.GetRow(headerIndex);
            if (headerRow == null)
            {
                return null;
            }
            // LastCellNum is one more than the last cell's index, so it counts column positions
            // including gaps: a row with cells in A and C gives 3.
            int cellCount = headerRow.LastCellNum;

            for (int j = 0; j < cellCount; j++)
            {
                string colName = string.Empty;
                if (headerIsTitle)
                {
                    // Generated names run A0, A1, A2 and so on by position.
                    colName = "A" + j;
                }
                else
                {
                    ICell cell = headerRow.GetCell(j);
                    colName = cell == null ? "A1" : cell.ToString();
                }

                // A clashing name is replaced by A2, A3 and so on, starting again at 2 for each
                // column. Headers Name, (empty), Name, (empty) become Name, A1, A2, A3, because
                // the last empty cell finds A1 and A2 already taken.
                int n = 2;
                while (dt.Columns.Contains(colName))
                {
                    colName = "A" + n;
                    n++;
                }
                dt.Columns.Add(colName);
            }

            // The loop below also consumes the header row. With rows 0 to 3 present and
            // headerIndex 2, it stops after reading row 2, so row 3 is the first data row; if rows
            // 0 and 1 are absent, it stops on its first step. With a negative headerIndex the loop
            // is skipped and row 0 is read as data.
            IEnumerator rows = sheet.GetRowEnumerator();
            // 行枚举只给出实际存在的行，跳到列名行为止
            while (headerIndex >= 0 && rows.MoveNext() && ((IRow)rows.Current).RowNum < headerIndex)
            {
            }

            while (rows.MoveNext())
            {
                bool bEmptyRow = true;
                DataRow dr = dt.NewRow();
                IRow row = (IRow)rows.Current;
                // Cells to the right of the header's last column are ignored.
                for (int m = 0; m < cellCount; m++)
                {
                    ICell cell = row.GetCell(m);
                    if (cell == null)
                    {
                        dr[m] = null;
                    }
                    else
                    {
                        CellType cellType = cell.CellType;
                        // For formulas, the cached result type picks the branch. If reading it
                        // throws, the cell stays Formula and falls to the default branch, which
                        // uses cell.ToString().
                        if (cellType == CellType.Formula)
                        {
                            try
                            {
                                cellType = cell.CachedFormulaResultType;
                            }
                            catch
                            {
                            }
                        }

                        switch (cellType)
                        {
                            case CellType.Numeric:
                                dr[m] = NumericCellText(cell);
                                break;
                            case CellType.String:
                                dr[m] = cell.StringCellValue;
                                break;
                            default:

                                // Booleans, errors, blanks and unresolved formulas are all stored
                                // as their ToString text.
                                dr[m] = cell.ToString();
                                break;
                        }
                    }

                    // A value counts only if its text is not whitespace; a row whose cells are all
                    // missing or whitespace is discarded below.
                    if ((dr[m] != null) && !string.IsNullOrWhiteSpace(dr[m].ToString()))
                    {
                        bEmptyRow = false;
                    }
                }

                if (!bEmptyRow)
                {
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 数字单元格的文字：日期格式的按它自己的格式，其余为数字
        /// </summary>
        private static string NumericCellText(ICell cell)
        {
            // Date-formatted cells are rendered with their own format string, so a date serial
            // shows as a date. Other numbers use double.ToString in the current culture, so 3
            // gives 3, and 0.5 gives 0.5 or 0,5 depending on the decimal separator.
            return DateUtil.IsCellDateFormatted(cell)
                ? new DataFormatter().FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString())
                : cell.NumericCellValue.ToString();
        }

        /// <summary>
        /// 服务端导出Excel
        /// </summary>
        /// <param name="sourceTable"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static ResultModel DataTableToExcel(DataTable sourceTable, string fileName)
        {
            // An empty result from the save dialog means the user cancelled and gives code 0 with
            // an empty message. Success is code 0 with a message, and failures are code -1.
            var saveFile = AppUtil.SaveFile("请选择保存的路径", "Excel|*.xls", fileName);

            if (string.IsNullOrEmpty(saveFile))
            {
                return new ResultModel("0", "");
            }
            try
            {
                // The file is always written as .xls, matching the dialog filter, because the path
                // overload defaults to ExcelType.Xls.
                DataTableToExcel(saveFile, sourceTable);
                Process.Start(saveFile);
                return new ResultModel("0", "导出成功");
            }
            catch (IOException ioex)
            {
                // An IOException, such as a target held open by another program, is reported
                // separately from other failures.
                return new ResultModel("-1", "该Excel文件未关闭或已被其它程序占用");
            }
            catch (Exception ex)
            {
                return new ResultModel("-1", "导出失败");
            }
        }

        /// <summary>
        /// 指定路径导出Excel
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="sourceTable"></param>
        /// <param name="isExportCaption"></param>
        /// <param name="type"></param>
        public static void DataTableToExcel(string filePath, DataTable sourceTable, bool isExportCaption = true, ExcelType type = ExcelType.Xls)
        {
            using (var msm = DataTableToStream(sourceTable, isExportCaption, type))
            {
                // WriteAllBytes replaces any existing file at filePath.
                File.WriteAllBytes(filePath, msm.ToArray());
            }
        }

        /// <summary>
        /// DataTable转为MemoryStream
        /// </summary>
        /// <param name="sourceTable">DataTable</param>
        /// <param name="isExportCaption">是否导出DataTable的列名，默认为True</param>
        /// <returns>MemoryStream</returns>
        private static MemoryStream DataTableToStream(DataTable sourceTable, bool isExportCaption = true, ExcelType type = ExcelType.Xlsx)
        {
            IWorkbook workbook;
            // Xlsx builds an XSSF workbook and any other value an HSSF (.xls) one. The public
            // overload passes Xls, overriding this method's Xlsx default.
            if (type == ExcelType.Xlsx)
            {
                workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
            DataTableToWorkbook(sourceTable, workbook, isExportCaption);
            using (MemoryStream stream = new MemoryStream())
            {
                workbook.Write(stream);
                stream.Flush();
                // The stream is returned after the using block has closed it. ToArray still works
                // on a closed MemoryStream, but reading or seeking it would throw.
                return stream;
            }
        }

        /// <summary>
        /// DataTable转为Workbook
        /// </summary>
        /// <param name="sourceTable">DataTable</param>
        /// <param name="workbook">Workbook</param>
        /// <param name="isExportCaption">是否导出DataTable的列名，默认为True</param>
        private static void DataTableToWorkbook(DataTable sourceTable, IWorkbook workbook, bool isExportCaption = true)
        {
            // The sheet takes the table's TableName, or Sheet1 when that is empty.
            string sheetName = "Sheet1";
            if (!string.IsNullOrEmpty(sourceTable.TableName))
            {
                sheetName = sourceTable.TableName;
            }
            ISheet sheet = workbook.CreateSheet(sheetName);
            IRow headerRow = sheet.CreateRow(0);

            IFont f = workbook.CreateFont();
            f.FontName = "宋体";
            HorizontalAlignment ha = HorizontalAlignment.General;
            // One date style is created per workbook and shared by every DateTime cell, instead of
            // one per cell; .xls workbooks limit how many cell styles they can hold.
            ICellStyle dateStyle = GetDateCellStyle(workbook);

            if (isExportCaption)
            {
                foreach (DataColumn column in sourceTable.Columns)
                {
                    // Caption falls back to ColumnName when not set, and each cell's position is
                    // the column's Ordinal.
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption);
                }
            }

            // Data starts on row 1 below the captions, or on row 0 when captions are off.
            int rowIndex = isExportCaption ? 1 : 0;
            foreach (DataRow row in sourceTable.Rows)
            {
                IRow dataRow = sheet.CreateRow(rowIndex);
                foreach (DataColumn column in sourceTable.Columns)
                {
                    SetCellValue(dataRow.CreateCell(column.Ordinal), row[column], column.DataType, f, ha, dateStyle);
                }
                rowIndex++;
            }
        }

        private static ICellStyle GetDateCellStyle(IWorkbook workbook, string dateFormat = "yyyy-MM-dd")
        {
            ICellStyle dateStyle = workbook.CreateCellStyle();
            dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat(dateFormat);
            return dateStyle;
        }

        private static void SetCellValue(ICell cell, object value, Type columnType, IFont font, HorizontalAlignment ha, ICellStyle dateStyle)
        {
            DateTime dateV;
            // The branch is chosen by the column's declared DataType, not by the value's runtime
            // type, and each typed value passes through ToString and a TryParse.
            var columnTypeString = columnType.ToString();
            switch (columnTypeString)
            {
                case "System.String":
                    cell.SetCellValue(value.ToString());
                    break;
                case "System.DateTime":
                    // A value that fails to parse, including DBNull whose text is empty, becomes
                    // DateTime.MinValue here. The branches below give false, 0 or 0.0 in the same
                    // way, so an Int32 column holding DBNull is written as 0.
                    DateTime.TryParse(value.ToString(), out dateV);
                    cell.SetCellValue(dateV);
                    cell.CellStyle = dateStyle;
                    break;
                case "System.Boolean":
                    bool boolV = false;
                    bool.TryParse(value.ToString(), out boolV);
                    cell.SetCellValue(boolV);
                    break;
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Byte":
                    // All four integer types are parsed as long.
                    long intV = 0;
                    long.TryParse(value.ToString(), out intV);
                    cell.SetCellValue(intV);
                    break;
                case "System.Decimal":
                case "System.Double":
                    // A Decimal goes through its text into a double, which keeps only about 15 to
                    // 17 significant digits.
                    double doubV = 0;
                    double.TryParse(value.ToString(), out doubV);
                    cell.SetCellValue(doubV);
                    break;
                case "System.DBNull":
                    cell.SetCellValue("");
                    break;
                default:
                    // Other types, for example Guid or TimeSpan, are written as their text.
                    cell.SetCellValue(value.ToString());
                    break;
            }
        }

    }
}

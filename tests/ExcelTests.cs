/*
 * Round-trips DataTables through ExcelUtil.DataTableToExcel and ExcelUtil.ImportExcel to pin how
 * sheets are read back. Cells come back as text, the header row gives the column names and blank
 * rows are dropped. A header index past the last row or a missing file gives null. The last part
 * builds a sheet with NPOI directly so the header can sit below the first row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using BraveFen;
using NPOI.HSSF.UserModel;
using Xunit;

public class ExcelTests
{
    [Fact]
    public void A_table_written_to_xls_reads_back_with_its_header_and_typed_cells()
    {
        var table = new DataTable("运单");
        table.Columns.Add("单号", typeof(string));
        table.Columns.Add("件数", typeof(int));
        table.Columns.Add("重量", typeof(double));
        table.Columns.Add("日期", typeof(DateTime));
        table.Columns.Add("回单", typeof(bool));
        table.Rows.Add("YD1", 2, 1.5, new DateTime(2024, 5, 6), true);
        var path = Path.Combine(Path.GetTempPath(), "typed.xls");
        ExcelUtil.DataTableToExcel(path, table);

        var read = ExcelUtil.ImportExcel(path);
        Assert.Equal(new[] { "单号", "件数", "重量", "日期", "回单" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        // 日期是带日期格式的数字单元格，按它的格式读回文字
        Assert.Equal(new object[] { "YD1", "2", "1.5", "2024-05-06", "TRUE" }, read.Rows.Cast<DataRow>().Single().ItemArray);
        // ImportExcel records the source path in ExtendedProperties under excelPath.
        Assert.Equal(path, read.ExtendedProperties["excelPath"]);
    }

    [Fact]
    public void Blank_rows_are_skipped_and_a_header_past_the_last_row_or_a_missing_file_gives_null()
    {
        var table = new DataTable();
        table.Columns.Add("收件人");
        table.Columns.Add("电话");
        table.Rows.Add("Li", "138");
        // One empty and one whitespace-only cell make this row blank, so it is expected to be
        // skipped.
        table.Rows.Add("", " ");
        table.Rows.Add("Wang", "139");
        var path = Path.Combine(Path.GetTempPath(), "blank.xls");
        ExcelUtil.DataTableToExcel(path, table);

        Assert.Equal(new object[] { "Li", "Wang" }, ExcelUtil.ImportExcel(path).Rows.Cast<DataRow>().Select(r => r["收件人"]));
        // The file has rows 0 to 3, the header plus three data rows, so header index 5 lies past
        // the last row.
        Assert.Null(ExcelUtil.ImportExcel(path, 5));
        Assert.Null(ExcelUtil.ImportExcel(Path.Combine(Path.GetTempPath(), "missing.xls")));

        // 列名行上面的空行在文件里不存在：数据行一行不少
        var workbook = new HSSFWorkbook();
        var sheet = workbook.CreateSheet();
        sheet.CreateRow(2).CreateCell(0).SetCellValue("收件人");
        sheet.CreateRow(3).CreateCell(0).SetCellValue("Li");
        sheet.CreateRow(4).CreateCell(0).SetCellValue("Wang");
        using (var file = File.Create(path))
        {
            workbook.Write(file);
        }
        // The second argument is the zero-based header row index, matching CreateRow(2) above.
        Assert.Equal(new object[] { "Li", "Wang" }, ExcelUtil.ImportExcel(path, 2).Rows.Cast<DataRow>().Select(r => r["收件人"]));
    }
}

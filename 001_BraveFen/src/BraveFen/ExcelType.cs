namespace BraveFen
{
    /// <summary>
    /// Excel文件类型
    /// </summary>
    public enum ExcelType
    {
        Xls,
        Xlsx
    }
}

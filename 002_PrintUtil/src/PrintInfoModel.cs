namespace PrintUtil
{
    /// <summary>
    /// One page for Print_New: a template and the data it is filled with.
    /// </summary>
    public class PrintInfoModel
    {
        /// <summary>
        /// 打印数据
        /// </summary>
        public string templateData { get; set; }

        /// <summary>
        /// 打印模板
        /// </summary>
        public string templateText { get; set; }

    }
}

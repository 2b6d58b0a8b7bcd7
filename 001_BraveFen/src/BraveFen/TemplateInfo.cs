namespace BraveFen
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public class TemplateInfo
    {
        /// <summary>
        /// 模板名称
        /// </summary>
        public string templateName { get; set; }

        /// <summary>
        /// 模板类型（210、136、A4...）
        /// </summary>
        public string templateType { get; set; }

        /// <summary>
        /// 模板指令
        /// </summary>
        public string templateText { get; set; }
    }
}

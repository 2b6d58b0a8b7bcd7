namespace BraveFen
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class ResultModel
    {
        public ResultModel(string code, string message)
        {
            this.code = code;
            this.message = message;
        }

        /// <summary>
        /// 结果编码 "0"：成功
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string message { get; set; }
    }
}

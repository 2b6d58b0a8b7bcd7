namespace PrintUtil
{
    /// <summary>
    /// Public fields rather than properties. Json.NET binds public fields too.
    /// </summary>
    public class SizeInfo
    {
        /// <summary>
        /// 长
        /// </summary>
        public string Len;

        /// <summary>
        /// 高
        /// </summary>
        public string Height;

        /// <summary>
        /// 宽
        /// </summary>
        public string Width;

        /// <summary>
        /// 件数
        /// </summary>
        public string Number;
    }
}

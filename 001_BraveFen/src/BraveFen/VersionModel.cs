namespace BraveFen
{
    /// <summary>
    /// 版本信息
    /// </summary>
    public class VersionModel
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string version { get; set; }

        /// <summary>
        /// 升级列表地址
        /// </summary>
        public string downloadUrl { get; set; }

        /// <summary>
        /// 是否强制更新 "1"：强制
        /// </summary>
        public string forceUpdate { get; set; }

        /// <summary>
        /// 是否重新下载升级组件 "1"：下载
        /// </summary>
        public string downloadUpdater { get; set; }
    }
}

using System.Collections.Generic;

namespace BraveFen.Models
{
    /// <summary>
    /// 离线包（轻应用）设置
    /// </summary>
    public class OfflinePackage
    {
        /// <summary>
        /// 是否强制加载H5的地址
        /// </summary>
        public bool forceOnlineH5 { get; set; }

        /// <summary>
        /// 区域列表
        /// </summary>
        public List<OfflinePackageArea> vos { get; set; }
    }

    /// <summary>
    /// 区域
    /// </summary>
    public class OfflinePackageArea
    {
        /// <summary>
        /// 区域下的轻应用
        /// </summary>
        public List<LightApplicationInfo> lightApplicationInfos { get; set; }
    }

    /// <summary>
    /// 轻应用
    /// </summary>
    public class LightApplicationInfo
    {
        /// <summary>
        /// 离线包下载地址
        /// </summary>
        public string downloadUrl { get; set; }

        /// <summary>
        /// 离线包md5
        /// </summary>
        public string md5 { get; set; }

        /// <summary>
        /// 在线地址
        /// </summary>
        public string loadAddress { get; set; }
    }
}

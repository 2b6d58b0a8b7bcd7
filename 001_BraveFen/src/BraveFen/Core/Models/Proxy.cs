using System;

namespace BraveFen.Core.Models
{
    /// <summary>
    /// 代理设置，序列化后保存在登录缓存里
    /// </summary>
    [Serializable]
    public class Proxy
    {
        /// <summary>
        /// 代理地址
        /// </summary>
        public string ProxyUrl { get; set; }

        /// <summary>
        /// 代理端口
        /// </summary>
        public string ProxyPort { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string ProxyUsername { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string ProxyPassword { get; set; }

        /// <summary>
        /// 是否使用代理 "1"：使用 "0"：不使用
        /// </summary>
        public string ProxyType { get; set; }

        /// <summary>
        /// 域
        /// </summary>
        public string ProxyDomain { get; set; }
    }
}

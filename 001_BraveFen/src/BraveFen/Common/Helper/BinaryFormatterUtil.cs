using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BraveFen.Common.Helper
{
    public static class BinaryFormatterUtil
    {
        /// <summary>
        /// Base64字符串反序列化为对象（AppUtil.Serialize 的逆过程）
        /// </summary>
        public static T Deserialize<T>(string str)
        {
            using (var ms = new MemoryStream(Convert.FromBase64String(str)))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}

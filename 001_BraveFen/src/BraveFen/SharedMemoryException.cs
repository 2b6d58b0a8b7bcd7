using System;
using System.Security.Permissions;
namespace BraveFen
{
    /// <summary>
    /// 内存映射异常
    /// </summary>
    [Serializable]
    public class SharedMemoryException : ApplicationException
    {
        /// <summary>
        /// 构造函数，创建一个新的 SharedMemoryException 实例
        /// </summary>
        public SharedMemoryException() { }
        /// <summary>
        /// 构造函数，创建一个新的 SharedMemoryException 实例
        /// </summary>
        /// <param name="message">错误消息</param>
        public SharedMemoryException(string message) : base(message) { }
        /// <summary>
        /// 构造函数，创建一个新的 SharedMemoryException 实例
        /// </summary>
        /// <param name="message">错误消息</param>
        /// <param name="inner">对导致当前异常的异常对象的引用。</param>
        public SharedMemoryException(string message, Exception inner) : base(message, inner) { }
    }
}

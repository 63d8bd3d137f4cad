using System;
using System.Runtime.Serialization;

namespace FennoNex.Framework.Common
{
    /// <summary>
    /// 框架异常
    /// </summary>
    public class FrameworkException : ApplicationException
    {

        #region << 构造函数 >>
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrameworkException() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        public FrameworkException(string message) : base(message) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FrameworkException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public FrameworkException(string message, Exception innerException) : base(message, innerException) { }
        #endregion
    }
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// 单例重复。
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class SingletonDuplicatedException : ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the SingletonDuplicatedException class.
        /// </summary>
        public SingletonDuplicatedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SingletonDuplicatedException class.
        /// </summary>
        /// <param name="message">异常的详细信息</param>
        public SingletonDuplicatedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 初始化 SingletonDuplicatedException 类的新实例。
        /// </summary>
        /// <param name="message">异常的详细信息。</param>
        /// <param name="inner">引发当前异常的异常。</param>
        public SingletonDuplicatedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// 初始化 SingletonDuplicatedException 类的新实例。
        /// </summary>
        /// <param name="info">存储序列化对象数据的 System.Runtime.Serialization.SerializationInfo。</param>
        /// <param name="context">包含关于源或目标的上下文信息的 System.Runtime.Serialization.StreamingContext。</param>
        protected SingletonDuplicatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

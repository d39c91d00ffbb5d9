using System;

namespace com.JALSAVAN.SB.Biz.Com
{
    /// <summary>
    /// 异常类
    /// </summary>
    public class ComException : Exception
    {
        /// <summary>
        /// 返回的数据集
        /// </summary>
        public ReturnData ReturnData { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComException() { }
        /// <summary>
        /// 构造函数（返回的数据集）
        /// </summary>
        /// <param name="message"></param>
        /// <param name="returnData"></param>
        public ComException(string message, ReturnData returnData) : base(message) { this.ReturnData = returnData; }
        /// <summary>
        /// 构造函数（异常，返回的数据集）
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        /// <param name="returnData"></param>
        public ComException(string message, Exception ex, ReturnData returnData) : base(message, ex) { this.ReturnData = returnData; }
        /// <summary>
        /// message
        /// </summary>
        /// <param name="message"></param>
        public ComException(string message) : base(message) { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public ComException(string message, Exception innerException) : base(message, innerException) { }
    }
}

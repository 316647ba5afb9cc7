using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告错误信息
    /// </summary>
    public class LGAdError : System.EventArgs
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public long Code;

        /// <summary>
        /// 错误描述
        /// </summary>
        public string Message;
    }
}

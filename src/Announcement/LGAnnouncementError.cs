namespace FenvaDex.Union
{
    /// <summary>
    /// 公告服务错误
    /// </summary>
    public class LGAnnouncementError
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public readonly int Code;

        /// <summary>
        /// 错误信息
        /// </summary>
        public readonly string Message;

        /// <summary>
        /// Code and Message are readonly, so an error's values are fixed once it is constructed.
        /// </summary>
        public LGAnnouncementError(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}

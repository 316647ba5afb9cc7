namespace FenvaDex.Union
{
    /// <summary>
    /// 公告数量
    /// </summary>
    public class LGAnnouncementCountModel
    {
        /// <summary>
        /// 公告总数
        /// </summary>
        public int TotalCount;

        /// <summary>
        /// 未读数量
        /// </summary>
        public int UnreadCount;
    }
}

using System;

namespace FenvaDex.Union.Announcement
{
    /// <summary>
    /// Both methods return void, so results arrive only through these callback properties.
    /// Assigning a property replaces the earlier handler instead of adding another one.
    /// </summary>
    public interface IAnnouncement
    {
        /// <summary>打开公告的成功回调事件</summary>
        Action OnOpenSuccess { get; set; }

        /// <summary>打开的失败回调事件</summary>
        Action<LGAnnouncementError> OnOpenFail { get; set; }

        /// <summary>获取公告服务 未读数量成功回调</summary>
        /// return 未读通知 和 未读消息的数量
        Action<LGAnnouncementCountModel> OnQueryCountSuccess { get; set; }

        /// <summary>失败回调事件</summary>
        Action<LGAnnouncementError> OnQueryCountFail { get; set; }

        /// <summary>关闭公告的回调事件</summary>
        Action OnClose { get; set; }

        /// <summary>
        /// 获取未读 公告的数量
        /// </summary>
        void QueryCount();

        /// <summary>
        /// 打开公告的详情窗口
        /// </summary>
        void OpenWindow();
    }
}

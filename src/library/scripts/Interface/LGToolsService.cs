using System;
using FenvaDex.Union.AntiAddiction;
using FenvaDex.Union.Announcement;

namespace FenvaDex.Union
{
    /// <summary>回调给游戏客户端检测结果。</summary>
    public enum SensitiveWordsEnum
    {
        /// <summary>检测异常的时候返回。</summary>
        NET_ERROR = -1,

        /// <summary>检测通过。</summary>
        PASS = 1,

        /// <summary>不通过，（artilce包含article_body和article_title字段）。</summary>
        REJIECT = 2,

        /// <summary>仅自己可见，（article包含article_body和article_title字段）。</summary>
        SELF_SEESING = 3
    }

    /// <summary>乐工具</summary>
    public interface LGToolsService
    {

        /// <summary>ios 应用评分弹框</summary>
        void iOS_InAppRating();

        /// <summary>iOS检测应用的album权限</summary>
        /// <param name="isShowAlert">true表示显示提示框，false表示不显示提示框</param>
        /// <param name="isGoSetting">true表示拒绝情况下跳转到设置页面，false表示拒绝情况下不跳转到设置页面，只显示提示框</param>
        /// <param name="permissionCallback">返回权限授权信息的回调</param>
        /// <param name="permissionAskCancel">用户取消请求授权的回调</param>
        void iOS_CheckPhotoAccess(bool isShowAlert, bool isGoSetting, Action<LGPermissionsCheckType, bool> permissionCallback, Action<bool> permissionAskCancel);

        /// <summary>
        /// 获取公告服务实现
        /// </summary>
        IAnnouncement GetAnnouncementService();

        /// <summary>
        /// 获取设备防沉迷服务实现
        /// </summary>
        IDeviceAntiAddiction GetDeviceAntiAddiction();
    }
}

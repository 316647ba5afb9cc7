using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 跨端互通服务
    /// </summary>
    public interface IDiversion
    {
        /// <summary>查询跨端互通信息的回调</summary>
        Action<LGCrossDiversionResultInfo> OnResult { get; set; }

        /// <summary>是否展示入口的回调</summary>
        Action<bool> Result { get; set; }

        /// <summary>查询跨端互通信息，结果见 OnResult</summary>
        void fetchCrossDiversionInfo();

        /// <summary>请求是否展示入口，结果见 Result</summary>
        void requestShowEntranceIsActive(bool isActive);

        /// <summary>主动打开互通页面（点击入口）</summary>
        void activeShowWebViewWithURL(string url);

        /// <summary>被动打开互通页面（弹窗）</summary>
        void passiveShowWebViewWithURL(string url);
    }
}

using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 插全屏广告
    /// </summary>
    public interface IInterstitialAd
    {
        /// <summary>加载成功</summary>
        event Action OnLoad;

        /// <summary>加载失败</summary>
        event Action<LGAdError> OnLoadFail;

        /// <summary>缓存成功</summary>
        event Action OnCached;

        /// <summary>广告展示</summary>
        event Action OnShow;

        /// <summary>广告展示失败</summary>
        event Action<LGAdError> OnShowFail;

        /// <summary>广告点击</summary>
        event Action OnClick;

        /// <summary>广告关闭</summary>
        event Action OnClosed;

        /// <summary>视频播放完成</summary>
        event Action OnVideoComplete;

        /// <summary>视频跳过</summary>
        event Action OnSkippedVideo;

        /// <summary>视频播放出错</summary>
        event Action<LGAdError> OnVideoError;

        /// <summary>加载插全屏广告</summary>
        void LoadInterstitialFullAd(LGInterstitialAdParams interstitialAdParams);

        /// <summary>展示插全屏广告，不传场景标识</summary>
        void ShowInterstitialFullAd();

        /// <summary>展示插全屏广告，需设置打开场景标识时调用</summary>
        void ShowInterstitialFullAd(LGShowAdParams showAdParams);

        /// <summary>广告是否加载完成可以展示</summary>
        bool IsReady();
    }
}

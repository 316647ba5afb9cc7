using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 信息流广告，不再使用时需 Dispose
    /// </summary>
    public interface INativeAd
    {
        /// <summary>广告点击</summary>
        event EventHandler OnClick;

        /// <summary>广告关闭</summary>
        event EventHandler OnClose;

        /// <summary>广告展示</summary>
        event EventHandler OnShow;

        /// <summary>渲染失败</summary>
        event EventHandler<LGAdError> OnRenderFail;

        /// <summary>渲染成功，带广告视图的宽高</summary>
        event EventHandler<LGNativeAdRenderSuccessArgs> OnRenderSuccess;

        /// <summary>视频开始播放</summary>
        event EventHandler OnVideoStart;

        /// <summary>视频暂停</summary>
        event EventHandler OnVideoPause;

        /// <summary>视频继续播放</summary>
        event EventHandler OnVideoResume;

        /// <summary>视频播放完成</summary>
        event EventHandler OnVideoCompleted;

        /// <summary>视频播放出错</summary>
        event EventHandler<LGAdError> OnVideoError;

        /// <summary>渲染广告</summary>
        void Render();

        /// <summary>在指定坐标展示广告（左上角）</summary>
        void ShowNativeAd(float x, float y);

        /// <summary>移除广告</summary>
        void Remove();
    }
}

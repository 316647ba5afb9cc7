using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 信息流广告加载器
    /// </summary>
    public interface INativeAdLoader
    {
        /// <summary>加载成功，返回加载到的广告</summary>
        event EventHandler<List<INativeAd>> OnLoaded;

        /// <summary>加载失败</summary>
        event EventHandler<LGAdError> OnLoadError;

        /// <summary>加载信息流广告</summary>
        void LoadNativeAd(LGNativeAdRequestParams nativeAdRequestParams);
    }
}

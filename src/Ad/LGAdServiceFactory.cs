/*
 * Creates the ad, native loader and ad-tools objects used across the SDK. Every method builds a
 * new Android implementation and returns it as its abstract base type or interface, so callers
 * depend only on those contracts. Nothing is cached, so two calls give two separate objects, and
 * each of the disposable ad types needs its own Dispose.
 */
using System;
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告服务类
    /// </summary>
    public static class LGAdServiceFactory
    {
        /// <summary>
        /// 创建广告工具类服务
        /// </summary>
        public static LGAbsAdTools CreateAdToolsService()
        {
            return new LGAndroidAdTools();
        }

        /// <summary>
        /// 创建激励视频广告服务
        /// </summary>
        public static LGAbsRewardVideoAd CreateRewardVideoAd()
        {
            return new LGAndroidRewardVideoAd();
        }

#pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>
        /// 创建全屏视频广告服务
        /// </summary>
        /// <returns></returns>
        public static LGAbsFullScreenVideoAd CreateFullScreenVideoAd()
        {
#pragma warning restore CS0618 // Type or member is obsolete
            Log.D("CreateFullScreenVideoAd---");
            return new LGAndroidFullScreenVideoAd();
        }
        
        /// <summary>
        /// 创建插全屏广告服务
        /// </summary>
        public static IInterstitialAd CreateInterstitialAd()
        {
            return new LGAndroidInterstitialAd();
        }

        /// <summary>
        /// 创建banner广告服务
        /// </summary>
        public static LGAbsBannerAd CreateBannerAd()
        {
            Log.D("CreateBannerAd---");
            return new LGAndroidBannerAd();
        }

        /// <summary>
        /// 创建启动广告
        /// </summary>
        /// <returns></returns>
        public static LGAbsSplashAd CreateSplashAd()
        {
            Log.D("CreateSplashAd---");
            return new LGAndroidSplashAd();
        }

        /// <summary>
        /// 创建信息流广告服务
        /// </summary>
        /// <returns></returns>
        public static INativeAdLoader CreateNativeLoader()
        {
            return new LGAndroidNativeAdLoader();
        }
    }
}

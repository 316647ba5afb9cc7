using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告服务
    /// </summary>
    public interface LGMediationAdService
    {
        /// <summary>获取IDFA（仅iOS）</summary>
        void iOS_RequireIDFA(Action<bool, string> requireCallback);

        /// <summary>设置个性化开关</summary>
        void ConfigPersonalAdsSwitchIsOn(bool isOn);

        /// <summary>获取当前个性化开关的状态</summary>
        bool FetchCurrentPersonalAdsSwitchState();

        /// <summary>设置是否允许使用位置信息服务权限（仅Android）</summary>
        void SetLocationPermissionSwitch(bool isOn);

        /// <summary>获取当前位置信息推荐开关的状态</summary>
        bool GetLocationPermissionSwitch();

        /// <summary>设置CAID授权开关</summary>
        void ConfigCAIDSwitchIsOn(bool isOn);

        /// <summary>获取当前CAID授权开关的状态</summary>
        bool FetchCurrentCAIDSwitchState();

        /// <summary>设置经度</summary>
        void ConfigLongitude(float longitude);

        /// <summary>获取经度</summary>
        float CurrentLongitude();

        /// <summary>设置纬度</summary>
        void ConfigLatitude(float latitude);

        /// <summary>获取纬度</summary>
        float CurrentLatitude();

        /// <summary>获取用户值群</summary>
        Dictionary<string, Object> getUserValueGroup();

        /// <summary>激励视频广告服务</summary>
        LGAbsRewardVideoAd CreateRewardVideoAd();

#pragma warning disable CS0618 // Type or member is obsolete
        /// <summary>全屏视频广告服务</summary>
        LGAbsFullScreenVideoAd CreateFullScreenVideoAd();
#pragma warning restore CS0618 // Type or member is obsolete

        /// <summary>插全屏广告服务</summary>
        IInterstitialAd CreateInterstitialAd();

        /// <summary>banner广告服务</summary>
        LGAbsBannerAd CreateBannerAd();

        /// <summary>启动屏广告服务</summary>
        LGAbsSplashAd CreateSplashAd();

        /// <summary>信息流广告服务</summary>
        INativeAdLoader CreateNativeLoader();
    }
}

/*
 * Backs the ad service returned by the SDK entry point. The switch, coordinate, IDFA and
 * user-group members forward unchanged to one ad-tools object, so every getter reports what that
 * object holds. The Create methods pass straight through to the static factory. Each instance
 * builds its own tools object when it is constructed, and every Create call yields a fresh ad
 * object that this class does not keep.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    public class LGMediationAdServiceImpl : LGMediationAdService
    {
        /// <summary>
        /// The factory builds this when the service is constructed, and every setting and query
        /// below delegates to it. No value is stored in this class, so setting longitude and then
        /// reading CurrentLongitude returns whatever the tools object reports back.
        /// </summary>
        private readonly LGAbsAdTools _adTools = LGAdServiceFactory.CreateAdToolsService();

        /// <summary>
        /// 获取IDFA
        /// </summary>
        public void iOS_RequireIDFA(Action<bool, string> requireCallback)
        {
            // The callback is handed over as is. When it fires and on which thread depends
            // entirely on the tools object.
            _adTools.iOS_RequireIDFA(requireCallback);
        }

        /// <summary>
        /// 设置个性化开关
        /// </summary>
        public void ConfigPersonalAdsSwitchIsOn(bool isOn)
        {
            _adTools.ConfigPersonalAdsSwitchIsOn(isOn);
        }

        /// <summary>
        /// 获取当前个性化开关的状态
        /// </summary>
        public bool FetchCurrentPersonalAdsSwitchState()
        {
            return _adTools.FetchCurrentPersonalAdsSwitchState();
        }


        /// <summary>
        /// 设置是否允许使用位置信息服务权限， （仅Android生效）
        /// </summary>
        public void SetLocationPermissionSwitch(bool isOn)
        {
            _adTools.SetLocationPermissionSwitch(isOn);
        }

        /// <summary>
        /// 获取当前位置信息推荐开关的状态
        /// </summary>
        public bool GetLocationPermissionSwitch()
        {
            return _adTools.GetLocationPermissionSwitch();
        }

        /// <summary>
        /// 设置CAID授权开关
        /// </summary>
        public void ConfigCAIDSwitchIsOn(bool isOn)
        {
            _adTools.ConfigCAIDSwitchIsOn(isOn);
        }
        
        /// <summary>
        /// 获取当前CAID授权开关的状态
        /// </summary>
        public bool FetchCurrentCAIDSwitchState()
        {
            return _adTools.FetchCurrentCAIDSwitchState();
        }

        /// <summary>
        /// 设置经度
        /// </summary>
        public void ConfigLongitude(float longitude)
        {
            _adTools.ConfigLongitude(longitude);
        }

        /// <summary>
        /// 获取经度
        /// </summary>
        public float CurrentLongitude()
        {
            return _adTools.CurrentLongitude();
        }

        /// <summary>
        /// 设置纬度
        /// </summary>
        public void ConfigLatitude(float latitude)
        {
            _adTools.ConfigLatitude(latitude);
        }

        /// <summary>
        /// 获取纬度
        /// </summary>
        public float CurrentLatitude()
        {
            return _adTools.CurrentLatitude();
        }

        /// <summary>
        /// 获取用户值群
        /// </summary>
        public Dictionary<string,Object> getUserValueGroup()
        {
            // Object resolves to System.Object through the using System directive. The dictionary
            // is returned exactly as the tools object gives it.
            return _adTools.getUserValueGroup();
        }
        
        /// <summary>
        /// 激励视频广告服务
        /// </summary>
        public LGAbsRewardVideoAd CreateRewardVideoAd()
        {
            // This and the other Create methods call the static factory directly, so each call
            // constructs a new ad object and the service holds no reference to it.
            return LGAdServiceFactory.CreateRewardVideoAd();
        }

        /// <summary>
        /// 全屏视频广告服务
        /// </summary>
        public LGAbsFullScreenVideoAd CreateFullScreenVideoAd()
        {
            return LGAdServiceFactory.CreateFullScreenVideoAd();
        }

        /// <summary>
        /// 插全屏广告服务
        /// </summary>
        public IInterstitialAd CreateInterstitialAd()
        {
            return LGAdServiceFactory.CreateInterstitialAd();
        }

        /// <summary>
        /// banner广告服务
        /// </summary>
        public LGAbsBannerAd CreateBannerAd()
        {
            return LGAdServiceFactory.CreateBannerAd();
        }

        /// <summary>
        /// 启动屏广告服务
        /// </summary>
        public LGAbsSplashAd CreateSplashAd()
        {
            return LGAdServiceFactory.CreateSplashAd();
        }

        /// <summary>
        /// 信息流广告服务
        /// </summary>
        public INativeAdLoader CreateNativeLoader()
        {
            return LGAdServiceFactory.CreateNativeLoader();
        }
    }
}

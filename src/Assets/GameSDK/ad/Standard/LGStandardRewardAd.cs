/*
 * Unity component that loads and shows a rewarded video ad through the mediation ad service.
 * LoadAd copies the inspector fields, including reward name, amount and pass-through extra data,
 * into an LGRewardVideoAdRequestParams, and ShowAd or ShowAdWithSceneInfo display the ad. Every
 * path except IsReady goes through GetCurrentRewardVideoAd, which creates one LGAbsRewardVideoAd
 * on first use and assigns the private handlers to its callback properties. OnDestroy disposes
 * that ad and clears the field. The handlers are empty, so reward, close and error outcomes have
 * no effect until code is added to them.
 */
using LightGameSDK.Ad;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGStandardRewardAd : MonoBehaviour
    {
        /// <summary>
        /// Starts as VERTICAL here; cast to int and sent as videoPlayOrientation with each load.
        /// </summary>
        [SerializeField, Space(10, order = 1), EnumAttirbute("广告在屏幕中展示方向（默认竖屏)", order = 2)]
        private ORIENTATION orientation = ORIENTATION.VERTICAL;
        /// <summary>
        /// Width and height in pixels; the default 1080 by 1920 is wrapped in an ExpectedImageSize
        /// on every load.
        /// </summary>
        [SerializeField, Header("请求广告尺寸")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private Vector2Int expectedImageSize = new Vector2Int(1080, 1920);
        private string androidAdId;
        private string iOSAdId;
        /// <summary>
        /// Sent with each load request as entered; OnRewardAdVerifyEvent receives its own name and
        /// amount values rather than reading these fields.
        /// </summary>
        [Space(order = 1)]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        [SerializeField, Header("--------------------以下参数，如无特殊需要，可不填---------------------", order = 2), Space(order = 3),
         Header("奖励名称", order = 4)]
        private string rewardName;
        [SerializeField, Header("奖励数量")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private int rewardAmount;
        [SerializeField, Header("点击广告下载按钮时是否弹出下载提示弹窗")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private bool isPopDownLoadWindow;
        /// <summary>
        /// mediaExtra and mediaExtraKey are copied unchanged into the request; nothing in this
        /// component formats or checks them.
        /// </summary>
        [SerializeField, Header("透传信息")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private string mediaExtra;
        [SerializeField, Header("透传信息对应的Key")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private string mediaExtraKey;

        /// <summary>
        /// 特定广告埋点测试场景
        /// </summary>
        // ReSharper disable once UnusedMember.Local
        [SerializeField, Space(20, order = 1)]
        [EnumAttirbute("特定广告展示场景，默认为自定义场景", order = 2)]
        private LGRitScenesType ritScenesType = default(LGRitScenesType);
        /// <summary>
        /// 特定广告埋点测试场景
        /// </summary>
        // ReSharper disable once UnusedMember.Local
        [SerializeField, Space(20, order = 1),
         EnumAttirbute("当选择【自定义场景】展示广告时需要填此字段，否则可忽略", order = 2)]
        private string customRitScenes;

        /// <summary>
        /// Created on first use by GetCurrentRewardVideoAd and disposed in OnDestroy; one instance
        /// is reused for all loads and shows in between.
        /// </summary>
        private LGAbsRewardVideoAd _RewardVideoAd;

        /// <summary>
        /// 拉取激励视频广告
        /// </summary>
        /// <param name="userID">LG SDK提供ID,SDK未提供时会默认填" iOS idfa / Android androidId"</param>
        public void LoadAd(string userID = null)
        {
            _InternalLoadAd(userID);
        }
        
        /// <summary>
        /// 广告缓存回调
        /// </summary>
        private void OnRewardAdCachedEvent() { }

        /// <summary>
        /// 检查当前是否 可展示激励视频
        /// </summary>
        public bool IsReady()
        {
            // Returns false before any load or show call, because the ad object is only ever
            // created by GetCurrentRewardVideoAd.
            return _RewardVideoAd != null && _RewardVideoAd.IsReady();
        }

        /// <summary>
        /// 展示广告
        /// </summary>
        public void ShowAd()
        {
            // Creates and wires the ad if none exists yet, so a show before LoadAd goes to a fresh
            // ad object that has had no load request.
            GetCurrentRewardVideoAd().ShowRewardAd();
        }
        
        /// <summary>
        /// 广告播放完成后的校验结果回调
        /// </summary>
        /// <param name="rewardVerify">是否有效,和激励视频服务端配置方式有关，详情可查看 服务端校验文档 接口返回值含义说明部分</param>
        /// <param name="rewardAmount">奖励数量，服务端设置的奖励数量，客户端可能传错值</param>
        /// <param name="rewardName">奖励类型，服务端设置的奖励类型，客户端可能传错值</param>
        private void OnRewardAdVerifyEvent(bool rewardVerify, float rewardAmount, string rewardName)
        {
        
        }

        /// <summary>
        /// 广告关闭回调
        /// </summary>
        private void OnAdCloseEvent() { }
        
        /// <summary>
        /// 无缓存/时机不可用/加载超时回调
        /// </summary>
        private void OnLoadErrorEvent(int code, string message) { }

        /// <summary>
        /// Same path as ShowAd, but passes the inspector's scene type and custom scene name along
        /// with the show call.
        /// </summary>
        public void ShowAdWithSceneInfo()
        {
            LGShowAdParams showAdParams = new LGShowAdParams
            {
                CustomRitScenes = customRitScenes,
                RitScenesType = ritScenesType
            };
            GetCurrentRewardVideoAd().ShowRewardAd(showAdParams);
        }
        
        /// <summary>
        /// 广告加载成功回调
        /// </summary>
        private void OnRewardAdLoadedEvent() { }

        /// <summary>
        /// 视频广告展示回调
        /// </summary>
        private void OnAdShowEvent() { }
        
        /// <summary>
        /// 广告点击回调
        /// </summary>
        private void OnAdClickEvent() { }

        /// <summary>
        /// 广告视频播放完成回调
        /// </summary>
        private void OnVideoCompleteEvent() { }

        /// <summary>
        ///  激励视频跳过按钮被点击回调
        /// </summary>
        private void OnSkippedVideoEvent()
        {
            
        }

        /// <summary>
        /// 激励视频播放失败回调
        /// </summary>
        private void OnShowFailEvent(int code, string message) { }

        private void OnVideoErrorEvent()
        {
        }

        private void _InternalLoadAd(string userID = null)
        {
            LGRewardVideoAdRequestParams rewardVideoAdRequestParams = new LGRewardVideoAdRequestParams();
            //广告类型的参数集合
            LGBaseAdRequestParams.ExpectedImageSize expectedimageSize = new LGBaseAdRequestParams.ExpectedImageSize(
                expectedImageSize.x, expectedImageSize.y);
            rewardVideoAdRequestParams.expectedImageSize = expectedimageSize;
            rewardVideoAdRequestParams.ios_AdId = iOSAdId;
            rewardVideoAdRequestParams.android_AdId = androidAdId;
            // Only a null userID falls back to the device ID from AppLogService; an empty string
            // is sent unchanged.
            rewardVideoAdRequestParams.userID = userID ?? LGSDKCore.AppLogService.GetDid();
            rewardVideoAdRequestParams.videoPlayOrientation = (int)orientation;
            //以下参数，如果不知道填什么可忽略
            rewardVideoAdRequestParams.rewardName = rewardName;
            // The int field is assigned to the request as is; the verify callback later reports an
            // amount as a float.
            rewardVideoAdRequestParams.rewardAmount = rewardAmount;
            rewardVideoAdRequestParams.mediaExtra = mediaExtra;
            rewardVideoAdRequestParams.mediaExtraKey = mediaExtraKey;
            rewardVideoAdRequestParams.isPopDownLoadWindow = isPopDownLoadWindow;
            GetCurrentRewardVideoAd().LoadRewardAd(rewardVideoAdRequestParams);
        }

        private void OnDestroy()
        {
            if (_RewardVideoAd != null)
            {
                // Cleanup here is a single Dispose call rather than per-event unsubscription;
                // clearing the field lets a later call create and wire a new ad.
                _RewardVideoAd.Dispose();
                _RewardVideoAd = null;
            }
        }
        
        private LGAbsRewardVideoAd GetCurrentRewardVideoAd()
        {
            // The null check keeps creation and callback wiring to once per ad instance.
            if (_RewardVideoAd == null)
            {
                _RewardVideoAd = LGSDKAd.MediationAdService.CreateRewardVideoAd();
                RegisterAdLoadCallback(_RewardVideoAd);
                RegisterAdInteractionCallback(_RewardVideoAd);
            }
            return _RewardVideoAd;
        }
        
        private void RegisterAdLoadCallback(LGAbsRewardVideoAd rewardVideoAd)
        {
            // Plain assignment rather than +=, so each callback property holds only this
            // component's handler, and wiring again would replace handlers instead of stacking
            // them.
            rewardVideoAd.OnRewardAdLoaded = OnRewardAdLoadedEvent;
            rewardVideoAd.OnRewardAdCached = OnRewardAdCachedEvent;
            rewardVideoAd.OnLoadError = OnLoadErrorEvent;
        }
    
        private void RegisterAdInteractionCallback(LGAbsRewardVideoAd rewardVideoAd)
        {
            // Inside OnRewardAdVerifyEvent the rewardAmount and rewardName parameters hide the
            // fields of the same names, so the handler sees the callback's values, not the
            // inspector values.
            rewardVideoAd.OnRewardAdVerify_Interaction = OnRewardAdVerifyEvent;
            rewardVideoAd.OnAdClose_Interaction = OnAdCloseEvent;
            rewardVideoAd.OnAdVideoDidSkip = OnSkippedVideoEvent;
            rewardVideoAd.OnAdShow_Interaction = OnAdShowEvent;
            rewardVideoAd.OnVideoError_Interaction = OnVideoErrorEvent;
            rewardVideoAd.OnVideoComplete_Interaction = OnVideoCompleteEvent;
            rewardVideoAd.OnAdClick_Interaction = OnAdClickEvent;
            rewardVideoAd.OnAdShowFail_Interaction = OnShowFailEvent;
        }
    }
}

/*
 * Unity component that requests and shows one interstitial ad through the mediation ad service.
 * LoadAd builds an LGInterstitialAdParams from the inspector fields, and ShowAd or
 * ShowAdWithSenseInfo display the ad. Both paths go through GetCurrentAd, which creates the single
 * IInterstitialAd on first use and subscribes the private handlers to its ten events. OnDestroy
 * removes those same ten subscriptions. IsReady never creates the ad, so it reports false until a
 * load or show call has run.
 */
using LightGameSDK.Ad;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGStandardInterstitialAd : MonoBehaviour
    {
        /// <summary>
        /// Cast to int and sent as videoPlayOrientation on each load; the field starts as
        /// HORIZONTAL.
        /// </summary>
        [SerializeField, Space(10, order = 1), EnumAttirbute("广告在屏幕中展示方向（默认竖屏)", order = 2)]
        private ORIENTATION orientation = ORIENTATION.HORIZONTAL;

        /// <summary>
        /// Width and height in pixels, copied into an ExpectedImageSize on every load; the default
        /// asks for 1080 by 1920.
        /// </summary>
        [SerializeField, Header("请求广告尺寸")] private Vector2Int expectedImageSize = new Vector2Int(1080, 1920);
        /// <summary>
        /// Per-platform ad unit IDs copied into the request on each load; they are private and not
        /// serialized, so the inspector cannot set them.
        /// </summary>
        private string androidAdId;
        private string iOSAdId;

        [Space(order = 1)]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        [SerializeField, Header("--------------------以下参数，如无特殊需要，可不填---------------------", order = 2), Space(order = 3),
         Header("点击广告下载按钮时是否弹出下载提示弹窗", order = 4)]
        private bool isPopDownLoadWindow;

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
        /// Created lazily by GetCurrentAd and cleared in OnDestroy; once set, the same instance
        /// serves every later load and show.
        /// </summary>
        private IInterstitialAd _interstitialAd;

        /// <summary>
        /// 拉取插屏广告
        /// </summary>
        /// <param name="userID">LG SDK提供ID,SDK未提供时会默认填" iOS idfa / Android androidId"</param>
        public void LoadAd(string userID = null)
        {
            _InternalLoadAd(userID);
        }

        /// <summary>
        /// 广告缓存成功回调
        /// </summary>
        private void OnAdCachedEvent() { }
    
        /// <summary>
        /// 检查当前是否可展示插屏视频广告
        /// </summary>
        public bool IsReady()
        {
            // Short-circuits on null, so calling this before any LoadAd or ShowAd returns false
            // instead of creating an ad.
            return _interstitialAd != null && _interstitialAd.IsReady();
        }

        /// <summary>
        /// 展示插屏视频广告
        /// </summary>
        public void ShowAd()
        {
            // GetCurrentAd creates and wires the ad if needed, so calling this before LoadAd still
            // sends a show request to a newly created ad object that has had no load request.
            GetCurrentAd().ShowInterstitialFullAd();
        }

        private void OnAdLoadFailEvent(LGAdError error)
        {

        }

        public void ShowAdWithSenseInfo()
        {
            // Scene info for ad analytics comes from the two inspector fields; CustomRitScenes is
            // only meant to be filled when the custom scene type is chosen, as its label says.
            LGShowAdParams showAdParams = new LGShowAdParams
            {
                CustomRitScenes = customRitScenes,
                RitScenesType = ritScenesType
            };
            GetCurrentAd().ShowInterstitialFullAd(showAdParams);
        }

        private void OnAdShowEvent()
        {
        
        }
        
        /// <summary>
        /// 广告关闭时的回调
        /// </summary>
        private void OnAdClosedEvent() { }

        /// <summary>
        /// 视频广告播放完成
        /// </summary>
        private void OnAdVideoCompleteEvent() { }
        
        /// <summary>
        ///  广告点击回调
        ///  视频广告点击跳转行为触发此回调
        /// </summary>
        private void OnAdClickEvent() { }
    
        /// <summary>
        /// 视频广告播放被跳过
        /// </summary>
        private void OnAdSkippedVideoEvent() { }
        
        
        
        /// <summary>
        ///成功打开AppStore 弹窗回调
        ///iOS only
        /// </summary>
        private void iOS_OnAdStoreModalPresentedEvent() { }

        // 广告加载成功回调
        private void OnAdLoadEvent()
        {
        }
        
        private void OnAdShowFail(LGAdError error)
        {
            
        }

        private void OnAdVideoError(LGAdError error)
        {
            
        }

        private void _InternalLoadAd(string userID = null)
        {
            LGInterstitialAdParams interstitialAdParams = new LGInterstitialAdParams();
            LGBaseAdRequestParams.ExpectedImageSize expectedimageSize = new LGBaseAdRequestParams.ExpectedImageSize(
                expectedImageSize.x, expectedImageSize.y);
            interstitialAdParams.expectedImageSize = expectedimageSize;
            interstitialAdParams.ios_AdId = iOSAdId;
            interstitialAdParams.android_AdId = androidAdId;
            // Only null falls back to the device ID from AppLogService; an empty string is sent as
            // given.
            interstitialAdParams.UserID = userID ?? LGSDKCore.AppLogService.GetDid();
            interstitialAdParams.videoPlayOrientation = (int) orientation;
            interstitialAdParams.isPopDownLoadWindow = isPopDownLoadWindow;
            GetCurrentAd().LoadInterstitialFullAd(interstitialAdParams);
        }

        private void OnDestroy()
        {
            // Unsubscribes exactly the handlers added in the two Register methods, so the ad
            // object keeps no delegates pointing at this destroyed component; nulling the field
            // makes any later call create a new ad.
            if (_interstitialAd != null)
            {
                _interstitialAd.OnLoad -= OnAdLoadEvent;
                _interstitialAd.OnLoadFail -= OnAdLoadFailEvent;
                _interstitialAd.OnCached -= OnAdCachedEvent;
                _interstitialAd.OnShow -= OnAdShowEvent;
                _interstitialAd.OnShowFail -= OnAdShowFail;
                _interstitialAd.OnClick -= OnAdClickEvent;
                _interstitialAd.OnClosed -= OnAdClosedEvent;
                _interstitialAd.OnVideoComplete -= OnAdVideoCompleteEvent;
                _interstitialAd.OnSkippedVideo -= OnAdSkippedVideoEvent;
                _interstitialAd.OnVideoError -= OnAdVideoError;

                _interstitialAd = null;
            }
        }

        private IInterstitialAd GetCurrentAd()
        {
            // The null check limits creation and subscription to once per ad instance; without it
            // each call would create another ad and subscribe the handlers again.
            if (_interstitialAd == null)
            {
                _interstitialAd = LGSDKAd.MediationAdService.CreateInterstitialAd();
                RegisterAdLoadCallback(_interstitialAd);
                RegisterAdInteractionCallback(_interstitialAd);
            }

            return _interstitialAd;
        }

        private void RegisterAdLoadCallback(IInterstitialAd interstitialAd)
        {
            interstitialAd.OnLoad += OnAdLoadEvent;
            interstitialAd.OnCached += OnAdCachedEvent;
            interstitialAd.OnLoadFail += OnAdLoadFailEvent;
        }

        private void RegisterAdInteractionCallback(IInterstitialAd interstitialAd)
        {
            interstitialAd.OnShow += OnAdShowEvent;
            interstitialAd.OnShowFail += OnAdShowFail;
            interstitialAd.OnClick += OnAdClickEvent;
            interstitialAd.OnClosed += OnAdClosedEvent;
            interstitialAd.OnVideoComplete += OnAdVideoCompleteEvent;
            interstitialAd.OnSkippedVideo += OnAdSkippedVideoEvent;
            interstitialAd.OnVideoError += OnAdVideoError;
        }
    
    }
}

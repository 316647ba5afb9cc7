/*
 * Unity component that loads and shows a splash ad through the mediation ad service, with a load
 * timeout, default fallback ad IDs, a click-area setting and a preload flag. LoadAd takes no user
 * ID and builds an LGSplashAdRequestParams from the fields. GetCurrentAd creates the single
 * LGAbsSplashAd on first use and assigns the handlers, some of which are Android-only or iOS-only
 * callbacks. ShowAd never creates the ad, so it does nothing until a load has run, and OnDestroy
 * disposes the ad.
 */
using LightGameSDK.Ad;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGStandardSplashAd : MonoBehaviour
    {
        /// <summary>
        /// Cast to int and sent as videoPlayOrientation; the field starts as HORIZONTAL.
        /// </summary>
        [SerializeField, Space(10, order = 1), EnumAttirbute("广告在屏幕中展示方向（默认竖屏)", order = 2)]
        private ORIENTATION orientation = ORIENTATION.HORIZONTAL;

        [SerializeField, Header("请求广告尺寸")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private Vector2Int expectedImageSize = new Vector2Int(1080, 1920);
        /// <summary>
        /// Milliseconds, so the default 3000 allows three seconds; sent as timeOut with every load
        /// request.
        /// </summary>
        [SerializeField, Header("超时时间，单位ms")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private int timeOut = 3000;

        /// <summary>
        /// Public as well as serialized, so other scripts can change the click area; the value is
        /// read when the load request is built, not at show time.
        /// </summary>
        [SerializeField, EnumAttirbute("开屏广告点击范围", order = 2)]
        public SPLASH_BUTTON_TYPE buttonType = SPLASH_BUTTON_TYPE.FULL_SCREEN;

        private string androidAdId;
        private string iOSAdId;
        /// <summary>
        /// Fallback ad IDs sent alongside the main ones in the request; private and not serialized,
        /// so the inspector cannot set them.
        /// </summary>
        private string androidDefaultAdId;
        private string iOSDefaultAdId;

        [Space(order = 1)]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        [SerializeField, Header("--------------------以下参数，如无特殊需要，可不填---------------------", order = 2), Space(order = 3),
         Header("点击广告下载按钮时是否弹出下载提示弹窗", order = 4)]
        private bool isPopDownLoadWindow;
        /// <summary>
        /// Passed straight through as preLoad on each load request.
        /// </summary>
        [SerializeField, Header("是否开启开屏GDT广告预加载")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private bool preLoad;

        private LGAbsSplashAd _splashAd;

        /// <summary>
        /// 开屏广告拉取
        /// </summary>
        public void LoadAd()
        {
            _InternalLoadAd();
        }
        
        /// <summary>
        /// 广告加载成功回调
        /// </summary>
        private void OnAdLoadedEvent() { }

        /// <summary>
        /// 开屏广告展示
        /// </summary>
        public void ShowAd()
        {
            // No lazy creation here: before LoadAd runs, _splashAd is null and the call is
            // silently ignored.
            if (_splashAd != null)
            {
                _splashAd.ShowSplashAd();
            }
        }

        /// <summary>
        /// 广告加载失败回调
        /// </summary>
        private void OnLoadErrorEvent(int code, string message) { }

        /// <summary>
        /// Android超时回调，开屏广告拉取超过设置的timeOut时触发
        /// </summary>
        private void AndroidOnTimeoutEvent()
        {
        
        }

        /// <summary>
        /// 广告点击回调
        /// </summary>
        private void OnAdClickEvent() { }

        /// <summary>
        ///  广告关闭回调
        /// </summary>
        private void OnAdClosedEvent() { }
        

        /// <summary>
        /// iOS-only detail-page and countdown handlers, wired in RegisterAdInteractionCallback; all
        /// three are empty.
        /// </summary>
        private void iOSOnWillPresentAdDetailEvent() { }
        private void iOSOnWillDismissAdDetailEvent() { }
        private void iOSOnCountdownToZeroEvent() { }
                    
        /// <summary>
        /// Android跳过按钮被点击回调
        /// </summary>
        private void AndroidOnSkipClickEvent()
        { }

        /// <summary>
        /// 开屏广告将要被用户看到
        /// </summary>
        private void OnWillVisibleEvent() { }

        /// <summary>
        /// 广告展示失败回调
        /// </summary>
        private void OnShowFailEvent(int code, string message) { }

        private void _InternalLoadAd()
        {
            // Unlike the reward and interstitial requests, no user ID is set on the splash
            // request.
            LGSplashAdRequestParams splashAdRequestParams = new LGSplashAdRequestParams();
            LGBaseAdRequestParams.ExpectedImageSize expectedimageSize = new LGBaseAdRequestParams.ExpectedImageSize(
                expectedImageSize.x, expectedImageSize.y);
            splashAdRequestParams.expectedImageSize = expectedimageSize;
            splashAdRequestParams.ios_AdId = iOSAdId;
            splashAdRequestParams.android_AdId = androidAdId;
            splashAdRequestParams.videoPlayOrientation = (int)orientation;
            splashAdRequestParams.isPopDownLoadWindow = isPopDownLoadWindow;
            splashAdRequestParams.timeOut = timeOut;
            splashAdRequestParams.androidDefaultAdId = androidDefaultAdId;
            splashAdRequestParams.iosDefaultAdId = iOSDefaultAdId;
            splashAdRequestParams.preLoad = preLoad;
            splashAdRequestParams.splashButtonType = buttonType;
            GetCurrentAd().LoadSplashAd(splashAdRequestParams);
        }

        private void OnDestroy()
        {
            if (_splashAd != null)
            {
                // Dispose, then null, so a later LoadAd builds and wires a new ad object.
                _splashAd.Dispose();
                _splashAd = null;
            }
        }
        
        private LGAbsSplashAd GetCurrentAd()
        {
            // Creation and wiring happen once per ad instance; since callbacks are assigned, each
            // slot holds just this component's handler.
            if (_splashAd == null)
            {
                _splashAd = LGSDKAd.MediationAdService.CreateSplashAd();
                RegisterAdLoadCallback(_splashAd);
                RegisterAdInteractionCallback(_splashAd);
            }
            return _splashAd;
        }
        
        private void RegisterAdLoadCallback(LGAbsSplashAd splashAd)
        {
            splashAd.OnSplashAdLoaded = OnAdLoadedEvent;
            splashAd.OnLoadError = OnLoadErrorEvent;
            // AndroidOnTimeout is wired with the load callbacks, so it is registered only once the
            // ad exists.
            splashAd.AndroidOnTimeout = AndroidOnTimeoutEvent;
        }
    
        private void RegisterAdInteractionCallback(LGAbsSplashAd splashAd)
        {
            splashAd.iOS_OnWillPresentFullScreenModal_Interaction = iOSOnWillPresentAdDetailEvent;
            splashAd.iOS_OnWillDismissFullScreenModal_Interaction = iOSOnWillDismissAdDetailEvent;
            splashAd.iOS_OnCountdownToZero_Interaction = iOSOnCountdownToZeroEvent;
            splashAd.Android_OnSkipClick_Interaction = AndroidOnSkipClickEvent;
            splashAd.OnDidClick_Interaction = OnAdClickEvent;
            splashAd.OnDidClose_Interaction = OnAdClosedEvent;
            splashAd.OnWillVisible_Interaction = OnWillVisibleEvent;
            splashAd.OnAdShowFail_Interaction = OnShowFailEvent;
        }
    }
}

/*
 * A Unity component that loads and shows a banner ad through the mediation service. LoadAd records
 * the requested size and builds the request parameters. The banner object is created lazily by
 * GetCurrentAd on the first load, and its load and interaction callbacks are wired at that point.
 * Show and remove calls use null-conditional access, so they do nothing before the first LoadAd.
 * OnDestroy disposes the banner and clears the reference. The callback handlers have empty bodies.
 */
using System.Collections.Generic;
using FenvaDex.Union;
using FenvaDex.Union.CCADApi;
using Debug = System.Diagnostics.Debug;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGStandardBannerAd : MonoBehaviour
    {
        // 注：国内包请设置为空，海外包需要设置为对应的广告平台id
        #region 广告申请广告配置，不能为空
        #region Android

        private string androidAdId ;

        #endregion

        #region iOS

        /// <summary>
        /// Both ad id fields are private and not serialized, and nothing in this class assigns
        /// them. They therefore reach the request parameters as null, in line with the note above
        /// that domestic builds leave them empty.
        /// </summary>
        private string iOSAdId ;

        #endregion

        #endregion
        #region 以下为参数选配

        /// <summary>
        /// These inspector options are copied into the request parameters in _InternalLoadAd on
        /// every load.
        /// </summary>
        [Header("Banner中是否显示关闭按钮", order = 4)] [SerializeField]
        private bool allowShowCloseBtn = false;

        [Header("点击广告下载按钮时是否弹出下载提示弹窗")] [SerializeField]
        private bool isPopDownLoadWindow = false;
        /// <summary>
        /// Only ShowAtCustomPosition reads this field. It passes x and y without any width or
        /// height.
        /// </summary>
        [Header("Banner 展示自定义坐标（x，y）")] [SerializeField]
        private Vector2Int customPosition;

        #endregion

        #region 加载广告和广告展示的广告位参数设置
        /// <summary>
        /// 加载广告
        /// </summary>
        /// <param name="width">
        /// The width of your ad (in pixels).</param>
        /// <param name="height">
        /// The height of your ad (in pixels).</param>
        public  void LoadAd(int width, int height)
        {
            // The width and height are also remembered here so ShowAtPresetPosition can reuse
            // them.
            this._InternalLoadAd(width, height);
        }

// 广告请求成功.
        private void OnAdLoadedEvent()
        {
        }

        /// <summary>
        /// 在原始广告位上打开广告
        /// </summary>
        void ShowAtPresetPosition()
        {
            // Uses the size from the most recent LoadAd. Before any load, _bannerAd is null and
            // nothing runs.
            _bannerAd?.ShowBannerAd(position, BannerWidth, BannerHeight);
        }

        // 关闭回调
        private void OnAdClosedEvent(List<Dictionary<string, object>> wordsArgsList)
        {
        }

        // 广告请求失败
        // @params code 返回码
        // @params message 具体原因
        private void onLoadErrorEvent(int code, string message)
        {
        }
        
        /// <summary>
        /// 指定坐标显示
        /// </summary>
        public void ShowAtCustomPosition()
        {
            _bannerAd?.ShowBannerAd(customPosition.x, customPosition.y);
        }

        /// <summary>
        /// 在代码里面移除广告
        /// </summary>
        public void Remove()
        {
            // The _bannerAd instance is kept, so a later show or load reuses it; only OnDestroy
            // disposes it.
            _bannerAd?.RemoveBannerAd();
        }

        // 广告显示回调
        private void OnAdShowEvent()
        {;
        }

        // Banner广告点击回调
        private void OnAdClickEvent()
        {
        }


        // 详情页关闭回调(iOS)
        private void iOSOnWillDismissAdDetailEvent()
        {
        }
        
        // 广告展示失败回调
        private void OnShowFailEvent(int code, string message)
        {
        }
        
        
        // 广告打开回调
        private void OnAdOpenedEvent()
        {
        }
        #endregion

        #region 私有参数和方法
        [Space(order = 1)] [Header("--------------------以下参数，如无特殊需要，可不填---------------------",order = 2)]
       
        [Space(order = 3)][EnumAttirbute("Banner 展示在屏幕顶部/底部，默认展示在底部",order=4)] [SerializeField]
        private LGBannerPosition position = LGBannerPosition.Bottom;

        /// <summary>
        /// _InternalLoadAd casts this value to int and sends it as videoPlayOrientation.
        /// </summary>
        [Space(10,order=1)] [EnumAttirbute("广告在屏幕中展示方向（默认竖屏)",order=2)] [SerializeField]
        private LightGameSDK.Ad.ORIENTATION orientation = LightGameSDK.Ad.ORIENTATION.HORIZONTAL;
        /// <summary>
        /// 广告位宽高
        /// </summary>
        private int BannerWidth ;
        private int BannerHeight;
        /// <summary>
        /// The size is stored before the request so a preset show uses the same dimensions. For
        /// example, LoadAd(640, 100) requests a 640x100 image, and ShowAtPresetPosition then passes
        /// 640 and 100.
        /// </summary>
        private void _InternalLoadAd(int width, int height)
        {
            BannerWidth = width;
            BannerHeight = height;
            
            LGBannerAdRequestParams adParams = new LGBannerAdRequestParams();
            LGBaseAdRequestParams.ExpectedImageSize imageSize =
                new LGBaseAdRequestParams.ExpectedImageSize(width, height);
            adParams.expectedImageSize = imageSize;
            adParams.ios_AdId = iOSAdId;
            adParams.android_AdId = androidAdId;
            adParams.videoPlayOrientation = (int)orientation;
            adParams.allowShowCloseBtn = this.allowShowCloseBtn;
            adParams.isPopDownLoadWindow = isPopDownLoadWindow;
            // On the first call GetCurrentAd creates the banner, so the callbacks are registered
            // before the first load request goes out.
            this.GetCurrentAd().LoadBannerAd(adParams);
        }

        /// <summary>
        /// 释放广告资源
        /// </summary>
        void OnDestroy()
        {
            // Clearing the field after Dispose stops the null-conditional show and remove calls
            // from reaching the disposed object.
            if (_bannerAd != null)
            {
                _bannerAd.Dispose();
                _bannerAd = null;
            }
        }
        private LGAbsBannerAd _bannerAd;

        /// <summary>
        /// Created on first use; later loads reuse the same instance and do not register callbacks
        /// again.
        /// </summary>
        LGAbsBannerAd GetCurrentAd()
        {
            if (this._bannerAd == null)
            {
                this._bannerAd = LGSDKAd.MediationAdService.CreateBannerAd();
                this.RegisterAdLoadCallback(this._bannerAd);
                this.RegisterAdInteractionCallback(this._bannerAd);
            }
            return this._bannerAd;
        }
        // 注册广告加载回调
        private void RegisterAdLoadCallback(LGAbsBannerAd bannerAd)
        {
            // The handlers are assigned with = rather than +=, so they replace any handlers
            // already set on these delegates.
            bannerAd.OnBannerAdLoaded = OnAdLoadedEvent;
            bannerAd.OnLoadError = onLoadErrorEvent;
        }

        // 注册广告交互回调
        private void RegisterAdInteractionCallback(LGAbsBannerAd bannerAd)
        {
            bannerAd.iOSOnWillDismissAdDetail_Interaction=iOSOnWillDismissAdDetailEvent;
            bannerAd.OnAdShow_Interaction=OnAdShowEvent;
            bannerAd.OnAdClicked_Interaction=OnAdClickEvent;
            bannerAd.OnAdDidClosed=OnAdClosedEvent;
            bannerAd.OnAdOpened_Interaction=OnAdOpenedEvent;
            bannerAd.OnAdShowFail_Interaction=OnShowFailEvent;
        }

        #endregion
    }
}

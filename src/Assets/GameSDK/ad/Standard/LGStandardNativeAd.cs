/*
 * Unity component that loads, renders and places one native ad through the mediation service.
 * LoadAd builds request parameters from the serialized fields and passes them to a loader that is
 * created on first use. When the loader reports results, the first ad is kept and every other ad
 * in the list is disposed, as is any ad held before. The kept ad gets its event handlers and is
 * rendered at once; on render success it is shown at a position taken from the screen safe area.
 * OnDestroy unsubscribes from the loader and the ad and disposes the ad. Most event handlers are
 * empty hooks.
 */
using System;
using System.Collections.Generic;
using LightGameSDK.Ad;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGStandardNativeAd : MonoBehaviour
    {
        /// <summary>
        /// Cast to int and sent as videoPlayOrientation.
        /// </summary>
        [SerializeField, Space(10, order = 1), EnumAttirbute("广告在屏幕中展示方向（默认竖屏)", order = 2)]
        private ORIENTATION orientation = ORIENTATION.HORIZONTAL;
        [SerializeField, Header("请求广告尺寸")]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        private Vector2Int adSize = new Vector2Int(Screen.width, 0);
        /// <summary>
        /// Copied into android_AdId and ios_AdId on each load.
        /// </summary>
        private string androidAdId;
        private string iOSAdId;

        [Space(order = 1)]
        // ReSharper disable once Unity.RedundantSerializeFieldAttribute
        [SerializeField, Header("--------------------以下参数，如无特殊需要，可不填---------------------", order = 2), Space(order = 3),
         Header("点击广告下载按钮时是否弹出下载提示弹窗", order = 4)]
        private bool isPopDownLoadWindow;
        [SerializeField, Header("是否静音播放视频")] private bool muted;

        /// <summary>
        /// Created once in GetCurrentAd and reused, so its two handlers are subscribed only once.
        /// </summary>
        private INativeAdLoader _nativeAdLoader;
        /// <summary>
        /// The single ad currently held; it is replaced and disposed when a new load arrives.
        /// </summary>
        private INativeAd _nativeAd;

        /// <summary>
        /// 拉取原生模板广告
        /// </summary>
        public void LoadAd()
        {
            _InternalLoadAd();
        }
    
        /// <summary>
        /// 广告渲染成功时，渲染广告视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnAdRenderSuccessEvent(object sender, LGNativeAdRenderSuccessArgs args)
        {
            // x is 0 and y is safeArea.yMax minus the rendered height; for example, yMax 2340 and
            // Height 300 give y 2040.
            ShowAd(0, Screen.safeArea.yMax - args.Height);
        }

        /// <summary>
        /// 展示原生模板广告
        /// </summary>
        /// <param name="x">广告视图左上角在Unity画布的x坐标</param>
        /// <param name="y">广告视图左上角在Unity画布的y坐标</param>
        public void ShowAd(float x, float y)
        {
            // Before any ad has been delivered, ShowAd and Remove do nothing.
            if (_nativeAd != null)
            {
                _nativeAd.ShowNativeAd(x, y);
            }
        }
        
        /// <summary>
        /// 移除原生模板广告
        /// </summary>
        public void Remove()
        {
            if (_nativeAd != null)
            {
                _nativeAd.Remove();
            }
        }
        

        // 广告渲染错误回调
        private void OnAdRenderFailEvent(object sender, LGAdError lgAdError)
        {
            
        }

        // 广告关闭回调
        private void OnAdCloseEvent(object sender, EventArgs eventArgs)
        {
        }

        // 加载错误回调
        private void OnLoadErrorEvent(object sender, LGAdError lgAdError)
        {
        }

        // 广告显示完全回调
        private void OnAdShowEvent(object sender, EventArgs eventArgs)
        {
        }

        // 广告点击回调
        private void OnAdClickEvent(object sender, EventArgs eventArgs)
        {
        }

        // 视频播放开始回调
        private void OnAdVideoStartEvent(object sender, EventArgs eventArgs)
        {
        }

        // 视频播放暂停回调
        private void OnAdVideoPauseEvent(object sender, EventArgs eventArgs)
        {
        }

        // 视频播放恢复回调
        private void OnAdVideoResumeEvent(object sender, EventArgs eventArgs)
        {
        }

        // 视频播放完成回调
        private void OnAdVideoCompletedEvent(object sender, EventArgs eventArgs)
        {
        }

        // 视频错误回调
        private void OnAdVideoErrorEvent(object sender, LGAdError lgAdError)
        {
        }

        private void _InternalLoadAd()
        {
            // Fresh parameters are built on every call, so changes made in the inspector take
            // effect at the next load.
            LGNativeAdRequestParams nativeAdRequestParams = new LGNativeAdRequestParams();
            nativeAdRequestParams.ios_AdId = iOSAdId;
            nativeAdRequestParams.android_AdId = androidAdId;
            nativeAdRequestParams.videoPlayOrientation = (int)orientation;
            nativeAdRequestParams.isPopDownLoadWindow = isPopDownLoadWindow;
            // Only one ad is requested, but OnAdLoadedEvent still handles a longer list.
            nativeAdRequestParams.AdCount = 1;
            nativeAdRequestParams.Muted = muted;
            nativeAdRequestParams.AdSize = adSize;
            // The result arrives later through OnLoaded or OnLoadError, not as a return value.
            GetCurrentAd().LoadNativeAd(nativeAdRequestParams);
        }

        private void OnDestroy()
        {
            // The loader is null if LoadAd was never called.
            if (_nativeAdLoader != null)
            {
                _nativeAdLoader.OnLoaded -= OnAdLoadedEvent;
                _nativeAdLoader.OnLoadError -= OnLoadErrorEvent;
            }
            
            if (_nativeAd != null)
            {
                _nativeAd.OnClick -= OnAdClickEvent;
                _nativeAd.OnClose -= OnAdCloseEvent;
                _nativeAd.OnShow -= OnAdShowEvent;
                _nativeAd.OnRenderFail -= OnAdRenderFailEvent;
                _nativeAd.OnRenderSuccess -= OnAdRenderSuccessEvent;
                _nativeAd.OnVideoStart -= OnAdVideoStartEvent;
                _nativeAd.OnVideoPause -= OnAdVideoPauseEvent;
                _nativeAd.OnVideoResume -= OnAdVideoResumeEvent;
                _nativeAd.OnVideoCompleted -= OnAdVideoCompletedEvent;
                _nativeAd.OnVideoError -= OnAdVideoErrorEvent;
                ((IDisposable)_nativeAd).Dispose();
                _nativeAd = null;
            }
        }

        private void OnAdLoadedEvent(object sender, List<INativeAd> nativeAds)
        {
            // Index 0 is kept and all later entries are disposed; the list must hold at least one
            // ad, because nativeAds[0] is read below.
            for (int i = 0; i < nativeAds.Count; i++)
            {
                if (i != 0)
                {
                    ((IDisposable)nativeAds[i]).Dispose();
                }
            }

            // The old ad is detached before disposal, so late events from it no longer reach this
            // component's handlers.
            if (_nativeAd != null)
            {
                _nativeAd.OnClick -= OnAdClickEvent;
                _nativeAd.OnClose -= OnAdCloseEvent;
                _nativeAd.OnShow -= OnAdShowEvent;
                _nativeAd.OnRenderFail -= OnAdRenderFailEvent;
                _nativeAd.OnRenderSuccess -= OnAdRenderSuccessEvent;
                _nativeAd.OnVideoStart -= OnAdVideoStartEvent;
                _nativeAd.OnVideoPause -= OnAdVideoPauseEvent;
                _nativeAd.OnVideoResume -= OnAdVideoResumeEvent;
                _nativeAd.OnVideoCompleted -= OnAdVideoCompletedEvent;
                _nativeAd.OnVideoError -= OnAdVideoErrorEvent;
                ((IDisposable)_nativeAd).Dispose();
            }

            _nativeAd = nativeAds[0];
            
            // Handlers are attached before Render, so the render-success event reaches
            // OnAdRenderSuccessEvent, which shows the ad.
            RegisterAdInteractionCallback(_nativeAd);

            RenderAd();
        }

        private void RenderAd()
        {
            if (_nativeAd != null)
            {
                _nativeAd.Render();
            }
        }

        private INativeAdLoader GetCurrentAd()
        {
            if (_nativeAdLoader == null)
            {
                // Created lazily on first use, so a component that never loads creates no loader.
                _nativeAdLoader = LGSDKAd.MediationAdService.CreateNativeLoader();
                RegisterAdLoadCallback(_nativeAdLoader);
            }

            return _nativeAdLoader;
        }
    
        private void RegisterAdLoadCallback(INativeAdLoader nativeAdLoader)
        {
            nativeAdLoader.OnLoaded += OnAdLoadedEvent;
            nativeAdLoader.OnLoadError += OnLoadErrorEvent;
        }
    
        /// <summary>
        /// These ten subscriptions mirror the unsubscriptions in OnAdLoadedEvent and OnDestroy; the
        /// three lists must stay in step.
        /// </summary>
        private void RegisterAdInteractionCallback(INativeAd nativeAd)
        {
            nativeAd.OnClick += OnAdClickEvent;
            nativeAd.OnClose += OnAdCloseEvent;
            nativeAd.OnShow += OnAdShowEvent;
            nativeAd.OnRenderFail += OnAdRenderFailEvent;
            nativeAd.OnRenderSuccess += OnAdRenderSuccessEvent;
            nativeAd.OnVideoStart += OnAdVideoStartEvent;
            nativeAd.OnVideoPause += OnAdVideoPauseEvent;
            nativeAd.OnVideoResume += OnAdVideoResumeEvent;
            nativeAd.OnVideoCompleted += OnAdVideoCompletedEvent;
            nativeAd.OnVideoError += OnAdVideoErrorEvent;
        }
    }
}

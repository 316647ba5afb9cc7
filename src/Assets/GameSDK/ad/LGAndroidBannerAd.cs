/*
 * Wraps an Android banner ad object behind the abstract banner API. LoadBannerAd sends a request
 * on the Android UI thread together with a load-listener proxy. Java results from both proxies are
 * reposted through UnityDispatcher with the AD tag. A successful load destroys any banner already
 * held, keeps the new Java object and raises OnBannerAdLoaded. ShowBannerAd and RemoveBannerAd
 * need that object and only log when it is missing. Disposal destroys the Java banner and drops
 * both proxies.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAndroidBannerAd : LGAbsBannerAd
    {
        /// <summary>
        /// Prefix for the error log lines below.
        /// </summary>
        private const string TagBanner = "LG_AD_Banner";

        /// <summary>
        /// Set only by a successful load and cleared only by disposal; ShowBannerAd and
        /// RemoveBannerAd check it for null.
        /// </summary>
        private AndroidJavaObject _androidBannerAd;
        // ReSharper disable once NotAccessedField.Local
        private BannerAdLoadCallback _bannerAdLoadProxy;
        // ReSharper disable once NotAccessedField.Local
        private BannerAdInteractionCallback _bannerInteractionProxy;

        public override void LoadBannerAd(LGBannerAdRequestParams bannerAdRequestParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // The proxy is kept in a field until disposal, so the instance passed to Java
                // stays referenced from C#.
                _bannerAdLoadProxy = new BannerAdLoadCallback
                {
                    OnError = OnLoadError,
                    OnBannerAdLoad = (androidJavaObject =>
                    {
                        // A second load replaces the banner: the old Java object is destroyed
                        // before the reference is overwritten, so at most one banner is held.
                        _androidBannerAd?.Call("destroy");
                        _androidBannerAd = androidJavaObject;
                        // Raised only after the field is set, so a handler can call ShowBannerAd
                        // straight away.
                        OnBannerAdLoaded?.Invoke();
                    })
                };

                // The request parameters are converted to a Java object by the helper and sent
                // with the current activity and the listener.
                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadBannerAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediaionBannerAdDTO(bannerAdRequestParams),
                    _bannerAdLoadProxy);
            });
        }

        public override void ShowBannerAd(int x, int y)
        {
            // The check runs on the calling thread before anything is posted, so a load that is
            // still in flight is not waited for.
            if (_androidBannerAd == null)
            {
                Log.E(TagBanner + "ShowBannerAd -- androidBannerAd is null... ");
                return;
            }
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // A new interaction proxy is built on every show and replaces the one previously
                // set on the Java banner.
                _bannerInteractionProxy = new BannerAdInteractionCallback();
                _bannerInteractionProxy.OnAdOpened = OnAdOpened_Interaction;
                _bannerInteractionProxy.OnAdClicked = OnAdClicked_Interaction;
                _bannerInteractionProxy.OnAdShow = OnAdShow_Interaction;
                _bannerInteractionProxy.OnAdShowFail = OnAdShowFail_Interaction;
                _bannerInteractionProxy.OnAdClosed = () =>
                {
                    // The close event is adapted to OnAdDidClosed, which takes an argument; null
                    // is passed.
                    OnAdDidClosed?.Invoke(null);
                };
                _androidBannerAd.Call("setInteractionCallback", _bannerInteractionProxy);
                _androidBannerAd.Call("show",
                    LGAndroidCoreObjectFactory.GetActivity(), x, y);
            });
        }

        public override void RemoveBannerAd()
        {
            if (_androidBannerAd == null)
            {
                Log.E(TagBanner + "RemoveBannerAd -- androidBannerAd is null... ");
                return;
            }
            
            // This calls remove, not destroy, and the field is kept, so a later ShowBannerAd can
            // show the same banner again.
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() => { _androidBannerAd.Call("remove"); }); 
        }

        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
            if (_androidBannerAd == null)
            {
                return;
            }

            // Unlike load, show and remove, destroy is called on the current thread rather than
            // posted to the Android UI thread.
            _androidBannerAd.Call("destroy");
            _androidBannerAd = null;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            _bannerAdLoadProxy = null;
            _bannerInteractionProxy = null;
        }
        
        #region Java API Callback

        /// <summary>
        /// Java invokes these lowercase methods by name through the interface named in the
        /// constructor. Each hands its work to UnityDispatcher instead of running the public Action
        /// on the calling thread.
        /// </summary>
        private class BannerAdInteractionCallback : AndroidJavaProxy
        {
            public Action OnAdOpened;
            public Action OnAdClosed;
            public Action OnAdClicked;
            public Action OnAdShow;
            public Action<int, string> OnAdShowFail;

            public BannerAdInteractionCallback() : base(
                "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdBannerAd$InteractionCallback")
            {
            }

            private void PostTask(Action action)
            {
                // The lambdas passed in read the Action fields when the posted task runs, not when
                // Java makes the call.
                UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
            }

            public void onAdOpened()
            {
                PostTask(() => { OnAdOpened?.Invoke(); });
            }

            public void onAdClosed()
            {
                PostTask(() => { OnAdClosed?.Invoke(); });
            }

            public void onAdClicked()
            {
                PostTask(() => { OnAdClicked?.Invoke(); });
            }

            public void onAdShow()
            {
                PostTask(() => { OnAdShow?.Invoke(); });
            }

            public void onAdShowFail(int code, string message)
            {
                PostTask(() => { OnAdShowFail?.Invoke(code, message); });
            }

            /// <summary>
            /// Required by the Java interface, but the event is not forwarded.
            /// </summary>
            public void onAdLeftApplication()
            {
            }
        }

        /// <summary>
        /// Listener for the load request; onError and onBannerAdLoad are reposted in the same way
        /// as the interaction callbacks.
        /// </summary>
        private class BannerAdLoadCallback : AndroidJavaProxy
        {
            public Action<int, string> OnError;
            public Action<AndroidJavaObject> OnBannerAdLoad;

            public BannerAdLoadCallback() : base(
                "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationBannerAdListener")
            {
            }

            public void onError(int code, string message)
            {
                PostTask(() => { OnError?.Invoke(code, message); });
            }

            public void onBannerAdLoad(AndroidJavaObject ad)
            {
                PostTask(() => { OnBannerAdLoad?.Invoke(ad); });
            }

            private void PostTask(Action action)
            {
                UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
            }
        }

        #endregion
    }
}

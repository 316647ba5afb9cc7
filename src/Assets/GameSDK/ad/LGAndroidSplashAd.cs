/*
 * Android splash ad built on LGAbsSplashAd. A load runs on the Android UI thread through the
 * mediation service, and the Java ad is stored when the load callback is dispatched. Unlike the
 * other full-screen ads, the load proxy handles timeout instead of caching, and the class has no
 * IsReady. Show installs an interaction proxy and always uses the activity-only show overload.
 * Disposal destroys the Java ad, then drops the proxy references.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAndroidSplashAd : LGAbsSplashAd
    {
        private const string TagSplash = "LG_AD_Splash";

        private AndroidJavaObject _androidSplashAd;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdLoadCallback _splashAdLoadProxy;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdInteractionCallback _splashInteractionProxy;

        public override void LoadSplashAd(LGSplashAdRequestParams requestParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // Only error, load and timeout are wired here; an onAdCached call from Java is
                // posted but finds no delegate.
                _splashAdLoadProxy = new LGAndroidAdLoadCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationSplashAdListener")
                {
                    OnError = OnLoadError,
                    OnAdLoad = (androidJavaObject =>
                    {
                        // Stored on the dispatcher before OnSplashAdLoaded fires, so ShowSplashAd
                        // can be called from that handler.
                        _androidSplashAd = androidJavaObject;
                        OnSplashAdLoaded?.Invoke();
                    }),
                    OnTimeout = AndroidOnTimeout
                };

                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadSplashAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediationSplashAdDTO(requestParams),
                    _splashAdLoadProxy);
            });
        }

        public override void ShowSplashAd()
        {
            // A show requested before the load callback has been dispatched is logged and ignored.
            if (_androidSplashAd == null)
            {
                Log.E(TagSplash + "ShowSplashAd -- androidSplashAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // Java's show event maps to OnWillVisible_Interaction and skip maps to
                // Android_OnSkipClick_Interaction. Video complete, video error and reward verify
                // are not wired for splash.
                _splashInteractionProxy = new LGAndroidAdInteractionCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdSplashAd$InteractionCallback")
                {
                    OnAdShow = OnWillVisible_Interaction,
                    OnAdShowFail = OnAdShowFail_Interaction,
                    OnAdClicked = OnDidClick_Interaction,
                    OnAdClosed = OnDidClose_Interaction,
                    OnAdSkip = Android_OnSkipClick_Interaction
                };
                _androidSplashAd.Call("setInteractionCallback", _splashInteractionProxy);
                // Null parameters select the activity-only show overload, since splash takes no
                // scene parameters.
                LGAndroidAdObjectFactory.ShowAd(_androidSplashAd, null);
            });
        }

        /// <summary>
        /// The Java ad is destroyed at most once, because the field is nulled afterwards.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
            if (_androidSplashAd == null)
            {
                return;
            }

            _androidSplashAd.Call("destroy");
            _androidSplashAd = null;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            _splashAdLoadProxy = null;
            _splashInteractionProxy = null;
        }
    }
}

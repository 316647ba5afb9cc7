/*
 * Android side of the obsolete full-screen video ad. Loading runs on the Android UI thread through
 * the mediation service, and the Java ad object is stored only when the load callback is
 * dispatched. Show and IsReady depend on that stored object: until OnAdLoad has run, Show logs and
 * returns. Each show installs a fresh interaction proxy that maps Java events onto the base
 * class's handlers. Disposal destroys the Java ad, then drops the proxy references.
 */
using UnityEngine;

namespace FenvaDex.Union
{
#pragma warning disable CS0618 // Type or member is obsolete
    public sealed class LGAndroidFullScreenVideoAd : LGAbsFullScreenVideoAd
    {
        /// <summary>
        /// The tag is joined directly to each log message with no separator.
        /// </summary>
        private const string TagFullScreen = "LG_AD_FullScreen";

        private AndroidJavaObject _androidFullScreenVideoAd;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdLoadCallback _fullScreenVideoAdLoadProxy;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdInteractionCallback _fullScreenVideoInteractionProxy;

        public override void LoadFullScreenAd(LGFullScreenVideoAdRequestParams fullScreenVideoAdRequestParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // The proxy is kept in a field so the managed object stays referenced while Java
                // may still call it. Each new load replaces the previous proxy.
                _fullScreenVideoAdLoadProxy = new LGAndroidAdLoadCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationFullScreenVideoAdListener")
                {
                    OnError = OnLoadError,
                    OnAdLoad = (androidJavaObject =>
                    {
                        // This runs on the dispatcher, so the ad becomes usable from C# only after
                        // the dispatcher drains the task, not at the moment Java reports the load.
                        _androidFullScreenVideoAd = androidJavaObject;
                        OnFullScreenVideoAdLoaded?.Invoke();
                    }),
                    OnAdCached = OnFullScreenVideoAdCached
                };

                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadFullScreenVideoAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediationFullScreenVideoAdDTO(fullScreenVideoAdRequestParams),
                    _fullScreenVideoAdLoadProxy);
            });
        }
#pragma warning restore CS0618 // Type or member is obsolete

        public override void ShowFullScreenAd()
        {
            ShowFullScreenAd(null);
        }

        public override void ShowFullScreenAd(LGShowAdParams adShowParam)
        {
            // The null check runs on the calling thread before anything is posted. A Show issued
            // before the load callback has been dispatched is logged and dropped.
            if (_androidFullScreenVideoAd == null)
            {
                Log.E(TagFullScreen + "ShowFullScreenAd -- androidFullScreenVideoAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // The interaction callback is registered before show is called so that events
                // raised while showing reach the proxy.
                _fullScreenVideoInteractionProxy = new LGAndroidAdInteractionCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdFullScreenVideoAd$InteractionCallback")
                {
                    OnAdShow = OnAdShow_Interaction,
                    OnAdShowFail = OnAdShowFail_Interaction,
                    OnAdClicked = OnVideoAdClick_Interaction,
                    OnAdClosed = OnAdClose_Interaction,
                    OnVideoComplete = OnVideoComplete_Interaction,
                    OnVideoError = (code, message) => { OnVideoError_Interaction?.Invoke(); },
                    OnAdSkip = OnSkippedVideo_Interaction
                };
                _androidFullScreenVideoAd.Call("setInteractionCallback", _fullScreenVideoInteractionProxy);
                LGAndroidAdObjectFactory.ShowAd(_androidFullScreenVideoAd, adShowParam);
            });
        }

        public override bool IsReady()
        {
            // The null check short-circuits, so Java isReady is asked only once an ad has been
            // loaded.
            return _androidFullScreenVideoAd != null && _androidFullScreenVideoAd.Call<bool>("isReady");
        }

        /// <summary>
        /// Calls base first, then destroys the Java ad once. The field is then set to null, so a
        /// second dispose returns early.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
            if (_androidFullScreenVideoAd == null)
            {
                return;
            }

            _androidFullScreenVideoAd.Call("destroy");
            _androidFullScreenVideoAd = null;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            _fullScreenVideoAdLoadProxy = null;
            _fullScreenVideoInteractionProxy = null;
        }
    }
#pragma warning restore CS0618 // Type or member is obsolete
}

/*
 * Android interstitial (full) ad that exposes C# events instead of inheriting base handlers. A
 * load runs on the Android UI thread through the mediation service, and the returned Java ad is
 * stored when the load callback is dispatched. Show requires that stored ad and installs a fresh
 * interaction proxy before asking Java to show. Java error codes and messages are turned into
 * LGAdError values by ToAdError. The class has no dispose path for the Java ad.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAndroidInterstitialAd : IInterstitialAd
    {
        private const string TagInterstitial = "LG_AD_Interstitial";

        /// <summary>
        /// The events fire on the dispatcher, after the proxy posts them, not inside the Java call.
        /// </summary>
        public event Action OnLoad;
        public event Action<LGAdError> OnLoadFail;
        public event Action OnCached;
        public event Action OnShow;
        public event Action<LGAdError> OnShowFail;
        public event Action OnClick;
        public event Action OnClosed;
        public event Action OnVideoComplete;
        public event Action OnSkippedVideo;
        public event Action<LGAdError> OnVideoError;

        private AndroidJavaObject _androidInterstitialAd;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdLoadCallback _interstitialAdLoadProxy;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdInteractionCallback _interstitialInteractionProxy;

        public void LoadInterstitialFullAd(LGInterstitialAdParams interstitialAdParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // The proxy is kept in a field so the managed object stays referenced while Java
                // may call it. A second load replaces it.
                _interstitialAdLoadProxy = new LGAndroidAdLoadCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationInterstitialFullAdListener")
                {
                    OnError = (code, message) => { OnLoadFail?.Invoke(ToAdError(code, message)); },
                    OnAdLoad = (androidJavaObject =>
                    {
                        // A later successful load overwrites the stored ad, so Show and IsReady
                        // always use the most recent one.
                        _androidInterstitialAd = androidJavaObject;
                        OnLoad?.Invoke();
                    }),
                    OnAdCached = () => { OnCached?.Invoke(); }
                };

                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadInterstitialFullAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediationInterstitialFullAdDTO(interstitialAdParams),
                    _interstitialAdLoadProxy);
            });
        }

        public void ShowInterstitialFullAd()
        {
            ShowInterstitialFullAd(null);
        }

        public void ShowInterstitialFullAd(LGShowAdParams showAdParams)
        {
            // The check runs before posting to the UI thread. A show requested before OnLoad has
            // been dispatched is logged and ignored.
            if (_androidInterstitialAd == null)
            {
                Log.E(TagInterstitial + "ShowInterstitialFullAd -- androidInterstitialAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // Unlike the load callbacks, the error callbacks here keep their code and message
                // by wrapping them in LGAdError.
                _interstitialInteractionProxy = new LGAndroidAdInteractionCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdInterstitialFullAd$InteractionCallback")
                {
                    OnAdShow = () => { OnShow?.Invoke(); },
                    OnAdShowFail = (code, message) => { OnShowFail?.Invoke(ToAdError(code, message)); },
                    OnAdClicked = () => { OnClick?.Invoke(); },
                    OnAdClosed = () => { OnClosed?.Invoke(); },
                    OnVideoComplete = () => { OnVideoComplete?.Invoke(); },
                    OnVideoError = (code, message) => { OnVideoError?.Invoke(ToAdError(code, message)); },
                    OnAdSkip = () => { OnSkippedVideo?.Invoke(); }
                };
                // The callback is set before show so that show events are routed to this proxy.
                _androidInterstitialAd.Call("setInteractionCallback", _interstitialInteractionProxy);
                LGAndroidAdObjectFactory.ShowAd(_androidInterstitialAd, showAdParams);
            });
        }

        public bool IsReady()
        {
            // Java isReady is consulted only after a load has stored an ad.
            return _androidInterstitialAd != null && _androidInterstitialAd.Call<bool>("isReady");
        }

        /// <summary>
        /// For example, (-1, "no fill") becomes an LGAdError with Code -1 and Message "no fill".
        /// </summary>
        private static LGAdError ToAdError(int code, string message)
        {
            return new LGAdError { Code = code, Message = message };
        }
    }
}

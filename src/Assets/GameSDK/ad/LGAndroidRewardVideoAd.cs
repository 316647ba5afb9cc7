using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android reward video ad built on LGAbsRewardVideoAd. A load runs on the Android UI thread
    /// through the mediation service, the Java ad is stored when the load callback is dispatched,
    /// and Show requires that stored ad. Each show installs a fresh interaction proxy whose
    /// reward-verify callback passes the verified flag, amount and name to the base class. Disposal
    /// destroys the Java ad once, then drops both proxy references.
    /// </summary>
    public sealed class LGAndroidRewardVideoAd : LGAbsRewardVideoAd
    {
        private const string TagReward = "LG_AD_Reward";

        private AndroidJavaObject _androidRewardVideoAd;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdLoadCallback _rewardVideoAdLoadProxy;
        // ReSharper disable once NotAccessedField.Local
        private LGAndroidAdInteractionCallback _rewardVideoInteractionProxy;

        public override void LoadRewardAd(LGRewardVideoAdRequestParams rewardVideoAdRequestParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // The proxy field keeps the managed callback referenced while Java may call it.
                // Each load replaces it.
                _rewardVideoAdLoadProxy = new LGAndroidAdLoadCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationRewardVideoAdListener")
                {
                    OnError = OnLoadError,
                    OnAdLoad = (androidJavaObject =>
                    {
                        // The loaded ad is stored on the dispatcher before OnRewardAdLoaded fires,
                        // so IsReady can be queried from that handler.
                        _androidRewardVideoAd = androidJavaObject;
                        OnRewardAdLoaded?.Invoke();
                    }),
                    OnAdCached = OnRewardAdCached
                };

                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadRewardVideoAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediationRewardVideoAdDTO(rewardVideoAdRequestParams),
                    _rewardVideoAdLoadProxy);
            });
        }

        public override void ShowRewardAd()
        {
            ShowRewardAd(null);
        }

        public override void ShowRewardAd(LGShowAdParams adShowParams)
        {
            // A show requested before the load callback has been dispatched is logged and dropped
            // here, before anything is posted.
            if (_androidRewardVideoAd == null)
            {
                Log.E(TagReward + "ShowRewardAd -- androidRewardVideoAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // Registered before show so that show, close and reward events reach this proxy.
                // Java's skip is routed to OnAdVideoDidSkip.
                _rewardVideoInteractionProxy = new LGAndroidAdInteractionCallback(
                    "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdRewardVideoAd$InteractionCallback")
                {
                    OnAdShow = OnAdShow_Interaction,
                    OnAdShowFail = OnAdShowFail_Interaction,
                    OnAdClicked = OnAdClick_Interaction,
                    OnAdClosed = OnAdClose_Interaction,
                    OnVideoComplete = OnVideoComplete_Interaction,
                    OnVideoError = (code, message) => { OnVideoError_Interaction?.Invoke(); },
                    OnAdSkip = OnAdVideoDidSkip,
                    OnRewardVerify = OnRewardAdVerify_Interaction
                };
                _androidRewardVideoAd.Call("setInteractionCallback", _rewardVideoInteractionProxy);
                LGAndroidAdObjectFactory.ShowAd(_androidRewardVideoAd, adShowParams);
            });
        }

        public override bool IsReady()
        {
            // Java isReady is asked only after an ad has been stored.
            return _androidRewardVideoAd != null && _androidRewardVideoAd.Call<bool>("isReady");
        }

        /// <summary>
        /// Calls base first, then destroys the Java ad. Nulling the field makes repeated disposal
        /// return early.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
            if (_androidRewardVideoAd == null)
            {
                return;
            }

            _androidRewardVideoAd.Call("destroy");
            _androidRewardVideoAd = null;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            _rewardVideoAdLoadProxy = null;
            _rewardVideoInteractionProxy = null;
        }
    }
}

// Stand-in for the SDK's Java mediation ad service (com.ss.union.game.sdk.ad.ad_mediation): no ad network behind it.
// A load answers loaded (and cached, for the video types) with an ad object, or a load error where the request breaks a
// rule of the C# params; a full-screen ad's show answers show, the video's completion and the reward where the type has
// them, then close; a banner or native ad stays until it is removed. Click and skip come only from the stand-in-only
// calls click() and skip(), which stand for the player's taps on a shown ad.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using android;
using android.app;
using com.ss.union.game.sdk.ad.ad_mediation.dto;
using com.ss.union.game.sdk.ad.ad_mediation.type;
using java.util;
using UnityEngine;

namespace com.ss.union.game.sdk.ad.ad_mediation.dto
{
    /// <summary>The request object that the C# side fills; its fields are what the ad network is asked for.</summary>
    public class LGMediationAdBaseDTO
    {
        public string codeID;
        public int imageWidth;
        public int imageHeight;
        public int videoPlayOrientation;

        /// <summary>The rule the request breaks, or null: the orientation is vertical (1) or horizontal (2).</summary>
        internal virtual string Error()
        {
            return videoPlayOrientation == 1 || videoPlayOrientation == 2 ? null : "videoPlayOrientation must be 1 or 2";
        }

        public override string ToString()
        {
            return GetType().Name + JsonSerializer.Serialize(this, GetType(), new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public class LGMediationAdBannerAdDTO : LGMediationAdBaseDTO
    {
        public bool allowShowCloseBtn;
    }

    public class LGMediationAdRewardVideoAdDTO : LGMediationAdBaseDTO
    {
        public string userID;
        public string rewardName;
        public int rewardAmount;
        public string mediaExtraKey;
        public string mediaExtra;
    }

    public class LGMediationAdFullScreenVideoAdDTO : LGMediationAdBaseDTO
    {
        public string userID;
    }

    public class LGMediationAdInterstitialFullAdDTO : LGMediationAdBaseDTO
    {
        public string userID;
    }

    public class LGMediationAdSplashAdDTO : LGMediationAdBaseDTO
    {
        public string defaultCodeID;
        public int timeOut;
        public int splashButtonType;
        public bool preLoad;
    }

    public class LGMediationAdNativeAdDTO : LGMediationAdBaseDTO
    {
        public int adCount;
        public bool muted;

        /// <summary>1 to 5 ads; width to height at most 10:1 and at least 1:10, unless the height is left to the ad (0).</summary>
        internal override string Error()
        {
            if (adCount < 1 || adCount > 5)
            {
                return "adCount must be 1 to 5";
            }

            if (imageHeight != 0 && (imageWidth > 10 * imageHeight || imageHeight > 10 * imageWidth))
            {
                return "the width to height ratio must be within 10:1 and 1:10";
            }

            return base.Error();
        }
    }
}

namespace com.ss.union.game.sdk.ad.ad_mediation
{
    public class LGMediationAdService
    {
        public const int RequestError = 40000;

        /// <summary>Personalized ads are on until the player turns them off.</summary>
        public bool personalAdsOn = true;
        public bool locationPermission;

        /// <summary>The user value group that the ad platform keeps for this user, as JSON.</summary>
        public string userValueGroup = "{}";

        /// <summary>Every ad handed back, in order.</summary>
        public readonly List<LGMediationAd> ads = new List<LGMediationAd>();

        public void configPersonalAdsSwitchIsOn(bool isOn)
        {
            personalAdsOn = isOn;
        }

        public string personalizedAdsStatus()
        {
            return personalAdsOn ? "1" : "0";
        }

        public bool getLocationPermissionSwitch()
        {
            return locationPermission;
        }

        public void setLocationPermissionSwitch(bool isOn)
        {
            locationPermission = isOn;
        }

        public string getUserValueGroup()
        {
            return userValueGroup;
        }

        public void loadBannerAd(Activity activity, LGMediationAdBannerAdDTO request, AndroidJavaProxy listener)
        {
            Load(request, listener, "onBannerAdLoad", 1);
        }

        public void loadRewardVideoAd(Activity activity, LGMediationAdRewardVideoAdDTO request, AndroidJavaProxy listener)
        {
            Load(request, listener, "onAdLoad", 1);
        }

        public void loadFullScreenVideoAd(Activity activity, LGMediationAdFullScreenVideoAdDTO request,
            AndroidJavaProxy listener)
        {
            Load(request, listener, "onAdLoad", 1);
        }

        public void loadInterstitialFullAd(Activity activity, LGMediationAdInterstitialFullAdDTO request,
            AndroidJavaProxy listener)
        {
            Load(request, listener, "onAdLoad", 1);
        }

        public void loadSplashAd(Activity activity, LGMediationAdSplashAdDTO request, AndroidJavaProxy listener)
        {
            Load(request, listener, "onAdLoad", 1);
        }

        public void loadNativeAd(Activity activity, LGMediationAdNativeAdDTO request, AndroidJavaProxy listener)
        {
            Load(request, listener, "onNativeAdLoad", request.adCount);
        }

        private void Load(LGMediationAdBaseDTO request, AndroidJavaProxy listener, string onLoad, int count)
        {
            var error = request.Error();
            if (error != null)
            {
                listener.Fire("onError", RequestError, error);
                return;
            }

            var loaded = Enumerable.Range(0, count).Select(i => new LGMediationAd(request)).ToList();
            ads.AddRange(loaded);
            listener.Fire(onLoad, request is LGMediationAdNativeAdDTO ? new ArrayList(loaded) : loaded[0]);
            if (loaded[0].IsVideo)
            {
                listener.Fire("onAdCached");
            }
        }
    }
}

namespace com.ss.union.game.sdk.ad.ad_mediation.type
{
    /// <summary>An ad handed back by a load: banner, reward video, full-screen video, interstitial, splash or native.</summary>
    public class LGMediationAd
    {
        public const int ShowError = 40002;

        public readonly LGMediationAdBaseDTO request;
        public bool shown;
        public bool removed;
        public bool destroyed;

        /// <summary>Where it was shown: the scene type and custom scene, or the position of a banner or native ad.</summary>
        public string ritScenes;
        public string customScene;
        public float x;
        public float y;

        private AndroidJavaProxy _callback;

        public LGMediationAd(LGMediationAdBaseDTO request)
        {
            this.request = request;
        }

        internal bool IsVideo => request is LGMediationAdRewardVideoAdDTO || request is LGMediationAdFullScreenVideoAdDTO ||
                                 request is LGMediationAdInterstitialFullAdDTO;

        public void setInteractionCallback(AndroidJavaProxy callback)
        {
            _callback = callback;
        }

        /// <summary>Loaded, and neither shown nor destroyed yet.</summary>
        public bool isReady()
        {
            return !shown && !destroyed;
        }

        public void show(Activity activity)
        {
            show(activity, null, null);
        }

        public void show(Activity activity, string ritScenes, string customScene)
        {
            if (!isReady())
            {
                _callback.Fire("onAdShowFail", ShowError, "the ad was shown or destroyed already");
                return;
            }

            shown = true;
            this.ritScenes = ritScenes;
            this.customScene = customScene;
            _callback.Fire("onAdShow");
            if (IsVideo)
            {
                _callback.Fire("onVideoComplete");
            }

            if (request is LGMediationAdRewardVideoAdDTO reward)
            {
                _callback.Fire("onRewardVerify", true, (float)reward.rewardAmount, reward.rewardName);
            }

            _callback.Fire("onAdClosed");
        }

        /// <summary>A banner, placed with its top left corner at (x, y).</summary>
        public void show(Activity activity, int x, int y)
        {
            Place(x, y);
        }

        /// <summary>A native ad, placed with its top left corner at (x, y); its video plays through.</summary>
        public void show(Activity activity, float x, float y)
        {
            Place(x, y);
            _callback.Fire("onVideoStart");
            _callback.Fire("onVideoComplete");
        }

        /// <summary>A native ad takes the width asked for, and the height asked for or, for 0, a 16:9 height.</summary>
        public void render()
        {
            var height = request.imageHeight == 0 ? request.imageWidth * 9 / 16 : request.imageHeight;
            _callback.Fire("onRenderSuccess", (float)request.imageWidth, (float)height);
        }

        public void remove()
        {
            removed = true;
            _callback.Fire("onAdClosed");
        }

        public void destroy()
        {
            destroyed = true;
        }

        /// <summary>Stand-in only: the player taps the shown ad; a banner opens its landing page.</summary>
        public void click()
        {
            _callback.Fire("onAdClicked");
            if (request is LGMediationAdBannerAdDTO)
            {
                _callback.Fire("onAdOpened");
            }
        }

        /// <summary>Stand-in only: the player taps the shown ad's skip button.</summary>
        public void skip()
        {
            _callback.Fire("onAdSkip");
        }

        public override string ToString()
        {
            return nameof(LGMediationAd);
        }

        private void Place(float x, float y)
        {
            shown = true;
            removed = false;
            this.x = x;
            this.y = y;
            _callback.Fire("onAdShow");
        }
    }
}

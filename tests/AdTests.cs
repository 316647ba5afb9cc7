/*
 * Tests the C# ad layer against the Java mediation ad service, checking both sides of each
 * exchange: the LGMediationAd objects the service recorded (request fields, shown, removed and
 * destroyed flags, scene and position) and the C# callbacks or events fired, in order. Each test
 * creates an ad or a component, loads it, calls Frames() before reading the outcome, then shows,
 * removes or destroys it. Taps come from click() and skip() on the Java ad itself, because nothing
 * else raises click or skip callbacks. Callback names go into _events as they arrive, so one
 * Assert.Equal checks both which callbacks fired and their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.ss.union.game.sdk.ad.ad_mediation.dto;
using com.ss.union.game.sdk.ad.ad_mediation.type;
using FenvaDex.Union.CCADApi;
using LightGameSDK.Ad;
using UnityEngine;
using Xunit;
using JavaSdk = com.ss.union.game.sdk.core.LGSDKCore;
using Object = UnityEngine.Object;

namespace FenvaDex.Union.Tests
{
    public class AdTests : SdkTest
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test, so this list starts empty in every test.
        /// </summary>
        private readonly List<string> _events = new List<string>();

        /// <summary>
        /// Every ad the Java service handed back, in load order; tests index it by load, and one
        /// native load adds adCount entries at once.
        /// </summary>
        private static List<LGMediationAd> JavaAds => JavaSdk.mediationAdService.ads;

        /// <summary>
        /// Gives a callback that records its arrival under this name, so the order can be compared
        /// later.
        /// </summary>
        private Action Note(string name)
        {
            return () => _events.Add(name);
        }

        /// <summary>
        /// Sets the component's serialized fields from JSON over its defaults; the default "{}"
        /// leaves every default as it is.
        /// </summary>
        private static T AddScript<T>(string serializedFields = "{}") where T : MonoBehaviour, new()
        {
            var script = new GameObject(typeof(T).Name).AddComponent<T>();
            JsonUtility.FromJsonOverwrite(serializedFields, script);
            return script;
        }

        [Fact]
        public void RewardScriptLoadsShowsWithItsSceneAndReleasesTheAdWithItsGameObject()
        {
            // These fields should reach the Java request unchanged, and customRitScenes becomes
            // the custom scene when the ad is shown.
            var script = AddScript<LGStandardRewardAd>(
                "{\"rewardName\":\"gem\",\"rewardAmount\":3,\"mediaExtra\":\"m\",\"customRitScenes\":\"bossDrop\"}");
            Assert.False(script.IsReady());

            script.LoadAd();
            Frames();
            Assert.True(script.IsReady());
            // Single() also proves that one LoadAd call made exactly one Java load.
            var request = (LGMediationAdRewardVideoAdDTO)JavaAds.Single().request;
            Assert.Equal(("gem", 3, "m"), (request.rewardName, request.rewardAmount, request.mediaExtra));
            Assert.Equal(LGSDKCore.AppLogService.GetDid(), request.userID);
            // The Java side rejects any orientation other than 1 or 2, so the default must be one
            // of them; 1 is vertical.
            Assert.Equal(1, request.videoPlayOrientation);

            script.ShowAdWithSceneInfo();
            Frames();
            Assert.False(script.IsReady());
            // Showing with scene info sends the scene type CUSTOMIZE_SCENES together with the
            // script's custom scene.
            Assert.Equal(("CUSTOMIZE_SCENES", "bossDrop"), (JavaAds[0].ritScenes, JavaAds[0].customScene));

            // Destroying the GameObject must also release the Java ad.
            Object.Destroy(script.gameObject);
            Assert.True(JavaAds[0].destroyed);
        }

        [Fact]
        public void RewardVideoAnswersEveryCallbackWithTheRewardItAskedFor()
        {
            var ad = LGSDKAd.MediationAdService.CreateRewardVideoAd();
            ad.OnRewardAdLoaded = Note("loaded");
            ad.OnRewardAdCached = Note("cached");
            ad.OnAdShow_Interaction = Note("show");
            ad.OnVideoComplete_Interaction = Note("complete");
            ad.OnRewardAdVerify_Interaction = (verified, amount, name) => _events.Add($"reward {verified} {amount} {name}");
            ad.OnAdClose_Interaction = Note("close");
            ad.OnAdClick_Interaction = Note("click");
            ad.OnAdVideoDidSkip = Note("skip");
            ad.OnAdShowFail_Interaction = (code, message) => _events.Add("show fail");

            // Trace: the load fires onAdLoad, then onAdCached because a reward video counts as
            // video; show fires onAdShow, onVideoComplete, onRewardVerify(true, 50f, "coin") and
            // onAdClosed.
            ad.LoadRewardAd(new LGRewardVideoAdRequestParams { rewardName = "coin", rewardAmount = 50 });
            Frames();
            ad.ShowRewardAd();
            // click() and skip() fire only onAdClicked and onAdSkip, and they work after the ad
            // has closed.
            JavaAds[0].click();
            JavaAds[0].skip();
            // The ad is already shown, so isReady() is false and Java answers onAdShowFail with
            // ShowError instead of showing again.
            ad.ShowRewardAd();
            Frames();

            Assert.Equal(new[] { "loaded", "cached", "show", "complete", "reward True 50 coin", "close", "click", "skip", "show fail" },
                _events);
            // ShowRewardAd with no scene goes through show(activity), which stores a null scene.
            Assert.Null(JavaAds[0].ritScenes);
        }

        [Fact]
        public void InterstitialScriptAndServiceRaiseEveryEvent()
        {
            var script = AddScript<LGStandardInterstitialAd>();
            script.LoadAd("player-1");
            Frames();
            Assert.True(script.IsReady());
            script.ShowAdWithSenseInfo();
            // The second show is refused by isReady() before it can set the scene, so the scene
            // checked below still comes from the first show.
            script.ShowAd();
            Frames();
            Assert.Equal("player-1", ((LGMediationAdInterstitialFullAdDTO)JavaAds[0].request).userID);
            Assert.Equal("CUSTOMIZE_SCENES", JavaAds[0].ritScenes);
            Assert.False(script.IsReady());

            var ad = LGSDKAd.MediationAdService.CreateInterstitialAd();
            ad.OnLoad += Note("load");
            ad.OnCached += Note("cached");
            ad.OnShow += Note("show");
            ad.OnVideoComplete += Note("complete");
            ad.OnClosed += Note("closed");
            ad.OnClick += Note("click");
            ad.OnSkippedVideo += Note("skip");
            ad.OnShowFail += error => _events.Add("show fail " + error.Code);
            // This is the second load in the test, so its Java ad is JavaAds[1].
            ad.LoadInterstitialFullAd(new LGInterstitialAdParams());
            Frames();
            ad.ShowInterstitialFullAd(new LGShowAdParams { CustomRitScenes = "killMonster" });
            JavaAds[1].click();
            JavaAds[1].skip();
            ad.ShowInterstitialFullAd();
            Frames();

            // 40002 is LGMediationAd.ShowError, carried through to the C# error's Code.
            Assert.Equal(new[] { "load", "cached", "show", "complete", "closed", "click", "skip", "show fail 40002" }, _events);
            Assert.Equal("killMonster", JavaAds[1].customScene);
        }

        [Fact]
        public void FullScreenVideoShowsWithAndWithoutSceneParams()
        {
            var ad = LGSDKAd.MediationAdService.CreateFullScreenVideoAd();
            ad.OnFullScreenVideoAdLoaded = Note("loaded");
            ad.OnFullScreenVideoAdCached = Note("cached");
            ad.OnAdShow_Interaction = Note("show");
            ad.OnVideoComplete_Interaction = Note("complete");
            ad.OnAdClose_Interaction = Note("close");
            ad.OnVideoAdClick_Interaction = Note("click");
            ad.OnSkippedVideo_Interaction = Note("skip");
            // android_AdId is expected to reach Java as the request's codeID.
            var request = new LGFullScreenVideoAdRequestParams { userID = "u7", android_AdId = "fs-1" };

            ad.LoadFullScreenAd(request);
            Frames();
            Assert.True(ad.IsReady());
            ad.ShowFullScreenAd(new LGShowAdParams { CustomRitScenes = "levelEnd" });
            JavaAds[0].click();
            // Reloading the same object makes a second Java ad, JavaAds[1], and the full loaded,
            // cached, show, complete, close sequence runs again for it.
            ad.LoadFullScreenAd(request);
            Frames();
            ad.ShowFullScreenAd();
            JavaAds[1].skip();
            Frames();

            Assert.Equal(new[] { "loaded", "cached", "show", "complete", "close", "click", "loaded", "cached", "show", "complete", "close", "skip" },
                _events);
            Assert.Equal(("u7", "fs-1"), (((LGMediationAdFullScreenVideoAdDTO)JavaAds[0].request).userID, JavaAds[0].request.codeID));
            Assert.Equal(("CUSTOMIZE_SCENES", "levelEnd"), (JavaAds[0].ritScenes, JavaAds[0].customScene));
            // The second show passes no scene, so its Java ad keeps a null scene type.
            Assert.Null(JavaAds[1].ritScenes);
            // False because the latest Java ad has been shown.
            Assert.False(ad.IsReady());
        }

        [Fact]
        public void BannerScriptShowsAtItsPositionAndIsRemovedAndReleased()
        {
            // customPosition becomes the banner's top left corner on the Java side.
            var script = AddScript<LGStandardBannerAd>("{\"customPosition\":{\"x\":40,\"y\":300},\"allowShowCloseBtn\":true}");
            script.LoadAd(640, 100);
            Frames();
            var banner = JavaAds.Single();
            Assert.True(((LGMediationAdBannerAdDTO)banner.request).allowShowCloseBtn);
            Assert.Equal((640, 100), (banner.request.imageWidth, banner.request.imageHeight));

            script.ShowAtCustomPosition();
            // Place() sets shown and clears removed, so a banner can be shown again after
            // remove().
            Assert.Equal((40f, 300f, true), (banner.x, banner.y, banner.shown));
            script.Remove();
            Assert.True(banner.removed);
            // A second load from the same script should destroy the earlier Java banner and record
            // a new one as JavaAds[1].
            script.LoadAd(640, 100);
            Frames();
            Assert.True(banner.destroyed);
            Object.Destroy(script.gameObject);
            Assert.True(JavaAds[1].destroyed);
        }

        [Fact]
        public void BannerAnswersItsCallbacks()
        {
            var ad = LGSDKAd.MediationAdService.CreateBannerAd();
            ad.OnBannerAdLoaded = Note("loaded");
            ad.OnAdShow_Interaction = Note("show");
            ad.OnAdClicked_Interaction = Note("click");
            ad.OnAdOpened_Interaction = Note("opened");
            // The banner's close callback is expected to bring no words here, so the note ends in
            // True.
            ad.OnAdDidClosed = words => _events.Add("closed " + (words == null));

            ad.LoadBannerAd(new LGBannerAdRequestParams());
            Frames();
            ad.ShowBannerAd(0, 0);
            // Only a banner answers a click with onAdOpened as well as onAdClicked.
            JavaAds[0].click();
            ad.RemoveBannerAd();
            Frames();

            Assert.Equal(new[] { "loaded", "show", "click", "opened", "closed True" }, _events);
        }

        [Theory]
        [InlineData(LGBannerPosition.Top, 0)]
        [InlineData(LGBannerPosition.Bottom, 2400 - 150)]
        public void BannerPresetPositionIsCentredAtTheTopOrBottomOfTheScreen(LGBannerPosition position, float y)
        {
            var ad = LGSDKAd.MediationAdService.CreateBannerAd();
            ad.LoadBannerAd(new LGBannerAdRequestParams());
            Frames();

            ad.ShowBannerAd(position, 600, 150);

            Assert.Equal(((1080 - 600) / 2f, y), (JavaAds[0].x, JavaAds[0].y));
        }

        [Fact]
        public void SplashScriptSendsItsTimeOutButtonTypeAndPreload()
        {
            var script = AddScript<LGStandardSplashAd>("{\"timeOut\":4500,\"buttonType\":2,\"preLoad\":true}");
            script.LoadAd();
            Frames();
            var request = (LGMediationAdSplashAdDTO)JavaAds.Single().request;
            Assert.Equal((4500, 2, true), (request.timeOut, request.splashButtonType, request.preLoad));

            // A splash ad goes through the full-screen show, which sets shown before the close
            // callback fires.
            script.ShowAd();
            Assert.True(JavaAds[0].shown);
            Object.Destroy(script.gameObject);
            Assert.True(JavaAds[0].destroyed);
        }

        [Fact]
        public void SplashAnswersItsCallbacks()
        {
            var ad = LGSDKAd.MediationAdService.CreateSplashAd();
            ad.OnSplashAdLoaded = Note("loaded");
            ad.OnWillVisible_Interaction = Note("visible");
            ad.OnDidClose_Interaction = Note("close");
            ad.OnDidClick_Interaction = Note("click");
            ad.Android_OnSkipClick_Interaction = Note("skip");

            ad.LoadSplashAd(new LGSplashAdRequestParams());
            Frames();
            ad.ShowSplashAd();
            JavaAds[0].click();
            JavaAds[0].skip();
            Frames();

            // A splash request is not a video type, so no video-complete callback sits between
            // visible and close.
            Assert.Equal(new[] { "loaded", "visible", "close", "click", "skip" }, _events);
            // With no values set, the request is expected to carry a 3000 time-out and the
            // full-screen button type.
            Assert.Equal((3000, (int)SPLASH_BUTTON_TYPE.FULL_SCREEN),
                (((LGMediationAdSplashAdDTO)JavaAds[0].request).timeOut, ((LGMediationAdSplashAdDTO)JavaAds[0].request).splashButtonType));
        }

        [Fact]
        public void NativeScriptRendersThenShowsAtTheBottomOfTheSafeArea()
        {
            var script = AddScript<LGStandardNativeAd>();
            script.LoadAd();
            // The load, render and show all have to finish before the position is read, hence
            // three frames.
            Frames(3);

            var native = JavaAds.Single();
            // Height 0 leaves the height to the ad, which is why the Java ratio rule is skipped
            // for this request.
            Assert.Equal((1080, 0, 1), (native.request.imageWidth, native.request.imageHeight,
                ((LGMediationAdNativeAdDTO)native.request).adCount));
            // For height 0, render() reports 1080 * 9 / 16, computed in integers as 9720 / 16 =
            // 607, so the ad sits 607 above the top of the safe area; the test repeats that same
            // integer division.
            Assert.Equal((0f, Screen.safeArea.yMax - 1080 * 9 / 16), (native.x, native.y));
            script.Remove();
            Assert.True(native.removed);

            script.LoadAd();
            // Loading again from the script should destroy the first native ad and record
            // JavaAds[1].
            Frames(3);
            Assert.True(native.destroyed);

            Object.Destroy(script.gameObject);
            Assert.True(JavaAds[1].destroyed);
        }

        [Fact]
        public void NativeLoaderHandsBackEachAdWithItsEventsAndDisposesTheRest()
        {
            var loader = LGSDKAd.MediationAdService.CreateNativeLoader();
            List<INativeAd> loaded = null;
            loader.OnLoaded += (sender, ads) => loaded = ads;
            // AdCount 3 makes Java build three ads and pass them back together in one ArrayList,
            // which should arrive here as three INativeAd objects.
            loader.LoadNativeAd(new LGNativeAdRequestParams { AdCount = 3, Muted = true, AdSize = new Vector2Int(600, 300) });
            Frames();
            Assert.Equal(3, loaded.Count);
            Assert.True(((LGMediationAdNativeAdDTO)JavaAds[0].request).muted);

            var ad = loaded[0];
            ad.OnRenderSuccess += (sender, args) => _events.Add($"rendered {args.Width}x{args.Height}");
            ad.OnShow += (sender, args) => _events.Add("show");
            ad.OnVideoStart += (sender, args) => _events.Add("video start");
            ad.OnVideoCompleted += (sender, args) => _events.Add("video completed");
            ad.OnClick += (sender, args) => _events.Add("click");
            ad.OnClose += (sender, args) => _events.Add("close");
            // The height is not 0, so render() reports the size exactly as asked: 600x300.
            ad.Render();
            // The float overload of show places the ad, then fires onVideoStart and
            // onVideoComplete.
            ad.ShowNativeAd(10, 20);
            // This is a native ad, so the click brings no opened callback.
            JavaAds[0].click();
            // remove() fires onAdClosed but leaves destroyed false, which is why the first ad
            // reads false below.
            ad.Remove();
            foreach (var extra in loaded.Skip(1))
            {
                ((IDisposable)extra).Dispose();
            }

            Frames();
            Assert.Equal(new[] { "rendered 600x300", "show", "video start", "video completed", "click", "close" }, _events);
            // The two disposed extras are destroyed; the removed first ad is not.
            Assert.Equal(new[] { false, true, true }, JavaAds.Select(javaAd => javaAd.destroyed));
        }

        [Theory]
        [InlineData(0, 600, 300)]
        [InlineData(6, 600, 300)]
        [InlineData(1, 1100, 100)]
        [InlineData(1, 100, 1001)]
        public void NativeRequestOutsideItsRulesReachesOnLoadError(int count, int width, int height)
        {
            var loader = LGSDKAd.MediationAdService.CreateNativeLoader();
            LGAdError error = null;
            loader.OnLoadError += (sender, loadError) => error = loadError;

            loader.LoadNativeAd(new LGNativeAdRequestParams { AdCount = count, AdSize = new Vector2Int(width, height) });
            Frames();

            // 40000 is the service's RequestError; Load returns before adding any ad, so the list
            // stays empty.
            Assert.Equal(40000, error.Code);
            Assert.Empty(JavaAds);
        }

        [Fact]
        public void LoadErrorsReachOnLoadFailAndOnLoadError()
        {
            var interstitial = LGSDKAd.MediationAdService.CreateInterstitialAd();
            interstitial.OnLoadFail += error => _events.Add("interstitial " + error.Code + " " + error.Message);
            var reward = LGSDKAd.MediationAdService.CreateRewardVideoAd();
            reward.OnLoadError = (code, message) => _events.Add("reward " + code);

            // Orientations 3 and 0 both break the base rule, so Java answers onError with its
            // message and never marks either ad loaded.
            interstitial.LoadInterstitialFullAd(new LGInterstitialAdParams { videoPlayOrientation = 3 });
            reward.LoadRewardAd(new LGRewardVideoAdRequestParams { videoPlayOrientation = 0 });
            Frames();

            Assert.Equal(new[] { "interstitial 40000 videoPlayOrientation must be 1 or 2", "reward 40000" }, _events);
            Assert.False(interstitial.IsReady() || reward.IsReady());
        }

        [Fact]
        public void ShowBeforeLoadIsRefusedBeforeJava()
        {
            var service = LGSDKAd.MediationAdService;

            // Each of the six show calls should log an error naming a null ad before anything
            // reaches Java.
            var errors = Logged(LogType.Error, () =>
            {
                service.CreateRewardVideoAd().ShowRewardAd();
                service.CreateFullScreenVideoAd().ShowFullScreenAd();
                service.CreateInterstitialAd().ShowInterstitialFullAd();
                service.CreateSplashAd().ShowSplashAd();
                service.CreateBannerAd().ShowBannerAd(0, 0);
                AddScript<LGStandardRewardAd>().ShowAd();
            });

            Assert.Equal(6, errors.Count(error => error.Contains("is null")));
            Assert.Empty(JavaAds);
        }

        [Fact]
        public void AdPrivacyToolsReadBackWhatWasSetThroughJava()
        {
            var service = LGSDKAd.MediationAdService;
            JavaSdk.mediationAdService.userValueGroup = "{\"group\":\"high\",\"level\":3,\"tags\":[\"pay\"]}";

            // Personalized ads start switched on on the Java side.
            Assert.True(service.FetchCurrentPersonalAdsSwitchState());
            service.ConfigPersonalAdsSwitchIsOn(false);
            service.SetLocationPermissionSwitch(true);
            service.ConfigCAIDSwitchIsOn(true);
            service.ConfigLongitude(116.4f);
            service.ConfigLatitude(39.9f);
            bool? authorized = null;
            service.iOS_RequireIDFA((granted, idfa) => authorized = granted);

            Assert.False(service.FetchCurrentPersonalAdsSwitchState());
            Assert.True(service.GetLocationPermissionSwitch());
            // The test pins these values: the CAID switch reads off, both coordinates read 0 and
            // the IDFA request reports not granted, even after they have been set.
            Assert.False(service.FetchCurrentCAIDSwitchState());
            Assert.Equal((0f, 0f), (service.CurrentLongitude(), service.CurrentLatitude()));
            Assert.False(authorized);
            var group = service.getUserValueGroup();
            // The user value group comes back parsed from JSON: the whole number 3 as a long and
            // the tags array as a list of objects.
            Assert.Equal(("high", 3L), (group["group"], group["level"]));
            Assert.Equal(new List<object> { "pay" }, group["tags"]);
        }
    }
}

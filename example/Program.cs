/*
 * Drives each SDK script through one session in a fixed order. Each step attaches a script to a
 * new GameObject, calls its public methods as a game's buttons would, and then runs frames with
 * PlayerLoop.RunFrame. Player actions on the Java side, such as finishing real name or closing the
 * privacy window, are triggered through the JavaSdk alias between frames. Ad steps wait for
 * IsReady before showing. The session ends by pointing the event tracker at a local server through
 * an environment variable.
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union;
using Stubs;
using UnityEngine;
using JavaSdk = com.ss.union.game.sdk.core.LGSDKCore;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// Does Unity's part for the SDK's scripts: it puts them on GameObjects, calls them as a game's buttons would,
    /// and runs frames so that the SDK's callbacks arrive. Every "[android]" line is a call or callback on the Java side.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Step("init");
            var init = new GameObject("Init").AddComponent<LGStandardInit>();
            init.InitSDK();
            // The frame after InitSDK lets callbacks queued during init run before the real-name
            // step starts.
            Frame();

            Step("real name");
            var realName = new GameObject("RealName").AddComponent<LGStandardRealName>();
            realName.SetRealNameCallback();
            realName.FetchDeviceRealName();
            Frame();
            Console.WriteLine("(the player finishes the real-name dialog)");
            // This triggers the Java-side completion directly, with a JSON payload, so the next
            // Frame can deliver any callback it posts.
            JavaSdk.realNameManager.completeRealName(true, "{\"reward\":\"starter pack\"}");
            Frame();

            Step("personal privacy window");
            var privacy = new GameObject("Privacy").AddComponent<LGStandardPersonalPrivacy>();
            privacy.SetPrivacyServiceCallback();
            privacy.OpenPersonalPrivacySettingsWindow();
            Frame();
            Console.WriteLine("(the player closes the window)");
            JavaSdk.personalProtectionService.closeWindow();
            Frame();

            Step("reward video");
            var reward = new GameObject("Reward").AddComponent<LGStandardRewardAd>();
            reward.LoadAd();
            // FramesUntil stops at ten frames, so ShowAd can still be reached on an ad that never
            // became ready.
            FramesUntil(reward.IsReady);
            reward.ShowAd();
            Frame();

            Step("interstitial");
            var interstitial = new GameObject("Interstitial").AddComponent<LGStandardInterstitialAd>();
            interstitial.LoadAd();
            FramesUntil(interstitial.IsReady);
            interstitial.ShowAdWithSenseInfo();
            Frame();

            Step("banner");
            var banner = new GameObject("Banner").AddComponent<LGStandardBannerAd>();
            banner.LoadAd(640, 100);
            Frame();
            banner.ShowAtCustomPosition();
            Frame();
            banner.Remove();
            Frame();

            Step("splash");
            var splash = new GameObject("Splash").AddComponent<LGStandardSplashAd>();
            splash.LoadAd();
            Frame();
            splash.ShowAd();
            Frame();

            Step("native: loads, renders, then shows itself");
            var native = new GameObject("Native").AddComponent<LGStandardNativeAd>();
            native.LoadAd();
            // The condition never becomes true, so this always runs exactly three frames. That
            // gives the native ad's load, render and show callbacks time to arrive before Remove.
            FramesUntil(() => false, 3);
            native.Remove();
            Frame();

            Step("destroy the ad scripts");
            foreach (var script in new MonoBehaviour[] { reward, interstitial, banner, splash, native })
            {
                // Destroying each GameObject takes its script with it.
                Object.Destroy(script.gameObject);
            }

            Step("tool event tracker, pointed at the server's stand-in on this machine");
            using (var server = new EventTrackerServer())
            {
                // The variable is set inside the using block, while the server is alive. GetResult
                // blocks until the tracker call finishes, so the server is disposed only
                // afterwards.
                Environment.SetEnvironmentVariable("LG_EVENT_TRACKER_HOST", server.Host);
                LGToolsEventTracker.LGEventTracker("example_run", "done", "FenvaDex.Union example", "1.0",
                    new Dictionary<string, string> { ["scripts"] = "8" }).GetAwaiter().GetResult();
            }
        }

        private static void Step(string name)
        {
            Console.WriteLine();
            Console.WriteLine("== " + name);
        }

        private static void Frame()
        {
            Console.WriteLine("-- frame");
            PlayerLoop.RunFrame();
        }

        /// <summary>
        /// done is checked before every frame. If it is already true, no frame runs; otherwise at
        /// most 'most' frames run (ten by default).
        /// </summary>
        private static void FramesUntil(Func<bool> done, int most = 10)
        {
            for (var i = 0; i < most && !done(); i++)
            {
                Frame();
            }
        }
    }
}

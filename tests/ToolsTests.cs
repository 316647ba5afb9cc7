/*
 * Covers tools-side code that does not inherit SdkTest, so no reset or Init runs first. One test
 * posts a tracked event to a local EventTrackerServer reached through the LG_EVENT_TRACKER_HOST
 * variable and checks the JSON fields. The others read LGIntegration values from the shipped
 * LGIntegrationSettings resource, then edit that loaded object and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using LightGameSDK.MelravanIntegration.Integration;
using LightGameSDK.MelravanIntegration.Integration.Enum;
using Stubs;
using UnityEngine;
using Xunit;

namespace FenvaDex.Union.Tests
{
    public class ToolsTests
    {
        [Fact]
        public async Task TrackedEventArrivesAtTheServerAsUnitysJson()
        {
            // Disposed when the method ends. The environment variable points the tracker at this
            // server for the call below.
            using var server = new EventTrackerServer();
            Environment.SetEnvironmentVariable("LG_EVENT_TRACKER_HOST", server.Host);

            await LGToolsEventTracker.LGEventTracker("import", "done", "sdk-checker", "1.2.0",
                new Dictionary<string, string> { ["step"] = "3", ["os"] = "android" });

            // TryDequeue returns false if the server received nothing, which fails the test before
            // any parsing.
            Assert.True(server.Received.TryDequeue(out var json));
            var body = JsonDocument.Parse(json).RootElement;
            string Field(string name) => body.GetProperty(name).GetString();
            Assert.Equal(("import", "done", "sdk-checker", "1.2.0"),
                (Field("eventName"), Field("eventValue"), Field("tool"), Field("toolVersion")));
            // Extras are written as KeyValuePair strings such as "[step, 3]", one per line in
            // insertion order.
            Assert.Equal("[step, 3]" + Environment.NewLine + "[os, android]", Field("extra"));
            Assert.Equal((Application.unityVersion, Application.identifier, Application.productName, "3.0.5.1"),
                (Field("unityVersion"), Field("pkgName"), Field("gameName"), Field("sdkVersion")));
            // dateTime is expected in Unix seconds, within the last minute.
            Assert.InRange(long.Parse(Field("dateTime")), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60,
                DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        [Fact]
        public void IntegrationReadsTheShippedSettings()
        {
            Assert.Equal(("jrtt", "App Store", ""),
                (LGIntegration.Channel(LGPlatform.Android), LGIntegration.Channel(LGPlatform.iOS), LGIntegration.SecretKey()));
            Assert.Equal((false, true, false, false),
                (LGIntegration.IsDebugMode, LGIntegration.NoNetworkWindowEnable, LGIntegration.MelravanSplashEffectEnable,
                    LGIntegration.HealthTipsEnable));
            Assert.Equal((1, true, true, true),
                (LGIntegration.AccountLoginType, LGIntegration.AccountShowMelravanLogo, LGIntegration.AccountShowToast,
                    LGIntegration.AccountUseNickName));
            Assert.Equal(LGAgeLimitLevel.NoLimit, LGIntegration.AgeLimitLevel);
            Assert.Equal(new[] { AndroidDangerousPermissions.READ_PHONE_STATE, AndroidDangerousPermissions.WRITE_EXTERNAL_STORAGE },
                LGIntegration.AndroidDynamicPermissions);
            Assert.Equal((LgMockStatus.Success, LgMockRealNameStatus.Adult, LgMockStatus.Success),
                (LGIntegration.InitMock, LGIntegration.RealNameMock, LGIntegration.PayEnableMock));
        }

        [Fact]
        public void IntegrationFollowsTheLoadedSettingsObjectAsTheEditorChangesIt()
        {
            // LGIntegration reads this same loaded object, so edits made here show through its
            // properties immediately.
            var settings = Resources.Load<LGIntegrationSettings>("LGIntegrationSettings");
            var levels = new List<LGAgeLimitLevel>();
            try
            {
                // Stored levels 1 to 4 are expected to read back as Age8, Age12, Age16 and
                // NoLimit.
                foreach (var level in new[] { 1, 2, 3, 4 })
                {
                    settings.ageLimitLevel = level;
                    levels.Add(LGIntegration.AgeLimitLevel);
                }

                // A stored 2 is expected to read back as 3 through LGIntegration.AccountLoginType.
                settings.accountLoginType = 2;
                var reward = new List<LgAdInfo> { new LgAdInfo("reward", true, "r-android", "r-ios") };
                settings.SetAdids(LgSampleType.AdReward, reward);
                settings.SetAdids(LgSampleType.AdBanner, new List<LgAdInfo>());

                Assert.Equal(new[] { LGAgeLimitLevel.Age8, LGAgeLimitLevel.Age12, LGAgeLimitLevel.Age16, LGAgeLimitLevel.NoLimit },
                    levels);
                Assert.Equal(3, LGIntegration.AccountLoginType);
                // SetAdids keeps the given list instance itself, not a copy. A type that was never
                // set, AdNative, reads as empty, while Init reads as null.
                Assert.Same(reward, settings.GetAdids(LgSampleType.AdReward));
                Assert.Empty(settings.GetAdids(LgSampleType.AdBanner));
                Assert.Empty(settings.GetAdids(LgSampleType.AdNative));
                Assert.Null(settings.GetAdids(LgSampleType.Init));
            }
            finally
            {
                // Runs even when an assert fails. It overwrites the loaded asset's fields with
                // those of a new LGIntegrationSettings so later tests see those values.
                JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(new LGIntegrationSettings()), settings);
            }
        }
    }
}

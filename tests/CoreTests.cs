/*
 * Drives the compliance, real-name, anti-addiction, announcement, diversion, privacy, report,
 * app-log, APM and debug services through the SDK facade, then checks what reached the Java-side
 * objects (JavaSdk, JavaAppLog, JavaHeaders) and what came back through callbacks. Every test
 * first runs the SdkTest constructor, which calls StandIn.Reset and then initialises the SDK.
 * Answers delivered from the Java side reach C# callbacks only after Frames runs the player loop,
 * so most tests queue several calls, run Frames, and then assert the order of _events. Many
 * callbacks are static fields on LGAbsCompliance or LGAbsRealName, so each test assigns the ones
 * it needs before triggering anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using android;
using com.ss.union.game.sdk.core.@base.punish.entity;
using FenvaDex.Union.AntiAddiction;
using UnityEngine;
using Xunit;
using JavaAppLog = com.fenvadex.applog.AppLog;
using JavaHeaders = com.ss.union.game.sdk.core.applog.header.AppLogHeaderHelper;
using JavaSdk = com.ss.union.game.sdk.core.LGSDKCore;

namespace FenvaDex.Union.Tests
{
    public class CoreTests : SdkTest
    {
        /// <summary>
        /// Ordered log of callback outcomes as strings. xUnit builds a new class instance for each
        /// test, so the list starts empty every time.
        /// </summary>
        private readonly List<string> _events = new List<string>();
        /// <summary>
        /// C# runs field initializers before the base constructor, so this service is created
        /// before SdkTest's StandIn.Reset and Init run.
        /// </summary>
        private readonly LGAbsCompliance _compliance = LGCoreServiceFactory.CreateComplianceService();

        [Fact]
        public void PunishmentRecordsOfARoleComeBackAndTheirResultIsReported()
        {
            // Issued first for a different role, so the single-item assert below proves the
            // request filters by role id. It also makes role-1's record the second one, which is
            // why recordId is expected to be 2.
            JavaSdk.gpService.issuePunishment("other-role", new LGPunishInfo());
            JavaSdk.gpService.issuePunishment("role-1", new LGPunishInfo
            {
                punish_info_id = 7, punish_info_name = "mute", string_extra = "x", punish_reason = "spam",
                started_at = 1700000000000, ended_at = 1700086400000, dialog_tips = "muted for a day"
            });
            LGGPPunishmentList list = null;
            // Static callback that captures the delivered list. It stays null until Frames runs,
            // so Assert.Single would throw if nothing arrived.
            LGAbsCompliance.GPPunishmentRequestCallBack = punishments => list = punishments;
            LGAbsCompliance.ReportGPPunishmentResultSuccessCallBack = () => _events.Add("reported");

            _compliance.RequestGPPunishmentWithRoleId("role-1");
            Frames();
            var info = Assert.Single(list.punishmentList);
            // Compares every mapped field at once. punish_info_id becomes punishId, string_extra
            // becomes extraInfo and dialog_tips becomes tips, while recordId is assigned by the
            // service rather than taken from the input.
            Assert.Equal((7, "mute", 2, "x", "spam", 1700000000000L, 1700086400000L, "muted for a day"),
                (info.punishId, info.punishName, info.recordId, info.extraInfo, info.reason, info.startTimestamp,
                    info.endTimestamp, info.tips));

            _compliance.ReportGPPunishmentResult(info.recordId, (LGGPPunishmentResultType)1);
            Frames();
            Assert.Equal(new[] { "reported" }, _events);
            // Records keep their issue order. The other role's record never got a result and stays
            // null, and only role-1's record carries 1.
            Assert.Equal(new int?[] { null, 1 }, JavaSdk.gpService.records.Select(record => record.result));
        }

        [Fact]
        public void PunishmentRequestWithoutRoleAndReportOfUnknownRecordFail()
        {
            LGAbsCompliance.GPPunishmentRequestFailureCallBack = (code, message) => _events.Add("request " + code);
            LGAbsCompliance.ReportGPPunishmentResultFailureCallBack = (code, message) => _events.Add("report " + code);

            // An empty role id is expected to fail with code 40001, and the unknown record 99 with
            // code 40004. The two entries keep the call order because both answers are delivered
            // in the same Frames run.
            _compliance.RequestGPPunishmentWithRoleId("");
            _compliance.ReportGPPunishmentResult(99, (LGGPPunishmentResultType)1);
            Frames();

            Assert.Equal(new[] { "request 40001", "report 40004" }, _events);
        }

        [Theory]
        [InlineData("hello there", false, SensitiveWordsEnum.PASS)]
        [InlineData("buy spam now", false, SensitiveWordsEnum.REJIECT)]
        [InlineData("see my ad", false, SensitiveWordsEnum.SELF_SEESING)]
        [InlineData("hello there", true, SensitiveWordsEnum.NET_ERROR)]
        public void SensitiveWordResultsMapToSensitiveWordsEnum(string text, bool offline, SensitiveWordsEnum expected)
        {
            // Registers the moderated words the theory cases rely on. Text containing "spam" is
            // expected to map to REJIECT and text containing "ad" to SELF_SEESING, while the
            // offline flag turns even clean text into NET_ERROR.
            JavaSdk.addedService.moderatedWords["spam"] = 3;
            JavaSdk.addedService.moderatedWords["ad"] = 2;
            JavaSdk.addedService.offline = offline;
            var results = new List<SensitiveWordsEnum>();

            // Exactly one result is expected for each call, and it arrives only after Frames.
            _compliance.VerifySensitiveWords(text, results.Add);
            Frames();

            Assert.Equal(new[] { expected }, results);
        }

        [Fact]
        public void SensitiveWordsWithoutACallbackStopBeforeJava()
        {
            // Logged captures only LogType.Log messages raised while the action runs. The
            // null-callback check therefore has to happen synchronously, and no Frames call is
            // needed.
            var logged = Logged(LogType.Log, () => _compliance.VerifySensitiveWords("hello", null));

            Assert.Equal(new[] { "[LGSDK] verifyResult callback is null" }, logged);
        }

        [Fact]
        public void ProtocolPagesOpenInJava()
        {
            _compliance.OpenUserProtocol();
            _compliance.OpenPrivacyProtocol();
            _compliance.OpenIdentifyProtocol();

            // StandIn.Sent lists forwarded calls as formatted strings in the order they were made.
            Assert.Equal(new[] { "openUserProtocol()", "openPrivacyProtocol()", "openIdentifyProtocol()" }, StandIn.Sent);
        }

        [Fact]
        public void DevicePrivacyInfoShowsTheDeviceInfoClosedAfterClosing()
        {
            var infos = new List<Dictionary<string, object>>();
            // Query, close and query are all queued before a single Frames run. The
            // false-then-true result shows they are answered in call order, with the close taking
            // effect between them.
            _compliance.QueryDevicePrivacyInfo(infos.Add, (code, message) => { });
            _compliance.CloseDeviceInfo(_events.Add, (code, message) => { });
            _compliance.QueryDevicePrivacyInfo(infos.Add, (code, message) => { });
            Frames();

            // The did in the privacy info is the same value JavaAppLog exposes.
            Assert.Equal(JavaAppLog.did, infos[0]["did"]);
            Assert.Equal(new object[] { false, true }, infos.Select(info => info["device_info_closed"]));
            Assert.Equal(new[] { "device info closed" }, _events);
        }

        [Fact]
        public void AgeTipsTellTheAgeAndOpenAndCloseTheHint()
        {
            var ageLevel = _compliance.GetAgeLevlService();
            ageLevel.OnShow += () => _events.Add("show");
            ageLevel.OnClose += () => _events.Add("close");
            // The limit is set before FetchAgeLimitTips, which answers synchronously with no
            // Frames in between.
            JavaSdk.ageTipsService.ageLimit = 16;

            Assert.Contains("16", ageLevel.FetchAgeLimitTips());
            ageLevel.OpenAgeTip();
            // A Frames run between open and close makes "show" arrive before "close".
            Frames();
            ageLevel.CloseAgeLevelHint();
            Frames();

            Assert.Equal(new[] { "show", "close" }, _events);
        }

        [Fact]
        public void RealNameStateAndGlobalCallbacksReachTheGame()
        {
            // SetRealNameCallback installs a global success callback, as the NotNull assert
            // confirms. The test then overwrites the global callbacks with its own recorders.
            var script = new GameObject("RealName").AddComponent<LGStandardRealName>();
            script.SetRealNameCallback();
            script.FetchDeviceRealName();
            Assert.NotNull(LGAbsRealName.GlobalRealNameSuccessCallback);
            LGAbsRealName.GlobalRealNameSuccessCallback = (isAdult, reward) => _events.Add($"verified {isAdult} {reward}");
            LGAbsRealName.GlobalRealNameFailCallback = (code, message) => _events.Add($"failed {code} {message}");
            LGAbsRealName.AntiAddictionCallback = () => _events.Add("anti-addiction");
            // Called once before and once after the real-name completion. The verified flag is
            // expected to flip from False to True, while isAdult stays False because
            // completeRealName was passed false.
            Action fetch = () => LGSDKCore.RealNameService.FetchDeviceRealName(
                (isAdult, verified) => _events.Add($"device {isAdult} {verified}"), (code, message) => { });

            fetch();
            // The failure, completion and play-time exhaustion are expected to reach the game in
            // this order, between the two device answers.
            JavaSdk.realNameManager.failRealName(2001, "id mismatch");
            JavaSdk.realNameManager.completeRealName(false, "{\"coins\":10}");
            JavaSdk.realNameManager.useUpPlayTime();
            fetch();
            Frames();

            Assert.Equal(new[]
            {
                "device False False", "failed 2001 id mismatch", "verified False {\"coins\":10}", "anti-addiction",
                "device False True"
            }, _events);
        }

        [Fact]
        public void DeviceAntiAddictionAnswersTheStateOfPlay()
        {
            var antiAddiction = LGCoreServiceFactory.CreateToolsService().GetDeviceAntiAddiction();
            var states = new List<LGAntiAddictionStateResult>();
            // Three registrations and three expected states, in the order CanPlay, CannotPlay,
            // NotInit. The later states follow the minor real-name completion with play time used
            // up, and then StandIn.Reset.
            antiAddiction.SetAntiAddictionStateResultCallBack(states.Add);
            JavaSdk.realNameManager.completeRealName(false, null);
            antiAddiction.DealDeviceRealNameVerified();
            JavaSdk.realNameManager.useUpPlayTime();
            antiAddiction.SetAntiAddictionStateResultCallBack(states.Add);
            StandIn.Reset();
            antiAddiction.SetAntiAddictionStateResultCallBack(states.Add);
            Frames();

            Assert.Equal(new[]
            {
                LGAntiAddictionStateResult.LGAntiAddictionResultCanPlay,
                LGAntiAddictionStateResult.LGAntiAddictionResultCannotPlay,
                LGAntiAddictionStateResult.LGAntiAddictionResultNotInit
            }, states);
        }

        [Fact]
        public void AnnouncementsAreCountedAndReadingThemMarksThemRead()
        {
            var announcement = LGCoreServiceFactory.CreateToolsService().GetAnnouncementService();
            announcement.OnQueryCountSuccess = count => _events.Add($"count {count.TotalCount} {count.UnreadCount}");
            announcement.OnOpenSuccess = () => _events.Add("open");
            announcement.OnOpenFail = error => _events.Add("open failed " + error.Code);
            announcement.OnClose = () => _events.Add("close");

            // Opening before anything is published is expected to fail with 40404.
            announcement.OpenWindow();
            // After two announcements the count is expected to be 2 total and 2 unread. Opening
            // the window and then closing it from the Java side drops unread to 0, so reading
            // marks them read.
            JavaSdk.announcementService.publish("maintenance");
            JavaSdk.announcementService.publish("new season");
            announcement.QueryCount();
            announcement.OpenWindow();
            JavaSdk.announcementService.closeWindow();
            announcement.QueryCount();
            Frames();

            Assert.Equal(new[] { "open failed 40404", "count 2 2", "open", "close", "count 2 0" }, _events);
        }

        [Fact]
        public void CrossDiversionAnswersEveryFieldAndWhetherToShowTheEntrance()
        {
            // Fills every field the diversion service should pass back unchanged through OnResult.
            var info = JavaSdk.crossDiversionService.info;
            (info.popupEnable, info.popupWebViewURL, info.entryButtonEnable, info.entryButtonWebViewURL, info.iconURL) =
                (0, "https://popup.example", 1, "https://entry.example", "https://icon.example");
            var diversion = LGCoreServiceFactory.CreateDiversionService();
            LGCrossDiversionResultInfo result = null;
            diversion.OnResult = resultInfo => result = resultInfo;
            diversion.Result = show => _events.Add("show " + show);

            diversion.fetchCrossDiversionInfo();
            // Result is expected to echo the flag passed in, so true answers "show True" and false
            // answers "show False".
            diversion.requestShowEntranceIsActive(true);
            diversion.requestShowEntranceIsActive(false);
            diversion.activeShowWebViewWithURL("https://entry.example");
            diversion.passiveShowWebViewWithURL("https://popup.example");
            Frames();

            Assert.Equal((0, "https://popup.example", 1, "https://entry.example", "https://icon.example"),
                (result.popupEnable, result.popupWebViewURL, result.entryButtonEnable, result.entryButtonWebViewURL,
                    result.iconURL));
            Assert.Equal(new[] { "show True", "show False" }, _events);
            // Only the two web-view calls appear in Sent, each with its URL.
            // fetchCrossDiversionInfo and requestShowEntranceIsActive add nothing there.
            Assert.Equal(new[]
            {
                "activeShowWebViewWithURL(https://entry.example)", "passiveShowWebViewWithURL(https://popup.example)"
            }, StandIn.Sent);
        }

        [Fact]
        public void PrivacyWindowShowAndCloseReachTheCallbacksSet()
        {
            var script = new GameObject("Privacy").AddComponent<LGStandardPersonalPrivacy>();
            // SetPrivacyServiceCallback must set OnClose, as the assert checks, before the test
            // replaces both handlers with its own recorders.
            script.SetPrivacyServiceCallback();
            Assert.NotNull(LGSDKCore.PersonalPrivacyService.OnClose);
            LGSDKCore.PersonalPrivacyService.OnShow = () => _events.Add("show");
            LGSDKCore.PersonalPrivacyService.OnClose = () => _events.Add("close");

            script.OpenPersonalPrivacySettingsWindow();
            // The close is triggered on the Java side, and it reaches OnClose only after Frames.
            JavaSdk.personalProtectionService.closeWindow();
            Frames();

            Assert.Equal(new[] { "show", "close" }, _events);
        }

        [Fact]
        public void GameReportSendsEveryEventWithAllItsArguments()
        {
            var report = LGCoreServiceFactory.CreateGameReportService();

            // Report calls are forwarded synchronously, so Sent is checked without Frames.
            // Booleans appear as True and False because that is how C# bool formats, and every
            // argument keeps its position.
            report.OnEventRegister("phone", true);
            report.OnEventLogin("wechat", false);
            report.OnEventPurchase("gift", "gold", "g1", 2, "alipay", "CNY", true, 600);
            report.OnEventAccessAccount("douyin", true);
            report.OnEventQuest("q1", "main", "dragon", 3, true, "slain");
            report.OnEventUpdateLevel(12);
            report.OnEventCreateGameRole("role-9");
            report.OnEventCheckOut("gift", "gem", "m1", 5, true, "diamond", "CNY", false, 30);
            report.OnEventAddToFavorite("skin", "cape", "s1", 1, true);
            report.OnEventAccessPaymentChannel("alipay", true);
            report.OnEventAddCart("skin", "hat", "s2", 2, false);
            report.OnEventViewContent("shop", "weekly", "w1");

            Assert.Equal(new[]
            {
                "onEventRegister(phone, True)", "onEventLogin(wechat, False)",
                "onEventPurchase(gift, gold, g1, 2, alipay, CNY, True, 600)", "onEventAccessAccount(douyin, True)",
                "onEventQuest(q1, main, dragon, 3, True, slain)", "onEventUpdateLevel(12)", "onEventCreateGameRole(role-9)",
                "onEventCheckOut(gift, gem, m1, 5, True, diamond, CNY, False, 30)",
                "onEventAddToFavorite(skin, cape, s1, 1, True)", "onEventAccessPaymentChannel(alipay, True)",
                "onEventAddCart(skin, hat, s2, 2, False)", "onEventViewContent(shop, weekly, w1)"
            }, StandIn.Sent);
        }

        [Fact]
        public void AppLogSendsEventsHeadersAndReadsBackTheIds()
        {
            var appLog = LGSDKCore.AppLogService;

            appLog.SetUserUniqueID("uid-1");
            appLog.OnEventV3("level_up", "{\"level\":3}");
            appLog.Android_Flush();
            // The int 2 is expected to be stored as the string "2".
            appLog.SetHeaderInfo(new Dictionary<string, object> { ["vip"] = 2 });
            appLog.SetCommonHeader("team", "red");
            appLog.SetCommonHeader("guild", "wolves");
            // Removing "guild" keeps it out of the expected header map, which holds only "team"
            // among the common headers.
            appLog.RemoveCommonHeader("guild");
            // Each of these setters is expected to land in JavaHeaders.headers under a snake_case
            // key, such as channel or zone_id, rather than being recorded in Sent.
            appLog.SetChannel("taptap");
            appLog.SetZoneID("z1");
            appLog.SetServerID("s1");
            appLog.SetSdkOpenId("open-1");
            appLog.SetUserType("guest");
            appLog.SetRoleID("r1");
            appLog.SetUserLevel("30");
            // The iOS-only clear is expected to leave the user unique id in place, so
            // GetUserUniqueID still returns "uid-1".
            appLog.iOS_ClearUserUniqueID();

            Assert.Equal("uid-1", appLog.GetUserUniqueID());
            Assert.Equal(new[] { "onEventV3(level_up, {\"level\":3})", "flush()" }, StandIn.Sent);
            Assert.Equal("2", JavaAppLog.headerInfo["vip"]);
            Assert.Equal(new Dictionary<string, string>
            {
                ["team"] = "red", ["channel"] = "taptap", ["zone_id"] = "z1", ["server_id"] = "s1",
                ["sdk_open_id"] = "open-1", ["user_type"] = "guest", ["role_id"] = "r1", ["user_level"] = "30"
            }, JavaHeaders.headers);
            // Every id getter is expected to return the matching JavaAppLog value.
            Assert.Equal(
                new[] { JavaAppLog.did, JavaAppLog.udid, JavaAppLog.iid, JavaAppLog.ssid, JavaAppLog.clientUdid, JavaAppLog.openUdid },
                new[] { appLog.GetDid(), appLog.GetUdid(), appLog.GetIid(), appLog.GetSsid(), appLog.GetClientUdid(), appLog.GetOpenUdid() });
            Assert.Equal("", appLog.iOS_GetAbSrvVersion());
        }

        [Fact]
        public void AppLogAbConfigAndOaidReachTheirListeners()
        {
            var appLog = LGSDKCore.AppLogService;
            appLog.Android_registerAbConfigGetListener((changed, config) => _events.Add($"ab {changed} {config}"));
            appLog.Android_RegisterOaIdListener(oaid => _events.Add("oaid " + oaid));
            appLog.iOS_SetAbTestFinishCallBack((finished, config) => _events.Add($"ios {finished} {config.Count}"));

            // Before any config is delivered, the default is returned. After deliverAbConfig and
            // Frames, the delivered value "red" is returned instead.
            Assert.Equal("blue", appLog.GetAbConfig("button_color", "blue"));
            JavaAppLog.deliverAbConfig("button_color", "red");
            Frames();

            Assert.Equal("red", appLog.GetAbConfig("button_color", "blue"));
            // The expected order differs from the registration order. The iOS entry comes first
            // with False and an empty config, then the oaid, and last the AB change carrying the
            // delivered config as JSON.
            Assert.Equal(new[] { "ios False 0", "oaid " + JavaAppLog.oaid, "ab True {\"button_color\":\"red\"}" }, _events);
        }

        /// <summary>
        /// Logged without ever being thrown, so it has no stack trace. The second captured report
        /// is expected to be typed UnityException rather than Oops.
        /// </summary>
        private sealed class Oops : Exception
        {
            public Oops() : base("bad")
            {
            }
        }

        /// <summary>ApmAgent hooks Unity's log once per process, as in a game: one test covers it.</summary>
        [Fact]
        public void ApmAgentReportsLoggedAndReportedExceptionsWithTheSdkVersionTag()
        {
            ApmAgent.Init();
            Assert.Equal("3.0.5.1", JavaSdk.apmTags["unitySdkVersion"]);

            try
            {
                throw new InvalidOperationException("boom");
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            Debug.LogException(new Oops());
            // The expected report has the path prefix before /Assets stripped from the stack line
            // and ends with Environment.NewLine.
            ApmAgent.ReportException("SaveError", "disk full", "Game.Save () (at /home/dev/Game/Assets/Scripts/Game.cs:42)");
            // Goes through the unhandled-exception event rather than Debug.LogException, and is
            // expected as the fourth report.
            ExceptionHandling.RaiseAppDomainUnhandledExceptionEvent(new NullReferenceException("no save slot"));

            Assert.StartsWith("unityCrashType: InvalidOperationException\n", JavaSdk.exceptions[0]);
            Assert.Contains(nameof(ApmAgentReportsLoggedAndReportedExceptionsWithTheSdkVersionTag), JavaSdk.exceptions[0]);
            Assert.StartsWith("unityCrashType: UnityException\n", JavaSdk.exceptions[1]);
            Assert.Equal("unityCrashType: SaveError\ndisk full\nGame.Save () (at /Assets/Scripts/Game.cs:42)" + Environment.NewLine,
                JavaSdk.exceptions[2]);
            Assert.StartsWith("unityCrashType: NullReferenceException\n", JavaSdk.exceptions[3]);
        }

        [Fact]
        public void ApmAndDebugReachJavaAndACrashCarriesTheTags()
        {
            // Sent is expected to hold only apmInit and showSdkVersion. The tag and the two crash
            // triggers instead show up in JavaSdk.crashes, the APM crash carrying build 42 and the
            // debug crash carrying demo_custom_tags.
            var apm = LGCoreServiceFactory.CreateApmService();
            var debug = LGCoreServiceFactory.CreateDebugService();

            apm.ApmInit();
            apm.AddApmTags("build", "42");
            apm.TriggerCrash();
            debug.ShowSdkVersion();
            debug.TriggerCrash();

            Assert.Equal("3.0.5.1", debug.GetSDKVersion());
            Assert.Equal(new[] { "apmInit()", "showSdkVersion()" }, StandIn.Sent);
            Assert.Equal("42", JavaSdk.crashes[0]["build"]);
            Assert.Equal("custom_unity_value", JavaSdk.crashes[1]["demo_custom_tags"]);
            Assert.Equal(2, JavaSdk.crashes.Count);
        }
    }
}

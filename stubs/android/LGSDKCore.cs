// Stand-in for the SDK's Java entry class com.ss.union.game.sdk.core.LGSDKCore: init, the protocol pages, APM, the
// AppLog listeners and the services it hands out, each a fresh object after StandIn.Reset().
using System.Collections.Generic;
using android;
using android.app;
using com.fenvadex.applog;
using com.ss.union.game.sdk.ad.ad_mediation;
using com.ss.union.game.sdk.core.age_tips;
using com.ss.union.game.sdk.core.announcement;
using com.ss.union.game.sdk.core.@base.punish;
using com.ss.union.game.sdk.core.debug;
using com.ss.union.game.sdk.core.deviceInfo;
using com.ss.union.game.sdk.core.diversion;
using com.ss.union.game.sdk.core.personalProtection;
using com.ss.union.game.sdk.core.realName;
using com.ss.union.game.sdk.core.valueAdded;
using UnityEngine;

namespace com.ss.union.game.sdk.core
{
    public static class LGSDKCore
    {
        public static bool inited;

        /// <summary>The APM tags added so far.</summary>
        public static readonly Dictionary<string, string> apmTags = new Dictionary<string, string>();

        /// <summary>The exceptions reported, as "crash type: message".</summary>
        public static readonly List<string> exceptions = new List<string>();

        /// <summary>A crash report for each triggerCrash: the tags it carried. The process goes on.</summary>
        public static readonly List<Dictionary<string, string>> crashes = new List<Dictionary<string, string>>();

        public static GPService gpService;
        public static AddedService addedService;
        public static DeviceInfoService deviceInfoService;
        public static AnnouncementService announcementService;
        public static PersonalProtectionService personalProtectionService;
        public static AgeTipsService ageTipsService;
        public static RealNameManager realNameManager;
        public static CrossDiversionService crossDiversionService;
        public static DebugService debugService;
        public static LGMediationAdService mediationAdService;

        static LGSDKCore()
        {
            Reset();
        }

        internal static void Reset()
        {
            inited = false;
            apmTags.Clear();
            exceptions.Clear();
            crashes.Clear();
            gpService = new GPService();
            addedService = new AddedService();
            deviceInfoService = new DeviceInfoService();
            announcementService = new AnnouncementService();
            personalProtectionService = new PersonalProtectionService();
            ageTipsService = new AgeTipsService();
            realNameManager = new RealNameManager();
            crossDiversionService = new CrossDiversionService();
            debugService = new DebugService();
            mediationAdService = new LGMediationAdService();
        }

        /// <summary>Answers with this device's ids and the user id last set.</summary>
        public static void init(Activity activity, AndroidJavaProxy callback)
        {
            inited = true;
            callback.Fire("onInitSuccess", AppLog.getDid(), AppLog.getIid(), AppLog.getSsid(), AppLog.getUserUniqueID());
        }

        public static GPService getGPService()
        {
            return gpService;
        }

        public static AddedService getAddedService()
        {
            return addedService;
        }

        public static DeviceInfoService getDeviceInfoService()
        {
            return deviceInfoService;
        }

        public static AnnouncementService getAnnouncementService()
        {
            return announcementService;
        }

        public static PersonalProtectionService getPersonalProtectionService()
        {
            return personalProtectionService;
        }

        public static AgeTipsService getAgeAppropriateTips()
        {
            return ageTipsService;
        }

        public static RealNameManager getRealNameManager()
        {
            return realNameManager;
        }

        public static CrossDiversionService getCrossDiversionService()
        {
            return crossDiversionService;
        }

        public static DebugService getDebugService()
        {
            return debugService;
        }

        public static LGMediationAdService getMediationAdService()
        {
            return mediationAdService;
        }

        public static void openUserProtocol()
        {
            StandIn.Received(nameof(openUserProtocol));
        }

        public static void openPrivacyProtocol()
        {
            StandIn.Received(nameof(openPrivacyProtocol));
        }

        public static void openIdentifyProtocol()
        {
            StandIn.Received(nameof(openIdentifyProtocol));
        }

        public static void apmInit()
        {
            StandIn.Received(nameof(apmInit));
        }

        public static void addApmTags(string key, string value)
        {
            apmTags[key] = value;
        }

        public static void reportException(string crashType, string message)
        {
            exceptions.Add(crashType + ": " + message);
        }

        public static void triggerCrash()
        {
            crashes.Add(new Dictionary<string, string>(apmTags));
        }

        public static void registerAbConfigGetListener(AndroidJavaProxy listener)
        {
            AppLog.abConfigListeners.Add(listener);
        }

        /// <summary>This device's OAID is known at once.</summary>
        public static void registerOaIdListener(AndroidJavaProxy listener)
        {
            listener.Fire("onOaidLoaded", AppLog.oaid);
        }
    }
}

namespace com.ss.union.game.sdk.core.@base.@event
{
    public static class EventJSONHeaders
    {
        public static readonly Dictionary<string, string> unityParams = new Dictionary<string, string>();

        public static void setUnityParam(string key, string value)
        {
            unityParams[key] = value;
        }
    }
}

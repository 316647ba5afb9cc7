// Stand-in for the SDK's Java data reporting: com.fenvadex.applog.AppLog (this device's ids, user id, headers, AB
// config), AppLogManager's events, AppLogHeaderHelper's common headers and GameReportHelper's game events.
using System.Collections.Generic;
using System.Text.Json;
using android;
using java.util;
using UnityEngine;

namespace com.fenvadex.applog
{
    public static class AppLog
    {
        /// <summary>This device's ids.</summary>
        public const string did = "7301846529384756";
        public const string iid = "7301846602918374";
        public const string ssid = "f3a9c2e1-5b7d-4e8a-9c0f-2d6b8a4e1f73";
        public const string udid = "867530912345678";
        public const string clientUdid = "2b5e8f1a-7c3d-4a9e-b6f0-1d8c3e5a7b92";
        public const string openUdid = "9e4c1a7b3d5f8e2a";
        public const string oaid = "a1b2c3d4-e5f6-4789-8abc-def012345678";

        public static string userUniqueId;
        public static HashMap headerInfo;

        /// <summary>The AB config that the AB test server delivered, and who listens for it.</summary>
        public static readonly Dictionary<string, string> abConfig = new Dictionary<string, string>();
        internal static readonly List<AndroidJavaProxy> abConfigListeners = new List<AndroidJavaProxy>();

        internal static void Reset()
        {
            userUniqueId = null;
            headerInfo = null;
            abConfig.Clear();
            abConfigListeners.Clear();
        }

        /// <summary>Stand-in only: the AB test server delivers a config value; the listeners hear the whole config.</summary>
        public static void deliverAbConfig(string key, string value)
        {
            abConfig[key] = value;
            foreach (var listener in abConfigListeners)
            {
                listener.Fire("onRemoteAbConfigGet", true, JsonSerializer.Serialize(abConfig));
            }
        }

        public static void flush()
        {
            StandIn.Received(nameof(flush));
        }

        public static void setUserUniqueID(string id)
        {
            userUniqueId = id;
        }

        public static void setHeaderInfo(HashMap custom)
        {
            headerInfo = custom;
        }

        public static string getAbConfig(string key, string defaultValue)
        {
            return abConfig.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static string getDid()
        {
            return did;
        }

        public static string getUdid()
        {
            return udid;
        }

        public static string getIid()
        {
            return iid;
        }

        public static string getSsid()
        {
            return ssid;
        }

        public static string getUserUniqueID()
        {
            return userUniqueId;
        }

        public static string getClientUdid()
        {
            return clientUdid;
        }

        public static string getOpenUdid()
        {
            return openUdid;
        }
    }
}

namespace com.ss.union.game.sdk.core.applog
{
    public class AppLogManager
    {
        private static readonly AppLogManager Instance = new AppLogManager();

        public static AppLogManager getInstance()
        {
            return Instance;
        }

        public void onEventV3(string label, string paramJson)
        {
            StandIn.Received(nameof(onEventV3), label, paramJson);
        }
    }
}

namespace com.ss.union.game.sdk.core.applog.header
{
    public static class AppLogHeaderHelper
    {
        public static readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public static void setCommonHeader(string key, string value)
        {
            headers[key] = value;
        }

        public static void removeCommonHeader(string key)
        {
            headers.Remove(key);
        }

        public static void setChannel(string value)
        {
            headers["channel"] = value;
        }

        public static void setZoneID(string value)
        {
            headers["zone_id"] = value;
        }

        public static void setServerID(string value)
        {
            headers["server_id"] = value;
        }

        public static void setSdkOpenId(string value)
        {
            headers["sdk_open_id"] = value;
        }

        public static void setUserType(string value)
        {
            headers["user_type"] = value;
        }

        public static void setRoleID(string value)
        {
            headers["role_id"] = value;
        }

        public static void setUserLevel(string value)
        {
            headers["user_level"] = value;
        }
    }
}

namespace com.fenvadex.applog.game
{
    public class GameReportHelper
    {
        public static void onEventRegister(string method, bool isSuccess)
        {
            StandIn.Received(nameof(onEventRegister), method, isSuccess);
        }

        public static void onEventLogin(string method, bool isSuccess)
        {
            StandIn.Received(nameof(onEventLogin), method, isSuccess);
        }

        public static void onEventPurchase(string contentType, string contentName, string contentId, int contentNumber,
            string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            StandIn.Received(nameof(onEventPurchase), contentType, contentName, contentId, contentNumber,
                paymentChannel, currency, isSuccess, currencyAmount);
        }

        public static void onEventAccessAccount(string accountType, bool isSuccess)
        {
            StandIn.Received(nameof(onEventAccessAccount), accountType, isSuccess);
        }

        public static void onEventQuest(string questId, string questType, string questName, int questNo,
            bool isSuccess, string description)
        {
            StandIn.Received(nameof(onEventQuest), questId, questType, questName, questNo, isSuccess, description);
        }

        public static void onEventUpdateLevel(int level)
        {
            StandIn.Received(nameof(onEventUpdateLevel), level);
        }

        public static void onEventCreateGameRole(string gameRoleId)
        {
            StandIn.Received(nameof(onEventCreateGameRole), gameRoleId);
        }

        public static void onEventCheckOut(string contentType, string contentName, string contentId, int contentNumber,
            bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount)
        {
            StandIn.Received(nameof(onEventCheckOut), contentType, contentName, contentId, contentNumber,
                isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        }

        public static void onEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess)
        {
            StandIn.Received(nameof(onEventAddToFavorite), contentType, contentName, contentId, contentNumber,
                isSuccess);
        }

        public static void onEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            StandIn.Received(nameof(onEventAccessPaymentChannel), paymentChannel, isSuccess);
        }

        public static void onEventAddCart(string contentType, string contentName, string contentId, int contentNumber,
            bool isSuccess)
        {
            StandIn.Received(nameof(onEventAddCart), contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public static void onEventViewContent(string contentType, string contentName, string contentId)
        {
            StandIn.Received(nameof(onEventViewContent), contentType, contentName, contentId);
        }
    }
}

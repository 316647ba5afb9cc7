// Stand-in for the core services of the SDK's Java library that com.ss.union.game.sdk.core.LGSDKCore hands out:
// punishments, sensitive words, device info, announcements, the privacy and age-tips windows, real name and
// anti-addiction, cross diversion, debug. Members marked "stand-in only" stand for what the player or the game's
// operators do, for a test or the example to call.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using android;
using com.fenvadex.applog;
using com.ss.union.game.sdk.core.@base.punish.entity;
using java.util;
using UnityEngine;

namespace com.ss.union.game.sdk.core
{
    /// <summary>A window of the SDK's own: opening it answers onShow, the player closing it answers onClose.</summary>
    public abstract class SdkWindow
    {
        private AndroidJavaProxy _openWindow;

        protected void Open(AndroidJavaProxy callback)
        {
            _openWindow = callback;
            callback.Fire("onShow");
        }

        /// <summary>Stand-in only: the player closes the window.</summary>
        public void closeWindow()
        {
            _openWindow.Fire("onClose");
            _openWindow = null;
        }
    }
}

namespace com.ss.union.game.sdk.core.@base.punish.entity
{
    public class LGPunishResultEnum
    {
        public readonly int code;

        private LGPunishResultEnum(int code)
        {
            this.code = code;
        }

        public static LGPunishResultEnum getEnum(int code)
        {
            return new LGPunishResultEnum(code);
        }
    }

    public class LGPunishInfo
    {
        public int punish_info_id;
        public string punish_info_name;
        public int punish_record_id;
        public string string_extra;
        public string punish_reason;
        public long started_at;
        public long ended_at;
        public string dialog_tips;

        /// <summary>The role it was issued to, and the result reported for it (null until reported).</summary>
        public string roleId;
        public int? result;
    }

    public class LGPunishInfoList
    {
        public readonly ArrayList infoList;

        public LGPunishInfoList(IEnumerable<LGPunishInfo> infos)
        {
            infoList = new ArrayList(infos);
        }
    }
}

namespace com.ss.union.game.sdk.core.@base.punish
{
    public class GPService
    {
        public const int RoleIdEmpty = 40001;
        public const int RecordNotFound = 40004;

        /// <summary>The punishment records issued; a record's id is its place in this list, from 1.</summary>
        public readonly List<LGPunishInfo> records = new List<LGPunishInfo>();

        private AndroidJavaProxy _punishCallback;

        /// <summary>Stand-in only: the game's operators issue a punishment record to a role.</summary>
        public LGPunishInfo issuePunishment(string roleId, LGPunishInfo info)
        {
            info.roleId = roleId;
            info.punish_record_id = records.Count + 1;
            records.Add(info);
            return info;
        }

        public void setPunishmentCallback(AndroidJavaProxy callback)
        {
            _punishCallback = callback;
        }

        public void requestPunishmentInfoWithRoleId(string roleId)
        {
            if (string.IsNullOrEmpty(roleId))
            {
                _punishCallback.Fire("onFail", RoleIdEmpty, "roleId is empty");
                return;
            }

            _punishCallback.Fire("onSuccess", new LGPunishInfoList(records.Where(record => record.roleId == roleId)));
        }

        public void reportPunishmentEvent(int recordId, LGPunishResultEnum result, AndroidJavaProxy callback)
        {
            var record = records.FirstOrDefault(info => info.punish_record_id == recordId);
            if (record == null)
            {
                callback.Fire("onFail", RecordNotFound, "punishment record " + recordId + " not found");
                return;
            }

            record.result = result.code;
            callback.Fire("onSuccess");
        }
    }
}

namespace com.ss.union.game.sdk.core.valueAdded
{
    public class AddedService
    {
        /// <summary>Stand-in only: words under moderation, and the result of a text holding one
        /// (2: seen by its writer only, 3: rejected). Other texts pass (1).</summary>
        public readonly Dictionary<string, int> moderatedWords = new Dictionary<string, int>();

        /// <summary>Stand-in only: the network is down; a check answers -1.</summary>
        public bool offline;

        public void verifySensitiveWords(string text, AndroidJavaProxy listener)
        {
            var result = offline
                ? -1
                : moderatedWords.Where(word => text.Contains(word.Key)).Select(word => word.Value).DefaultIfEmpty(1).Max();
            listener.Fire("onResult", result);
        }
    }
}

namespace com.ss.union.game.sdk.core.deviceInfo
{
    public class DeviceInfoService
    {
        public bool deviceInfoClosed;

        public void queryDevicePrivacyInfo(AndroidJavaProxy callback)
        {
            callback.Fire("onQuerySuccess", JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["did"] = AppLog.did,
                ["oaid"] = AppLog.oaid,
                ["device_info_closed"] = deviceInfoClosed
            }));
        }

        public void closeDeviceInfo(AndroidJavaProxy callback)
        {
            deviceInfoClosed = true;
            callback.Fire("onSuccess", "device info closed");
        }
    }
}

namespace com.ss.union.game.sdk.core.announcement
{
    public class LGAnnouncementCount
    {
        public int total;
        public int unread_count;
    }

    public class AnnouncementService : SdkWindow
    {
        public const int NoAnnouncement = 40404;

        /// <summary>The announcements published, by title, and whether each was read.</summary>
        public readonly Dictionary<string, bool> announcements = new Dictionary<string, bool>();

        /// <summary>Stand-in only: the game's operators publish an announcement, unread.</summary>
        public void publish(string title)
        {
            announcements[title] = false;
        }

        public void queryCount(AndroidJavaProxy callback)
        {
            callback.Fire("onSuccess", new LGAnnouncementCount
            {
                total = announcements.Count,
                unread_count = announcements.Count(announcement => !announcement.Value)
            });
        }

        /// <summary>Shows the announcements and marks them read; fails when there are none.</summary>
        public void openWindow(AndroidJavaProxy callback)
        {
            if (announcements.Count == 0)
            {
                callback.Fire("onFail", NoAnnouncement, "no announcement");
                return;
            }

            foreach (var title in announcements.Keys.ToList())
            {
                announcements[title] = true;
            }

            Open(callback);
        }
    }
}

namespace com.ss.union.game.sdk.core.personalProtection
{
    public class PersonalProtectionService : SdkWindow
    {
        public void openPersonalPrivacySettingWindow(AndroidJavaProxy callback)
        {
            Open(callback);
        }
    }
}

namespace com.ss.union.game.sdk.core.age_tips
{
    public class AgeTipsService : SdkWindow
    {
        /// <summary>The age the game is rated for.</summary>
        public int ageLimit = 12;

        public string fetchAgeLimitTips()
        {
            return "This game is suitable for players aged " + ageLimit + " and over";
        }

        public void openAgeTip(AndroidJavaProxy callback)
        {
            Open(callback);
        }

        public void closeAgeLevelHint()
        {
            closeWindow();
        }
    }
}

namespace com.ss.union.game.sdk.core.realName
{
    public class RealNameManager
    {
        public bool realNameVerified;
        public bool adult;
        public bool playTimeUsedUp;

        private AndroidJavaProxy _globalCallback;

        public void setAntiAddictionGlobalCallback(AndroidJavaProxy callback)
        {
            _globalCallback = callback;
        }

        public void fetchDeviceRealName(AndroidJavaProxy callback)
        {
            callback.Fire("onSuccess", adult, realNameVerified);
        }

        public void dealDeviceRealNameVerified()
        {
            StandIn.Received(nameof(dealDeviceRealNameVerified));
        }

        /// <summary>0 before init; 2 when the player is verified and the play time is used up; 1 otherwise.</summary>
        public void setAntiAddictionResultCallback(AndroidJavaProxy callback)
        {
            callback.Fire("onResult", !LGSDKCore.inited ? 0 : realNameVerified && playTimeUsedUp ? 2 : 1);
        }

        /// <summary>Stand-in only: the player finishes the real-name dialog; the SDK hands over the reward info.</summary>
        public void completeRealName(bool isAdult, string rewardInfo)
        {
            realNameVerified = true;
            adult = isAdult;
            _globalCallback.Fire("onRealNameSuccess", isAdult, rewardInfo);
        }

        /// <summary>Stand-in only: the real-name verification fails.</summary>
        public void failRealName(int code, string message)
        {
            _globalCallback.Fire("onRealNameFail", code, message);
        }

        /// <summary>Stand-in only: the player's play time reaches the anti-addiction limit.</summary>
        public void useUpPlayTime()
        {
            playTimeUsedUp = true;
            _globalCallback.Fire("onTriggerAntiAddiction");
        }
    }
}

namespace com.ss.union.game.sdk.core.diversion
{
    public class LGCrossDiversionInfo
    {
        public int popupEnable;
        public string popupWebViewURL;
        public int entryButtonEnable;
        public string entryButtonWebViewURL;
        public string iconURL;
    }

    public class CrossDiversionService
    {
        /// <summary>The cross diversion that the game's operators configured.</summary>
        public readonly LGCrossDiversionInfo info = new LGCrossDiversionInfo();

        public void fetchCrossDiversionInfo(AndroidJavaProxy callback)
        {
            callback.Fire("result", info);
        }

        /// <summary>Active: the entry button is enabled; passive: the popup is.</summary>
        public void requestShowEntranceIsActive(bool isActive, AndroidJavaProxy callback)
        {
            callback.Fire("result", (isActive ? info.entryButtonEnable : info.popupEnable) == 1);
        }

        public void activeShowWebViewWithURL(string url)
        {
            StandIn.Received(nameof(activeShowWebViewWithURL), url);
        }

        public void passiveShowWebViewWithURL(string url)
        {
            StandIn.Received(nameof(passiveShowWebViewWithURL), url);
        }
    }
}

namespace com.ss.union.game.sdk.core.debug
{
    public class DebugService
    {
        public const string SdkVersion = "3.0.5.1";

        public void showSdkVersion()
        {
            StandIn.Received(nameof(showSdkVersion));
        }

        public string getSdkVersion()
        {
            return SdkVersion;
        }
    }
}

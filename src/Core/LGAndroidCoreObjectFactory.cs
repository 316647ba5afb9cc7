/*
 * Central access point to the Java side. It holds the Java interface names that callback proxies
 * implement. It also holds static AndroidJavaClass handles for the core SDK class, the event
 * headers, the app-log header helper and the punishment result enum. Its getters fetch service
 * objects from static LGSDKCore methods. It also finds and caches the current Unity activity and
 * offers RunOnAndroidUIThread, which the other bridge classes use to make Java calls on the
 * Android UI thread.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    
    /// <summary>
    /// Android侧对象关系
    /// </summary>
    public static class LGAndroidCoreObjectFactory
    {
        /** 初始化成功回调接口*/
        public const string Interface_Init_Success_Callback =
            "com.ss.union.game.sdk.core.init.callback.LGSdkInitCallback";
        /** 实验数据回调接口*/
        public const string Interface_AbTest_Config_Callback =
            "com.ss.union.game.sdk.core.applog.AppLogAbConfigGetListener";
        /** Oaid回调接口*/
        public const string Interface_OaId_Callback = "com.ss.union.game.sdk.core.applog.AppLogOaidListener";
        /** 请求惩罚信息回调*/
        public const string Interface_Request_Punishment_Callback =
            "com.ss.union.game.sdk.core.base.punish.callback.LGCheckPunishCallback";
        /** 上报惩罚事件回调 */
        public const string Interface_Report_Punish_Callback =
            "com.ss.union.game.sdk.core.base.punish.callback.LGReportPunishCallback";
        /** 查询隐私政策回调*/
        public const string Interface_Query_Device_Info_Callback =
            "com.ss.union.game.sdk.core.deviceInfo.callback.IQueryDevicePrivacyInfoCallback";
        /** 设备防沉迷回调*/
        public const string Interface_Device_Anti_Addiction_Callback =
            "com.ss.union.game.sdk.core.antiAddiction.callback.LGAntiAddictionResultCallback";
        /** 关闭隐私政策回调 */
        public const string Interface_Close_Device_Info =
            "com.ss.union.game.sdk.core.deviceInfo.callback.ICloseDeviceInfoCallback";
        /**  实名认证回调*/
        public const string Interface_RealName_Callback =
            "com.ss.union.game.sdk.core.realName.callback.LGRealNameCallback";
        /** 全局防沉迷回调*/
        public const string Interface_AntiAddiction_Global_Callback =
            "com.ss.union.game.sdk.core.antiAddiction.callback.LGAntiAddictionGlobalCallback";
        /** 查询公告内容回调*/
        public const string Interface_Query_Announcement_Count_Callback =
            "com.ss.union.game.sdk.core.announcement.callback.LGQueryAnnouncementCountCallback";
        /** 敏感词校验回调*/
        public const string Interface_Verify_Sensitive_Word_Callback =
            "com.ss.union.game.sdk.core.valueAdded.IOnVerifySensitiveWordsListener";
        /** 打开公告页面回调*/
        public const string Interface_Open_Announcement_Window_Callback =
            "com.ss.union.game.sdk.core.announcement.callback.LGAnnouncementWindowCallback";
        /** 打开个人信息设置页面回调 */
        public const string Interface_Open_Personal_Privacy_Setting_Window_Callback =
          "com.ss.union.game.sdk.core.personalProtection.LGPersonalWindowCallback";
        /// <summary>
        /// Fully qualified Java interface name for the age-appropriate tips callback, in the form
        /// an AndroidJavaProxy base constructor takes.
        /// </summary>
        public const string Interface_Open_Age_Appropriate_Popup_Callback = "com.ss.union.game.sdk.core.age_tips.IAgeTipsCallBack";
        /** 查询跨端互通信息回调 */
        public const string Interface_Cross_Diversion_Info_Callback = "com.ss.union.game.sdk.core.diversion.callback.LGCrossDiversionInfoCallback";
        /// <summary>
        /// Interface name for the show-entrance callback; LGAndroidDiversion passes the same name
        /// as a literal in RequestShowEntranceIsActiveProxy.
        /// </summary>
        public const string Interface_Cross_Diversion_Show_Callback = "com.ss.union.game.sdk.core.diversion.callback.LGCrossDiversionShowCallback";


        /// <summary>
        /// These handles are created once, when the type is initialized, and are shared by every
        /// caller in this file and the other bridge classes.
        /// </summary>
        public static readonly AndroidJavaClass LGSDKCore = new AndroidJavaClass("com.ss.union.game.sdk.core.LGSDKCore");

        public static readonly AndroidJavaClass EventJsonHeaders =
            new AndroidJavaClass("com.ss.union.game.sdk.core.base.event.EventJSONHeaders");

        public static readonly AndroidJavaClass LGLogHeaderManager =
            new AndroidJavaClass("com.ss.union.game.sdk.core.applog.header.AppLogHeaderHelper");
        public static readonly AndroidJavaClass Object_PunishResultEnum = new AndroidJavaClass("com.ss.union.game.sdk.core.base.punish.entity.LGPunishResultEnum");
        /// <summary>
        /// Stays null until GetActivity succeeds, then holds the cached activity.
        /// </summary>
        private static AndroidJavaObject activity;

        public static AndroidJavaObject GetActivity()
        {
            // Looks up UnityPlayer.currentActivity only while nothing is cached, so later calls
            // return the same object without another lookup. If the lookup yields null, it is
            // tried again on the next call.
            if (activity == null)
            {
                var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:"+unityPlayer);
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }

            return activity;
        }

        public static AndroidJavaObject GetDebugService()
        {
            // Each service getter calls its static Java method again on every use and caches
            // nothing, so callers receive whatever LGSDKCore returns at that moment.
            return LGSDKCore.CallStatic<AndroidJavaObject>("getDebugService");
        }

        public static AndroidJavaObject GetGPService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getGPService");
        }

        public static void RunOnAndroidUIThread(Action action) {
            // Wraps the action in an AndroidJavaRunnable and hands it to the activity's
            // runOnUiThread, so the action runs on the Android UI thread rather than on the
            // caller's. A null action becomes a runnable that does nothing.
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                action?.Invoke();
            });
            GetActivity().Call("runOnUiThread", runnable);
        }

        public static AndroidJavaObject GetAddedService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getAddedService");
        }

        public static AndroidJavaObject GetDeviceInfoService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getDeviceInfoService");
        }

        public static AndroidJavaObject GetAnnouncementService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getAnnouncementService");
        }

        public static AndroidJavaObject GetPersonalProtectionService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getPersonalProtectionService");
        }

        public static AndroidJavaObject GetAgeAppropriateTipsService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getAgeAppropriateTips");
        }

        public static AndroidJavaObject GetRealNameManager()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getRealNameManager");
        }

        public static AndroidJavaObject GetCrossDiversionService()
        {
         
            return LGSDKCore.CallStatic<AndroidJavaObject>("getCrossDiversionService");
        }
     
    }
}

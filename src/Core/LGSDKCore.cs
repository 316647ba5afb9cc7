/*
 * Static entry point to the SDK. Init makes sure a persistent UnityDispatcher object exists and
 * then starts SDK initialization. Three services are created lazily on first property access and
 * then cached in static fields for the rest of the process.
 */
using System;
using FenvaDex.Union.PersonalPrivacySetting;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// SDK核心入口
    /// </summary>
    public static class LGSDKCore
    {
        private static IPersonalPrivacySetting _personalPrivacyService;
        private static LGAbsRealName _realNameService;
        private static LGAbsApplog _appLogService;

        /// <summary>
        /// 初始化SDK，回调在Unity主线程执行
        /// </summary>
        public static void Init(Action<LGInitSuccessInfo> successCallback, Action<int, string> failCallback)
        {
            // The dispatcher is created only when none exists, so repeated Init calls add no
            // duplicates, and DontDestroyOnLoad keeps it alive across scene loads.
            if (UnityDispatcher.Instance == null)
            {
                var dispatcher = new GameObject("UnityDispatcher");
                dispatcher.AddComponent<UnityDispatcher>();
                UnityEngine.Object.DontDestroyOnLoad(dispatcher);
            }

            LGCoreServiceFactory.CreateCoreInitService().Init(successCallback, failCallback);
        }

        /// <summary>
        /// 个人信息保护服务
        /// </summary>
        public static IPersonalPrivacySetting PersonalPrivacyService
        {
            // ??= assigns only while the field is null, so the factory runs once and every later
            // read returns that same cached object.
            get { return _personalPrivacyService ??= LGCoreServiceFactory.CreatePersonalPrivacySettingService(); }
        }

        /// <summary>
        /// 实名服务
        /// </summary>
        public static LGAbsRealName RealNameService
        {
            get { return _realNameService ??= LGCoreServiceFactory.CreateRealNameService(); }
        }

        /// <summary>
        /// 数据统计服务
        /// </summary>
        public static LGAbsApplog AppLogService
        {
            get { return _appLogService ??= LGCoreServiceFactory.CreateAppLogService(); }
        }
    }
}

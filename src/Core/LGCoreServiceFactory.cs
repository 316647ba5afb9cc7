/*
 * Static factory that maps each core service type to its Android implementation. Every method
 * builds and returns a new instance on each call and keeps no cache, so a caller that needs one
 * shared instance must hold on to the result, as LGSDKCore does for three of these services.
 */
using FenvaDex.Union.PersonalPrivacySetting;

namespace FenvaDex.Union
{
    /// <summary>
    /// 核心服务类
    /// </summary>
    public static class LGCoreServiceFactory
    {
        /// <summary>
        /// 创建初始化服务
        /// </summary>
        public static LGAbsCoreInit CreateCoreInitService()
        {
            // Returns a fresh init service each time; LGSDKCore.Init creates one, calls Init on it
            // and keeps no reference.
            return new LGAndroidCoreInit();
        }

        /// <summary>
        /// 创建合规服务
        /// </summary>
        public static LGAbsCompliance CreateComplianceService()
        {
            // Each call gives a separate instance that should be disposed on its own, yet all such
            // instances report punishment results through the same static delegates.
            return new LGAndroidCompliance();
        }

        /// <summary>
        /// 创建调试服务
        /// </summary>
        public static LGAbsDebug CreateDebugService()
        {
            return new LGAndroidDebug();
        }

        /// <summary>
        /// 创建Apm服务
        /// </summary>
        public static LGAbsApm CreateApmService()
        {
            return new LGAndroidApm();
        }

        /// <summary>
        /// 创建数据统计服务
        /// </summary>
        public static LGAbsApplog CreateAppLogService()
        {
            return new LGAndroidAppLog();
        }

        /// <summary>
        /// 创建游戏数据上报服务
        /// </summary>
        public static LGAbsGameReport CreateGameReportService()
        {
            return new LGAndroidGameReport();
        }

        /// <summary>
        /// 创建实名服务
        /// </summary>
        public static LGAbsRealName CreateRealNameService()
        {
            // The global real-name callbacks are static on LGAbsRealName, so separate instances
            // created here still share them.
            return new LGAndroidRealName();
        }

        /// <summary>
        /// 创建个人信息保护服务
        /// </summary>
        public static IPersonalPrivacySetting CreatePersonalPrivacySettingService()
        {
            return new LGAndroidPersonalPrivacySetting();
        }

        /// <summary>
        /// 创建跨端互通服务
        /// </summary>
        public static IDiversion CreateDiversionService()
        {
            return new LGAndroidDiversion();
        }

        /// <summary>
        /// 创建乐工具服务
        /// </summary>
        public static LGToolsService CreateToolsService()
        {
            return new LGAndroidToolsService();
        }
    }
}

/*
 * Reads integration settings from the LGIntegrationSettings asset in a Resources folder and turns
 * its stored ints into booleans, enums or adjusted numbers. Each property loads the asset again
 * through Settings, so it returns whatever the asset holds at that moment. The PC development
 * region casts raw ints straight to mock status enums.
 */
using System.Collections.Generic;
using LightGameSDK.MelravanIntegration.Integration.Enum;
using UnityEngine;

namespace LightGameSDK.MelravanIntegration.Integration
{
    public static class LGIntegration
    {
        /// <summary>
        /// Resources.Load runs on every access and nothing is cached. If the asset is missing, Load
        /// returns null and every member below throws NullReferenceException.
        /// </summary>
        private static LGIntegrationSettings Settings => Resources.Load<LGIntegrationSettings>("LGIntegrationSettings");
        public const LgIntegrationStage IntegrationStage = LgIntegrationStage.Normal;

        #region 参数配置
        /// <summary>
        /// Returns the Android or iOS channel string. Any other platform returns the empty string
        /// without loading the asset.
        /// </summary>
        public static string Channel(LGPlatform platform)
        {
            string result="";
            if (platform == LGPlatform.Android)
            {
                result=Settings.androidChannel;
            }
            else if (platform == LGPlatform.iOS)
            {
                result=Settings.iOSChannel;
            }
            return result;
        }

        public static string SecretKey()
        {
            return Settings.unitySecretKey;
        }

        /// <summary>
        /// These flags are stored as ints and only the value 1 counts as enabled, so 0 or any other
        /// number reads as false.
        /// </summary>
        public static bool IsDebugMode => Settings.debugModeState == 1;
        
        public static bool NoNetworkWindowEnable => Settings.noNetworkEnableState == 1;

        public static bool MelravanSplashEffectEnable => Settings.splashEffectState == 1;

        public static LGAgeLimitLevel AgeLimitLevel
        {
            get
            {
                // For example, a stored 2 maps to Age12. A stored 0, a negative number or anything
                // above 3 falls through to NoLimit.
                switch (Settings.ageLimitLevel)
                {
                    case 1: return LGAgeLimitLevel.Age8;
                    case 2: return LGAgeLimitLevel.Age12;
                    case 3: return LGAgeLimitLevel.Age16;
                    default: return LGAgeLimitLevel.NoLimit;
                }
            }
        }

        public static bool HealthTipsEnable => Settings.healthTipsShow == 1;

        public static List<AndroidDangerousPermissions> AndroidDynamicPermissions => Settings.androidDynamicPermissions;
        
        /// <summary>
        /// The stored type is zero-based, so a stored 0 comes out as 1.
        /// </summary>
        public static int AccountLoginType => Settings.accountLoginType+1;
        /// <summary>
        /// These three are inverted compared with the flags above: a stored 0 gives true and any
        /// nonzero value gives false.
        /// </summary>
        public static bool AccountShowMelravanLogo => Settings.accountShowMelravanLogo==0;
        public static bool AccountShowToast => Settings.accountShowToast==0;
        public static bool AccountUseNickName => Settings.accountUseNickname==0;
        #endregion

        #region PC开发环境配置
        /// <summary>
        /// The cast has no range check, so an int with no matching member gives an unnamed enum
        /// value instead of an error.
        /// </summary>
        public static LgMockStatus InitMock => (LgMockStatus) Settings.pcEnvInitState;
        public static LgMockStatus AdLoadMock => (LgMockStatus) Settings.pcEnvADLoadState;
        public static LgMockStatus AdShowMock => (LgMockStatus) Settings.pcEnvADShowState;
        public static LgMockStatus AdRewardMock => (LgMockStatus) Settings.pcEnvADRewardState;
        public static LgMockRealNameStatus RealNameMock => (LgMockRealNameStatus) Settings.pcEnvRealNameState;
        public static LgMockStatus AntiAddictionMock => (LgMockStatus) Settings.pcEnvAntiAddictionState;
        public static LgMockStatus AccountLoginMock => (LgMockStatus) Settings.pcEnvAccountLoginState;
        public static LgMockStatus AccountSwitchMock => (LgMockStatus) Settings.pcEnvAccountSwitchState;
        public static LgMockStatus AccountVisitorBindMock => (LgMockStatus) Settings.pcEnvAccountVisitorBindState;
        public static LgMockStatus AccountUpdateNicknameMock => (LgMockStatus) Settings.pcEnvAccountUpdateNicknameState;
        public static LgMockStatus AccountQueryUserinfoMock => (LgMockStatus) Settings.pcEnvAccountQueryUserInfoState;
        public static LgMockStatus AccountUnbindDouyinMock => (LgMockStatus) Settings.pcEnvAccountUnbindDouyinState;
        public static LgMockStatus AccountCloseMock => (LgMockStatus) Settings.pcEnvAccountCloseState;
        public static LgMockStatus PayResultMock => (LgMockStatus) Settings.pcEnvPayResultState;
        public static LgMockStatus PayEnableMock => (LgMockStatus) Settings.pcEnvPayEnableState;
        #endregion
        
    }
}

/*
 * Defines the ScriptableObject that stores the integration configuration and the per-type ad unit
 * lists, plus the serializable LgAdInfo entry those lists hold. The asset mixes editor UI state
 * (tab index, section and step foldouts) with values that LGIntegration reads and converts at run
 * time. Ad lists can be reached directly or through GetAdids/SetAdids, keyed by sample type. The
 * constructor seeds defaults so a newly created instance has channels, the no-network flag, two
 * permissions and five empty ad lists.
 */
using System.Collections.Generic;
using LightGameSDK.MelravanIntegration.Integration.Enum;
using UnityEngine;

namespace LightGameSDK.MelravanIntegration.Integration
{
    /// <summary>
    /// The parameterless constructor leaves every field at its default, meaning null strings and
    /// false flags. The other constructor sets the name, the created flag and both ad ids, and does
    /// not touch the default ids or edited. HideInInspector only hides these public fields from the
    /// default inspector; they are still serialized.
    /// </summary>
    [System.Serializable]
    public class LgAdInfo
    {
        [HideInInspector] public string name;
        [HideInInspector] public string androidAdid;
        [HideInInspector] public string iosAdid;
        
        /// <summary>
        /// These are kept separate from androidAdid/iosAdid, and neither constructor assigns them.
        /// </summary>
        [HideInInspector] public string androidDefaultAdid;
        [HideInInspector] public string iosDefaultAdid;
        
        [HideInInspector] public bool created;
        [HideInInspector] public bool edited;

        public LgAdInfo(string name, bool created,string androidAdid,string iosAdid)
        {
            this.name = name;
            this.created = created;
            this.androidAdid = androidAdid;
            this.iosAdid = iosAdid;
        }

        public LgAdInfo()
        {
        }
    }

    public class LGIntegrationSettings : ScriptableObject
    {
        /// <summary>
        /// This is stored as a string rather than an int. The constructor starts it at "-1".
        /// </summary>
        [SerializeField] public string isDemoImport;

        /// <summary>
        /// 0 selects the Android tab and 1 selects iOS. Any other value makes both IsAndroidTab and
        /// IsIOSTab false.
        /// </summary>
        [SerializeField] public int platformTabIndex;
        
        public bool IsAndroidTab=> platformTabIndex == 0;

        public bool IsIOSTab => platformTabIndex == 1;

        [SerializeField] public bool showSectionIntegration;

        [SerializeField] public bool showSectionEnvironment;

        [SerializeField] public bool showSectionHelpCenter;

        [SerializeField] public bool showSectionArchive;

        [SerializeField] public bool showSectionVerify;

        [SerializeField] public bool showStep1;

        [SerializeField] public bool showStep2;

        [SerializeField] public bool showStep3;

        [SerializeField] public bool showStepAccount;

        [SerializeField] public bool showStepPay;

        [SerializeField] public bool showStepPush;

        [SerializeField] public bool showMoreSettings;

        [SerializeField] public bool showInfoSettings;

        [SerializeField] public bool showAndroidPermissions;
        [SerializeField] public bool showIosPushConfig;
        [SerializeField] public bool showMoreAd;
        [SerializeField] public bool showArchiveIOSProfile;


        #region PC开发环境相关配置

        /// <summary>
        /// LGIntegration casts each pcEnv int directly to a mock status enum. The constructor sets
        /// none of them, so each starts at 0.
        /// </summary>
        [SerializeField] public int pcEnvInitState;

        [SerializeField] public int pcEnvADLoadState;

        [SerializeField] public int pcEnvADShowState;

        [SerializeField] public int pcEnvADRewardState;

        [SerializeField] public int pcEnvRealNameState;

        [SerializeField] public int pcEnvAntiAddictionState;

        [SerializeField] public int pcEnvAccountLoginState;

        [SerializeField] public int pcEnvAccountSwitchState;

        [SerializeField] public int pcEnvAccountVisitorBindState;

        [SerializeField] public int pcEnvAccountUpdateNicknameState;

        [SerializeField] public int pcEnvAccountQueryUserInfoState;

        [SerializeField] public int pcEnvAccountUnbindDouyinState;

        [SerializeField] public int pcEnvAccountCloseState;

        [SerializeField] public int pcEnvPayResultState;

        [SerializeField] public int pcEnvPayEnableState;
        
        #endregion

        
        [SerializeField] public string unitySecretKey;

        [SerializeField] public string androidChannel;

        [SerializeField] public string iOSChannel;

        /// <summary>
        /// The accessors treat only 1 as on. noNetworkEnableState starts at 1 and the debug and
        /// splash states start at 0, so by default the no-network window is on and the other two
        /// are off.
        /// </summary>
        [SerializeField] public int debugModeState;

        [SerializeField] public int splashEffectState;

        [SerializeField] public int noNetworkEnableState;

        [SerializeField] public bool iosNeedPushExtension;

        /// <summary>
        /// The values 1, 2 and 3 select age tiers. The default 0, like any other value, reads as no
        /// limit.
        /// </summary>
        [SerializeField] public int ageLimitLevel;

        [SerializeField] public int healthTipsShow;

        [SerializeField] public List<AndroidDangerousPermissions> androidDynamicPermissions;

        /// <summary>
        /// This is zero-based; the accessor adds one before returning it.
        /// </summary>
        [SerializeField] public int accountLoginType;

        /// <summary>
        /// This field, accountUseNickname and accountShowMelravanLogo are read inverted: the
        /// default 0 reads as true.
        /// </summary>
        [SerializeField] public int accountShowToast;

        [SerializeField] public int accountUseNickname ;
        
        [SerializeField] public int accountShowMelravanLogo ;

        /// <summary>
        /// The constructor makes each of these lists non-null on a fresh instance, but SetAdids can
        /// replace any of them with null.
        /// </summary>
        [SerializeField] public List<LgAdInfo> adRewardIds;

        [SerializeField] public List<LgAdInfo> adInterstitialIds;

        [SerializeField] public List<LgAdInfo> adBannerIds;

        [SerializeField] public List<LgAdInfo> adSplashIds;

        [SerializeField] public List<LgAdInfo> adNativeIds;
        
        [SerializeField] public int archiveProfileTypeSelect;

        [SerializeField] public string archiveProfileTeamID;

        [SerializeField] public string developmentProfileUuid;

        [SerializeField] public string developmentPushUuid;

        [SerializeField] public string productionProfileUuid;

        [SerializeField] public string productionPushUuid;

        /// <summary>
        /// Returns the live list reference, not a copy, so anything the caller adds or removes
        /// changes the asset's data. An unlisted type returns null.
        /// </summary>
        public List<LgAdInfo> GetAdids(LgSampleType type)
        {
            switch (type)
            {
                case LgSampleType.AdReward:
                    return this.adRewardIds;
                case LgSampleType.AdInterstitial:
                    return this.adInterstitialIds;
                case LgSampleType.AdBanner:
                    return this.adBannerIds;
                case LgSampleType.AdSplash:
                    return this.adSplashIds;
                case LgSampleType.AdNative:
                    return this.adNativeIds;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Replaces the whole list reference for the given type. An unlisted type is silently
        /// ignored.
        /// </summary>
        public void SetAdids(LgSampleType type, List<LgAdInfo> adids)
        {
            switch (type)
            {
                case LgSampleType.AdReward:
                    this.adRewardIds = adids;
                    break;
                case LgSampleType.AdInterstitial:
                    this.adInterstitialIds = adids;
                    break;
                case LgSampleType.AdBanner:
                    this.adBannerIds = adids;
                    break;
                case LgSampleType.AdSplash:
                    this.adSplashIds = adids;
                    break;
                case LgSampleType.AdNative:
                    this.adNativeIds = adids;
                    break;
            }
        }

        /// <summary>
        /// Unity overwrites these values with serialized data when an existing asset loads, so
        /// these defaults take effect only on newly created instances.
        /// </summary>
        public LGIntegrationSettings()
        {
            isDemoImport = "-1";
            showSectionIntegration = true;
            showSectionEnvironment = true;
            showSectionHelpCenter = true;
            androidChannel = "jrtt";
            iOSChannel = "App Store";
            noNetworkEnableState = 1;
            // By default only these two permissions are requested at run time.
            androidDynamicPermissions = new List<AndroidDangerousPermissions>{AndroidDangerousPermissions.READ_PHONE_STATE,AndroidDangerousPermissions.WRITE_EXTERNAL_STORAGE};
            adRewardIds = new List<LgAdInfo>();
            adInterstitialIds = new List<LgAdInfo>();
            adBannerIds = new List<LgAdInfo>();
            adSplashIds = new List<LgAdInfo>();
            adNativeIds = new List<LgAdInfo>();
        }
    }
}

namespace LightGameSDK.MelravanIntegration.Integration.Enum
{
    /// <summary>
    /// 平台类型
    /// </summary>
    public enum LGPlatform
    {
        Android = 1,
        iOS = 2,
    }

    /// <summary>
    /// 样例工程番茄阶段
    /// </summary>
    public enum LgIntegrationStage {
        /// <summary>仅测试用</summary>
        Test = 1,
        /// <summary>仅发布用</summary>
        Release = 2,
        /// <summary>测试和发布通用</summary>
        Normal = 3,
    }

    /// <summary>
    /// 样例工程番茄 Mock 实名结果类型
    /// </summary>
    public enum LgMockRealNameStatus
    {
        /// <summary>成年</summary>
        Adult,
        /// <summary>未成年</summary>
        Minor,
        /// <summary>实名失败</summary>
        UnRealName,
    }

    /// <summary>Mock 结果： 成功/失败</summary>
    public enum LgMockStatus
    {
        Success,
        Fail,
    }
    
    /// <summary>样例工程番茄 SampleType（与具体项目宿主相绑定）</summary>
    public enum LgSampleType
    {
        /// <summary>未定义</summary>
        Undefined = 0,
        /// <summary>番茄初始化</summary>
        Init = 1,
        /// <summary>激励视频广告</summary>
        AdReward = 2,
        /// <summary>插全屏视频广告</summary>
        AdInterstitial = 3,
        /// <summary>Banner广告</summary>
        AdBanner = 4,
        /// <summary>开屏广告</summary>
        AdSplash = 5,
        /// <summary>信息流广告</summary>
        AdNative = 6,
        /// <summary>实名认证</summary>
        RealName = 7,
        /// <summary>个人粗粒化数据设置</summary>
        PersonPrivacy = 8,
        /// <summary>账户</summary>
        Account = 9,
        /// <summary>支付</summary>
        Pay = 10,
        /// <summary>推送</summary>
        Push = 11,
    }
}

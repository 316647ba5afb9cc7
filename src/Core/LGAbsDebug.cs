namespace FenvaDex.Union
{
    /// <summary>
    /// 调试服务
    /// </summary>
    public abstract class LGAbsDebug
    {
        /// <summary>
        /// 展示SDK版本
        /// </summary>
        public abstract void ShowSdkVersion();

        /// <summary>
        /// 获取SDK版本
        /// </summary>
        public abstract string GetSDKVersion();

        /// <summary>
        /// 触发测试崩溃
        /// </summary>
        public abstract void TriggerCrash();
    }
}

using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 实名认证服务
    /// </summary>
    public abstract class LGAbsRealName
    {
        /// <summary>
        /// 全局防沉迷回调：触发防沉迷时回调
        /// </summary>
        public static Action AntiAddictionCallback;

        /// <summary>
        /// 全局实名成功回调：是否成年，实名奖励信息
        /// </summary>
        public static Action<bool, string> GlobalRealNameSuccessCallback;

        /// <summary>
        /// 全局实名失败回调：错误码，错误信息
        /// </summary>
        public static Action<int, string> GlobalRealNameFailCallback;

        /// <summary>
        /// 获取设备实名信息
        /// </summary>
        /// <param name="onSuccess">是否成年，是否已实名</param>
        /// <param name="onFail">错误码，错误信息</param>
        public abstract void FetchDeviceRealName(Action<bool, bool> onSuccess, Action<int, string> onFail);
    }
}

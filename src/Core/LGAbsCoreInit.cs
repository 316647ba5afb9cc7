using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// SDK初始化
    /// </summary>
    public abstract class LGAbsCoreInit
    {
        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="successCallback">成功回调，带设备信息</param>
        /// <param name="failCallBack">失败回调，错误码和错误信息</param>
        public abstract void Init(Action<LGInitSuccessInfo> successCallback, Action<int, string> failCallBack);
    }
}

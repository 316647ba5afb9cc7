/*
 * A MonoBehaviour for the real-name service. SetRealNameCallback overwrites three static callbacks
 * on LGAbsRealName with empty delegates. FetchDeviceRealName starts a device lookup whose success
 * and failure results are both discarded.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 标准SDK实名脚本
    /// </summary>
    public class LGStandardRealName : MonoBehaviour
    {
        /// <summary>
        /// 设置实名回调
        /// </summary>
        public void SetRealNameCallback()
        {
            LGAbsRealName.AntiAddictionCallback = () => {};
            LGAbsRealName.GlobalRealNameSuccessCallback = (isAdult, rewardInfo) => {};
            LGAbsRealName.GlobalRealNameFailCallback = (errorCode, errorMessage) => {};
        }

        /// <summary>
        /// 获取设备实名信息（沙盒白名单必须打开）
        /// </summary>
        public void FetchDeviceRealName()
        {
            LGSDKCore.RealNameService.FetchDeviceRealName((isAdult, isRealNameVerified) => {}, 
                (errorCode, errorMessage) => {});
        }
    }
}

using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 标准初始化SDK脚本
    /// </summary>
    public class LGStandardInit : MonoBehaviour
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitSDK()
        {
            // Both handlers are empty, so init results are ignored unless these methods are filled
            // in.
            LGSDKCore.Init(this.InitSuccess, this.InitFail);
        }

        /// <summary>
        /// 初始化成功
        /// </summary>
        private void InitSuccess(LGInitSuccessInfo initSuccessInfo)
        {}

        /// <summary>
        /// 初始化失败
        /// </summary>
        private void InitFail(int code, string message)
        {}
    }
}

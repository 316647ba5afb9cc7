/*
 * A MonoBehaviour that wires up the personal-privacy service. It installs empty show and close
 * handlers, replacing any set earlier, and opens the settings window on request.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 标准SDK个人隐私服务脚本
    /// </summary>
    public class LGStandardPersonalPrivacy : MonoBehaviour
    {
        /// <summary>
        /// 设置个人隐私服务回调
        /// </summary>
        public void SetPrivacyServiceCallback()
        {
            LGSDKCore.PersonalPrivacyService.OnShow = () => {};
            LGSDKCore.PersonalPrivacyService.OnClose = () => {};
        }

        /// <summary>
        /// 打开个人隐私服务设置窗口
        /// </summary>
        public void OpenPersonalPrivacySettingsWindow()
        {
            LGSDKCore.PersonalPrivacyService.OpenPersonalPrivacySettingsWindow();
        }
    }
}

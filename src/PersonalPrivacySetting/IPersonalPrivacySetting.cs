/*
 * Exposes a way to open the privacy settings window, plus assignable OnShow and OnClose actions
 * that mark when the dialog opens and closes.
 */
using System;

namespace FenvaDex.Union.PersonalPrivacySetting
{
    public interface IPersonalPrivacySetting
    {
        /// <summary>个性化广告推荐开关(个人信息保护)开始回调隐私设置弹框</summary>
        Action OnShow { get; set; }

        /// <summary>个性化广告推荐开关(个人信息保护)结束回调隐私设置弹框</summary>
        Action OnClose { get; set; }
        
        void OpenPersonalPrivacySettingsWindow();
    }
}

using System;
using FenvaDex.Union;

/// <summary>
/// 广告位样式参数类
/// </summary>
namespace LightGameSDK.Ad
{
    /// <summary>开屏类型</summary>
    [Serializable]
    public enum SPLASH_BUTTON_TYPE
    {
        /// <summary>全屏可点击</summary>
        [EnumAttirbute("FULL_SCREEN（全屏可点击）")] FULL_SCREEN = 1,

        /// <summary>下载按钮可点击</summary>
        [EnumAttirbute("DOWNLOAD_BAR（下载按钮可点击）")] DOWNLOAD_BAR = 2
    }

    /// <summary>横竖屏</summary>
    [Serializable]
    public enum ORIENTATION
    {
        /// <summary>竖屏</summary>
        [EnumAttirbute("VERTICAL（竖屏）")] VERTICAL = 1,

        /// <summary>横屏</summary>
        [EnumAttirbute("HORIZONTAL（横屏）")] HORIZONTAL = 2
    }

}

using LightGameSDK.Ad;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 启动屏广告请求参数
    /// </summary>
    public class LGSplashAdRequestParams : LGBaseAdRequestParams
    {
        /// <summary>
        /// (已经废弃，可以使用ad_id) 返回 androidDefaultAdId
        /// </summary>
        public string defaultCodeId => androidDefaultAdId;
        /// <summary>
        /// 启动广告加载超时时间，建议设置 3000 .【可选】<para />Android default：3000;
        /// </summary>
        public int timeOut = 3000;
        
        /// <summary>
        /// 开屏跳过按钮样式类型 默认为全屏样式【可选】<para />Android default : <see cref="SPLASH_BUTTON_TYPE.FULL_SCREEN"/>
        /// </summary>
        public SPLASH_BUTTON_TYPE splashButtonType = SPLASH_BUTTON_TYPE.FULL_SCREEN;
        /// <summary>
        /// (已经废弃，可以使用ad_id) Android需要传入的兜底广告id
        /// </summary>
        public string androidDefaultAdId;
        /// <summary>
        /// (已经废弃，可以使用ad_id) iOS需要传入的兜底广告id
        /// </summary>
        public string iosDefaultAdId;
        /// <summary>
        /// 是否支持预缓存，true：预缓存开屏广告，缓存成功之后，到达闪屏时机会直接展示广告，无需请求，提升闪屏的用户体验.【可选】
        /// </summary>
        public bool preLoad;
    }
}

/*
 * Holds interstitial request settings. Construction sets a 1080 by 1920 expected image size, which
 * callers may replace afterwards, and UserID is optional.
 */
using FenvaDex.Union;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 插全屏广告参数
    /// </summary>
    public class LGInterstitialAdParams : LGBaseAdRequestParams
    {    
        /// <summary>
        /// 构造函数
        /// </summary>
        public LGInterstitialAdParams() : base()
        { 
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }
        
        /// <summary>
        /// 服务端验证所需的userID【可选】
        /// </summary>
        public string UserID;
    }
}

/*
 * Holds request settings for the obsolete full-screen video ad. The constructor replaces the base
 * image size with a 1080 by 1920 default, and the user ID is optional.
 */
using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 全屏视频广告请求参数
    /// </summary>
    [Obsolete("请使用InterstitialAd替代")]
    public class LGFullScreenVideoAdRequestParams : LGBaseAdRequestParams
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LGFullScreenVideoAdRequestParams() : base()
        {
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }

        /// <summary>
        /// 服务器验证的userID【可选】
        /// </summary>
        public string userID;
    }
}

namespace FenvaDex.Union
{
    /// <summary>
    /// Banner广告请求参数
    /// </summary>
    public class LGBannerAdRequestParams : LGBaseAdRequestParams
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LGBannerAdRequestParams() : base()
        {
            // Banner requests start with an expected image size of 1080 by 1920.
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }

        /// <summary>
        /// Banner中是否显示关闭按钮
        /// </summary>
        public bool allowShowCloseBtn;
    }
}

namespace FenvaDex.Union.CCADApi
{
    /// <summary>
    /// Banner 预设展示位置
    /// </summary>
    public enum LGBannerPosition
    {
        /// <summary>屏幕顶部</summary>
        Top,

        /// <summary>屏幕底部</summary>
        Bottom
    }
}

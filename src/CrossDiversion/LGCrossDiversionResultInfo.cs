namespace FenvaDex.Union
{
    /// <summary>
    /// 跨端互通信息
    /// </summary>
    public class LGCrossDiversionResultInfo
    {
        /// <summary>
        /// 是否弹窗，1为开启
        /// </summary>
        public int popupEnable;

        /// <summary>
        /// 弹窗页面地址
        /// </summary>
        public string popupWebViewURL;

        /// <summary>
        /// 是否展示入口按钮，1为开启
        /// </summary>
        public int entryButtonEnable;

        /// <summary>
        /// 入口按钮页面地址
        /// </summary>
        public string entryButtonWebViewURL;

        /// <summary>
        /// 入口图标地址
        /// </summary>
        public string iconURL;

        /// <summary>
        /// Lowercase name, so this does not override object.ToString; string concatenation and
        /// Unity logging of this object never call it.
        /// </summary>
        public string toString()
        {
            return "LGCrossDiversionResultInfo{popupEnable=" + popupEnable + ", popupWebViewURL=" + popupWebViewURL +
                   ", entryButtonEnable=" + entryButtonEnable + ", entryButtonWebViewURL=" + entryButtonWebViewURL +
                   ", iconURL=" + iconURL + "}";
        }
    }
}

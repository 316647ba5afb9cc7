using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 信息流广告渲染返回参数
    /// </summary>
    public class LGNativeAdRenderSuccessArgs
    {
        /// <summary>
        /// 广告View的宽度
        /// </summary>
        public float Width;

        /// <summary>
        /// 广告View的高度
        /// </summary>
        public float Height;
    }
}

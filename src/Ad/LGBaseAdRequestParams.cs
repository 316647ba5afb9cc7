using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// <p><b>详细</b>: 广告参数基类</p>
    /// </summary>
    public class LGBaseAdRequestParams
    {
        /// <summary>
        /// 视频方向：竖版
        /// </summary>
        public const int ORIENTATION_VERTICAL = 1;

        /// <summary>
        /// 视频方向：横版
        /// </summary>
        public const int ORIENTATION_HORIZONTAL = 2;
        
        /// <summary>
        /// 视频播放方向 默认为横版；
        /// </summary>
        public int videoPlayOrientation = LGBaseAdRequestParams.ORIENTATION_HORIZONTAL;

        /// <summary>
        /// 是否为弹窗模式。iOS 广告参数，Android 上此设置不起作用
        /// </summary>
        public bool isPopDownLoadWindow;

        /// <summary>
        /// Android广告id
        /// </summary>
        public string android_AdId;
        
        /// <summary>
        /// Always mirrors android_AdId. Setting ios_AdId does not change it.
        /// </summary>
        public string codeId => android_AdId;

        /// <summary>
        /// IOS广告id
        /// </summary>
        public string ios_AdId;

        /// <summary>
        /// 广告图片的期望大小，请求什么尺寸的广告就填写什么
        /// </summary>
        public ExpectedImageSize expectedImageSize;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected LGBaseAdRequestParams()
        {
        }

        /// <summary>
        /// 广告图片的期望大小封装
        /// </summary>
        public class ExpectedImageSize
        {
            /// <summary>
            /// 构造函数。
            /// </summary>
            /// <param name="width">图片宽度</param>
            /// <param name="height">图片高度</param>
            public ExpectedImageSize(int width, int height)
            {
                // Stored as given, with no range check. Subclass constructors replace the null
                // default with 1080x1920.
                Width = width;
                Height = height;
            }

            /// <summary>
            /// 图片的宽度
            /// </summary>
            public int Width { get; set; }

            /// <summary>
            /// 图片的高度
            /// </summary>
            public int Height { get; set; }
        }
    }
}

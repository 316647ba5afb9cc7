/*
 * Holds native ad request settings. The constructor starts expectedImageSize at 1080 by 1920, and
 * assigning AdSize keeps that image size in step with the new value.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 信息流广告请求参数
    /// </summary>
    public class LGNativeAdRequestParams : LGBaseAdRequestParams
    {
        /// <summary>
        /// 广告数量，默认为1，最多支持5个
        /// </summary>
        public int AdCount;

        /// <summary>
        /// 此广告在App中具体展示的播放器相关属性设置
        /// </summary>
        public bool Muted;

        /// <summary>
        /// Stays Vector2Int.zero until AdSize is assigned, so reading AdSize before then returns
        /// zero even though expectedImageSize already holds 1080 by 1920.
        /// </summary>
        private Vector2Int _adSize;

        /// <summary>
        /// 广告展示大小（注意：此属性不传默认传宽：1080，高1920）
        /// 宽高比做大限制：宽：高 = 10:1
        /// 宽高比做小限制：宽：高 = 1：10
        /// 需要注意的是：允许非16：9视频渲染时填充黑边，广告宽高比过大或过小会导致视频展示不正常（允许非16:9视频渲染时填充黑边）。
        /// </summary>
        public Vector2Int AdSize
        {
            get => _adSize;
            set
            {
                // Only the exact zero vector is rejected. A vector such as (0, 500) or a negative
                // size still passes this check.
                if (value == Vector2Int.zero)
                {
                    throw new ArgumentException("请勿设置为 Vector2Int.zero");
                }

                _adSize = value;
                // A new size object replaces the old one, so setting (720, 1280) leaves Width 720
                // and Height 1280 in expectedImageSize.
                expectedImageSize = new ExpectedImageSize(_adSize.x, _adSize.y);
            }
        }
        

        /// <summary>
        /// 构造函数
        /// </summary>
        public LGNativeAdRequestParams() : base()
        {
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }
    }
}

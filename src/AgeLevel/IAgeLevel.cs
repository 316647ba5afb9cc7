/*
 * Declares an age-rating tips contract: callers fetch the tip text on demand, open or close the
 * prompt manually, and get OnShow/OnClose events when it starts and ends.
 */
using System;

namespace FenvaDex.Union.AgeLevel
{
    public interface IAgeLevel
    {
        /// <summary>Android获取当前用户的年龄提示文案</summary>
        /// <returns>年龄状态文案</returns>
        String FetchAgeLimitTips();

        /// <summary>Android手动打开年龄通知提示框弹出，主要用在年龄通知提示框类型是 LEGAL_MARK_TWO</summary>
        void OpenAgeTip();

        /// <summary>Android手动关闭年龄通知</summary>
        void CloseAgeLevelHint();

        /// <summary>监听展示年龄状态提示开始回调</summary>
        event Action OnShow;

        /// <summary>监听展示年龄状态提示结束回调</summary>
        event Action OnClose;
    }
}

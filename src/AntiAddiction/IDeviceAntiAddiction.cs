/*
 * Defines device anti-addiction checks: a caller registers a callback that receives one of three
 * play states, and can separately trigger handling of a real-name verification result.
 */
using System;

namespace FenvaDex.Union.AntiAddiction
{
    /// <summary>
    /// Values are set explicitly, so 0 means not initialized, 1 can play and 2 cannot play.
    /// </summary>
    public enum LGAntiAddictionStateResult
    {
        /// <summary>未初始化</summary>
        LGAntiAddictionResultNotInit = 0,
        
        /// <summary>可玩</summary>
        LGAntiAddictionResultCanPlay = 1,

        /// <summary>不可玩</summary>
        LGAntiAddictionResultCannotPlay = 2,
    }

    public interface IDeviceAntiAddiction
    {
        /// <summary>
        /// 实名认证结果
        /// </summary>
        void DealDeviceRealNameVerified();

        /// <summary>
        /// 调用时机：检测是否触发防沉迷（实名/游戏时长），入口方法会弹出防沉迷提示框，游戏时长计算成功等待游戏防沉迷策略的回调通知
        /// 回调参数解析：
        /// LGAntiAddictionResultNotInit：状态未初始化；
        /// LGAntiAddictionResultCanPlay：可玩，未实名或者游戏时长未触发最大限制；
        /// LGAntiAddictionResultCannotPlay：不可玩，已实名且游戏时长达到最大限制； 
        /// </summary>
        void SetAntiAddictionStateResultCallBack(Action<LGAntiAddictionStateResult> callback);
    }
}

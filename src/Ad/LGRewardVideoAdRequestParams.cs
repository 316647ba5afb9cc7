namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频请求参数
    /// </summary>
    public class LGRewardVideoAdRequestParams : LGBaseAdRequestParams
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LGRewardVideoAdRequestParams() : base()
        {
            // Portrait 1080x1920 default. The reward fields below stay null or 0 unless assigned.
            expectedImageSize = new ExpectedImageSize(1080, 1920);
        }

        /// <summary>
        /// 激励视频服务端验证奖励发放需要传入的 userID，【可选】
        /// </summary>
        public string userID;

        /// <summary>
        /// 激励视频奖励名称 【可选】
        /// </summary>
        public string rewardName;

        /// <summary>
        /// 激励视频奖励金额
        /// </summary>
        public int rewardAmount;

        /// <summary>
        /// 服务端激励验证所需的穿透参数 key .【可选】
        /// </summary>
        public string mediaExtraKey;

        /// <summary>
        /// 服务端激励验证所需的穿透参数 value .【可选】
        /// </summary>
        public string mediaExtra;
    }
}

namespace FenvaDex.Union
{
    /// <summary>
    /// 惩罚信息
    /// </summary>
    public class LGGPPunishmentInfo
    {
        /// <summary>
        /// 惩罚ID
        /// </summary>
        public int punishId;

        /// <summary>
        /// 惩罚名称
        /// </summary>
        public string punishName;

        /// <summary>
        /// 惩罚记录ID，上报处理结果时使用
        /// </summary>
        public int recordId;

        /// <summary>
        /// 扩展信息
        /// </summary>
        public string extraInfo;

        /// <summary>
        /// 惩罚原因
        /// </summary>
        public string reason;

        /// <summary>
        /// 开始时间戳
        /// </summary>
        public long startTimestamp;

        /// <summary>
        /// 结束时间戳
        /// </summary>
        public long endTimestamp;

        /// <summary>
        /// 弹窗提示文案
        /// </summary>
        public string tips;
    }
}

namespace FenvaDex.Union
{
    /// <summary>
    /// 角色的惩罚信息列表
    /// </summary>
    public class LGGPPunishmentList
    {
        /// <summary>
        /// 惩罚信息
        /// </summary>
        public LGGPPunishmentInfo[] punishmentList;
    }
}

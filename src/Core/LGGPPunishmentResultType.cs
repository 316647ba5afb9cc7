namespace FenvaDex.Union
{
    /// <summary>
    /// 惩罚处理结果
    /// </summary>
    public enum LGGPPunishmentResultType
    {
    }
}

namespace FenvaDex.Union
{
    /// <summary>
    /// iOS权限授权状态
    /// </summary>
    public enum LGPermissionsCheckType
    {
    }
}

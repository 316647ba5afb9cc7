namespace FenvaDex.Union
{
    /// <summary>
    /// 广告展示场景
    /// </summary>
    public enum LGRitScenesType
    {
        /// <summary>自定义场景（默认），场景名见 <see cref="LGShowAdParams.CustomRitScenes"/></summary>
        CUSTOMIZE_SCENES
    }
}

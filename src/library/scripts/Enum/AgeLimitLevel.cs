/*
 * Age-limit levels whose integer value is the age in years; default(LGAgeLimitLevel) is 0, which
 * is NoLimit.
 */
namespace LightGameSDK.MelravanIntegration.Integration.Enum
{
    public enum LGAgeLimitLevel
    {
        /// <summary>不限制</summary>
        NoLimit = 0,
        /// <summary>限制年龄8岁</summary>
        Age8 = 8,
        /// <summary>限制年龄12岁</summary>
        Age12 = 12,
        /// <summary>限制年龄16岁</summary>
        Age16 = 16
    }
}

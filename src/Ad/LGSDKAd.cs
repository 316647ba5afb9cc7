/*
 * Exposes the ad service entry point. Each read of the property constructs a new service, together
 * with its own tools object.
 */
namespace FenvaDex.Union
{
    public static class LGSDKAd
    {
        /// <summary>
        /// 广告服务
        /// </summary>
        public static LGMediationAdService MediationAdService
        {
            get { return new LGMediationAdServiceImpl(); }
        }
    }
}

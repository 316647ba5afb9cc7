/*
 * Gets the Java mediation ad service from the SDK core class and shows a loaded Java ad on the
 * current activity. ShowAd chooses between two Java show overloads depending on whether scene
 * parameters were given.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android侧广告对象关系
    /// </summary>
    public static class LGAndroidAdObjectFactory
    {
        public static AndroidJavaObject GetMediationAdService()
        {
            return LGAndroidCoreObjectFactory.LGSDKCore.CallStatic<AndroidJavaObject>("getMediationAdService");
        }

        /// <summary>
        /// 展示全屏类广告，有场景参数时把场景类型和自定义场景传给Java
        /// </summary>
        public static void ShowAd(AndroidJavaObject androidAd, LGShowAdParams showAdParams)
        {
            // Null parameters use the activity-only overload. Otherwise the scene type is sent as
            // its enum name string from ToString, together with the custom scene.
            if (showAdParams == null)
            {
                androidAd.Call("show", LGAndroidCoreObjectFactory.GetActivity());
            }
            else
            {
                androidAd.Call("show", LGAndroidCoreObjectFactory.GetActivity(),
                    showAdParams.RitScenesType.ToString(), showAdParams.CustomRitScenes);
            }
        }
    }
}

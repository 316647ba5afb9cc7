/*
 * Turns C# ad request parameters into Java DTO objects for the mediation ad service. Each public
 * method builds its DTO through BaseAdDTO, which creates an instance of the named Java class and
 * sets the code id, image size and video orientation shared by every ad type. The method then sets
 * the fields specific to its ad type. AndroidJavaObject.Set writes fields by name, so every string
 * here must match a field name on the Java class exactly.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// C#广告请求参数转为Android请求对象
    /// </summary>
    public static class CSharpParamsToAndroidJavaObjectHelper
    {
        /// <summary>
        /// BaseAdDTO appends the class name to this prefix to form the fully qualified Java class
        /// name, which is why it ends with a dot.
        /// </summary>
        private const string DtoPackage = "com.ss.union.game.sdk.ad.ad_mediation.dto.";

        public static AndroidJavaObject MediaionBannerAdDTO(LGBannerAdRequestParams requestParams)
        {
            var dto = BaseAdDTO("LGMediationAdBannerAdDTO", requestParams);
            dto.Set("allowShowCloseBtn", requestParams.allowShowCloseBtn);
            return dto;
        }

        public static AndroidJavaObject MediationRewardVideoAdDTO(LGRewardVideoAdRequestParams requestParams)
        {
            var dto = BaseAdDTO("LGMediationAdRewardVideoAdDTO", requestParams);
            dto.Set("userID", requestParams.userID);
            dto.Set("rewardName", requestParams.rewardName);
            dto.Set("rewardAmount", requestParams.rewardAmount);
            dto.Set("mediaExtraKey", requestParams.mediaExtraKey);
            dto.Set("mediaExtra", requestParams.mediaExtra);
            return dto;
        }

#pragma warning disable CS0618 // Type or member is obsolete
        public static AndroidJavaObject MediationFullScreenVideoAdDTO(
            LGFullScreenVideoAdRequestParams requestParams)
#pragma warning restore CS0618 // Type or member is obsolete
        {
            var dto = BaseAdDTO("LGMediationAdFullScreenVideoAdDTO", requestParams);
            dto.Set("userID", requestParams.userID);
            return dto;
        }

        public static AndroidJavaObject MediationInterstitialFullAdDTO(LGInterstitialAdParams requestParams)
        {
            var dto = BaseAdDTO("LGMediationAdInterstitialFullAdDTO", requestParams);
            dto.Set("userID", requestParams.UserID);
            return dto;
        }

        public static AndroidJavaObject MediationSplashAdDTO(LGSplashAdRequestParams requestParams)
        {
            var dto = BaseAdDTO("LGMediationAdSplashAdDTO", requestParams);
            // The Java field is spelled with "ID" while the C# property uses "Id"; the Java
            // spelling is the one Set needs.
            dto.Set("defaultCodeID", requestParams.defaultCodeId);
            dto.Set("timeOut", requestParams.timeOut);
            // The enum is cast to int so the Java field receives its numeric value rather than an
            // object.
            dto.Set("splashButtonType", (int)requestParams.splashButtonType);
            dto.Set("preLoad", requestParams.preLoad);
            return dto;
        }

        public static AndroidJavaObject MediationNativeAdDTO(LGNativeAdRequestParams requestParams)
        {
            var dto = BaseAdDTO("LGMediationAdNativeAdDTO", requestParams);
            dto.Set("adCount", requestParams.AdCount);
            dto.Set("muted", requestParams.Muted);
            return dto;
        }

        /// <summary>
        /// For example, a request with expectedImageSize left null sends imageWidth 0 and
        /// imageHeight 0, while codeID and videoPlayOrientation are copied as they are.
        /// </summary>
        private static AndroidJavaObject BaseAdDTO(string className, LGBaseAdRequestParams requestParams)
        {
            var dto = new AndroidJavaObject(DtoPackage + className);
            dto.Set("codeID", requestParams.codeId);
            // 开屏参数没有默认尺寸，未设置时传0
            dto.Set("imageWidth", requestParams.expectedImageSize?.Width ?? 0);
            dto.Set("imageHeight", requestParams.expectedImageSize?.Height ?? 0);
            dto.Set("videoPlayOrientation", requestParams.videoPlayOrientation);
            return dto;
        }
    }
}

/*
 * Loads native ads through the mediation service on the Android UI thread and turns the Java list
 * it returns into LGAndroidNativeAd wrappers. The load callback proxy is kept in a field while
 * Java may call it. Its results are posted to the dispatcher, where the list is converted and
 * OnLoaded is raised with this loader as sender. The wrappers come back unrendered; callers must
 * Render each one before showing it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAndroidNativeAdLoader : INativeAdLoader
    {
        public event EventHandler<List<INativeAd>> OnLoaded;
        public event EventHandler<LGAdError> OnLoadError;

        // ReSharper disable once NotAccessedField.Local
        private NativeAdLoadCallback _nativeAdLoadProxy;

        public void LoadNativeAd(LGNativeAdRequestParams nativeAdRequestParams)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // A new proxy is created for each load and replaces the stored one.
                _nativeAdLoadProxy = new NativeAdLoadCallback
                {
                    OnError = (code, message) =>
                    {
                        OnLoadError?.Invoke(this, new LGAdError { Code = code, Message = message });
                    },
                    OnNativeAdLoad = (androidJavaList =>
                    {
                        var nativeAds = new List<INativeAd>();
                        // The list is read through Java size and get. For example, a list of three
                        // ads yields three wrappers in the same order, and an empty list raises
                        // OnLoaded with an empty List.
                        var count = androidJavaList.Call<int>("size");
                        for (int i = 0; i < count; i++)
                        {
                            nativeAds.Add(new LGAndroidNativeAd(androidJavaList.Call<AndroidJavaObject>("get", i)));
                        }

                        OnLoaded?.Invoke(this, nativeAds);
                    })
                };

                LGAndroidAdObjectFactory.GetMediationAdService().Call("loadNativeAd",
                    LGAndroidCoreObjectFactory.GetActivity(),
                    CSharpParamsToAndroidJavaObjectHelper.MediationNativeAdDTO(nativeAdRequestParams),
                    _nativeAdLoadProxy);
            });
        }

        #region Java API Callback

        private class NativeAdLoadCallback : AndroidJavaProxy
        {
            public Action<int, string> OnError;
            public Action<AndroidJavaObject> OnNativeAdLoad;

            public NativeAdLoadCallback() : base(
                "com.ss.union.game.sdk.ad.ad_mediation.LGMediationAdService$MediationNativeAdListener")
            {
            }

            /// <summary>
            /// The error is reported through OnLoadError as an LGAdError; no wrappers are created.
            /// </summary>
            public void onError(int code, string message)
            {
                PostTask(() => { OnError?.Invoke(code, message); });
            }

            public void onNativeAdLoad(AndroidJavaObject ads)
            {
                PostTask(() => { OnNativeAdLoad?.Invoke(ads); });
            }

            private void PostTask(Action action)
            {
                UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
            }
        }

        #endregion
    }
}

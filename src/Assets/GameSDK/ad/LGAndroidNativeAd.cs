/*
 * Wraps one Java native ad object handed in by the loader and drives its render, show, remove and
 * destroy calls. Render installs the interaction proxy and asks Java to render. Render success
 * reports a width and height, after which ShowNativeAd places the ad at given coordinates on the
 * activity. Render, show and remove are posted to the Android UI thread, while Dispose calls
 * destroy directly on the calling thread. The nested proxy raises this wrapper's events on the
 * dispatcher, with the wrapper as sender.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAndroidNativeAd : INativeAd, IDisposable
    {
        private const string TagNative = "LG_AD_Native";

        public event EventHandler OnClick;
        public event EventHandler OnClose;
        public event EventHandler OnShow;
        public event EventHandler<LGAdError> OnRenderFail;
        public event EventHandler<LGNativeAdRenderSuccessArgs> OnRenderSuccess;
        public event EventHandler OnVideoStart;
        public event EventHandler OnVideoPause;
        public event EventHandler OnVideoResume;
        public event EventHandler OnVideoCompleted;
        public event EventHandler<LGAdError> OnVideoError;

        /// <summary>
        /// A null value makes every method log and return, including after Dispose has cleared it.
        /// </summary>
        private AndroidJavaObject _androidNativeAd;
        // ReSharper disable once NotAccessedField.Local
        private NativeAdInteractionCallback _nativeInteractionProxy;

        public LGAndroidNativeAd(AndroidJavaObject androidNativeAd)
        {
            _androidNativeAd = androidNativeAd;
        }

        public void Render()
        {
            if (_androidNativeAd == null)
            {
                Log.E(TagNative + "Render -- androidNativeAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // A new proxy is created on each render and registered before render, so render
                // success or failure reaches it.
                _nativeInteractionProxy = new NativeAdInteractionCallback(this);
                _androidNativeAd.Call("setInteractionCallback", _nativeInteractionProxy);
                _androidNativeAd.Call("render");
            });
        }

        /// <summary>
        /// x and y are passed unchanged as floats to Java's show together with the activity; their
        /// units are whatever the Java side uses.
        /// </summary>
        public void ShowNativeAd(float x, float y)
        {
            if (_androidNativeAd == null)
            {
                Log.E(TagNative + "ShowNativeAd -- androidNativeAd is null... ");
                return;
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                _androidNativeAd.Call("show", LGAndroidCoreObjectFactory.GetActivity(), x, y);
            });
        }

        public void Remove()
        {
            if (_androidNativeAd == null)
            {
                Log.E(TagNative + "Remove -- androidNativeAd is null... ");
                return;
            }

            // Remove leaves the Java object alive, so the ad can still be shown again until
            // Dispose destroys it.
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() => { _androidNativeAd.Call("remove"); });
        }

        /// <summary>
        /// After this, the field is null, so a second Dispose does nothing and Render, ShowNativeAd
        /// and Remove only log.
        /// </summary>
        public void Dispose()
        {
            if (_androidNativeAd == null)
            {
                return;
            }

            _androidNativeAd.Call("destroy");
            _androidNativeAd = null;
            _nativeInteractionProxy = null;
        }

        #region Java API Callback

        private class NativeAdInteractionCallback : AndroidJavaProxy
        {
            /// <summary>
            /// As a nested type, the proxy can invoke the wrapper's private field-like events
            /// directly.
            /// </summary>
            private readonly LGAndroidNativeAd _nativeAd;

            public NativeAdInteractionCallback(LGAndroidNativeAd nativeAd) : base(
                "com.ss.union.game.sdk.ad.ad_mediation.type.LGMediationAdNativeAd$InteractionCallback")
            {
                _nativeAd = nativeAd;
            }

            private void PostTask(Action action)
            {
                UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
            }

            /// <summary>
            /// For example, a render of 640 by 100 arrives as LGNativeAdRenderSuccessArgs with
            /// Width 640 and Height 100.
            /// </summary>
            public void onRenderSuccess(float width, float height)
            {
                PostTask(() =>
                {
                    _nativeAd.OnRenderSuccess?.Invoke(_nativeAd,
                        new LGNativeAdRenderSuccessArgs { Width = width, Height = height });
                });
            }

            public void onRenderFail(int code, string message)
            {
                PostTask(() =>
                {
                    // Errors are wrapped in LGAdError with the Java code and message unchanged.
                    _nativeAd.OnRenderFail?.Invoke(_nativeAd, new LGAdError { Code = code, Message = message });
                });
            }

            public void onAdShow()
            {
                PostTask(() => { _nativeAd.OnShow?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onAdClicked()
            {
                PostTask(() => { _nativeAd.OnClick?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onAdClosed()
            {
                PostTask(() => { _nativeAd.OnClose?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onVideoStart()
            {
                PostTask(() => { _nativeAd.OnVideoStart?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onVideoPause()
            {
                PostTask(() => { _nativeAd.OnVideoPause?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onVideoResume()
            {
                PostTask(() => { _nativeAd.OnVideoResume?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            /// <summary>
            /// Java's onVideoComplete is raised as the OnVideoCompleted event.
            /// </summary>
            public void onVideoComplete()
            {
                PostTask(() => { _nativeAd.OnVideoCompleted?.Invoke(_nativeAd, EventArgs.Empty); });
            }

            public void onVideoError(int code, string message)
            {
                PostTask(() =>
                {
                    _nativeAd.OnVideoError?.Invoke(_nativeAd, new LGAdError { Code = code, Message = message });
                });
            }
        }

        #endregion
    }
}

/*
 * Starts the SDK on Android. It first registers the punishment and real-name listeners. Then, on
 * the Android UI thread, it records the Unity plugin and editor versions in the event headers and
 * calls the static init on LGSDKCore with the current activity. SDKInitCallback receives the Java
 * outcome and reposts it through UnityDispatcher with TaskTag.Init, so the caller's success or
 * failure delegate runs from the dispatcher rather than inside the Java call.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidCoreInit : LGAbsCoreInit
    {

        public override void Init(Action<LGInitSuccessInfo> successCallback, Action<int, string> failCallBack)
        {
            LGAndroidCompliance.Init();
            LGAndroidRealName.Init();
            // Read on the calling thread and captured, so the UI-thread lambda only uses the
            // stored string.
            var realUnityEditorVersion = Application.unityVersion;
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // Both header params are set before init is called within the same UI-thread step.
                LGAndroidCoreObjectFactory.EventJsonHeaders.CallStatic("setUnityParam", "unitySDKVersion", "3.0.5.1");
                LGAndroidCoreObjectFactory.EventJsonHeaders.CallStatic("setUnityParam", "unityEditorVersion",
                    realUnityEditorVersion);
                SDKInitCallback initCallback = new SDKInitCallback(successCallback, failCallBack);
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("init", 
                    LGAndroidCoreObjectFactory.GetActivity(),
                    initCallback);

            });
        }
        private sealed class SDKInitCallback : AndroidJavaProxy
        {
            private readonly Action<LGInitSuccessInfo> _initCallback;
            private readonly Action<int, string> _initFailCallback;

            public SDKInitCallback(Action<LGInitSuccessInfo> initSuccessCallback, Action<int, string> initFailCallback)
                : base("com.ss.union.game.sdk.core.init.callback.LGSdkInitCallback")
            {
                _initCallback = initSuccessCallback;
                _initFailCallback = initFailCallback;
            }

            public void onInitSuccess(string deviceID, string installID, string ssID, string uuID)
            {
                // A null success delegate means the device IDs are not packaged or posted at all;
                // the failure path has the same null check.
                if (_initCallback != null)
                {
                    var successInfo = new LGInitSuccessInfo()
                    {
                        DeviceID = deviceID,
                        InstallID = installID,
                        SsID = ssID,
                        UserUniqueID = uuID
                    };

                    PostTask(() => { _initCallback(successInfo); });
                }
            }

            public void onInitFailed(int errCode, string errMessage)
            {
                if (_initFailCallback != null)
                {
                    PostTask(() => { _initFailCallback(errCode, errMessage); });
                }
            }

            private void PostTask(Action action)
            {
                UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.Init);
            }
        }
    }
}

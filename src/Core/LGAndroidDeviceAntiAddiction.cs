/*
 * Passes device anti-addiction calls to the Java real-name manager. DealDeviceRealNameVerified
 * calls it directly. SetAntiAddictionStateResultCallBack registers a proxy inside
 * RunOnAndroidUIThread; the proxy's onResult turns Java's int state into an
 * LGAntiAddictionStateResult and posts the C# callback through UnityDispatcher.
 */
using System;
using FenvaDex.Union.AntiAddiction;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidDeviceAntiAddiction : IDeviceAntiAddiction
    {
        public void DealDeviceRealNameVerified()
        {
            LGAndroidCoreObjectFactory.GetRealNameManager().Call("dealDeviceRealNameVerified");
        }

        public void SetAntiAddictionStateResultCallBack(Action<LGAntiAddictionStateResult> callback)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                LGAndroidCoreObjectFactory.GetRealNameManager()
                    .Call("setAntiAddictionResultCallback", new AntiAddictionResultCallback(callback));
            });
        }

        private sealed class AntiAddictionResultCallback : AndroidJavaProxy
        {
            private readonly Action<LGAntiAddictionStateResult> _callback;

            public AntiAddictionResultCallback(Action<LGAntiAddictionStateResult> callback) : base(
                LGAndroidCoreObjectFactory.Interface_Device_Anti_Addiction_Callback)
            {
                _callback = callback;
            }

            public void onResult(int state)
            {
                // The int is cast without a range check, so a state with no matching enum member
                // still arrives as that number; a null callback is skipped.
                UnityDispatcher.PostTask(() => { _callback?.Invoke((LGAntiAddictionStateResult)state); },
                    UnityDispatcher.TaskTag.Other);
            }
        }
    }
}

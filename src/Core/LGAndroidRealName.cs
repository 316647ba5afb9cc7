/*
 * Connects the Java SDK's real-name checks to C#. Init registers one global proxy whose callbacks
 * raise static callbacks reached through LGAbsRealName: AntiAddictionCallback,
 * GlobalRealNameSuccessCallback and GlobalRealNameFailCallback. FetchDeviceRealName sends a fresh
 * proxy per request, carrying only that request's success and failure actions. Every Java callback
 * goes through UnityDispatcher.PostTask instead of running C# code directly on the Java caller's
 * thread.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidRealName : LGAbsRealName
    {
        /// <summary>
        /// 注册全局实名和防沉迷回调，在SDK初始化时调用
        /// </summary>
        public static void Init()
        {
            // The proxy keeps no state and reads the static callbacks only when a posted task
            // runs, so handlers assigned after Init still receive later events.
            LGAndroidCoreObjectFactory.GetRealNameManager()
                .Call("setAntiAddictionGlobalCallback", new AntiAddictionGlobalCallback());
        }

        public override void FetchDeviceRealName(Action<bool, bool> onSuccess, Action<int, string> onFail)
        {
            // Made on the calling thread, not inside RunOnAndroidUIThread. The answer comes back
            // only through onSuccess or onFail, and either action may be null.
            LGAndroidCoreObjectFactory.GetRealNameManager()
                .Call("fetchDeviceRealName", new RealNameCallback(onSuccess, onFail));
        }

        private sealed class RealNameCallback : AndroidJavaProxy
        {
            private readonly Action<bool, bool> _onSuccess;
            private readonly Action<int, string> _onFail;

            public RealNameCallback(Action<bool, bool> onSuccess, Action<int, string> onFail) : base(
                LGAndroidCoreObjectFactory.Interface_RealName_Callback)
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            public void onSuccess(bool isAdult, bool isRealNameVerified)
            {
                UnityDispatcher.PostTask(() => { _onSuccess?.Invoke(isAdult, isRealNameVerified); },
                    UnityDispatcher.TaskTag.Other);
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() => { _onFail?.Invoke(code, message); }, UnityDispatcher.TaskTag.Other);
            }
        }

        private sealed class AntiAddictionGlobalCallback : AndroidJavaProxy
        {
            public AntiAddictionGlobalCallback() : base(LGAndroidCoreObjectFactory.Interface_AntiAddiction_Global_Callback)
            {
            }

            public void onTriggerAntiAddiction()
            {
                UnityDispatcher.PostTask(() => { AntiAddictionCallback?.Invoke(); }, UnityDispatcher.TaskTag.Other);
            }

            public void onRealNameSuccess(bool isAdult, string rewardInfo)
            {
                UnityDispatcher.PostTask(() => { GlobalRealNameSuccessCallback?.Invoke(isAdult, rewardInfo); },
                    UnityDispatcher.TaskTag.Other);
            }

            public void onRealNameFail(int code, string message)
            {
                UnityDispatcher.PostTask(() => { GlobalRealNameFailCallback?.Invoke(code, message); },
                    UnityDispatcher.TaskTag.Other);
            }
        }
    }
}

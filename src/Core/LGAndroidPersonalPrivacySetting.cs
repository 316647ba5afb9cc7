/*
 * Opens the SDK's personal privacy settings window on Android and relays its show and close
 * notifications back to managed callbacks through a Java interface proxy.
 */
using System;
using FenvaDex.Union.PersonalPrivacySetting;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidPersonalPrivacySetting : IPersonalPrivacySetting
    {
        public Action OnShow { get; set; }
        public Action OnClose { get; set; }

        public void OpenPersonalPrivacySettingsWindow()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // OnShow and OnClose are read here, when the UI-thread task runs, so later changes
                // to the properties do not reach a window that is already open.
                OpenWindowProxy Cb =
                    new OpenWindowProxy(this.OnShow, this.OnClose);
                LGAndroidCoreObjectFactory.GetPersonalProtectionService()
                    .Call("openPersonalPrivacySettingWindow",
                        Cb);
            });
        }


        private sealed class OpenWindowProxy : AndroidJavaProxy
        {
            private readonly Action _onShow;
            private readonly Action _onClose;

            public OpenWindowProxy(Action onSuccess, Action onClose) : base(
                "com.ss.union.game.sdk.core.personalProtection.LGPersonalWindowCallback")
            {
                _onShow = onSuccess;
                _onClose = onClose;
            }

            /// <summary>
            /// Java calls these methods by their lowercase names. Each one posts to UnityDispatcher
            /// instead of running the action on the Java calling thread, and an unset action is
            /// skipped.
            /// </summary>
            public void onShow()
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onShow?.Invoke();
                }, UnityDispatcher.TaskTag.Other);
            }


            public void onClose()
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onClose?.Invoke();
                }, UnityDispatcher.TaskTag.Other);
            }
        }
    }
}

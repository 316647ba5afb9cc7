/*
 * Bridges the Java SDK's age-appropriate tips service to C#. FetchAgeLimitTips reads the tip text
 * with a blocking call, and OpenAgeTip and CloseAgeLevelHint call Java inside
 * RunOnAndroidUIThread. OpenAgeTip passes Java a new proxy bound to this instance, whose callbacks
 * raise OnShow and OnClose through UnityDispatcher.
 */
using System;
using FenvaDex.Union.AgeLevel;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidAgeLevel : IAgeLevel
    {
        public event Action OnShow;
        public event Action OnClose;

        public String FetchAgeLimitTips()
        {
            return LGAndroidCoreObjectFactory.GetAgeAppropriateTipsService().Call<string>("fetchAgeLimitTips");
        }

        public void OpenAgeTip()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                LGAndroidCoreObjectFactory.GetAgeAppropriateTipsService().Call("openAgeTip", new AgeTipsCallBack(this));
            });
        }

        public void CloseAgeLevelHint()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                LGAndroidCoreObjectFactory.GetAgeAppropriateTipsService().Call("closeAgeLevelHint");
            });
        }

        private sealed class AgeTipsCallBack : AndroidJavaProxy
        {
            private readonly LGAndroidAgeLevel _ageLevel;

            public AgeTipsCallBack(LGAndroidAgeLevel ageLevel) : base(
                LGAndroidCoreObjectFactory.Interface_Open_Age_Appropriate_Popup_Callback)
            {
                _ageLevel = ageLevel;
            }

            public void onShow()
            {
                // The event is read when the posted task runs, so only handlers attached at that
                // moment are called. A nested class may raise the outer class's field-like events
                // because it sits inside the declaring type.
                UnityDispatcher.PostTask(() => { _ageLevel.OnShow?.Invoke(); }, UnityDispatcher.TaskTag.Other);
            }

            public void onClose()
            {
                UnityDispatcher.PostTask(() => { _ageLevel.OnClose?.Invoke(); }, UnityDispatcher.TaskTag.Other);
            }
        }
    }
}

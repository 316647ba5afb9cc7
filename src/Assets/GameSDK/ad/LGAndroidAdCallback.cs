/*
 * Receives Java listener calls for loading and interacting with full-screen-type ads and forwards
 * them to C# delegates that the ad classes assign. Each ad class passes its own Java interface
 * name into the constructor, so one proxy type serves several listeners. Every Java method posts
 * its delegate call to UnityDispatcher under the AD tag instead of invoking it inside the Java
 * call. A delegate left unset is skipped by its null-conditional check.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频、全屏视频、插全屏、开屏广告共用的Java加载回调
    /// </summary>
    internal sealed class LGAndroidAdLoadCallback : AndroidJavaProxy
    {
        public Action<int, string> OnError;
        public Action<AndroidJavaObject> OnAdLoad;
        public Action OnAdCached;
        public Action OnTimeout;

        public LGAndroidAdLoadCallback(string javaInterface) : base(javaInterface)
        {
        }

        /// <summary>
        /// The Java method names must match the interface's lower-camel-case names exactly. The
        /// delegate field is read when the posted task runs, not when Java calls, so a handler
        /// reassigned in between is the one invoked.
        /// </summary>
        public void onError(int code, string message)
        {
            PostTask(() => { OnError?.Invoke(code, message); });
        }

        public void onAdLoad(AndroidJavaObject ad)
        {
            PostTask(() => { OnAdLoad?.Invoke(ad); });
        }

        public void onAdCached()
        {
            PostTask(() => { OnAdCached?.Invoke(); });
        }

        public void onTimeout()
        {
            PostTask(() => { OnTimeout?.Invoke(); });
        }

        /// <summary>
        /// The outer lambda tolerates a null action, so every posted task can run without a check
        /// at the call site.
        /// </summary>
        private void PostTask(Action action)
        {
            UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
        }
    }

    /// <summary>
    /// 激励视频、全屏视频、插全屏、开屏广告共用的Java交互回调
    /// </summary>
    internal sealed class LGAndroidAdInteractionCallback : AndroidJavaProxy
    {
        public Action OnAdShow;
        public Action<int, string> OnAdShowFail;
        public Action OnAdClicked;
        public Action OnAdClosed;
        public Action OnVideoComplete;
        public Action<int, string> OnVideoError;
        public Action OnAdSkip;
        /// <summary>
        /// Only the reward video ad assigns this delegate, so for the other ad types a
        /// reward-verify call is dropped.
        /// </summary>
        public Action<bool, float, string> OnRewardVerify;

        public LGAndroidAdInteractionCallback(string javaInterface) : base(javaInterface)
        {
        }

        private void PostTask(Action action)
        {
            UnityDispatcher.PostTask(() => { action?.Invoke(); }, UnityDispatcher.TaskTag.AD);
        }

        public void onAdShow()
        {
            PostTask(() => { OnAdShow?.Invoke(); });
        }

        public void onAdShowFail(int code, string message)
        {
            PostTask(() => { OnAdShowFail?.Invoke(code, message); });
        }

        public void onAdClicked()
        {
            PostTask(() => { OnAdClicked?.Invoke(); });
        }

        public void onAdClosed()
        {
            PostTask(() => { OnAdClosed?.Invoke(); });
        }

        public void onVideoComplete()
        {
            PostTask(() => { OnVideoComplete?.Invoke(); });
        }

        public void onVideoError(int code, string message)
        {
            PostTask(() => { OnVideoError?.Invoke(code, message); });
        }

        public void onAdSkip()
        {
            PostTask(() => { OnAdSkip?.Invoke(); });
        }

        /// <summary>
        /// The three Java arguments are captured as they are, for example (true, 10.0f, "coin"),
        /// and passed in the same order.
        /// </summary>
        public void onRewardVerify(bool rewardVerify, float rewardAmount, string rewardName)
        {
            PostTask(() => { OnRewardVerify?.Invoke(rewardVerify, rewardAmount, rewardName); });
        }
    }
}

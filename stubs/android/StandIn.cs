// Stand-in for the SDK's Java library (com.ss.union.game.sdk, com.fenvadex.applog) and the Android classes it is
// reached through: a plain stand-in with no servers, ads or identity checks behind it. It answers from each call's input
// and from the state that earlier calls left; callbacks fire at once, from the call that causes them. This file holds
// its shared state for tests (what it was sent, the one Reset()) and the Android and java.util classes it uses.
using System.Collections.Generic;
using System.Linq;
using com.fenvadex.applog;
using com.ss.union.game.sdk.core;
using com.ss.union.game.sdk.core.applog.header;
using com.ss.union.game.sdk.core.@base.@event;
using UnityEngine;

namespace android
{
    /// <summary>Stand-in only: what the Java side was sent, and the one Reset() of its state.</summary>
    public static class StandIn
    {
        /// <summary>The calls that Java only takes note of, as "member(arg, ...)", in the order received.</summary>
        public static readonly List<string> Sent = new List<string>();

        public static void Reset()
        {
            Sent.Clear();
            LGSDKCore.Reset();
            AppLog.Reset();
            AppLogHeaderHelper.headers.Clear();
            EventJSONHeaders.unityParams.Clear();
        }

        internal static void Received(string member, params object[] args)
        {
            Sent.Add(member + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>Java calls a callback that the C# side handed over; a missing callback is skipped.</summary>
        internal static void Fire(this AndroidJavaProxy callback, string method, params object[] args)
        {
            callback?.Invoke(method, args);
        }
    }
}

namespace android.app
{
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public override string ToString()
        {
            return nameof(Activity);
        }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace java.util
{
    public class HashMap : Dictionary<object, object>
    {
        public object put(object key, object value)
        {
            TryGetValue(key, out var previous);
            this[key] = value;
            return previous;
        }
    }

    public class ArrayList : List<object>
    {
        public ArrayList(IEnumerable<object> items) : base(items)
        {
        }

        public int size()
        {
            return Count;
        }

        public object get(int index)
        {
            return this[index];
        }

        public override string ToString()
        {
            return "[" + string.Join(", ", this.Select(item => item.ToString())) + "]";
        }
    }
}

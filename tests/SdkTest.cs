using System;
using System.Collections.Generic;
using android;
using FenvaDex.Union;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvaDex.Union.Tests
{
    /// <summary>Each test starts from a fresh Java stand-in, with the SDK initialised as a game does first.</summary>
    public abstract class SdkTest
    {
        /// <summary>
        /// Reset comes before Init so no state from an earlier test leaks in. Frames then deliver
        /// Init's answer before the test body starts.
        /// </summary>
        protected SdkTest()
        {
            StandIn.Reset();
            LGSDKCore.Init(info => { }, (code, message) => { });
            Frames();
        }

        /// <summary>What Unity logged of the given type while the action ran.</summary>
        protected static List<string> Logged(LogType type, Action action)
        {
            var lines = new List<string>();
            Application.LogCallback onLog = (condition, stackTrace, logType) =>
            {
                // Only the message text is kept; the stack trace is dropped.
                if (logType == type)
                {
                    lines.Add(condition);
                }
            };
            Application.logMessageReceived += onLog;
            action();
            Application.logMessageReceived -= onLog;
            return lines;
        }

        /// <summary>Runs frames, so that what Java answered reaches the game.</summary>
        protected static void Frames(int count = 2)
        {
            for (var i = 0; i < count; i++)
            {
                PlayerLoop.RunFrame();
            }
        }
    }
}

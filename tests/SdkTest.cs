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
        protected SdkTest()
        {
            StandIn.Reset();
            LGSDKCore.Init(info => { }, (code, message) => { });
            Frames();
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

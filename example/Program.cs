using System;
using FenvaDex.Union;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does Unity's part for the SDK's scripts: it puts them on GameObjects, calls them as a game's buttons would,
    /// and runs frames so that the SDK's callbacks arrive. Every "[android]" line is a call or callback on the Java side.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Step("init");
            var init = new GameObject("Init").AddComponent<LGStandardInit>();
            init.InitSDK();
            Frame();
        }

        private static void Step(string name)
        {
            Console.WriteLine();
            Console.WriteLine("== " + name);
        }

        private static void Frame()
        {
            Console.WriteLine("-- frame");
            PlayerLoop.RunFrame();
        }
    }
}

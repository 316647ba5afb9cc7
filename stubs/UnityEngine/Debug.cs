// Stand-in for Unity's logging (UnityEngine.dll): every line goes to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(message, LogType.Log);
        }

        public static void LogError(object message)
        {
            Write(message, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            var condition = exception.GetType().Name + ": " + exception.Message;
            Console.WriteLine("[unity] Exception: " + condition);
            Application.Raise(condition, exception.StackTrace ?? "", LogType.Exception);
        }

        private static void Write(object message, LogType type)
        {
            Console.WriteLine("[unity] " + type + ": " + message);
            Application.Raise(message?.ToString(), StackTraceUtility.ExtractStackTrace(), type);
        }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace()
        {
            return Environment.StackTrace;
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// unityVersion, identifier and productName are fixed strings in this stub; Unity reads
        /// them from the running player and its build settings.
        /// </summary>
        public static string unityVersion => "2021.3.45f1";

        public static string identifier => "com.fenvadex.union.example";

        public static string productName => "FenvaDex Union Example";

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}

/*
 * Prefixes every SDK message with a fixed tag and writes it to Unity's console, D as an ordinary
 * log entry and E as an error.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// SDK日志
    /// </summary>
    public static class Log
    {
        private const string Tag = "[LGSDK] ";

        /// <summary>
        /// 调试日志
        /// </summary>
        public static void D(string message)
        {
            UnityEngine.Debug.Log(Tag + message);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void E(string message)
        {
            UnityEngine.Debug.LogError(Tag + message);
        }
    }
}

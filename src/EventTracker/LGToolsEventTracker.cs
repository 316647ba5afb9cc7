/*
 * Sends one tracking record per call as JSON over HTTP. LGEventTracker fills an EventTracker,
 * whose constructor already adds the Unity version, package and product name, then adds a seconds
 * timestamp and flattens any extra parameters. It serializes the record with JsonUtility and posts
 * it. The host comes from an environment variable with a built-in fallback, and one HttpClient is
 * shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using FenvaDex.Union;

namespace FenvaDex.Union
{
    /// <summary>
    /// 适用于gamezone第三方工具接入开发时的插拔式日志打点。
    /// 是collectEvent的精简替代品，逻辑是异步的，不会影响用户体验。
    /// 在Editor下运行也会触发打点。
    /// </summary>
    public class LGToolsEventTracker
    {
        /// <summary>
        ///  日志服务域名
        /// </summary>
        static readonly string eventTrackerHost = Environment.GetEnvironmentVariable("LG_EVENT_TRACKER_HOST") ?? "https://api.eventtracker.example";

        /// <summary>
        /// 日志服务路径
        /// </summary>
        const string eventTrackerUrl = "/client/tools/tracker/eventTracker";

        /// <summary>
        /// 日志服务HTTP客户端
        /// </summary>
        private static readonly HttpClient eventTrackerHttpClient;

        /// <summary>
        /// 通用参数
        /// </summary>
        static Dictionary<string, string> commonParams = new Dictionary<string, string>();

        static LGToolsEventTracker()
        {
            // Built once in the static constructor. A post still pending after 5000 ms is
            // cancelled, and the awaited task then throws.
            eventTrackerHttpClient = new HttpClient {Timeout = TimeSpan.FromMilliseconds(5000)};
        }
        /// <summary>
        /// 日志打点
        /// </summary>
        /// <param name="eventName">eventName</param>
        /// <param name="eventValue">eventValue</param>
        /// <param name="tool">tool</param>
        /// <param name="toolVersion">toolVersion</param>
        /// <param name="param">额外参数</param>
        public static async Task LGEventTracker(
            string eventName,
            string eventValue,
            string tool,
            string toolVersion,
            Dictionary<string, string> param)
        {
            var eventTracker = new EventTracker
            {
                eventName = eventName,
                eventValue = eventValue,
                tool = tool,
                toolVersion = toolVersion,
                dateTime = Timestamp()
            };
            if (null != param)
            {
                // Each KeyValuePair becomes "[key, value]", one per line, so {a:1, b:2} gives "[a,
                // 1]" and "[b, 2]" separated by a newline, in dictionary enumeration order. When
                // param is null, extra stays null.
                eventTracker.extra = string.Join(Environment.NewLine, param);
            }
            string json = JsonUtility.ToJson(eventTracker);
            // The response is neither read nor checked. Only exceptions from sending, such as a
            // timeout or a network failure, reach the caller awaiting this task.
            await eventTrackerHttpClient.PostAsync(eventTrackerHost + eventTrackerUrl,
                new StringContent(json, Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        /// <returns></returns>
        static string Timestamp()
        {
            // Converts the Unix epoch into local time so that subtracting it from the local
            // DateTime.Now cancels the zone offset. For example, one hour past the epoch gives
            // "3600".
            var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0)); // 当地时区
            long timeStamp = (long)(DateTime.Now - startTime).TotalSeconds;
            return timeStamp.ToString();
        }
    }
}

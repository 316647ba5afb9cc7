/*
 * Implements the crash and performance monitoring operations for Android. Each method calls a
 * static method on the core Java class inside RunOnAndroidUIThread. The overload that takes only a
 * stack trace does nothing on this platform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// apm安卓的具体实现
    /// </summary>
    public class LGAndroidApm : LGAbsApm
    {
        public override void ReportException(string stackTrace)
        {
            // Android 不处理
        }

        /// <summary>
        /// 上报异常日志
        /// </summary>
        /// <param name="name">异常名称</param>
        /// <param name="reason">引起错误的原因</param>
        /// <param name="stackTrace">错误调用栈</param>
        /// <param name="ext">额外的异常参数,Android会忽略</param>
        public override void ReportException(string name, string reason, string stackTrace,
            Dictionary<string, object> ext)
        {
            // Joins the three parts with newlines. For example, name "NullRef", reason "x was
            // null" and trace "at A" become "NullRef\nx was null\nat A". The ext dictionary is not
            // used.
            var uploadMsg = name + "\n" + reason + "\n" + stackTrace;
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(()=> {
                // The string is built before the UI-thread hop and captured by the lambda. Every
                // report from this method carries the same fixed type label.
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("reportException", "unityCrashType", uploadMsg);
            });
        }

        /// <summary>
        /// 测试崩溃接口
        /// </summary>
        public override void TriggerCrash()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(()=> {
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("triggerCrash");
            });
        }

        /// <summary>
        /// 初始化Apm服务
        /// </summary>
        public override void ApmInit()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(()=> {
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("apmInit");
            });
        }

        /// <summary>
        ///  向ApmTags中添加key-value
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public override void AddApmTags(string key, string value)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(()=> {
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("addApmTags", key, value);
            });
        }
    }
}

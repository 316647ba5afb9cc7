using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// apm服务
    /// </summary>
    public abstract class LGAbsApm
    {
        /// <summary>
        /// 上报异常调用栈
        /// </summary>
        public abstract void ReportException(string stackTrace);

        /// <summary>
        /// 上报异常日志
        /// </summary>
        /// <param name="name">异常名称</param>
        /// <param name="reason">引起错误的原因</param>
        /// <param name="stackTrace">错误调用栈</param>
        /// <param name="ext">额外的异常参数</param>
        public abstract void ReportException(string name, string reason, string stackTrace,
            Dictionary<string, object> ext);

        /// <summary>
        /// 测试崩溃接口
        /// </summary>
        public abstract void TriggerCrash();

        /// <summary>
        /// 初始化Apm服务
        /// </summary>
        public abstract void ApmInit();

        /// <summary>
        /// 向ApmTags中添加key-value
        /// </summary>
        public abstract void AddApmTags(string key, string value);
    }
}

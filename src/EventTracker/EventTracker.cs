using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 主要用于记录gamezone接入相关的第三方工具的一些统计项
    /// 如Android和iOS公用的原生子包接入情况，帮助gamezone排查接入问题
    /// </summary>
    [System.Serializable]
    public class EventTracker
    {
        /// <summary>
        /// Fills the fields that come from Application at construction. osType, the event fields,
        /// tool, dateTime and extra stay null until set.
        /// </summary>
        public EventTracker()
        {
            this.unityVersion = Application.unityVersion;
            this.pkgName = Application.identifier;
            this.gameName = Application.productName;
            // Fixed literal, not read from the native SDK. It has to be changed by hand with each
            // release.
            this.sdkVersion = "3.0.5.1";
        }

        /// <summary>
        /// 客户端类型 android | ios
        /// </summary>
        public string osType;

        /// <summary>
        /// Unity版本
        /// </summary>
        public string unityVersion;

        /// <summary>
        /// iOS/Android包名
        /// </summary>
        public string pkgName;

        /// <summary>
        /// 游戏名(后端会以pkginfo的为主)
        /// </summary>
        public string gameName;

        /// <summary>
        /// 当前使用到的下游Unity SDK版本
        /// </summary>
        public string sdkVersion;

        /// <summary>
        /// 子事件名
        /// </summary>
        public string eventName;

        /// <summary>
        /// 子事件值
        /// </summary>
        public string eventValue;

        public string tool;

        /// <summary>
        /// 具体插件使用的版本
        /// </summary>
        public string toolVersion;

        /// <summary>
        /// 时间
        /// </summary>
        public string dateTime;

        /// <summary>
        /// 扩展字段，支持额外的参数
        /// </summary>
        public string extra;
    }
}

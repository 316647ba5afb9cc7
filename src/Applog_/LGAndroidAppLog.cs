/*
 * Implements the analytics log API on Android through static calls on two Java classes and the
 * factory's header-manager class. Flush, SetUserUniqueID, SetHeaderInfo and both listener
 * registrations run inside RunOnAndroidUIThread. The ID getters, GetAbConfig, OnEventV3 and the
 * header setters call Java directly on the caller's thread. Each listener registration wraps the
 * C# callback in an AndroidJavaProxy whose handler reposts to UnityDispatcher. The iOS_ members
 * have no Android counterpart: they do nothing, return an empty string, or report an empty config
 * at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 业务统计 数数 来源：DataStorage
    /// </summary>
    public class LGAndroidAppLog : LGAbsApplog
    {
        /// <summary>
        /// Static readonly, so the Java class handle is created once for the type, before first
        /// use, and shared by all instances and calls.
        /// </summary>
        private static readonly AndroidJavaClass ApplogClass =
            new AndroidJavaClass("com.fenvadex.applog.AppLog");

        /// <summary>
        /// Used only to send events, through the object returned by its getInstance method.
        /// </summary>
        private static readonly AndroidJavaClass ApplogManagerClass =
            new AndroidJavaClass("com.ss.union.game.sdk.core.applog.AppLogManager");

        public override void Android_Flush()
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() => { ApplogClass.CallStatic("flush"); });
        }

        public override void Android_registerAbConfigGetListener(Action<bool, string> callBack)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                // A new proxy is made for each registration, so registering twice hands Java two
                // separate listener objects that each hold their own callback.
                AbTestConfigCallBack abTestConfigCallBack = new AbTestConfigCallBack(callBack);
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("registerAbConfigGetListener", abTestConfigCallBack);
            });
        }

        /// <summary>
        /// Implements the Java listener interface named in the base call. Java finds
        /// onRemoteAbConfigGet by name, so renaming it or changing its parameters stops delivery.
        /// </summary>
        private sealed class AbTestConfigCallBack : AndroidJavaProxy
        {
            private readonly Action<bool, string> _abTestConfigCallBack;

            public AbTestConfigCallBack(Action<bool, string> abTestConfigCallBack) : base(
                "com.ss.union.game.sdk.core.applog.AppLogAbConfigGetListener"
            )
            {
                _abTestConfigCallBack = abTestConfigCallBack;
            }

            public void onRemoteAbConfigGet(bool changed, string abConfig)
            {
                // The changed flag and the config string are captured and delivered later through
                // the dispatcher. A null callback is skipped.
                UnityDispatcher.PostTask(delegate() { _abTestConfigCallBack?.Invoke(changed, abConfig); });
            }
        }

        public override void Android_RegisterOaIdListener(Action<string> oaIdCallback)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                OaIdCallBack callBack = new OaIdCallBack(oaIdCallback);
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("registerOaIdListener", callBack);
            });
        }

        private sealed class OaIdCallBack : AndroidJavaProxy
        {
            private readonly Action<string> _oaIdCallBack;

            public OaIdCallBack(Action<string> _oaIdCallBack) : base(
                "com.ss.union.game.sdk.core.applog.AppLogOaidListener")
            {
                // The parameter has the same name as the field, so the this. prefix is required.
                // Without it the assignment would write the parameter to itself and leave the
                // field null.
                this._oaIdCallBack = _oaIdCallBack;
            }

            public void onOaidLoaded(string oaId)
            {
                UnityDispatcher.PostTask(delegate() { _oaIdCallBack?.Invoke(oaId); });
            }
        }

        public override void iOS_ClearUserUniqueID()
        {
            // AndroidSDK中没有该方法。
        }

        public override string iOS_GetAbSrvVersion()
        {
            // AndroidSDK中没有该方法。
            return string.Empty;
        }

        public override void iOS_SetAbSrvVersion(string version)
        {
            // AndroidSDK中没有该方法。
        }

        public override void iOS_SetAbTestFinishCallBack(Action<bool, Dictionary<string, object>> callBack)
        {
            // Android 直接回调空配置。
            Dictionary<string, object> abConfig = new Dictionary<string, object>();
            // Invoked synchronously, before this method returns, with false and a new empty
            // dictionary. A null callback is skipped.
            callBack?.Invoke(false, abConfig);
        }

        /// <summary>
        /// 设置用户id
        /// </summary>
        /// <param name="id"></param>
        public override void SetUserUniqueID(string id)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() => { ApplogClass.CallStatic("setUserUniqueID", id); });
        }

        /// <summary>
        /// 设置AppLog CustomHeader
        /// </summary>
        /// <param name="custom"></param>
        public override void SetHeaderInfo(Dictionary<string, object> custom)
        {
            // The Java HashMap is filled on the calling thread and only the setHeaderInfo call
            // moves to the UI thread. Each value goes through ToString, so an int 5 is sent as
            // "5". A null value throws NullReferenceException, and so does a null dictionary at
            // the foreach, before anything reaches Java.
            AndroidJavaObject custumMap = new AndroidJavaObject("java.util.HashMap");
            foreach (var item in custom)
            {
                // Call<string> reads put's return value, which is the previous value for that key,
                // and discards it. Keys from a Dictionary are already unique, so no entry
                // overwrites another.
                custumMap.Call<string>("put", item.Key, item.Value.ToString());
            }

            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(()=> {
                ApplogClass.CallStatic("setHeaderInfo", custumMap);
            });
        }

        /// <summary>
        /// 获取AB实验配置
        /// </summary>
        /// <param name="key">配置的key</param>
        /// <param name="defaultValue">无缓存时返回的默认值,建议设置""或"0"</param>
        /// <returns></returns>
        public override string GetAbConfig(string key, string defaultValue)
        {
            // A null result from Java becomes an empty string, so this method never returns null,
            // even when defaultValue is null and no config is cached.
            return ApplogClass.CallStatic<string>("getAbConfig", key, defaultValue) ?? string.Empty;
        }


        /// <summary>
        /// 不要直接调用此接口，请使用下面静态事件追踪（SendEvent）封装类进行正确的打点上报
        /// 自定义事件, 参数可设置为null，不过为了数据分析一般会设置事件需要的信息，比如passLevel.1.1等
        /// </summary>
        /// <param name="label"></param>
        /// <param name="paramJson"></param>
        public override void OnEventV3(string label, string paramJson)
        {
            // 不支持多线程，在主线程中调用。
            ApplogManagerClass.CallStatic<AndroidJavaObject>("getInstance")
                .Call("onEventV3", label, paramJson);
        }


        /// <summary>
        /// 获取did 服务器分配的device_id
        /// </summary>
        /// <returns></returns>
        public override string GetDid()
        {
            // This and the other ID getters pass Java's result straight through, so a Java null
            // arrives as a C# null, unlike GetAbConfig.
            return ApplogClass.CallStatic<string>("getDid");
        }


        /// <summary>
        /// 获取udid
        /// </summary>
        /// <returns></returns>
        public override string GetUdid()
        {
            return ApplogClass.CallStatic<string>("getUdid");
        }


        /// <summary>
        /// 获取iid
        /// </summary>
        /// <returns></returns>
        public override string GetIid()
        {
            return ApplogClass.CallStatic<string>("getIid");
        }


        /// <summary>
        /// 获取Ssid
        /// </summary>
        /// <returns></returns>
        public override string GetSsid()
        {
            return ApplogClass.CallStatic<string>("getSsid");
        }


        /// <summary>
        /// 获取用户的id，即SDK使用者调用setUserUniqueId得到的ID
        /// </summary>
        /// <returns></returns>
        public override string GetUserUniqueID()
        {
            return ApplogClass.CallStatic<string>("getUserUniqueID");
        }


        /// <summary>
        /// 由SDK创建的一组唯一Id
        /// </summary>
        /// <returns></returns>
        public override string GetClientUdid()
        {
            return ApplogClass.CallStatic<string>("getClientUdid");
        }


        /// <summary>
        /// 获取OpenUdid
        /// </summary>
        /// <returns></returns>
        public override string GetOpenUdid()
        {
            return ApplogClass.CallStatic<string>("getOpenUdid");
        }


        /// <summary>
        /// 设置DataStorage请求头公共参数(某一个)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public override void SetCommonHeader(string key, string value)
        {
            // The header setters and RemoveCommonHeader go through the factory's header-manager
            // class rather than ApplogClass. They run synchronously with no UI-thread hop.
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setCommonHeader", key, value);
        }


        /// <summary>
        /// 删除DataStorage请求头公共参数
        /// </summary>
        /// <param name="key"></param>
        public override void RemoveCommonHeader(string key)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("removeCommonHeader", key);
        }


        /// <summary>
        /// 设置用户渠道 总代设置
        /// </summary>
        /// <param name="value"></param>
        public override void SetChannel(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setChannel", value);
        }


        /// <summary>
        /// 设置用户区服ID
        /// </summary>
        /// <param name="value"></param>
        public override void SetZoneID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setZoneID", value);
        }

        /// <summary>
        /// 设置用户服务器Id
        /// </summary>
        /// <param name="value"></param>
        public override void SetServerID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setServerID", value);
        }


        /// <summary>
        /// 设置游戏用户openId 总代设置
        /// </summary>
        /// <param name="value"></param>
        public override void SetSdkOpenId(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setSdkOpenId", value);
        }


        /// <summary>
        /// 设置玩家账户授权类型
        /// </summary>
        /// <param name="value"></param>
        public override void SetUserType(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setUserType", value);
        }


        /// <summary>
        /// 设置角色ID
        /// </summary>
        /// <param name="value"></param>
        public override void SetRoleID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setRoleID", value);
        }


        /// <summary>
        /// 设置玩家角色等级
        /// </summary>
        /// <param name="value"></param>
        public override void SetUserLevel(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setUserLevel", value);
        }
    }
}

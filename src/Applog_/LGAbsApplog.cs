using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 业务统计服务
    /// </summary>
    public abstract class LGAbsApplog
    {
        /// <summary>
        /// 立即上报缓存的事件（仅Android）
        /// </summary>
        public abstract void Android_Flush();

        /// <summary>
        /// 监听AB实验配置（仅Android）
        /// </summary>
        public abstract void Android_registerAbConfigGetListener(Action<bool, string> callBack);

        /// <summary>
        /// 监听OaId（仅Android）
        /// </summary>
        public abstract void Android_RegisterOaIdListener(Action<string> oaIdCallback);

        /// <summary>
        /// 清除用户id（仅iOS）
        /// </summary>
        public abstract void iOS_ClearUserUniqueID();

        /// <summary>
        /// 获取AB实验版本（仅iOS）
        /// </summary>
        public abstract string iOS_GetAbSrvVersion();

        /// <summary>
        /// 设置AB实验版本（仅iOS）
        /// </summary>
        public abstract void iOS_SetAbSrvVersion(string version);

        /// <summary>
        /// AB实验配置拉取完成回调（仅iOS）
        /// </summary>
        public abstract void iOS_SetAbTestFinishCallBack(Action<bool, Dictionary<string, object>> callBack);

        /// <summary>
        /// 设置用户id
        /// </summary>
        public abstract void SetUserUniqueID(string id);

        /// <summary>
        /// 设置自定义Header
        /// </summary>
        public abstract void SetHeaderInfo(Dictionary<string, object> custom);

        /// <summary>
        /// 获取AB实验配置，无缓存时返回defaultValue
        /// </summary>
        public abstract string GetAbConfig(string key, string defaultValue);

        /// <summary>
        /// 自定义事件
        /// </summary>
        public abstract void OnEventV3(string label, string paramJson);

        /// <summary>
        /// 获取did
        /// </summary>
        public abstract string GetDid();

        /// <summary>
        /// 获取udid
        /// </summary>
        public abstract string GetUdid();

        /// <summary>
        /// 获取iid
        /// </summary>
        public abstract string GetIid();

        /// <summary>
        /// 获取Ssid
        /// </summary>
        public abstract string GetSsid();

        /// <summary>
        /// 获取用户id
        /// </summary>
        public abstract string GetUserUniqueID();

        /// <summary>
        /// 获取ClientUdid
        /// </summary>
        public abstract string GetClientUdid();

        /// <summary>
        /// 获取OpenUdid
        /// </summary>
        public abstract string GetOpenUdid();

        /// <summary>
        /// 设置公共Header
        /// </summary>
        public abstract void SetCommonHeader(string key, string value);

        /// <summary>
        /// 删除公共Header
        /// </summary>
        public abstract void RemoveCommonHeader(string key);

        /// <summary>
        /// 设置渠道
        /// </summary>
        public abstract void SetChannel(string value);

        /// <summary>
        /// 设置区服ID
        /// </summary>
        public abstract void SetZoneID(string value);

        /// <summary>
        /// 设置服务器ID
        /// </summary>
        public abstract void SetServerID(string value);

        /// <summary>
        /// 设置openId
        /// </summary>
        public abstract void SetSdkOpenId(string value);

        /// <summary>
        /// 设置账户授权类型
        /// </summary>
        public abstract void SetUserType(string value);

        /// <summary>
        /// 设置角色ID
        /// </summary>
        public abstract void SetRoleID(string value);

        /// <summary>
        /// 设置角色等级
        /// </summary>
        public abstract void SetUserLevel(string value);
    }
}

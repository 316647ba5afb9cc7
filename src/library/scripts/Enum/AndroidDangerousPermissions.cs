/*
 * Lists Android runtime permissions, each named like the suffix of its Android permission constant
 * (for example CAMERA for android.permission.CAMERA), plus NONE for cases that need no permission.
 */
namespace LightGameSDK.MelravanIntegration.Integration.Enum
{
    /// <summary>
    /// Members have implicit values counting up from 0 in declaration order, so
    /// ACCESS_COARSE_LOCATION is 0 and NONE is 24. default(AndroidDangerousPermissions) is
    /// therefore ACCESS_COARSE_LOCATION, not NONE. Inserting or reordering members shifts the value
    /// of every later member, so an integer kept from before would then name a different
    /// permission.
    /// </summary>
    public enum AndroidDangerousPermissions
    {
        /// <summary>允许程序访问CellID或WiFi热点来获取粗略的位置。</summary>
        ACCESS_COARSE_LOCATION,

        /// <summary>允许程序访问精良位置(如GPS)</summary>
        ACCESS_FINE_LOCATION,

        /// <summary>允许程序向系统添加语音邮件。</summary>
        ADD_VOICEMAIL,

        /// <summary>允许程序访问body传感器的数据，如心率。</summary>
        BODY_SENSORS,

        /// <summary>允许程序拨打电话，而不经过拨号界面。</summary>
        CALL_PHONE,

        /// <summary>允许访问相机设备。</summary>
        CAMERA,

        /// <summary>允许访问accounts服务中的账户列表。</summary>
        GET_ACCOUNTS,

        /// <summary>允许程序监视、修改有关拨出电话的处理。</summary>
        PROCESS_OUTGOING_CALLS,

        /// <summary>允许程序读取用户日历数据。</summary>
        READ_CALENDAR,

        /// <summary>允许程序读取用户的通话记录。</summary>
        READ_CALL_LOG,

        /// <summary>允许程序读取用户的联系人条目。</summary>
        READ_CONTACTS,

        /// <summary>允许程序从SD读取(read)信息。</summary>
        READ_EXTERNAL_STORAGE,

        /// <summary>允许程序读取短信息。</summary>
        READ_SMS,

        /// <summary>允许程序读取手机状态。</summary>
        READ_PHONE_STATE,

        /// <summary>允许程序监控收到的彩信。</summary>
        RECEIVE_MMS,

        /// <summary>允许程序监控一个收到的短信息事件。</summary>
        RECEIVE_SMS,

        /// <summary>允许程序监控收到的WAP推送信息。</summary>
        RECEIVE_WAP_PUSH,

        /// <summary>允许程序录制音频。</summary>
        RECORD_AUDIO,

        /// <summary>允许程序发送短信息。</summary>
        SEND_SMS,

        /// <summary>允许程序使用SIP服务。</summary>
        USE_SIP,

        /// <summary>允许程序写(但不读)用户日历数据。</summary>
        WRITE_CALENDAR,

        /// <summary>允许写入（但不读取）用户的联系人呼叫日志。</summary>
        WRITE_CALL_LOG,

        /// <summary>允许写入（但不读取）用户的联系人数据。</summary>
        WRITE_CONTACTS,

        /// <summary>允许程序写入外部存储。</summary>
        WRITE_EXTERNAL_STORAGE,

        /// <summary>没有权限要求。</summary>
        NONE
    }
}

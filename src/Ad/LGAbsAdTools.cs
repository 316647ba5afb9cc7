using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告隐私工具
    /// </summary>
    public abstract class LGAbsAdTools
    {
        /// <summary>设置个性化推荐开关</summary>
        public abstract void ConfigPersonalAdsSwitchIsOn(bool isOn);

        /// <summary>获取个性化推荐开关</summary>
        public abstract bool FetchCurrentPersonalAdsSwitchState();

        /// <summary>获取定位权限开关</summary>
        public abstract bool GetLocationPermissionSwitch();

        /// <summary>设置定位权限开关</summary>
        public abstract void SetLocationPermissionSwitch(bool isOn);

        /// <summary>设置CAID授权开关</summary>
        public abstract void ConfigCAIDSwitchIsOn(bool isOn);

        /// <summary>获取CAID授权开关</summary>
        public abstract bool FetchCurrentCAIDSwitchState();

        /// <summary>设置经度</summary>
        public abstract void ConfigLongitude(float longitude);

        /// <summary>获取经度</summary>
        public abstract float CurrentLongitude();

        /// <summary>设置纬度</summary>
        public abstract void ConfigLatitude(float latitude);

        /// <summary>获取纬度</summary>
        public abstract float CurrentLatitude();

        /// <summary>获取精准营销内容值</summary>
        public abstract Dictionary<string, object> getUserValueGroup();

        /// <summary>获取IDFA授权（仅iOS）</summary>
        public abstract void iOS_RequireIDFA(Action<bool, string> requireCallback);
    }
}

using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    public class LGAndroidAdTools : LGAbsAdTools
    {
        //MARK: 用户隐私授权配置
        /// <summary>
        /// Android Only
        /// 不获取用户个人信息 默认为个性化推荐（true： 获取个性化推荐广告 false： 不获取个性化推荐广告）
        /// </summary>
        /// <param name="isOn"></param>
        public override void ConfigPersonalAdsSwitchIsOn(bool isOn)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(
                () =>
                {
                    LGAndroidAdObjectFactory.GetMediationAdService().Call("configPersonalAdsSwitchIsOn", isOn);
                });
        }
        /// <summary>
        /// Android Only
        /// 获取当前的个性化推荐开关值
        /// </summary>
        /// <returns> true: 获取个性化推荐广告</returns>
        public override bool FetchCurrentPersonalAdsSwitchState()
        {
            string temp = LGAndroidAdObjectFactory.GetMediationAdService().Call<string>("personalizedAdsStatus");
            return "1" == temp;
        }
        
        //MARK: 定位权限开关
        /// <summary>
        /// Android Only
        /// 获取定位权限开关状态
        /// </summary>
        /// <returns>true: 定位权限开关打开</returns>
        public override bool GetLocationPermissionSwitch()
        {
            return LGAndroidAdObjectFactory.GetMediationAdService().Call<bool>("getLocationPermissionSwitch");
        }
        /// <summary>
        /// Android Only
        /// 配置定位权限开关
        /// </summary>
        /// <param name="isOn"></param>
        public override void SetLocationPermissionSwitch(bool isOn)
        {
            LGAndroidAdObjectFactory.GetMediationAdService().Call("setLocationPermissionSwitch", isOn);
        }
        
        //MARK: CAID权限收集开关
        /// <summary>
        /// Android 上不生效
        /// </summary>
        /// <param name="isOn"></param>
        public override void ConfigCAIDSwitchIsOn(bool isOn) { }

        /// <summary>
        /// Android 上始终返回 false
        /// </summary>
        public override bool FetchCurrentCAIDSwitchState()
        {
            return false;
        }

        /// <summary>
        /// 设置上报的经度信息，Android 上不生效
        /// </summary>
        /// <param name="longitude">经度</param>
        public override void ConfigLongitude(float longitude) { }

        /// <summary>
        /// 获取目前设置的经度信息，Android 上始终返回 0
        /// </summary>
        public override float CurrentLongitude()
        {
            return 0;
        }

        /// <summary>
        /// 设置上报的纬度信息，Android 上不生效
        /// </summary>
        /// <param name="latitude">纬度</param>
        public override void ConfigLatitude(float latitude) { }

        /// <summary>
        /// 获取目前设置纬度信息，Android 上始终返回 0
        /// </summary>
        public override float CurrentLatitude()
        {
            return 0;
        }
        /// <summary>
        /// 获取精准营销内容值
        /// </summary>
        /// <returns>精准营销内容值</returns>
        public override Dictionary<string, object> getUserValueGroup()
        {
            string userValueGroup = LGAndroidAdObjectFactory.GetMediationAdService().Call<String>("getUserValueGroup");
            
            return Json.Deserialize(userValueGroup) as Dictionary<string, object>;
        }

        /// <summary>
        /// iOS Only，Android 上直接回调未授权
        /// </summary>
        /// <param name="requireCallback">授权结果回调，由开发者实现</param>
        public override void iOS_RequireIDFA(Action<bool, string> requireCallback)
        {
            requireCallback?.Invoke(false, string.Empty);
        }
    }
}

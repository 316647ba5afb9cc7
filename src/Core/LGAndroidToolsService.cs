/*
 * Android side of LGToolsService: the two iOS-only methods do nothing. Each getter returns the one
 * announcement or device anti-addiction object created with this instance, so every caller of one
 * service shares that object.
 */
using System;
using FenvaDex.Union.Announcement;
using FenvaDex.Union.AntiAddiction;

namespace FenvaDex.Union
{
    public class LGAndroidToolsService : LGToolsService
    {
        private readonly IAnnouncement _announcement = new LGAndroidAnnouncement();
        private readonly IDeviceAntiAddiction _deviceAntiAddiction = new LGAndroidDeviceAntiAddiction();

        public void iOS_InAppRating()
        {
            // AndroidSDK中没有该方法。
        }

        public void iOS_CheckPhotoAccess(bool isShowAlert, bool isGoSetting,
            Action<LGPermissionsCheckType, bool> permissionCallback, Action<bool> permissionAskCancel)
        {
            // AndroidSDK中没有该方法。
        }

        public IAnnouncement GetAnnouncementService()
        {
            return _announcement;
        }

        public IDeviceAntiAddiction GetDeviceAntiAddiction()
        {
            return _deviceAntiAddiction;
        }
    }
}

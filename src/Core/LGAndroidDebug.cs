/*
 * Debug operations for Android: showing and reading the SDK version through the Java debug
 * service, and forcing a test crash through the APM service after adding a custom tag.
 */
namespace FenvaDex.Union
{
    public class LGAndroidDebug : LGAbsDebug
    {
        public override void ShowSdkVersion()
        {
            LGAndroidCoreObjectFactory.GetDebugService().Call("showSdkVersion");
        }

        public override string GetSDKVersion()
        {
            return LGAndroidCoreObjectFactory.GetDebugService().Call<string>("getSdkVersion");
        }

        public override void TriggerCrash()
        {
            LGCoreServiceFactory.CreateApmService().AddApmTags("demo_custom_tags", "custom_unity_value");
            LGCoreServiceFactory.CreateApmService().TriggerCrash();
        }
    }
}

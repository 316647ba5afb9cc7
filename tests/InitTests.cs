/*
 * Checks that Init answers, after frames, with the device, install and session ids that AppLog
 * returns, plus the user unique id set beforehand.
 */
using FenvaDex.Union;
using Xunit;

namespace FenvaDex.Union.Tests
{
    public class InitTests : SdkTest
    {
        [Fact]
        public void InitAnswersTheDeviceIdsThatAppLogReadsBack()
        {
            LGSDKCore.AppLogService.SetUserUniqueID("player-42");
            LGInitSuccessInfo info = null;

            LGSDKCore.Init(successInfo => info = successInfo, (code, message) => { });
            // Init's answer arrives only once Frames runs the player loop, so the success callback
            // has not run yet.
            Assert.Null(info);
            Frames();

            var appLog = LGSDKCore.AppLogService;
            Assert.Equal(appLog.GetDid(), info.DeviceID);
            Assert.Equal(appLog.GetIid(), info.InstallID);
            Assert.Equal(appLog.GetSsid(), info.SsID);
            Assert.Equal("player-42", info.UserUniqueID);
            Assert.False(string.IsNullOrEmpty(info.DeviceID));
        }
    }
}

/*
 * Bridges the compliance features of LGAbsCompliance to Java services reached through
 * LGAndroidCoreObjectFactory. These cover punishment queries and reports, sensitive-word checks,
 * protocol pages, device privacy info and the age-level service. Each request is a Java call, and
 * replies come back through AndroidJavaProxy subclasses. Their methods repost the work through
 * UnityDispatcher.PostTask with TaskTag.Other before any C# handler runs. Punishment results go to
 * shared static delegates inherited from the base class, and the list callback for them is
 * registered once by Init. Sensitive-word and device-info results go to the delegates passed with
 * each call.
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union.AgeLevel;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidCompliance : LGAbsCompliance
    {
        /// <summary>
        /// Created once in the constructor and returned unchanged by GetAgeLevlService, so every
        /// caller of one compliance object shares the same LGAndroidAgeLevel.
        /// </summary>
        private IAgeLevel _ageLevel;

        public LGAndroidCompliance()
        {
            _ageLevel = new LGAndroidAgeLevel();
        }

        /// <summary>
        /// Registers a single PunishmentCallback with the GP service, and LGAndroidCoreInit.Init
        /// calls this before SDK init. RequestGPPunishmentWithRoleId passes no callback of its own,
        /// so the registration made here is the only shown route by which its lists and failures
        /// reach C#.
        /// </summary>
        public static void Init()
        {
            LGAndroidCoreObjectFactory.GetGPService().Call("setPunishmentCallback", new PunishmentCallback());
        }
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // Clears only the shared success delegate that PunishmentCallback reads, so a list
            // arriving after disposal reaches no handler; the Java-side registration made by Init
            // is left in place.
            GPPunishmentRequestCallBack = null;
        }

        public override void RequestGPPunishmentWithRoleId(string roleId)
        {
            LGAndroidCoreObjectFactory.GetGPService().Call("requestPunishmentInfoWithRoleId", roleId);
        }

        public override void ReportGPPunishmentResult(int punishmentRecordId, LGGPPunishmentResultType resultType)
        {
            // Converts the C# enum to its int value and asks the Java enum class for the matching
            // constant through its static getEnum, so the report call receives a Java enum object
            // rather than a number.
            var resultEnum = LGAndroidCoreObjectFactory.Object_PunishResultEnum.CallStatic<AndroidJavaObject>(
                "getEnum",
                (int)resultType);
            // A new proxy is built for each report, but its replies still go to the shared static
            // success and failure delegates, so a handler cannot tell overlapping reports apart.
            ReportPunishmentCallback reportPunishmentCallback = new ReportPunishmentCallback();
            LGAndroidCoreObjectFactory.GetGPService().Call("reportPunishmentEvent", punishmentRecordId, resultEnum,
                reportPunishmentCallback);
        }

        public override void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult)
        {
            // With no callback there is nowhere to deliver the result, so the Java check is never
            // started.
            if (verifyResult == null)
            {
                Log.D("verifyResult callback is null");
                return;
            }

            VerifySensitiveWordsProxy proxy = new VerifySensitiveWordsProxy(verifyResult);
            LGAndroidCoreObjectFactory.GetAddedService()
                .Call("verifySensitiveWords", sensitiveWords, proxy);
        }

        public override void OpenUserProtocol()
        {
            LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("openUserProtocol");
        }

        public override void OpenPrivacyProtocol()
        {
            LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("openPrivacyProtocol");
        }

        public override void OpenIdentifyProtocol()
        {
            LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("openIdentifyProtocol");
        }

        #region proxy

        /// <summary>
        /// Holds no state and forwards only to static delegates, which lets the single instance
        /// registered by Init serve every punishment request.
        /// </summary>
        private class PunishmentCallback : AndroidJavaProxy
        {
            public PunishmentCallback() : base("com.ss.union.game.sdk.core.base.punish.callback.LGCheckPunishCallback")
            {
            }

            public void onSuccess(AndroidJavaObject punishInfoListAndroidJavaObject)
            {
                UnityDispatcher.PostTask(() =>
                {
                    // Copies each element of the Java infoList into an LGGPPunishmentInfo, reading
                    // the Java fields by name. For example, a size of 2 reads items 0 and 1 and
                    // yields a two-entry punishmentList array. A size of 0 yields an empty array
                    // rather than null.
                    var infoListJavaObj = punishInfoListAndroidJavaObject.Get<AndroidJavaObject>("infoList");
                    var infoListCount = infoListJavaObj.Call<int>("size");
                    var punishmentList = new LGGPPunishmentList();
                    List<LGGPPunishmentInfo> infoList = new List<LGGPPunishmentInfo>();
                    for (int i = 0; i < infoListCount; i++)
                    {
                        var infoJavaObj = infoListJavaObj.Call<AndroidJavaObject>("get", i);
                        var punishmentInfo = new LGGPPunishmentInfo()
                        {
                            punishId = infoJavaObj.Get<int>("punish_info_id"),
                            punishName = infoJavaObj.Get<string>("punish_info_name"),
                            recordId = infoJavaObj.Get<int>("punish_record_id"),
                            extraInfo = infoJavaObj.Get<string>("string_extra"),
                            reason = infoJavaObj.Get<string>("punish_reason"),
                            startTimestamp = infoJavaObj.Get<long>("started_at"),
                            endTimestamp = infoJavaObj.Get<long>("ended_at"),
                            tips = infoJavaObj.Get<string>("dialog_tips"),
                        };
                        infoList.Add(punishmentInfo);
                    }

                    punishmentList.punishmentList = infoList.ToArray();

                    // Null-conditional, so a list that arrives while no handler is set, or after
                    // DisposeManagedResources, is dropped.
                    GPPunishmentRequestCallBack?.Invoke(punishmentList);
                }, UnityDispatcher.TaskTag.Other);
            }

            public void onFail(int errorCode, string errorMsg)
            {
                UnityDispatcher.PostTask(() =>
                {
                    GPPunishmentRequestFailureCallBack?.Invoke(errorCode, errorMsg);
                }, UnityDispatcher.TaskTag.Other);
            }
        }

        private class ReportPunishmentCallback : AndroidJavaProxy
        {
            public ReportPunishmentCallback() : base("com.ss.union.game.sdk.core.base.punish.callback.LGReportPunishCallback")
            {
            }

            public void onSuccess()
            {
                UnityDispatcher.PostTask(() =>
                {
                    ReportGPPunishmentResultSuccessCallBack?.Invoke();
                }, UnityDispatcher.TaskTag.Other);
            }

            public void onFail(int errorCode, string errorMsg)
            {
                UnityDispatcher.PostTask(() =>
                {
                    ReportGPPunishmentResultFailureCallBack?.Invoke(errorCode, errorMsg);
                }, UnityDispatcher.TaskTag.Other);
            }
        }

        private sealed class VerifySensitiveWordsProxy : AndroidJavaProxy
        {
            private readonly Action<SensitiveWordsEnum> _onResult;

            public VerifySensitiveWordsProxy(Action<SensitiveWordsEnum> onResult) : base(
                "com.ss.union.game.sdk.core.valueAdded.IOnVerifySensitiveWordsListener")
            {
                _onResult = onResult;
            }

            public void onResult(int res)
            {
                UnityDispatcher.PostTask(() =>
                {
                    // Maps the Java int code: 1 gives PASS, 2 gives SELF_SEESING, 3 gives REJIECT
                    // and -1 gives NET_ERROR. Any other value, such as 0, throws inside the posted
                    // task instead of invoking the callback.
                    switch (res)
                    {
                        case 1:
                            _onResult?.Invoke(SensitiveWordsEnum.PASS);
                            break;
                        case 2:
                            _onResult?.Invoke(SensitiveWordsEnum.SELF_SEESING);
                            break;
                        case 3:
                            _onResult?.Invoke(SensitiveWordsEnum.REJIECT);
                            break;
                        case -1:
                            _onResult?.Invoke(SensitiveWordsEnum.NET_ERROR);
                            break;
                        default:
                            throw new Exception("未正确匹配敏感词结果");
                    }
                }, UnityDispatcher.TaskTag.Other);
            }
        }

        public override void QueryDevicePrivacyInfo(Action<Dictionary<string, object>> onSuccess,
            Action<int, string> onFail)
        {
            // Both device-info calls are made on the Android UI thread. Each call builds its own
            // proxy holding that call's handlers, so concurrent queries do not share delegates.
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                LGAndroidCoreObjectFactory.GetDeviceInfoService()
                    .Call("queryDevicePrivacyInfo", new QueryDevicePrivacyInfoCallBack(onSuccess, onFail));
            });
        }

        public override void CloseDeviceInfo(Action<string> onSuccess, Action<int, string> onFail)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                LGAndroidCoreObjectFactory.GetDeviceInfoService()
                    .Call("closeDeviceInfo", new CloseDeviceInfoCallback(onSuccess, onFail));
            });
        }

        private sealed class QueryDevicePrivacyInfoCallBack : AndroidJavaProxy
        {
            private Action<Dictionary<string, object>> _onSuccess;
            private Action<int, string> _onFail;

            public QueryDevicePrivacyInfoCallBack(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail) :
                base("com.ss.union.game.sdk.core.deviceInfo.callback.IQueryDevicePrivacyInfoCallback")
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            public void onQuerySuccess(string json)
            {
                UnityDispatcher.PostTask(() =>
                {
                    // The as cast yields null when the parsed value is not a Dictionary<string,
                    // object>, so onSuccess can receive null.
                    var dic = Json.Deserialize(json) as Dictionary<string, object>;
                    _onSuccess?.Invoke(dic);
                }, UnityDispatcher.TaskTag.Other);
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() => { _onFail?.Invoke(code, message); }, UnityDispatcher.TaskTag.Other);
            }
        }

        private sealed class CloseDeviceInfoCallback : AndroidJavaProxy
        {
            private Action<string> _onSuccess;
            private Action<int, string> _onFail;

            public CloseDeviceInfoCallback(Action<string> onSuccess, Action<int, string> onFail) : base(
                "com.ss.union.game.sdk.core.deviceInfo.callback.ICloseDeviceInfoCallback")
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            public void onSuccess(string message)
            {
                UnityDispatcher.PostTask(() => { _onSuccess?.Invoke(message); }, UnityDispatcher.TaskTag.Other);
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() => { _onFail?.Invoke(code, message); }, UnityDispatcher.TaskTag.Other);
            }
        }

        public override IAgeLevel GetAgeLevlService()
        {
            return _ageLevel;
        }

        #endregion
    }
}

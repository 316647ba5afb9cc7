/*
 * Bridges cross-diversion features to the Java service from GetCrossDiversionService. These
 * features are fetching diversion info, asking whether the show entrance is active, and opening
 * web views for a URL. Fetch and entrance requests are made directly on the calling thread, each
 * with a proxy built from the current OnResult or Result delegate. Both web-view calls are moved
 * to the Android UI thread. Proxy replies are reposted through UnityDispatcher with TaskTag.Other
 * before the delegate runs.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidDiversion : IDiversion
    {
        public Action<LGCrossDiversionResultInfo> OnResult { get; set; }
        public Action<bool> Result { get; set; }

        public void fetchCrossDiversionInfo()
        {
            Debug.Log("fetchCrossDiversionInfo 执行");
            // The proxy copies the OnResult value now, so assigning a new delegate afterwards does
            // not change where this request's result goes; the same holds for Result in
            // requestShowEntranceIsActive.
            FetchCrossDiversionInfoProxy Cb = new FetchCrossDiversionInfoProxy(this.OnResult);
            LGAndroidCoreObjectFactory.GetCrossDiversionService().Call("fetchCrossDiversionInfo", Cb);
        }

        public void requestShowEntranceIsActive(bool isActive)
        {
            Debug.Log("requestShowEntranceIsActive 执行");
            RequestShowEntranceIsActiveProxy Cb = new RequestShowEntranceIsActiveProxy(this.Result);
            LGAndroidCoreObjectFactory.GetCrossDiversionService().Call("requestShowEntranceIsActive", isActive, Cb);
        }

        public void activeShowWebViewWithURL(string url)
        {
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                Debug.Log("activeShowWebViewWithURL 执行");
                LGAndroidCoreObjectFactory.GetCrossDiversionService().Call("activeShowWebViewWithURL", url);
            });
        }

        public void passiveShowWebViewWithURL(string url)
        {
         
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(() =>
            {
                Debug.Log("passiveShowWebViewWithURL 执行");
                LGAndroidCoreObjectFactory.GetCrossDiversionService().Call("passiveShowWebViewWithURL", url);
            });
        }


        private sealed class RequestShowEntranceIsActiveProxy : AndroidJavaProxy
        {
            private readonly Action<bool> _onResult;

            public RequestShowEntranceIsActiveProxy(Action<bool> OnResult) : base(
                "com.ss.union.game.sdk.core.diversion.callback.LGCrossDiversionShowCallback")
            {
                _onResult = OnResult;
            }

            /// <summary>
            /// Called by Java with the entrance state, and the captured delegate receives the same
            /// bool from within the dispatcher task.
            /// </summary>
            public void result(bool obj)
            {
                Debug.Log("requestShowEntranceIsActive result");
                UnityDispatcher.PostTask(() => { _onResult(obj); }, UnityDispatcher.TaskTag.Other);
            }
        }
        private sealed class FetchCrossDiversionInfoProxy : AndroidJavaProxy
        {
            private readonly Action<LGCrossDiversionResultInfo> _onResult;

            public FetchCrossDiversionInfoProxy(Action<LGCrossDiversionResultInfo> OnResult) : base(
                "com.ss.union.game.sdk.core.diversion.callback.LGCrossDiversionInfoCallback")
            {
                _onResult = OnResult;
            }

            public void result(AndroidJavaObject obj)
            {
                Debug.Log("fetchCrossDiversionInfo result");
                UnityDispatcher.PostTask(() =>
                {
                    // The fields are read from the Java object inside the posted task. popupEnable
                    // and entryButtonEnable arrive as ints, not bools, and are stored unchanged in
                    // LGCrossDiversionResultInfo.
                    var popupEnable = obj.Get<int>("popupEnable");
                    var popupWebViewURL = obj.Get<string>("popupWebViewURL");
                    var entryButtonEnable = obj.Get<int>("entryButtonEnable");
                    var entryButtonWebViewURL = obj.Get<string>("entryButtonWebViewURL");
                    var iconURL = obj.Get<string>("iconURL");
                    LGCrossDiversionResultInfo res = new LGCrossDiversionResultInfo();
                    res.popupEnable = popupEnable;
                    res.popupWebViewURL = popupWebViewURL;
                    res.entryButtonEnable = entryButtonEnable;
                    res.entryButtonWebViewURL = entryButtonWebViewURL;
                    res.iconURL = iconURL;
                    Debug.Log(res.toString());
                    _onResult(res);
                }, UnityDispatcher.TaskTag.Other);
            }
        }
    }
}

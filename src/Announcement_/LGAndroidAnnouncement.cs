/*
 * Bridges announcements to the Java side. QueryCount and OpenWindow wrap the callback properties
 * in Java proxy objects and pass them to the announcement service object. Each proxy captures the
 * delegates at the moment it is built, so reassigning a property afterwards does not affect a
 * request already in flight. Every proxy handler reposts its work through UnityDispatcher.PostTask
 * before it reads Java results or invokes a user callback.
 */
using System;
using FenvaDex.Union.Announcement;
using JetBrains.Annotations;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidAnnouncement : IAnnouncement
    {
        [CanBeNull] public Action<LGAnnouncementCountModel> OnQueryCountSuccess { get; set; }
        [CanBeNull] public Action<LGAnnouncementError> OnQueryCountFail { get; set; }

        [CanBeNull] public Action OnOpenSuccess { get; set; }
        [CanBeNull] public Action<LGAnnouncementError> OnOpenFail { get; set; }
        [CanBeNull] public Action OnClose { get; set; }

        public void QueryCount()
        {
            // The count query runs on the calling thread. Only opening the window moves to the
            // Android UI thread.
            QueryCountProxy queryCountProxy = new QueryCountProxy(OnQueryCountSuccess, OnQueryCountFail);
            LGAndroidCoreObjectFactory.GetAnnouncementService().Call("queryCount", queryCountProxy);
        }

        public void OpenWindow()
        {
            // The properties are read inside this delegate, so the window uses the callbacks set
            // when the delegate runs, not those set when OpenWindow was called.
            LGAndroidCoreObjectFactory.RunOnAndroidUIThread(delegate
            {
                OpenWindowProxy openWindowProxy = new OpenWindowProxy(OnOpenSuccess, OnOpenFail, OnClose);
                LGAndroidCoreObjectFactory.GetAnnouncementService().Call("openWindow", openWindowProxy);
            });
        }

        /// <summary>
        /// The base constructor names the Java callback interface this proxy implements. Java calls
        /// onSuccess and onFail by name, so their names and parameter types must match that
        /// interface.
        /// </summary>
        private sealed class QueryCountProxy : AndroidJavaProxy
        {
            private Action<LGAnnouncementCountModel> _onSuccess;
            private Action<LGAnnouncementError> _onFail;

            public QueryCountProxy(Action<LGAnnouncementCountModel> onSuccess, Action<LGAnnouncementError> onFail) :
                base("com.ss.union.game.sdk.core.announcement.callback.LGQueryAnnouncementCountCallback")
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            public void onSuccess(AndroidJavaObject obj)
            {
                UnityDispatcher.PostTask(delegate()
                {
                    // These fields are read inside the posted task, so the Java object is accessed
                    // after onSuccess has already returned. Both values are read as ints.
                    int unreadCount = obj.Get<int>("unread_count");
                    int total = obj.Get<int>("total");

                    LGAnnouncementCountModel model = new LGAnnouncementCountModel();
                    model.TotalCount = total;
                    model.UnreadCount = unreadCount;
                    // The null-conditional invoke lets callers leave either callback unset without
                    // an error.
                    _onSuccess?.Invoke(model);
                });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(delegate()
                {
                    var error = new LGAnnouncementError(code, message);
                    _onFail?.Invoke(error);
                });
            }
        }

        /// <summary>
        /// Java's onShow maps to the open-success callback, while onClose and onFail each post
        /// their own delegate. Every delegate is captured once and is readonly.
        /// </summary>
        sealed class OpenWindowProxy : AndroidJavaProxy
        {
            private readonly Action _onOpenSuccess;
            private readonly Action<LGAnnouncementError> _onOpenFail;
            private readonly Action _onClose;

            public OpenWindowProxy(Action onSuccess, Action<LGAnnouncementError> onFail, Action onClose) : base(
                "com.ss.union.game.sdk.core.announcement.callback.LGAnnouncementWindowCallback")
            {
                _onOpenSuccess = onSuccess;
                _onOpenFail = onFail;
                _onClose = onClose;
            }

            public void onShow()
            {
                UnityDispatcher.PostTask(delegate() { _onOpenSuccess?.Invoke(); });
            }

            public void onClose()
            {
                UnityDispatcher.PostTask(delegate() { _onClose?.Invoke(); });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(delegate()
                {
                    var error = new LGAnnouncementError(code, message);
                    _onOpenFail?.Invoke(error);
                });
            }
        }
    }
}

/*
 * Defines the abstract compliance service, where subclasses implement punishment lookup and
 * reporting, sensitive-word checks, protocol pages, device privacy queries and the age-level
 * service. Punishment results do not come back through per-call callbacks; they arrive through
 * static delegate fields, which every instance and subclass shares. The class also carries the
 * dispose pattern: Dispose() and the finalizer both lead into a private Dispose(bool), which runs
 * the cleanup hooks at most once and runs the managed hook only on an explicit Dispose().
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union.AgeLevel;

namespace FenvaDex.Union
{
    /// <summary>
    /// 合规服务：惩罚、敏感词、协议、设备信息、适龄提示
    /// </summary>
    public abstract class LGAbsCompliance : IDisposable
    {
        /// <summary>
        /// 请求惩罚信息成功回调
        /// </summary>
        public static Action<LGGPPunishmentList> GPPunishmentRequestCallBack;

        /// <summary>
        /// 请求惩罚信息失败回调
        /// </summary>
        public static Action<int, string> GPPunishmentRequestFailureCallBack;

        /// <summary>
        /// 上报惩罚结果成功回调
        /// </summary>
        public static Action ReportGPPunishmentResultSuccessCallBack;

        /// <summary>
        /// 上报惩罚结果失败回调
        /// </summary>
        public static Action<int, string> ReportGPPunishmentResultFailureCallBack;

        /// <summary>
        /// 请求角色的惩罚信息，结果见 <see cref="GPPunishmentRequestCallBack"/>
        /// </summary>
        public abstract void RequestGPPunishmentWithRoleId(string roleId);

        /// <summary>
        /// 上报惩罚处理结果
        /// </summary>
        public abstract void ReportGPPunishmentResult(int punishmentRecordId, LGGPPunishmentResultType resultType);

        /// <summary>
        /// 敏感词校验
        /// </summary>
        public abstract void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult);

        /// <summary>
        /// 打开用户协议
        /// </summary>
        public abstract void OpenUserProtocol();

        /// <summary>
        /// 打开隐私政策
        /// </summary>
        public abstract void OpenPrivacyProtocol();

        /// <summary>
        /// 打开身份认证协议
        /// </summary>
        public abstract void OpenIdentifyProtocol();

        /// <summary>
        /// 查询设备隐私信息
        /// </summary>
        public abstract void QueryDevicePrivacyInfo(Action<Dictionary<string, object>> onSuccess,
            Action<int, string> onFail);

        /// <summary>
        /// 关闭设备信息
        /// </summary>
        public abstract void CloseDeviceInfo(Action<string> onSuccess, Action<int, string> onFail);

        /// <summary>
        /// 适龄提示服务
        /// </summary>
        public abstract IAgeLevel GetAgeLevlService();

        #region Dispose

        /// <summary>
        /// 这个bool变量是用来判断Dispose方法是否被调用过了。
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 释放非托管资源方法。继承后需要释放资源的可以复写该方法
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
            // This hook runs on both the explicit and the finalizer path, so an override must not
            // touch other managed objects, because during finalization they may already have been
            // finalized.
            Log.D("DisposeUnmanagedResources");
        }

        /// <summary>
        /// 释放托管资源方法。继承后需要释放资源的可以复写该方法
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            // Reached only when disposing is true, meaning through Dispose() and never through the
            // finalizer, so managed fields are still safe to use here.
            Log.D("DisposeManagedResources");
        }

        /// <summary>
        /// 释放服务。
        /// </summary>
        public void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收机制不再调用终结器（析构函数）
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~LGAbsCompliance()
        {
            // Passes false so that only the unmanaged hook runs; once Dispose() has called
            // GC.SuppressFinalize, this finalizer no longer runs at all.
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            //如果Dispose方法调用过，那么就不再往下执行，再释放一次了
            if (_disposed)
            {
                return;
            }

            // Managed cleanup runs first and unmanaged cleanup second. The flag is set only after
            // both, so if either hook throws, _disposed stays false and a later call runs both
            // hooks again.
            if (disposing)
            {
                DisposeManagedResources();
            }

            DisposeUnmanagedResources();
            //不管Dispose被调用多少次，这个方法只能被调用一次。
            _disposed = true;
        }

        #endregion
    }
}

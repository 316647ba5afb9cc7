using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 全屏视频广告（白包）
    /// </summary>
    [Obsolete("请使用InterstitialAd替代")]
    public abstract class LGAbsFullScreenVideoAd : IDisposable
    {
        /// <summary>
        /// 加载视频回调
        /// </summary>
        public Action<int, string> OnLoadError;

        /// <summary>
        /// 加载视频成功
        /// </summary>
        public Action OnFullScreenVideoAdLoaded;

        /// <summary>
        /// 缓存资源成功
        /// </summary>
        public Action OnFullScreenVideoAdCached;

        /// <summary>
        /// 广告展示
        /// </summary>
        public Action OnAdShow_Interaction;

        /// <summary>
        /// 广告展示失败
        /// </summary>
        public Action<int, string> OnAdShowFail_Interaction;

        /// <summary>
        /// 视频播放出错
        /// </summary>
        public Action OnVideoError_Interaction;

        /// <summary>
        /// 点击广告
        /// </summary>
        public Action OnVideoAdClick_Interaction;

        /// <summary>
        /// 广告关闭
        /// </summary>
        public Action OnAdClose_Interaction;

        /// <summary>
        /// 视频播放结束回调
        /// </summary>
        public Action OnVideoComplete_Interaction;

        /// <summary>
        /// 视频跳过回调
        /// </summary>
        public Action OnSkippedVideo_Interaction;

        /// <summary>
        /// ios 广告播放回调
        /// </summary>
        public Action iOS_OnVideoWillPresentFullScreenModal_Interaction;

        /// <summary>
        /// 加载全屏视频广告
        /// </summary>
        public abstract void LoadFullScreenAd(LGFullScreenVideoAdRequestParams fullScreenVideoAdRequestParams);

        /// <summary>
        /// 显示全屏视频广告，不传场景标识
        /// </summary>
        public abstract void ShowFullScreenAd();
        
        /// <summary>
        /// 显示全屏视频广告，如需设置打开场景标识，请调用该方法
        /// </summary>
        public abstract void ShowFullScreenAd(LGShowAdParams adShowParam);
        
        /// <summary>
        /// 广告是否加载完成是否可以播放
        /// </summary>
        public abstract bool IsReady();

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
            // Base hook that runs on every first dispose, whether from Dispose() or the finalizer.
            // Overrides release native handles here and should not touch other managed objects.
            Log.D("DisposeUnmanagedResources");
        }

        /// <summary>
        /// 释放托管资源方法。继承后需要释放资源的可以复写该方法
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            // Runs only on an explicit Dispose(), never from the finalizer, because other managed
            // objects may already be finalized by then.
            Log.D("DisposeManagedResources");
        }

        /// <summary>
        /// 释放广告。
        /// 1.调用该方法后相应广告即被释放，释放后广告无法播放，因此释放广告操作不能在有任何广告正在显示过程中进行。
        /// 2.释放广告对象后，如要进行其他操作，需要重新创建广告对象。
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
        ~LGAbsFullScreenVideoAd()
        {
            // Passes false so only unmanaged cleanup runs during finalization.
            Dispose(false);
        }

        /// <summary>
        /// Shared cleanup path. The flag makes repeated Dispose() calls and a later finalizer run
        /// do nothing after the first run.
        /// </summary>
        private void Dispose(bool disposing)
        {
            //如果Dispose方法调用过，那么就不再往下执行，再释放一次了
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Managed resources are released before unmanaged ones, so an override may still
                // use native handles while freeing managed state.
                DisposeManagedResources();
            }

            // Runs on both paths, so it must be safe without the managed objects that were
            // released in the step above.
            DisposeUnmanagedResources();
            //不管Dispose被调用多少次，这个方法只能被调用一次。
            _disposed = true;
        }

        #endregion
    }
}

using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 激励视频类
    /// </summary>
    public abstract class LGAbsRewardVideoAd : IDisposable
    {
        /// <summary>
        /// 加载视频回调 
        /// </summary>
        public Action<int, string> OnLoadError;

        /// <summary>
        /// 激励视频加载完成。指广告资源加载完毕，eg:视频下载完成。
        /// </summary>
        public Action OnRewardAdLoaded;

        /// <summary>
        /// 缓存资源成功
        /// </summary>
        public Action OnRewardAdCached;

        /// <summary>
        /// 广告激励视频展示回调
        /// </summary>
        public Action OnAdShow_Interaction;

        /// <summary>
        /// 广告激励视频展示失败
        /// </summary>
        public Action<int, string> OnAdShowFail_Interaction;

        /// <summary>
        /// 广告激励视频关闭回调
        /// </summary>
        public Action OnAdClose_Interaction;

        /// <summary>
        /// 广告激励视频播放奖励回调（验证）
        /// </summary>
        public Action<bool, float, string> OnRewardAdVerify_Interaction;

        /// <summary>
        /// 广告播放视频出错。
        /// 详细见 <see cref="LGErrorConst.RequestError"/>
        /// 和 <see cref="LGErrorConst.ResourceError"/>
        /// </summary>
        public Action OnVideoError_Interaction;

        /// <summary>
        /// 广告播放完成
        /// </summary>
        public Action OnVideoComplete_Interaction;

        /// <summary>
        /// 广告点击回调
        /// </summary>
        public Action OnAdClick_Interaction;

        /// <summary>
        /// 视频跳过回调
        /// </summary>
        public Action OnAdVideoDidSkip;

        /// <summary>
        /// 加载激励视频
        /// </summary>
        public abstract void LoadRewardAd(LGRewardVideoAdRequestParams rewardVideoAdRequestParams);

        /// <summary>
        /// 激励视频展示，不传场景标识
        /// </summary>
        public abstract void ShowRewardAd();
        
        /// <summary>
        /// 激励视频展示，如需设置打开场景标识，请调用该方法
        /// </summary>
        public abstract void ShowRewardAd(LGShowAdParams adShowParams);
        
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
        ~LGAbsRewardVideoAd()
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

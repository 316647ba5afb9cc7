using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// 开屏广告基类。Platform subclasses implement load and show and raise the public callbacks. Callbacks
    /// prefixed iOS_ or Android_ are raised on that platform only.
    /// </summary>
    public abstract class LGAbsSplashAd : IDisposable
    {
        /// <summary>
        /// 加载广告出错回调
        /// </summary>
        public Action<int, string> OnLoadError;

        /// <summary>
        /// 启动广告加载完毕，在这里调用 ad.show 展示广告
        /// </summary>
        public Action OnSplashAdLoaded;

        /// <summary>
        /// 超时的时候会走这个回调。（仅Android）
        /// </summary>
        public Action AndroidOnTimeout;

        /// <summary>
        /// 开屏广告将要展示
        /// </summary>
        public Action OnWillVisible_Interaction;

        /// <summary>
        /// 广告被点击
        /// </summary>
        public Action OnDidClick_Interaction;

        /// <summary>
        /// 广告关闭
        /// </summary>
        public Action OnDidClose_Interaction;

        /// <summary>
        /// 开屏广告展示失败
        /// </summary>
        public Action<int, string> OnAdShowFail_Interaction;

        /// <summary>
        /// 开屏广告.即将打开 ios 含义是 即将弹出全屏广告页
        /// </summary>
        public Action iOS_OnWillPresentFullScreenModal_Interaction;

        /// <summary>
        /// 开屏广告详情页关闭时的回调
        /// </summary>
        public Action iOS_OnWillDismissFullScreenModal_Interaction;

        /// <summary>
        /// 开屏广告倒计时结束关闭时的回调
        /// </summary>
        public Action iOS_OnCountdownToZero_Interaction;

        /// <summary>
        /// 开屏广告点击了跳过按钮(仅Android)
        /// </summary>
        public Action Android_OnSkipClick_Interaction;

        /// <summary>
        /// 加载启动广告
        /// </summary>
        public abstract void LoadSplashAd(LGSplashAdRequestParams requestParams);

        /// <summary>
        /// 展示广告
        /// </summary>
        public abstract void ShowSplashAd();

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
            // Base hook that runs on every first dispose. Overrides release native handles here.
            Log.D("DisposeUnmanagedResources");
        }

        /// <summary>
        /// 释放托管资源方法。继承后需要释放资源的可以复写该方法
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            // Runs only on an explicit Dispose(), never from the finalizer.
            Log.D("DisposeManagedResources");
        }

        /// <summary>
        /// 释放广告。
        /// 1.调用该方法后相应广告即被释放，释放后广告无法展示，因此释放广告操作不能在有任何广告正在显示过程中进行。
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
        ~LGAbsSplashAd()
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
                // Managed resources are released before unmanaged ones.
                DisposeManagedResources();
            }

            // Runs on both paths, so it must not rely on managed objects.
            DisposeUnmanagedResources();
            //不管Dispose被调用多少次，这个方法只能被调用一次。
            _disposed = true;
        }

        #endregion
    }
}

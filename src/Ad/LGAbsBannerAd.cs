using System;
using System.Collections.Generic;
using FenvaDex.Union.CCADApi;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Banner广告
    /// </summary>
    public abstract class LGAbsBannerAd : IDisposable
    {
        /// <summary>
        /// 加载广告出错回调
        /// </summary>
        public Action<int, string> OnLoadError;

        /// <summary>
        /// Banner加载完成
        /// </summary>
        public Action OnBannerAdLoaded;

        /// <summary>
        /// 广告展示
        /// </summary>
        public Action OnAdShow_Interaction;

        /// <summary>
        /// 广告展示失败
        /// </summary>
        public Action<int, string> OnAdShowFail_Interaction;

        /// <summary>
        /// 广告被点击
        /// </summary>
        public Action OnAdClicked_Interaction;

        /// <summary>
        /// 广告打开落地页
        /// </summary>
        public Action OnAdOpened_Interaction;

        /// <summary>
        /// 广告关闭，iOS 带负反馈信息，Android 为 null
        /// </summary>
        public Action<List<Dictionary<string, object>>> OnAdDidClosed;

        /// <summary>
        /// 详情页关闭（仅iOS）
        /// </summary>
        public Action iOSOnWillDismissAdDetail_Interaction;

        /// <summary>
        /// 加载Banner广告
        /// </summary>
        public abstract void LoadBannerAd(LGBannerAdRequestParams bannerAdRequestParams);

        /// <summary>
        /// 在指定坐标展示广告（左上角，单位像素）
        /// </summary>
        public abstract void ShowBannerAd(int x, int y);

        /// <summary>
        /// 在屏幕顶部或底部水平居中展示宽高为 width、height 的广告
        /// </summary>
        public virtual void ShowBannerAd(LGBannerPosition position, int width, int height)
        {
            // Top puts y at 0, and any other value places the top edge height pixels above the
            // bottom. For example, Screen.height 1920 and height 150 give y 1770.
            var y = position == LGBannerPosition.Top ? 0 : Screen.height - height;
            // Centres the banner horizontally, and integer division rounds down. For example,
            // Screen.width 1080 and width 321 give x 379.
            ShowBannerAd((Screen.width - width) / 2, y);
        }

        /// <summary>
        /// 移除广告
        /// </summary>
        public abstract void RemoveBannerAd();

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
            Log.D("DisposeUnmanagedResources");
        }

        /// <summary>
        /// 释放托管资源方法。继承后需要释放资源的可以复写该方法
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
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
        ~LGAbsBannerAd()
        {
            // This path passes false, so managed cleanup is skipped because managed objects may
            // already have been collected.
            Dispose(false);
        }

        /// <summary>
        /// Both Dispose() and the finalizer call this method, and _disposed makes every call after
        /// the first do nothing.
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
                DisposeManagedResources();
            }

            // Runs on both paths before _disposed is set, so an exception here leaves the banner
            // undisposed.
            DisposeUnmanagedResources();
            //不管Dispose被调用多少次，这个方法只能被调用一次。
            _disposed = true;
        }

        #endregion
    }
}

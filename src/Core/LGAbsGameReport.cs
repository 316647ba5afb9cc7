namespace FenvaDex.Union
{
    /// <summary>
    /// 游戏行为数据上报
    /// </summary>
    public abstract class LGAbsGameReport
    {
        /// <summary>
        /// 注册
        /// </summary>
        public abstract void OnEventRegister(string method, bool isSuccess);

        /// <summary>
        /// 登录
        /// </summary>
        public abstract void OnEventLogin(string method, bool isSuccess);

        /// <summary>
        /// 支付
        /// </summary>
        public abstract void OnEventPurchase(string contentType, string contentName, string contentId,
            int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount);

        /// <summary>
        /// 绑定社交账号
        /// </summary>
        public abstract void OnEventAccessAccount(string accountType, bool isSuccess);

        /// <summary>
        /// 任务
        /// </summary>
        public abstract void OnEventQuest(string questId, string questType, string questName, int questNo,
            bool isSuccess, string description);

        /// <summary>
        /// 升级
        /// </summary>
        public abstract void OnEventUpdateLevel(int level);

        /// <summary>
        /// 创建角色
        /// </summary>
        public abstract void OnEventCreateGameRole(string gameRoleId);

        /// <summary>
        /// 提交购买
        /// </summary>
        public abstract void OnEventCheckOut(string contentType, string contentName, string contentId,
            int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess,
            int currencyAmount);

        /// <summary>
        /// 收藏
        /// </summary>
        public abstract void OnEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess);

        /// <summary>
        /// 绑定支付渠道
        /// </summary>
        public abstract void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess);

        /// <summary>
        /// 加入购物车
        /// </summary>
        public abstract void OnEventAddCart(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess);

        /// <summary>
        /// 查看内容
        /// </summary>
        public abstract void OnEventViewContent(string contentType, string contentName, string contentId);
    }
}

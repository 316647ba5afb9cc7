namespace FenvaDex.Union
{
    /// <summary>
    /// 初始化成功信息
    /// </summary>
    public class LGInitSuccessInfo
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceID;

        /// <summary>
        /// 安装ID
        /// </summary>
        public string InstallID;

        /// <summary>
        /// SsID
        /// </summary>
        public string SsID;

        /// <summary>
        /// 用户唯一ID
        /// </summary>
        public string UserUniqueID;
    }
}

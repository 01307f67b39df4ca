using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 公用的HTTP请求参数
    /// </summary>
    [ComVisible(false)]
    public class EsCommonParamModel
    {
        /// <summary>
        /// 应用唯一标识
        /// </summary>
        public string Appid { get; set; } = null;

        /// <summary>
        /// 本地时间戳
        /// </summary>
        public string Timestamp { get; set; } = null;

        /// <summary>
        /// 签名值
        /// </summary>
        public string Sign { get; set; } = null;

        /// <summary>
        /// 用户Guid
        /// </summary>
        public string UserGuid { get; set; } = null;

        /// <summary>
        /// 用户Token
        /// </summary>
        public string UserToken { get; set; } = null;

        /// <summary>
        /// 短信Guid(预留)
        /// </summary>
        public string SmsGuid { get; set; } = null;

        /// <summary>
        /// 短信Token(预留)
        /// </summary>
        public string SmsToken { get; set; } = null;

        /// <summary>
        /// 平台Id
        /// </summary>
        public string PlatformId { get; set; } = null;

        /// <summary>
        /// 客户端版本号
        /// </summary>
        public string ClientVersion { get; set; } = null;
        /// <summary>
        /// 磁盘序列号
        /// </summary>
        public string DiskSn { get; set; } = null;
        /// <summary>
        /// Oem厂商标志
        /// </summary>
        public string ClientOemTag { get; set; } = null;
    }
}

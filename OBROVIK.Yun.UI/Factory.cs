/*
 * Maps a cloud config to an ISDK. Only YunType "oss" gives an AliyunOSS instance, and any other
 * type gives null. The string overload builds an "oss" config from the saved AccessKey pair and
 * the given endpoint.
 */
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 按云存储类型创建SDK实例
    /// </summary>
    public static class Factory
    {
        public static ISDK GetSDK(CYunAuthCfg cfg)
        {
            if (cfg.YunType == "oss")
            {
                return new AliyunOSS(cfg);
            }
            return null;
        }

        /// <summary>
        /// 用保存的AccessKey创建指定Endpoint的OSS实例
        /// </summary>
        public static ISDK GetSDK(string strEndpoint)
        {
            CYunAuthCfg cfg = new CYunAuthCfg();
            cfg.YunType = "oss";
            cfg.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
            cfg.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
            cfg.Endpoint = strEndpoint;
            return GetSDK(cfg);
        }
    }
}

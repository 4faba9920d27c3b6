/*
 * Builds a shared, in-memory table of storage regions and translates between a region's display
 * name and its endpoint host. Init must run first: it fills the static list, and both lookups scan
 * that list front to back and stop at the first exact match. The bInternal flag picks which host
 * field is compared or returned: the internal host or the external one. Until Init has run, or for
 * an unknown key, both lookups return an empty string.
 */
using System.Collections.Generic;
namespace OBROVIK.Yun.UI
{
    public static class Config
    {
        public static void Init()
        {
            // Clearing first means a second Init call rebuilds the table instead of appending a
            // duplicate copy of every entry.
            m_EndpointServer.Clear();
            // Each area name and each host below is distinct, so the first-match lookups return
            // exactly one entry per key.
            m_EndpointServer.Add(new EndpointServer("华北1（青岛）", "oss-cn-qingdao-internal.aliyuncs.com", "oss-cn-qingdao.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("华北2（北京）", "oss-cn-beijing-internal.aliyuncs.com", "oss-cn-beijing.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("华北3（张家口）", "oss-cn-zhangjiakou-internal.aliyuncs.com", "oss-cn-zhangjiakou.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("华东1（杭州）", "oss-cn-hangzhou-internal.aliyuncs.com", "oss-cn-hangzhou.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("华东2（上海）", "oss-cn-shanghai-internal.aliyuncs.com", "oss-cn-shanghai.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("华南1（深圳）", "oss-cn-shenzhen-internal.aliyuncs.com", "oss-cn-shenzhen.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("香港", "oss-cn-hongkong-internal.aliyuncs.com", "oss-cn-hongkong.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("亚太东北1（东京）", "oss-ap-northeast-1-internal.aliyuncs.com", "oss-ap-northeast-1.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("亚太东南1（新加坡）", "oss-ap-southeast-1-internal.aliyuncs.com", "oss-ap-southeast-1.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("亚太东南2（悉尼）", "oss-ap-southeast-2-internal.aliyuncs.com", "oss-ap-southeast-2.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("美国东部1（弗吉尼亚）", "oss-us-east-1-internal.aliyuncs.com", "oss-us-east-1.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("美国西部1（硅谷）", "oss-us-west-1-internal.aliyuncs.com", "oss-us-west-1.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("中东东部1（迪拜）", "oss-me-east-1-internal.aliyuncs.com", "oss-me-east-1.aliyuncs.com"));
            m_EndpointServer.Add(new EndpointServer("欧中中部1（法兰克福）", "oss-eu-central-1-internal.aliyuncs.com", "oss-eu-central-1.aliyuncs.com"));

        }
        public static string strVersion = "1.0.0";
        public static string strSoftLabel = "hwsoss";
        public static string strObrovikDomain = "www.vendor.example";
        /// <summary>
        /// Shared, mutable and empty until Init fills it; every lookup reads it directly.
        /// </summary>
        public static List<EndpointServer> m_EndpointServer = new List<EndpointServer>();


        /// <summary>
        /// For example, "oss-cn-beijing.aliyuncs.com" with bInternal false matches the Beijing
        /// entry's outServer, but the same string with bInternal true is compared only to
        /// innerServer and yields "".
        /// </summary>
        public static string GetAreanameByEndpointKey(string strKey, bool bInternal = false)
        {
            if (string.IsNullOrEmpty(strKey))
            {
                // A null or empty key returns "" without scanning the table.
                return "";
            }
            string strAreaName = "";
            foreach (EndpointServer enpServer in m_EndpointServer)
            {
                if (bInternal)
                {
                    if (enpServer.innerServer == strKey)
                    {
                        strAreaName = enpServer.areaName;
                        // Stopping here keeps the first match.
                        break;
                    }
                }
                else
                {
                    if (enpServer.outServer == strKey)
                    {
                        strAreaName = enpServer.areaName;
                        break;
                    }
                }
            }

            return strAreaName;
        }


        /// <summary>
        /// Reverse of GetAreanameByEndpointKey; the area name must equal an entry's areaName
        /// exactly, with case-sensitive == comparison.
        /// </summary>
        public static string GetEndpointKeyByAreaname(string strAreaName, bool bInternal = false)
        {
            if (string.IsNullOrEmpty(strAreaName))
            {
                return "";
            }
            string strEndpoint = "";
            foreach (EndpointServer enpServer in m_EndpointServer)
            {
                if (enpServer.areaName == strAreaName)
                {
                    if (bInternal)
                    {
                        strEndpoint = enpServer.innerServer;
                    }
                    else
                    {
                        strEndpoint = enpServer.outServer;
                    }
                    // The loop ends on the first matching area name, whichever host field was
                    // chosen.
                    break;
                }
            }

            return strEndpoint;
        }
    }
}

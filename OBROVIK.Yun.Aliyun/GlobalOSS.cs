/*
 * Holds process-wide OSS client state in static fields: credentials and flags loaded from
 * config.ini in the working directory, the bucket list, the current selection and the transfer
 * status. Init creates the checkpoint cache directory. When config.ini is absent it writes default
 * settings and returns false; otherwise it loads credentials and the log and inner-server flags,
 * records the file's modification time, and returns true. The getters compare that recorded time
 * with the file's current one and rerun Init when they differ, so edits to config.ini are picked
 * up on the next call.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Yun.Aliyun
{
    public static class GlobalOSS
    {
        /// <summary>
        /// 初始化，获取上次修改时间
        /// </summary>
        /// <returns></returns>
        public static bool Init()
        {
            // Recomputed on every Init call; the trailing backslash lets checkpoint file names be
            // appended directly.
            CheckPointDir = OBROVIK.Common.ObrovikApi.GetCurrWorkingDir() + "cache\\checkpoint\\"; 

            if (!Common.ObrovikFile.IsDirExists(CheckPointDir))
            {
                Common.ObrovikFile.CreateDirTree(CheckPointDir);
            }

            bool _res = false;
            // With no config file, defaults are written through m_ini and the endpoint is set, but
            // credentials keep their previous values and m_LastModityTime is not updated, so the
            // result is false.
            if (!Common.ObrovikFile.IsFileExists(strConfig))
            {
                m_Endpoint = "oss-cn-shanghai.aliyuncs.com";

                m_ini.SetSysMaxThread("5");
                m_ini.SetSysShowDisk("1");
                m_ini.SetSysShowPanel("1");
                m_ini.SetSysAutoRun("1");
                m_ini.SetSysNewVerAlert("1");
                m_ini.SetSysMaxTransFile("1000");
                _res = false;
            }
            else
            {
                m_AccessKeyId = m_ini.GetSysAccessKeyId();
                m_AccessKeySecret = m_ini.GetSysAccessKeySecret();
                // Only secrets longer than 10 characters are cached here; once cached,
                // GetSysAccessKeySecret returns the cached value without rechecking the file.
                if( m_AccessKeySecret.Length>10 )
                {
                    m_TempAccessKeySecret = m_AccessKeySecret;
                }

                // Only the exact string "1" selects internal endpoints, while the two log flags
                // below are on for any value except "0".
                if (m_ini.GetSysInnerServer() == "1")
                {
                    m_bInnerServer = true;
                }
                else 
                {
                    m_bInnerServer = false;
                }
                m_bRecordSuccLog = m_ini.GetSysRecordSuccLog() != "0";
                m_bRecordFailLog = m_ini.GetSysRecordFailLog() != "0";


                // Stored so the getters can detect later edits by comparing modification times.
                m_LastModityTime = Common.ObrovikFile.GetFileModifyTime(strConfig);
                _res = true;
            }

            return _res;
        }

        public static string AccessNote = "";

        /// <summary>
        /// 保存获取到的所有bucket信息
        /// </summary>
        public static List<OBROVIK.Yun.Interfaces._BucketInfo> m_buckets = new List<Interfaces._BucketInfo>();

        /// <summary>
        /// 记录当前选中的bucket
        /// </summary>
        public static string CurrBucket = "";
        public static string CurrPath = "";
        /// <summary>
        /// 临时目录,保存上传下载断点的文件
        /// </summary>
        public static string CheckPointDir = "" ;

        /// <summary>
        /// 编辑bucket属性用
        /// </summary>
        public static string EditBucketEndpoint = "";
        public static string EditBucketName = "";

        /// <summary>
        /// 1048576 bytes is 1 MiB.
        /// </summary>
        public static long ResumableFileSize = 1048576;


        /// <summary>
        /// Static initializers run in textual order, so strConfig is set before m_ini below is
        /// constructed with it; moving m_ini above this line would pass null.
        /// </summary>
        private static string strConfig = OBROVIK.Common.ObrovikApi.GetCurrWorkingDir() + "config.ini";
        public static IniReader m_ini = new IniReader(strConfig);


        public static bool m_bRecordSuccLog = true;  // 消息管理界面专用，表示使用消息监控界面，操作成功的信息
        public static bool m_bRecordFailLog = true;

        // 主界面专用，表示后台传输过程是否暂停/继续
        public enum TransStatus
        {
            bNull = 0,
            bPausing = 1,
            bPaused = 2,
            bTransing = 3,
            bWait = 4,
            bStoping = 5,
            bStoped = 6,
            bSucc = 7,
            bFail = 8
        }
        public static TransStatus m_TransStatus = TransStatus.bNull;
 

        public static string GetSysAccessKeyId()
        {     
            // 当配置文件被修改时，重新读取配置文件，相当于异步监控了...
            DateTime tNow = Common.ObrovikFile.GetFileModifyTime(strConfig);
            // m_LastModityTime starts as DateTime.Now, so the first call normally sees a different
            // time and runs Init even if nothing called it before.
            if (m_LastModityTime != tNow)
            {
                Init();                     
            }            
    
            return m_AccessKeyId;
        }

        public static string GetSysAccessKeySecret()
        {
            // A non-empty cached secret short-circuits both the reload check and the value from
            // the config file.
            if (m_TempAccessKeySecret.Length > 0)
            {
                return m_TempAccessKeySecret;
            }
    
            // 当配置文件被修改时，重新读取配置文件，相当于异步监控了...
            DateTime tNow = Common.ObrovikFile.GetFileModifyTime(strConfig);
            if (m_LastModityTime != tNow)
            {
                Init();
            }

            return m_AccessKeySecret;
        }


        public static string GetEndpointByBucket(string strBucket = "")
        {
            // 当配置文件被修改时，重新读取配置文件，相当于异步监控了...
            DateTime tNow = Common.ObrovikFile.GetFileModifyTime(strConfig);
            if (m_LastModityTime != tNow)
            {
                Init();
            }
           
            // An empty argument falls back to the currently selected bucket.
            if( strBucket == "")
                strBucket = CurrBucket;

            // Returned unchanged when no entry in m_buckets matches by name, including when the
            // list is empty.
            string downloadHost = "oss.aliyuncs.com" ;
    

            int iNum = m_buckets.Count;
            for(int i=0;i< iNum; i ++ )
            {
                if( strBucket == m_buckets[i].Name )
                {
                    if (m_bInnerServer)
                    {
                        // For a bucket whose Location is "X", this yields
                        // "X-internal.aliyuncs.com" with InnerServer set to "1", otherwise
                        // "X.aliyuncs.com"; the first bucket with a matching name wins.
                        downloadHost = m_buckets[i].Location + "-internal.aliyuncs.com";
                    }
                    else
                    {
                        downloadHost = m_buckets[i].Location + ".aliyuncs.com";
                    }
                    break;
                }
            }


            return downloadHost;
        }

        private static string m_AccessKeyId = "";
        private static string m_AccessKeySecret = "";
        private static bool m_bInnerServer = false;
        
        public static string m_Endpoint = "";

        private static DateTime m_LastModityTime = DateTime.Now;
        public static string m_TempAccessKeySecret = "" ;    // 解决配置文件权限不足问题
    }
}

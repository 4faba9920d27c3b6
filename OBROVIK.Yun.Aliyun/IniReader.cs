/*
 * Wraps one ini file path and exposes a Get/Set pair per setting, each delegating to IniEditer
 * with a fixed section and key. Application settings sit in the "System" section. Per-bucket
 * statistics use the bucket name as the section, and those methods ignore an empty bucket name.
 * All values pass through as strings with no parsing or validation here, except the access key
 * secret. That secret is encrypted with ObrovikDES before writing, decrypted after reading, and
 * shares a cache with GlobalOSS through GlobalOSS.m_TempAccessKeySecret.
 */
using OBROVIK.Common;

// 专用于操作ini配置文件的类
namespace OBROVIK.Yun.Aliyun
{
    public class IniReader
    {
        /// <summary>
        /// Fixed at construction; every accessor reads and writes this one file.
        /// </summary>
        private string m_IniPath = "" ;

        public IniReader(string strPath)
        {
            m_IniPath = strPath;
        }
        public string GetSysAccessKeyId()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "AccessKeyId");
        }
        public void SetSysAccessKeyId( string strValue )
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "AccessKeyId", strValue);
        }

        /// <summary>
        /// Reads the stored ciphertext and decrypts it; if the result is null or empty it
        /// substitutes GlobalOSS.m_TempAccessKeySecret, so a secret set earlier in this process is
        /// still returned when the file yields none.
        /// </summary>
        public string GetSysAccessKeySecret()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "AccessKeySecret");
            _val = ObrovikDES.Decrypt(_val);
            if (string.IsNullOrEmpty(_val))
            {
                _val = GlobalOSS.m_TempAccessKeySecret;
            }
            return _val;
        }
        /// <summary>
        /// A non-empty value is cached in GlobalOSS.m_TempAccessKeySecret before the write, so the
        /// getters here and in GlobalOSS return it regardless of what ends up in the file; an empty
        /// value leaves the cache untouched but is still encrypted and written.
        /// </summary>
        public void SetSysAccessKeySecret(string strValue)
        {
            if (strValue.Length > 0)
            {
                GlobalOSS.m_TempAccessKeySecret = strValue;
            }
            string _sVal = ObrovikDES.Encrypt(strValue);
            IniEditer.SetIniKeys(m_IniPath, "System", "AccessKeySecret", _sVal);
        }

        public string GetSysRecordPass()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "RecordPass");
        }
        public void SetSysRecordPass(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordPass", strValue);
        }

        /// <summary>
        /// GlobalOSS.Init treats only "1" as selecting the "-internal" endpoint host in
        /// GetEndpointByBucket.
        /// </summary>
        public string GetSysInnerServer()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "InnerServer");
        }
        public void SetSysInnerServer(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "InnerServer", strValue);
        }

        public string GetSysSetupTime()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "SetupTime");
        }
        public void SetSysSetupTime(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "SetupTime", strValue);
        }

        public string GetSysLeftCount()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "LeftCount");
        }
        public void SetSysLeftCount(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LeftCount", strValue);
        }


        public string GetSysLastBucket()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "LastBucket");
        }
        public void SetSysLastBucket(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LastBucket", strValue);
        }

        public string GetSysLastTime()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "LastTime");
        }
        public void SetSysLastTime(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LastTime", strValue);
        }


        public string GetSysAutoRun()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "AutoRun");
        }
        public void SetSysAutoRun(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "AutoRun", strValue);
        }

        /// <summary>
        /// GlobalOSS.Init writes "5" here when config.ini is absent; the getter returns the raw
        /// string.
        /// </summary>
        public string GetSysMaxThread()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "MaxThread");
        }
        public void SetSysMaxThread(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "MaxThread", strValue);
        }

        /// <summary>
        /// GlobalOSS.Init turns success logging on for any stored value other than "0".
        /// </summary>
        public string GetSysRecordSuccLog()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "RecordSuccLog");
        }
        public void SetSysRecordSuccLog(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordSuccLog", strValue);
        }
        /// <summary>
        /// Same rule as RecordSuccLog: only "0" turns failure logging off in GlobalOSS.Init.
        /// </summary>
        public string GetSysRecordFailLog()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "RecordFailLog");
        }
        public void SetSysRecordFailLog(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordFailLog", strValue);
        }

        public string GetSysDownPath()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "DownPath");
        }
        public void SetSysDownPath(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "DownPath", strValue);
        }

        /// <summary>
        /// ShowDisk, ShowPanel, AutoRun and NewVerAlert all get "1" from GlobalOSS.Init when
        /// config.ini is absent.
        /// </summary>
        public string GetSysShowDisk()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "ShowDisk");
        }
        public void SetSysShowDisk(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "ShowDisk", strValue);
        }

        public string GetSysShowPanel()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "ShowPanel");
        }
        public void SetSysShowPanel(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "ShowPanel", strValue);
        }

        public string GetSysFormState()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "FormState");
        }
        public void SetSysFormState(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "FormState", strValue);
        }

        public string GetSysNewVerAlert()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "NewVerAlert");
        }
        public void SetSysNewVerAlert(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "NewVerAlert", strValue);
        }

        /// <summary>
        /// GlobalOSS.Init writes "1000" here as the default.
        /// </summary>
        public string GetSysMaxTransFile()
        {
            return IniEditer.GetIniKeys(m_IniPath, "System", "MaxTransFile");
        }
        public void SetSysMaxTransFile(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "MaxTransFile", strValue);
        }


        /// <summary>
        /// Bucket statistics are stored under a section named after the bucket; an empty name
        /// returns "" without reading the file.
        /// </summary>
        public string GetBucketTotalSize(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            return IniEditer.GetIniKeys(m_IniPath, strBucket, "TotalSize");
        }
        /// <summary>
        /// An empty bucket name makes the call a no-op, so nothing is written to a section with no
        /// name.
        /// </summary>
        public void SetBucketTotalSize(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "TotalSize", strValue);
        }

        /// <summary>
        /// Same empty-name guard as the TotalSize pair, in the same bucket section.
        /// </summary>
        public string GetBucketTotalCount(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            return IniEditer.GetIniKeys(m_IniPath, strBucket, "TotalCount");
        }
        public void SetBucketTotalCount(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "TotalCount", strValue);
        }

        /// <summary>
        /// SizeTime sits beside TotalSize and TotalCount in the bucket's section; its stored format
        /// is whatever string the caller passes.
        /// </summary>
        public string GetBucketSizeTime(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            return IniEditer.GetIniKeys(m_IniPath, strBucket, "SizeTime");
        }
        public void SetBucketSizeTime(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "SizeTime", strValue);
        }
    }
}

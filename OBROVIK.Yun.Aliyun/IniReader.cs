using OBROVIK.Common;

// 专用于操作ini配置文件的类
namespace OBROVIK.Yun.Aliyun
{
    /// <summary>
    /// Thin wrapper over one INI file: every getter and setter is one read or write through
    /// IniEditer, with system settings under the "System" section and usage figures under a section
    /// named after the bucket.
    /// </summary>
    public class IniReader
    {
        private string m_IniPath = "" ;

        public IniReader(string strPath)
        {
            m_IniPath = strPath;
        }
        public string GetSysAccessKeyId()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "AccessKeyId");
            return _val;
        }
        public void SetSysAccessKeyId( string strValue )
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "AccessKeyId", strValue);
        }

        /// <summary>
        /// The secret is stored encrypted and decrypted here; when decryption yields nothing, the
        /// in-memory copy kept by GlobalOSS is returned instead, so a secret set during this run
        /// still works if the file could not be written.
        /// </summary>
        public string GetSysAccessKeySecret()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "AccessKeySecret");
            _val = ObrovikDES.Decrypt(_val);
            if (string.IsNullOrEmpty(_val))
            {
                // This fallback can return an empty string too, when no secret was set in this
                // run.
                _val = GlobalOSS.m_TempAccessKeySecret;
            }
            return _val;
        }
        /// <summary>
        /// Encrypts before writing so the file never holds the plain secret; a non-empty value is
        /// also kept in memory first, so reads succeed even if the write below fails.
        /// </summary>
        public void SetSysAccessKeySecret(string strValue)
        {
            // Empty input leaves the in-memory copy untouched, while the stored value is still
            // overwritten with the encrypted empty string.
            if (strValue.Length > 0)
            {
                GlobalOSS.m_TempAccessKeySecret = strValue;
            }
            string _sVal = ObrovikDES.Encrypt(strValue);
            IniEditer.SetIniKeys(m_IniPath, "System", "AccessKeySecret", _sVal);
        }

        public string GetSysRecordPass()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "RecordPass");
            return _val;
        }
        public void SetSysRecordPass(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordPass", strValue);
        }

        public string GetSysInnerServer()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "InnerServer");        
            return _val;
        }
        public void SetSysInnerServer(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "InnerServer", strValue);
        }

        public string GetSysSetupTime()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "SetupTime");
            return _val;
        }
        public void SetSysSetupTime(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "SetupTime", strValue);
        }

        public string GetSysLeftCount()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "LeftCount");
            return _val;
        }
        public void SetSysLeftCount(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LeftCount", strValue);
        }


        public string GetSysLastBucket()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "LastBucket");
            return _val;
        }
        public void SetSysLastBucket(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LastBucket", strValue);
        }

        public string GetSysLastTime()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "LastTime");
            return _val;
        }
        public void SetSysLastTime(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "LastTime", strValue);
        }


        public string GetSysAutoRun()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "AutoRun");
            return _val;
        }
        public void SetSysAutoRun(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "AutoRun", strValue);
        }

        public string GetSysMaxThread()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "MaxThread");
            return _val;
        }
        public void SetSysMaxThread(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "MaxThread", strValue);
        }

        public string GetSysRecordSuccLog()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "RecordSuccLog");
            return _val;
        }
        public void SetSysRecordSuccLog(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordSuccLog", strValue);
        }
        public string GetSysRecordFailLog()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "RecordFailLog");
            return _val;
        }
        public void SetSysRecordFailLog(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "RecordFailLog", strValue);
        }

        public string GetSysDownPath()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "DownPath");
            return _val;
        }
        public void SetSysDownPath(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "DownPath", strValue);
        }

        public string GetSysShowDisk()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "ShowDisk");
            return _val;
        }
        public void SetSysShowDisk(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "ShowDisk", strValue);
        }

        public string GetSysShowPanel()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "ShowPanel");
            return _val;
        }
        public void SetSysShowPanel(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "ShowPanel", strValue);
        }

        public string GetSysFormState()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "FormState");
            return _val;
        }
        public void SetSysFormState(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "FormState", strValue);
        }

        public string GetSysNewVerAlert()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "NewVerAlert");
            return _val;
        }
        public void SetSysNewVerAlert(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "NewVerAlert", strValue);
        }

        public string GetSysMaxTransFile()
        {
            string _val = IniEditer.GetIniKeys(m_IniPath, "System", "MaxTransFile");
            return _val;
        }
        public void SetSysMaxTransFile(string strValue)
        {
            IniEditer.SetIniKeys(m_IniPath, "System", "MaxTransFile", strValue);
        }


        /// <summary>
        /// Bucket names are used as section names; an empty name would address no bucket, so reads
        /// return "" and writes are skipped. A null name throws on Length.
        /// </summary>
        public string GetBucketTotalSize(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            string _val = IniEditer.GetIniKeys(m_IniPath, strBucket, "TotalSize");
            return _val;
        }
        public void SetBucketTotalSize(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "TotalSize", strValue);
        }

        /// <summary>
        /// Same empty-name rule as TotalSize.
        /// </summary>
        public string GetBucketTotalCount(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            string _val = IniEditer.GetIniKeys(m_IniPath, strBucket, "TotalCount");
            return _val;
        }
        public void SetBucketTotalCount(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "TotalCount", strValue);
        }

        /// <summary>
        /// Same empty-name rule as TotalSize.
        /// </summary>
        public string GetBucketSizeTime(string strBucket)
        {
            if (strBucket.Length == 0)
                return "";
            string _val = IniEditer.GetIniKeys(m_IniPath, strBucket, "SizeTime");
            return _val;
        }
        public void SetBucketSizeTime(string strBucket, string strValue)
        {
            if (strBucket.Length == 0)
                return;
            IniEditer.SetIniKeys(m_IniPath, strBucket, "SizeTime", strValue);
        }
    }
}

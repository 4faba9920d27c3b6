/*
 * Appends tab-separated lines to text logs in a "log" folder under the working directory and reads
 * them back. WriteSystemLog writes general messages to a single system.log. WriteLog writes
 * transfer records to one file per disk type and day, and GetLogList and GetLogListCount read that
 * file back by type and date. WriteLog sets m_bAddNew and either reader clears it, so a caller can
 * poll for records added since the last read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace OBROVIK.Common
{
    /// <summary>
    /// 日志系统类
    /// </summary>
    public static class ObrovikLog
    {
        /// <summary>
        /// Computed once, when the class is first used. It ends with a backslash, which later
        /// concatenations rely on.
        /// </summary>
        static string m_LogPath = ObrovikApi.GetCurrWorkingDir() + "log\\";
        static public bool m_bAddNew = false;


        public static bool WriteSystemLog(string strData)
        {
            // An empty message is rejected; a null message throws.
            if (strData.Length == 0)
                return false;

            if (!ObrovikFile.IsDirExists(m_LogPath))
            {
                ObrovikFile.CreateDirTree(m_LogPath);
            }

            // m_LogPath already ends with a separator, so the resulting path contains a doubled
            // backslash.
            string strLog = m_LogPath + "\\system.log";

            string strWrite;
            strWrite = String.Format("{0}\t{1}",ObrovikApi.GetCurrDateTime(),
                strData);

            ObrovikFile.AddLineToFile(strLog, strWrite, true);

            return true;
        }

        public static bool WriteLog(CLogInfo log)
        {
            // A bucket name is required. An empty diskType becomes "oss", which then names both
            // the subfolder and the file prefix.
            if (log.bucketName.Length==0)
                return false;

            if (log.diskType.Length == 0) log.diskType = "oss";
            
            string szLogPath = m_LogPath + log.diskType + "\\";
            if (!ObrovikFile.IsDirExists(szLogPath))
            {
                ObrovikFile.CreateDirTree(szLogPath);
            }

            string szWrite;
            // Nine columns: time, bucket, direction, source, destination, size in KB text, result,
            // duration and note. A tab inside any field shifts the columns that follow.
            szWrite = String.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}",
                ObrovikApi.GetCurrDateTime(),
                log.bucketName, log.upOrdown,
                log.srcPath, log.dstPath,
                ObrovikApi.ConvertBytesToKbEx(log.iSize),
                log.succOrfail, log.usedTime,
                log.note);

                // The file name is diskType_<GetCurrDate()>.log inside the diskType folder. The
                // readers rebuild this name from strDate, so strDate must match the format of
                // GetCurrDate.
                szLogPath = szLogPath + "\\" + log.diskType + "_" + 
                                ObrovikApi.GetCurrDate() + ".log";
            
            ObrovikFile.AddLineToFile(szLogPath, szWrite, true);

            m_bAddNew = true;
            return true;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so the count returned includes entries
        /// that were already there. Lines of six characters or fewer are skipped. On a read error,
        /// the count reached so far is returned.
        /// </summary>
        public static int GetLogList(string diskType,string strDate,ref List<string> logList)
        {
            m_bAddNew = false;
            string szLogPath = m_LogPath + diskType + "\\" + diskType + "_" + strDate + ".log";
            
            if(!ObrovikFile.IsFileExists(szLogPath))
            {
                return 0;
            }
            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(szLogPath, System.Text.Encoding.Default))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 6)
                        {
                            logList.Add(line);
                        }
                    }

                    reader.Close();
                }

                return logList.Count;
            }
            catch
            {
                return logList.Count;
            }
        }

        /// <summary>
        /// Uses the same path and the same length filter as GetLogList, so both agree on the same
        /// file.
        /// </summary>
        public static int GetLogListCount(string diskType, string strDate)
        {
            m_bAddNew = false;
            string szLogPath = m_LogPath + diskType + "\\" + diskType + "_" + strDate + ".log";

            if (!ObrovikFile.IsFileExists(szLogPath))
            {
                return 0;
            }

            int nLogCount = 0;
            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(szLogPath, System.Text.Encoding.Default))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 6)
                        {
                            nLogCount++;
                        }
                    }

                    reader.Close();
                }

                return nLogCount;
            }
            catch
            {
                return nLogCount;
            }
        }

    }
}

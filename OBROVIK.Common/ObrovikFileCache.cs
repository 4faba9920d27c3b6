/*
 * Keeps transfer tasks as text files in a task folder under the working directory, one task per
 * line. There is one wait file plus a series of numbered in-progress part files. MakeTrans2String
 * turns a task into a line and AnalysisTransInfo parses it back, while ReadList and WriteList do
 * the file reading and writing for both queues. The in-progress queue is used one part at a time:
 * GetTransIngList reads the lowest-numbered part, SetTransIngList rewrites or deletes it, and
 * AddTransIngListPart adds a part after the highest number. Reads, writes and deletes of queue
 * files take the shared m_Lock, and m_iTransIngCount is recounted from disk after each part
 * change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OBROVIK.Common
{
    /// <summary>
    /// 持久化的传输队列：等待队列一个文件，传输中队列分成多个分片文件，每行一个任务
    /// 行格式：类型|Bucket|本地路径|远程路径，远程路径放在最后，目录任务以“/”结尾
    /// </summary>
    public static class ObrovikFileCache
    {
        static string m_TaskDir = ObrovikApi.GetCurrWorkingDir() + "task\\";
        static string m_TransWaitFile = m_TaskDir + "oss_trans_wait.tmp";
        static string m_TransIngPrefix = "oss_trans_ing_";
        static object m_Lock = new object();

        public static int m_iMaxListPerFile = 1000;
        /// <summary>
        /// Set once, when the type is initialized, from config.ini.
        /// </summary>
        public static int m_iMaxTransIngCount = GetMaxTransFile();
        public static int m_iTransIngCount = 0;
        public static int m_iFileScanCount = 0;
        public static bool m_bMakeTransFiles = false;

        /// <summary>
        /// A value below 10, a missing value or a non-numeric value falls back to 1000. For
        /// example, "5" gives 1000 and "50" gives 50.
        /// </summary>
        static int GetMaxTransFile()
        {
            int iMax;
            string s = IniEditer.GetIniKeys(ObrovikApi.GetCurrWorkingDir() + "config.ini", "System", "MaxTransFile");
            if (int.TryParse(s, out iMax) && iMax >= 10)
            {
                return iMax;
            }
            return 1000;
        }

        /// <summary>
        /// 由任务的各个字段生成队列行
        /// </summary>
        public static bool MakeTrans2String(ref CTransInfo t)
        {
            // Type, bucket and remote path are required. An empty or null local path is written as
            // an empty field.
            if (t.transType == Yun.Interfaces.ETransType.Null || string.IsNullOrEmpty(t.bucketName) || string.IsNullOrEmpty(t.remotePath))
            {
                return false;
            }
            if (t.localPath == null)
            {
                t.localPath = "";
            }
            // For example, a type whose value is 1, bucket "b", local "C:\a.txt" and remote
            // "dir/a.txt" give "1|b|C:\a.txt|dir/a.txt".
            string strLine = (int)t.transType + "|" + t.bucketName + "|" + t.localPath + "|" + t.remotePath;
            // A line break would split the task across two lines. A '|' in the bucket or local
            // path would shift the field boundaries on parsing. The remote path may contain '|'
            // because it is the last field and parsing splits into at most four parts.
            if (strLine.IndexOfAny(new char[] { '\r', '\n' }) != -1 || (t.bucketName + t.localPath).IndexOf('|') != -1)
            {
                return false;
            }
            // line is assigned only on success; on failure the task keeps whatever line it already
            // had, which WriteList relies on.
            t.line = strLine;
            return true;
        }

        /// <summary>
        /// 将队列行解析为任务
        /// </summary>
        public static bool AnalysisTransInfo(ref CTransInfo t, string line)
        {
            // The 4-part limit keeps any '|' inside the remote path. For example, "2|b||x|y" gives
            // "2", "b", an empty local path and "x|y".
            string[] items = line.Split(new char[] { '|' }, 4);
            int iType;
            // Rejects missing fields, a non-numeric type, an undefined type and the value 0. An
            // empty local path is accepted. On rejection the task's fields are left untouched.
            if (items.Length != 4 || !int.TryParse(items[0], out iType) || items[1].Length == 0 || items[3].Length == 0
                || !Enum.IsDefined(typeof(Yun.Interfaces.ETransType), iType) || iType == 0)
            {
                return false;
            }
            t.transType = (Yun.Interfaces.ETransType)iType;
            t.bucketName = items[1];
            t.localPath = items[2];
            t.remotePath = items[3];
            t.line = line;
            return true;
        }

        /// <summary>
        /// Returns the number of tasks loaded: 0 if the file is missing, or -1 on an IOException
        /// with the list emptied. With bAnalysis false only the raw line is kept and the other
        /// fields keep their defaults. With bAnalysis true, lines that fail to parse are dropped
        /// silently. Blank lines are always skipped.
        /// </summary>
        static int ReadList(string strFile, ref List<CTransInfo> list, bool bAnalysis)
        {
            list.Clear();
            lock (m_Lock)
            {
                if (!File.Exists(strFile))
                {
                    return 0;
                }
                try
                {
                    using (StreamReader sr = new StreamReader(new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.Default))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Length == 0)
                            {
                                continue;
                            }
                            CTransInfo t = new CTransInfo();
                            if (!bAnalysis)
                            {
                                t.line = line;
                            }
                            else if (!AnalysisTransInfo(ref t, line))
                            {
                                continue;
                            }
                            list.Add(t);
                        }
                    }
                }
                catch (IOException)
                {
                    // Partial results are discarded, so a caller never works on half a file.
                    list.Clear();
                    return -1;
                }
            }
            return list.Count;
        }

        /// <summary>
        /// The text is built before the lock is taken. Each task is serialized again, and a task
        /// read as a raw line, which cannot be serialized, is written back through its existing
        /// line. A task with neither is dropped. Lines end with CRLF.
        /// </summary>
        static bool WriteList(string strFile, List<CTransInfo> list, bool bAppend)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                // 只读入了行的任务原样写回
                CTransInfo t = list[i];
                // CTransInfo is a class, so a successful MakeTrans2String here also updates line
                // on the list's own object.
                if (MakeTrans2String(ref t) || t.line.Length != 0)
                {
                    sb.Append(t.line + "\r\n");
                }
            }
            lock (m_Lock)
            {
                // Overwriting with nothing deletes the file instead of leaving an empty one, so an
                // empty in-progress part stops counting as a part. An append with nothing to add
                // still goes through.
                if (sb.Length == 0 && !bAppend)
                {
                    return ObrovikFile.DeleteFile(strFile);
                }
                ObrovikFile.CreateDirTree(m_TaskDir);
                // An empty string returned by SetFileData is treated as success.
                return ObrovikFile.SetFileData(strFile, sb.ToString(), bAppend).Length == 0;
            }
        }

        public static int GetTransWaitList(ref List<CTransInfo> list, bool bAnalysis)
        {
            return ReadList(m_TransWaitFile, ref list, bAnalysis);
        }

        /// <summary>
        /// Appends a single line. An invalid task returns false without touching the file.
        /// </summary>
        public static bool AddWaitTransList(CTransInfo t)
        {
            if (!MakeTrans2String(ref t))
            {
                return false;
            }
            return WriteList(m_TransWaitFile, new List<CTransInfo> { t }, true);
        }

        /// <summary>
        /// Replaces the whole wait file. An empty list deletes it.
        /// </summary>
        public static bool SetTransWaitList(List<CTransInfo> list)
        {
            return WriteList(m_TransWaitFile, list, false);
        }

        public static void ClearTransWaitList()
        {
            lock (m_Lock)
            {
                ObrovikFile.DeleteFile(m_TransWaitFile);
            }
        }

        public static bool CheckTransWaitExist()
        {
            // This check does not take the lock. A zero-length file counts as having no waiting
            // tasks.
            return ObrovikFile.GetFileLengh(m_TransWaitFile) > 0;
        }

        /// <summary>
        /// 传输中分片文件的编号，从小到大；最小的为当前分片
        /// </summary>
        static List<int> GetTransIngParts()
        {
            List<int> parts = new List<int>();
            // A missing task folder gives no parts, without calling Directory.GetFiles on a folder
            // that does not exist.
            if (!ObrovikFile.IsDirExists(m_TaskDir))
            {
                return parts;
            }
            // A name whose part after the prefix is not an integer, such as oss_trans_ing_x.tmp,
            // is ignored. Sorting the numbers rather than the names puts part 10 after part 2.
            foreach (string strFile in Directory.GetFiles(m_TaskDir, m_TransIngPrefix + "*.tmp"))
            {
                int iPart;
                if (int.TryParse(Path.GetFileNameWithoutExtension(strFile).Substring(m_TransIngPrefix.Length), out iPart))
                {
                    parts.Add(iPart);
                }
            }
            parts.Sort();
            return parts;
        }

        static string GetTransIngPartFile(int iPart)
        {
            return m_TaskDir + m_TransIngPrefix + iPart + ".tmp";
        }

        public static int GetTransIngList(ref List<CTransInfo> list, bool bAnalysis)
        {
            List<int> parts = GetTransIngParts();
            if (parts.Count == 0)
            {
                list.Clear();
                return 0;
            }
            // Only the current, lowest-numbered part is read, not the whole in-progress queue.
            return ReadList(GetTransIngPartFile(parts[0]), ref list, bAnalysis);
        }

        /// <summary>
        /// 写入一个新的分片文件，空列表不写
        /// </summary>
        public static bool AddTransIngListPart(List<CTransInfo> list)
        {
            // An empty list returns false and creates no part.
            if (list.Count == 0)
            {
                return false;
            }
            // WriteList takes the same lock again on the same thread, which Monitor allows.
            lock (m_Lock)
            {
                List<int> parts = GetTransIngParts();
                // For example, if parts 3 and 5 exist the new part is 6; with no parts it is 1.
                // Gaps below the highest number are never filled.
                int iPart = parts.Count == 0 ? 1 : parts[parts.Count - 1] + 1;
                bool bRet = WriteList(GetTransIngPartFile(iPart), list, false);
                // The count is taken again from the files rather than incremented, so it matches
                // the disk even if the write failed.
                m_iTransIngCount = GetTransIngParts().Count;
                return bRet;
            }
        }

        /// <summary>
        /// 重写当前分片，空列表删除当前分片，下一个分片成为当前分片
        /// </summary>
        public static bool SetTransIngList(List<CTransInfo> list)
        {
            lock (m_Lock)
            {
                List<int> parts = GetTransIngParts();
                // Rewrites the lowest-numbered part, or part 1 when none exists. An empty list
                // deletes that part, so the next number up becomes the current part.
                bool bRet = WriteList(GetTransIngPartFile(parts.Count == 0 ? 1 : parts[0]), list, false);
                m_iTransIngCount = GetTransIngParts().Count;
                return bRet;
            }
        }

        public static int GetTransIngFileCount()
        {
            // Also refreshes the cached m_iTransIngCount.
            m_iTransIngCount = GetTransIngParts().Count;
            return m_iTransIngCount;
        }

        public static void ClearTransIngList()
        {
            lock (m_Lock)
            {
                foreach (int iPart in GetTransIngParts())
                {
                    ObrovikFile.DeleteFile(GetTransIngPartFile(iPart));
                }
                // The counter is reset directly, without counting the files again.
                m_iTransIngCount = 0;
            }
        }

        public static bool CheckTransIngExist()
        {
            return GetTransIngParts().Count != 0;
        }

        public static bool CheckNeedTransTask()
        {
            // True when there is any in-progress part file or a non-empty wait file.
            return CheckTransIngExist() || CheckTransWaitExist();
        }

        public static void ClearCheckPoint()
        {
            // Empties the cache\checkpoint\ folder under the working directory. It is separate
            // from the queue files.
            ObrovikFile.ClearOneDirectory(ObrovikApi.GetCurrWorkingDir() + "cache\\checkpoint\\");
        }
    }
}

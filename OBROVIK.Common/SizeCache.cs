/*
 * Keeps a map from an object key or folder prefix to a pair of totals: bytes at index 0 and object
 * count at index 1. The map is saved to a file per type and bucket under cache in the working
 * directory. Callers choose the file through the constructor or SetCacheFileType, add objects with
 * AddToSizeInfo, then save with WriteBufToFile or reload with ReadFileToBuf. Choosing a file
 * clears the map, and reading the file replaces the map.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OBROVIK.Common
{
    /// <summary>
    /// 目录大小缓存：按网盘类型和Bucket保存每个目录前缀下对象的总大小和个数
    /// </summary>
    public class SizeCache
    {
        Dictionary<string, long[]> m_buf = new Dictionary<string, long[]>();
        string m_CacheFile = "";

        public SizeCache()
        {
        }

        public SizeCache(string strType, string strBucket)
        {
            SetCacheFileType(strType, strBucket);
        }

        public void SetCacheFileType(string strType, string strBucket)
        {
            m_CacheFile = ObrovikApi.GetCurrWorkingDir() + "cache\\size_" + strType + "_" + strBucket + ".dat";
            m_buf.Clear();
        }

        /// <summary>
        /// 累加到对象本身以及它的每一级父目录，如 a/b/c.txt 累加到 a/b/c.txt、a/b/、a/
        /// </summary>
        public void AddToSizeInfo(string strKey, long iSize, long iCount)
        {
            AddToPath(strKey, iSize, iCount);
            int i = strKey.Length - 1;
            // For "a/b/c.txt", i starts at 8. The search from index 7 finds the slash at 3 and
            // adds "a/b/". Then the search from 2 finds 1 and adds "a/". The search from 0 finds
            // nothing and the loop stops. Starting at i - 1 also skips a folder key's own trailing
            // slash, so "a/b/" is not added twice.
            while (i > 0 && (i = strKey.LastIndexOf('/', i - 1)) != -1)
            {
                AddToPath(strKey.Substring(0, i + 1), iSize, iCount);
            }
        }

        /// <summary>
        /// The first use of a path creates a zeroed pair. The array lives in the map, so adding to
        /// info updates the entry directly.
        /// </summary>
        void AddToPath(string strPath, long iSize, long iCount)
        {
            long[] info;
            if (!m_buf.TryGetValue(strPath, out info))
            {
                info = new long[2];
                m_buf[strPath] = info;
            }
            info[0] += iSize;
            info[1] += iCount;
        }

        /// <summary>
        /// A path that is not in the map gives size 0 and count 0, the same as an empty folder.
        /// </summary>
        public long GetSizeFromBuf(string strPath, ref long iCount)
        {
            long[] info;
            if (!m_buf.TryGetValue(strPath, out info))
            {
                iCount = 0;
                return 0;
            }
            iCount = info[1];
            return info[0];
        }

        public bool WriteBufToFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, long[]> kv in m_buf)
            {
                // 对象名可能含有制表符，所以放在最后
                sb.Append(kv.Value[0] + "\t" + kv.Value[1] + "\t" + kv.Key + "\n");
            }
            // WriteAllText replaces the whole file with the current map.
            ObrovikFile.CreateDirTree(ObrovikFile.GetFileDirPath(m_CacheFile));
            try
            {
                File.WriteAllText(m_CacheFile, sb.ToString(), Encoding.UTF8);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool ReadFileToBuf()
        {
            m_buf.Clear();
            // If the file is missing, this returns false and leaves the map empty.
            if (!ObrovikFile.IsFileExists(m_CacheFile))
            {
                return false;
            }
            try
            {
                foreach (string line in File.ReadAllLines(m_CacheFile, Encoding.UTF8))
                {
                    // Splitting into at most 3 parts keeps tabs inside the key. Lines with bad
                    // numbers are skipped, and a repeated key keeps its last line.
                    string[] items = line.Split(new char[] { '\t' }, 3);
                    long iSize, iCount;
                    if (items.Length == 3 && long.TryParse(items[0], out iSize) && long.TryParse(items[1], out iCount))
                    {
                        m_buf[items[2]] = new long[] { iSize, iCount };
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

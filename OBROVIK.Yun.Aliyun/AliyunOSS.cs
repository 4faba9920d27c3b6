/*
 * Wraps an Aliyun OSS client to move files and folders between local disk and buckets, list and
 * size bucket contents, delete objects and buckets, and manage bucket ACLs. Transfers run
 * synchronously. The folder procedures walk local files or paged listings and call the per-file
 * UploadObject or DownloadObject, which first compare size and MD5 and return "same" when nothing
 * needs to move. Uploads at or above 5 MiB, or with a leftover checkpoint file, go through
 * AppendObjectEx, and downloads of objects at or above 5 MiB append to the partial local file with
 * a ranged request; both work in 100 KiB blocks and poll GlobalOSS.m_TransStatus before each
 * block. Pause keeps the checkpoint file so the next call resumes, while stop deletes it.
 * Transfers and DeleteObjectsProc record their outcome through SetRetStatus, and the stream
 * progress callbacks fill one shared ProgressArgs that GetProgressArgs hands out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Aliyun.OSS;
using Aliyun.OSS.Util;
using Aliyun.OSS.Common;
using OBROVIK.Yun.Interfaces;
using OBROVIK.Common;

namespace OBROVIK.Yun.Aliyun
{
    public class AliyunOSS : SDKBase, ISDK
    {
        /// <summary>
        /// Shared by every call and rebuilt by SetEndpoint. If the OssClient constructor throws
        /// OssException in the constructor below, this is left unset.
        /// </summary>
        private OssClient client;
        /// <summary>
        /// Signalled by PutObjectCallback when an asynchronous put ends, whether or not the put
        /// failed.
        /// </summary>
        private AutoResetEvent _event;

        /// <summary>
        /// Outcome of the most recent operation. The transfer and delete paths overwrite it, and
        /// the constructor starts it at eNull.
        /// </summary>
        public ETransStatus m_RetStatus;

        private string m_AccessKeyId = "";
        private string m_AccessKeySecret = "";
        /// <summary>
        /// Default endpoint, replaced by the configured one in the constructor.
        /// </summary>
        private string m_EndPoint = "oss.aliyuncs.com";

        /// <summary>
        /// Folder for checkpoint marker files, set in the constructor to the working directory plus
        /// cache\checkpoint\. A marker's existence is what signals an unfinished transfer.
        /// </summary>
        private string m_CheckPointDir = "";
        /// <summary>
        /// 5 MiB (5,242,880 bytes). Uploads at or above it go through AppendObjectEx, and downloads
        /// of objects at or above it use the ranged append path.
        /// </summary>
        private long m_ResumableFileSize = 1024L * 1024L * 5L;
        /// <summary>
        /// Block size for each AppendObject call and for the read buffer in downloads: 102,400
        /// bytes.
        /// </summary>
        private int m_iResumePartSize = 1024 * 100;

        /// <summary>
        /// 100 MiB (104,857,600 bytes). Files below it are compared by MD5 before a transfer, and
        /// larger ones only by length.
        /// </summary>
        private long m_iMd5MaxFileLen = 1024L * 1024L * 100L;

        private string m_LogPath = "";

        // record loaded bytes
        private long m_TransferredBytes_up = 0;

        // record speed
        private long m_TransferredSeconds_up = 0;
        /// <summary>
        /// Last computed upload speed in KiB per second, kept between callbacks so ticks within the
        /// same second report it again.
        /// </summary>
        private long m_iSpeed_up = 0;

        /// <summary>
        /// Whole-file length and bytes appended before the current request. The upload callback
        /// adds the request's own progress to the second to get a whole-file percentage.
        /// </summary>
        public long m_iTotalSize_up = 0;
        public long m_iTransedSize_up = 0;

        /// <summary>
        /// Set while AppendObjectEx runs, so that the upload callback computes percent from the
        /// fields above instead of the request's own percent.
        /// </summary>
        public bool m_bResumeUpFlag = false;

        // record loaded bytes
        private long m_TransferredBytes_down = 0;

        // record speed
        private long m_TransferredSeconds_down = 0;
        /// <summary>
        /// Last computed download speed in KiB per second, reused until a new second has passed.
        /// </summary>
        private long m_iSpeed_down = 0;

        /// <summary>
        /// Object length and bytes already on disk before the ranged request starts, used for a
        /// whole-object percentage when resuming.
        /// </summary>
        public long m_iTotalSize_down = 0;
        public long m_iTransedSize_down = 0;

        /// <summary>
        /// Set only around a ranged, resumable download.
        /// </summary>
        public bool m_bResumeDownFlag = false;

        /// <summary>
        /// Key shown as fileName in progress reports. It is set before a transfer starts, and
        /// AppendObjectEx clears it when it ends.
        /// </summary>
        public string m_strCurrFilename = "";
        /// <summary>
        /// Held by the download callback while it writes m_Progress.
        /// </summary>
        public object m_LockTransBuffer = new object();

        /// <summary>
        /// Single progress object that the callbacks update in place and GetProgressArgs returns,
        /// so holders of it see later updates on the same instance.
        /// </summary>
        private ProgressArgs m_Progress = new ProgressArgs();

        /// <summary>
        /// Copies the credentials, builds the client, creates the checkpoint and log folders if
        /// they are absent, and starts the status at eNull.
        /// </summary>
        public AliyunOSS(CYunAuthCfg yun)
        {
            m_AccessKeyId = yun.AccessKeyId;
            m_AccessKeySecret = yun.AccessKeySecret;
            m_EndPoint = yun.Endpoint;
            try
            {
                client = new OssClient(m_EndPoint, m_AccessKeyId, m_AccessKeySecret);
            }
            catch (OssException) { }
            _event = new AutoResetEvent(false);

            // Both folder paths end in a backslash so that file names can be appended directly.
            m_CheckPointDir = ObrovikApi.GetCurrWorkingDir() + @"cache\checkpoint\";
            if (!ObrovikFile.IsDirExists(m_CheckPointDir)) 
            {
                ObrovikFile.CreateDirTree(m_CheckPointDir);
            }

            //记录日志
            m_LogPath = ObrovikApi.GetCurrWorkingDir() + @"log\";
            if (!ObrovikFile.IsDirExists(m_LogPath))
            {
                ObrovikFile.CreateDirTree(m_LogPath);
            }
            SetRetStatus(ETransStatus.eNull);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to SDKBase's SendEvent, so a handler
        /// assigned through ISDK is the one the progress callbacks check.
        /// </summary>
        Action<ProgressArgs> ISDK.SendEvent
        {
            get
            {
                return base.SendEvent;
            }
            set
            {
                base.SendEvent = value;
            }
        }

        public void SetRetStatus(ETransStatus status)
        {
            m_RetStatus = status;
        }
        public ETransStatus GetRetStatus()
        {
            return m_RetStatus;
        }

        /// <summary>
        /// Null or empty input leaves the endpoint and client unchanged. Otherwise a new client is
        /// built with the stored credentials; if that throws OssException, the assignment never
        /// happens and the previous client stays.
        /// </summary>
        public void SetEndpoint(string strEndPoint)
        {
            if (!string.IsNullOrEmpty(strEndPoint))
            {
                m_EndPoint = strEndPoint;
                try
                {
                    client = new OssClient(m_EndPoint, m_AccessKeyId, m_AccessKeySecret);
                }
                catch (OssException) { }
            }
        }

        /// <summary>
        /// Sums size and count of the objects under remotePath, page by page at 1000 keys each,
        /// until the listing is no longer truncated. Returns "" on success or the exception
        /// message. On failure strSize is left as it was, while iSize and iCount keep what the
        /// earlier pages added.
        /// </summary>
        public string GetDirInfoEx(string bucketName, string remotePath, string delimiter, ref string strSize, ref long iSize, ref long iCount)
        {
            string strRet = "";

            iCount = 0;
            iSize = 0;

            try
            {
                ObjectListing result = null;
                string nextMarker = string.Empty;
                do
                {
                    var listObjectsRequest = new ListObjectsRequest(bucketName)
                    {
                        Marker = nextMarker,
                        MaxKeys = 1000,
                        Delimiter = delimiter,
                        Prefix = remotePath
                    };
                    result = client.ListObjects(listObjectsRequest);

                    foreach (var summary in result.ObjectSummaries)
                    {
                        // This is the key's part after the prefix. An empty remainder means the
                        // key equals the prefix itself, such as a folder marker docs/ when listing
                        // docs/, and it is not counted.
                        string strFolder = ObrovikApi.GetRightSubstring(summary.Key, summary.Key.Length - remotePath.Length);
                        if (strFolder.Length == 0)
                        {
                            continue;
                        }
                        iSize = iSize + summary.Size;
                        iCount = iCount + 1;
                    }
                    // NextMarker makes the next request start after the last key of this page.
                    nextMarker = result.NextMarker;
                } while (result.IsTruncated);

                strRet = "";

                strSize = ObrovikApi.ConvertBytesToStr(iSize);
            }
            catch (OssException ex)
            {
                strRet = ex.Message;
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
            }

            return strRet;
        }


        //递归取所有文件并上传
        public string UploadObjectsProc(string bucketName, string remotePath, string localPath)
        {
            // A folder is walked recursively, and each file is uploaded under remotePath with its
            // relative path; a single file is uploaded directly. Returns "" when all went well,
            // otherwise the last failing file's message, an interrupt message, or an error. A file
            // answered with "same" counts as success.
            DirectoryInfo theFolder = new DirectoryInfo(localPath);
            string strRet = "";
            string strTemp;
            string strFilePath = "";

            try
            {
                if (theFolder.Exists)
                {
                    //遍历文件  
                    foreach (FileInfo NextFile in theFolder.GetFiles("*", SearchOption.AllDirectories))
                    {
                        // Checked before each file. Both a pending and a completed stop or pause
                        // end the walk with ePaused and leave the remaining files for a later
                        // call.
                        if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping
                            || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing)
                        {
                            strRet = "手动中断";
                            SetRetStatus(ETransStatus.ePaused);
                            return strRet;
                        }
                        if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped
                            || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
                        {
                            strRet = "手动中断";
                            SetRetStatus(ETransStatus.ePaused);
                            return strRet;
                        }

                        // Files without an extension and three system metadata files are skipped.
                        if (NextFile.Name == ".DS_Store"
                            || NextFile.Name == "Thumbs.db"
                            || NextFile.Name == "desktop.ini"
                            || string.IsNullOrEmpty(NextFile.Extension)
                            )
                        {
                            continue;
                        }

                        // The key is remotePath plus the path relative to localPath, with
                        // separators turned to "/", doubled slashes collapsed and one leading "/"
                        // dropped. Example: localPath D:\src, remotePath bk/ and file
                        // D:\src\sub\a.txt give bk/\sub\a.txt, then bk//sub/a.txt, then
                        // bk/sub/a.txt.
                        strTemp = remotePath + ObrovikApi.GetRightSubstring(NextFile.FullName, NextFile.FullName.Length - localPath.Length);
                        strFilePath = strTemp.Replace(@"\", @"/");
                        strFilePath = strFilePath.Replace("//", "/");
                        if(ObrovikApi.GetLeftSubstring(strFilePath, 1) == "/")
                        {
                            strFilePath = ObrovikApi.GetRightSubstring(strFilePath, strFilePath.Length - 1);
                        }

                        // A failed file's error is kept and returned, while the other files still go.
                        strTemp = UploadObject(bucketName, strFilePath, NextFile.FullName);
                        // "same" is success here, so it never overwrites an earlier error message.
                        if (strTemp.Length != 0 && strTemp != "same")
                        {
                            strRet = strTemp;
                        }
                    } //end foreach    
                }
                else
                {
                    if (ObrovikFile.IsFileExists(localPath))
                    {
                        FileInfo fi = new FileInfo(localPath);
                        // If remotePath already ends with the file name, it is used as the key.
                        // Otherwise the name is appended, so remotePath a/ and file x.txt give
                        // a/x.txt.
                        if (fi.Name == ObrovikApi.GetRightSubstring(remotePath, fi.Name.Length))
                        {
                            strFilePath = remotePath;
                        }
                        else
                        {
                            strFilePath = remotePath + fi.Name;
                            strFilePath = strFilePath.Replace(@"\", @"/");
                            strFilePath = strFilePath.Replace("//", "/");
                        }
                        
                        strRet = UploadObject(bucketName, strFilePath, localPath);
                    }
                    else
                    {
                        strRet = "发生错误：本地文件不存在。";
                        SetRetStatus(ETransStatus.eFail);
                    }
                }
            }
            catch (Exception ex)
            {
                strRet = "发生错误：" + ex.Message;
                SetRetStatus(ETransStatus.eFail);
            }

            return strRet;
        }

        /// <summary>
        /// Uploads one file. Large files, or files with a leftover upload checkpoint, are handed to
        /// AppendObjectEx. Others are compared with the existing object and sent with a single
        /// PutObject. Returns "" on success, "same" when the object already matches, or an error
        /// message.
        /// </summary>
        public string UploadObject(string bucketName, string remotePath, string localPath)
        {
            string Md5Local = "";
            string strRet = "";

            long iLocalLen = 0;

            if (ObrovikFile.IsFileExists(localPath))
            {
                try
                {
                    #region 检查断点续传文件
                    bool bResume = false;
                    // The checkpoint name combines bucket, direction and key, with "/" replaced by
                    // "_". For bucket b and key x/y.bin it is oss_b_up_x_y.bin.tmp in the
                    // checkpoint folder. AppendObjectEx builds the same name, which ties the two
                    // together.
                    string strCheckPointTempFile = m_CheckPointDir + "oss_" + bucketName + "_up_" + remotePath.Replace("/", "_") + ".tmp";
                    if (ObrovikFile.IsFileExists(strCheckPointTempFile))
                    {
                        bResume = true;
                    }
                    
                    iLocalLen = ObrovikFile.GetFileLengh(localPath);
                    // Example: a 6,000,000-byte file is at or above 5,242,880, so it goes to
                    // AppendObjectEx even without a checkpoint.
                    if (iLocalLen >= m_ResumableFileSize)
                    {
                        bResume = true;
                    }
                    if (bResume)
                    {
                        //断点续传
                        strRet = AppendObjectEx(bucketName, remotePath, localPath, iLocalLen);
                        return strRet;
                    }
                    #endregion

                    //覆盖式上传
                    string md5OSS = "";
                    long iOSSLen = 0;
                    string ObjectType = "";
                    // bOss is false when the object is absent or its metadata can't be read, which
                    // skips the comparison and goes straight to the upload.
                    bool bOss = GetObjectInfo(bucketName, remotePath, ref md5OSS, ref iOSSLen, ref ObjectType);
                    FileStream fileStream = null;
                    try
                    {
                        fileStream = File.Open(localPath, FileMode.Open, FileAccess.Read);
                    }
                    catch (Exception ex)
                    {
                        strRet = "上传失败：" + ex.Message;
                        SetRetStatus(ETransStatus.eFail);
                        return strRet;
                    }
                    if (bOss)
                    {
                        Md5Local = "";
                        try
                        {
                            // If hashing throws, Md5Local stays empty. An empty value can't equal
                            // a non-empty remote MD5, so the upload goes ahead.
                            Md5Local = OssUtils.ComputeContentMd5(fileStream, fileStream.Length);
                        }
                        catch (Exception)
                        {
                            Md5Local = "";
                        }

                        // A match only counts when the MD5 is non-empty; two empty values fall
                        // through to the length check.
                        if (md5OSS == Md5Local)
                        {
                            if (md5OSS.Length != 0)
                            {
                                fileStream.Close();
                                fileStream.Dispose();
                                SetRetStatus(ETransStatus.eSucc);
                                return "same";
                            }
                        }

                        // Without a remote MD5, equal length alone is taken as identical.
                        if (iOSSLen == fileStream.Length)
                        {
                            if (md5OSS.Length == 0)
                            {
                                fileStream.Close();
                                fileStream.Dispose();
                                SetRetStatus(ETransStatus.eSucc);
                                return "same";
                            }
                        }
                    }

                    // Cleared so the upload callback reports the request's own percent rather than
                    // the append-based whole-file percent.
                    m_bResumeUpFlag = false;
                    var putRequest = new PutObjectRequest(bucketName, remotePath, fileStream);
                    putRequest.StreamTransferProgress += streamProgressCallback_up;

                    try
                    {
                        // The finally block closes the file whether or not the put throws, and an
                        // exception then reaches the catch blocks below.
                        client.PutObject(putRequest);
                    }
                    finally
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    strRet = "";
                    SetRetStatus(ETransStatus.eSucc);
                }
                catch (OssException ex)
                {
                    strRet = "上传失败：" + ex.Message;
                    SetRetStatus(ETransStatus.eFail);
                }
                catch (Exception ex)
                {
                    strRet = "上传失败：" + ex.Message;
                    SetRetStatus(ETransStatus.eFail);
                }
            }
            else
            {
                strRet = "对象不是文件：" + localPath;
                SetRetStatus(ETransStatus.eFail);
                return strRet;
            }

            return strRet;
        }

        //下载
        public string DownloadObjectsProc(string bucketName, string remotePath, string localPath)
        {
            // A remotePath ending in "/" is treated as a folder: every key under it is downloaded
            // below localPath, and folder markers become directories. Any other remotePath is a
            // single object, saved to localPath as a file path. Return values follow
            // UploadObjectsProc, with "same" treated as success.
            string strRet = "";
            string strSrcKey;
            try
            {
                 if (ObrovikApi.GetRightSubstring(remotePath, 1) == "/")
                 {
                    // Pages are listed one after another, following NextMarker, so a folder with
                    // more keys than one page is downloaded whole.
                    ObjectListing objectListingTemp = null;
                    string nextMarker = string.Empty;
                    do
                    {
                        objectListingTemp = client.ListObjects(new ListObjectsRequest(bucketName) { Prefix = remotePath, Marker = nextMarker });
                        foreach (var summary in objectListingTemp.ObjectSummaries)
                        {
                            // Checked before each key. Stop and pause return different messages,
                            // but both set ePaused.
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping 
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                            {
                                strRet = "手动中断";
                                SetRetStatus(ETransStatus.ePaused);
                                return strRet;
                            }
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
                            {
                                strRet = "手动暂停";
                                SetRetStatus(ETransStatus.ePaused);
                                return strRet;
                            }
                            //对象key
                            strSrcKey = summary.Key;
                            // Keys that don't start with the prefix are skipped.
                            if (strSrcKey.IndexOf(remotePath) != 0)
                            {
                                continue;
                            }

                            // Example: localPath D:\dl, remotePath a/ and key a/b/c.txt give
                            // D:\dl\b/c.txt, then D:\dl\b\c.txt.
                            string strLocalFileName = localPath + @"\" + ObrovikApi.GetRightSubstring(strSrcKey, strSrcKey.Length - remotePath.Length);
                            strLocalFileName = strLocalFileName.Replace("/", @"\");
                            // Doubled separators are collapsed, but a share's leading "\\" stays.
                            strLocalFileName = (strLocalFileName.StartsWith(@"\\") ? @"\" : "") + strLocalFileName.Replace(@"\\", @"\");
                            // Keys whose local path resolves outside localPath, such as
                            // a/../x.txt, are skipped.
                            if (!IsPathInsideDir(localPath, strLocalFileName))
                            {
                                continue;
                            }
                            // Keys ending in "/" are folder markers.
                            if (ObrovikApi.GetRightSubstring(strSrcKey, 1) == "/")
                            {
                                //目录
                                Directory.CreateDirectory(strLocalFileName);
                            }
                            else
                            {
                                // A failed file's error is kept and returned, while the other files still go.
                                string strTemp = DownloadObject(bucketName, strSrcKey, strLocalFileName);
                                if (strTemp.Length != 0 && strTemp != "same")
                                {
                                    strRet = strTemp;
                                }
                            }
                        }//End foreach
                        nextMarker = objectListingTemp.NextMarker;
                    } while (objectListingTemp.IsTruncated);
                 }
                 else
                 {
                        // Single object: localPath names the destination file, not a folder.
                        strRet = DownloadObject(bucketName, remotePath, localPath);
                 }
            }
            catch (OssException ex)
            {
                strRet = ex.Message;
                SetRetStatus(ETransStatus.eFail);
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
                SetRetStatus(ETransStatus.eFail);
            }
            return strRet;
        }

        /// <summary>
        /// Compares fully resolved paths, ignoring case. The trailing "\" added to the base stops a
        /// sibling with a longer name from matching: base D:\dl becomes D:\dl\, which D:\dl2\x does
        /// not start with. Any path that GetFullPath rejects counts as outside.
        /// </summary>
        private static bool IsPathInsideDir(string baseDir, string path)
        {
            try
            {
                string fullBase = Path.GetFullPath(baseDir + @"\");
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        //下载
        public string DownloadObject(string bucketName, string remotePath, string localPath)
        {
            // Downloads one object to the file localPath after comparing it with any local copy.
            // Objects of 5 MiB or more are appended to the existing partial file with a ranged
            // request and tracked by a checkpoint file; smaller ones are written from the start.
            // Returns "" on success, "same" when the local file already matches, or a message.
            string strCheckPointTempFile = m_CheckPointDir + "oss_" + bucketName + "_dn_" + remotePath.Replace("/", "_") + ".tmp";
            string Md5OSS = "";
            long iOSSLen = 0;
            string ObjectType = "";
            string Md5Local = "";
            // An absent object, or metadata that can't be read, ends the call with eFail.
            if(!GetObjectInfo(bucketName, remotePath, ref Md5OSS, ref iOSSLen, ref ObjectType))
            {
                SetRetStatus(ETransStatus.eFail);
                return "OSS文件不存在";
            }

            long iLocalLen = ObrovikFile.GetFileLengh(localPath);
            // With a checkpoint, the local file is a partial download. If it is too long it is
            // dropped and restarted; if it has equal length it is taken as complete and the
            // checkpoint is removed; if it is shorter it is kept for the ranged request to
            // continue.
            if (ObrovikFile.IsFileExists(strCheckPointTempFile) && ObrovikFile.IsFileExists(localPath))
            {
                if (iLocalLen > iOSSLen)
                {
                    ObrovikFile.DeleteFile(localPath);
                    iLocalLen = 0;
                }
                else if (iLocalLen == iOSSLen)
                {
                    SetRetStatus(ETransStatus.eSucc);
                    ObrovikFile.DeleteFile(strCheckPointTempFile);
                    return "same";
                }
            }
            else if (ObrovikFile.IsFileExists(localPath))
            {
                // Without a checkpoint, a local file is not taken as a partial. Longer or shorter
                // files are deleted and downloaded again. An equal-length file is checked by MD5
                // when it is below 100 MiB and the object carries an MD5; otherwise it is
                // accepted.
                if (iLocalLen > iOSSLen)
                {
                    ObrovikFile.DeleteFile(localPath);
                    iLocalLen = 0;
                }
                else if (iLocalLen == iOSSLen)
                {
                    if (iLocalLen < m_iMd5MaxFileLen)
                    {
                        if (!string.IsNullOrEmpty(Md5OSS))
                        {
                            try
                            {
                                var fsTemp = File.Open(localPath, FileMode.Open);
                                Md5Local = OssUtils.ComputeContentMd5(fsTemp, fsTemp.Length);
                                fsTemp.Close();
                            }
                            catch { }
                            // If hashing failed, Md5Local stays empty and can't match, so the file
                            // is downloaded again.
                            if (Md5OSS == Md5Local)
                            {
                                SetRetStatus(ETransStatus.eSucc);
                                return "same";
                            }
                            // A different file of the same length is downloaded afresh.
                            System.IO.File.Delete(localPath);
                            iLocalLen = 0;
                        }
                        else
                        {
                            SetRetStatus(ETransStatus.eSucc);
                            return "same";
                        }
                    }
                    else
                    {
                        SetRetStatus(ETransStatus.eSucc);
                        return "same";
                    }
                }
                else
                {
                    //文件前面截断
                    System.IO.File.Delete(localPath);
                    iLocalLen = 0;
                }
            }

            string strRet = "";
            try
            {
                #region create host directory
                // Creates the destination's parent directories first, so a key with nested folders
                // can be written.
                var dir = ObrovikFile.GetFileDirPath(localPath);
                if (!ObrovikFile.IsDirExists(dir))
                {
                    ObrovikFile.CreateDirTree(dir);
                }
                #endregion

                bool bResume = false;
                // Only the object's size picks the path. An object of 5,242,880 bytes or more
                // resumes; a smaller one is written from the start even when a partial file
                // exists.
                if (iOSSLen >= m_ResumableFileSize)
                {
                    //断点续传
                    bResume = true;
                }
                GetObjectRequest getRequest = new GetObjectRequest(bucketName, remotePath);
                SetCurrFilename(remotePath);
                getRequest.StreamTransferProgress += streamProgressCallback_down;
                if (bResume)
                {
                    // The checkpoint is created before any data arrives, so an interruption leaves
                    // it for the next call. Its content is the current time.
                    ObrovikFile.CreateFile(strCheckPointTempFile, ObrovikApi.GetCurrDateTime());
                    m_bResumeDownFlag = true;
                    m_iTotalSize_down = iOSSLen;

                    // Append mode places the stream at the end of what is already on disk, so
                    // fs.Length is the resume offset. Example: with 3,000,000 bytes on disk of a
                    // 6,000,000-byte object, the request asks for bytes 3,000,000 to 5,999,999.
                    var fs = File.Open(localPath, FileMode.Append);
                    getRequest.SetRange(fs.Length, iOSSLen - 1);
                    var objectTemp = client.GetObject(getRequest);
                    // Counts the bytes already on disk so the download callback reports a
                    // whole-object percent.
                    m_iTransedSize_down = fs.Length;

                    using (var stream = objectTemp.Content)
                    {
                        byte[] bufferTemp = new byte[m_iResumePartSize];
                        int bytesRead = 0;
                        while ((bytesRead = stream.Read(bufferTemp, 0, bufferTemp.Length)) > 0)
                        {
                            // Stop deletes the checkpoint but keeps the partial file. Because a
                            // partial file without a checkpoint is deleted on the next call, the
                            // next call starts over. Pause, below, keeps the checkpoint so the
                            // next call resumes.
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                            {
                                fs.Flush();
                                fs.Close();
                                fs.Dispose();
                                strRet = "手动中断";
                                System.IO.File.Delete(strCheckPointTempFile);
                                SetRetStatus(ETransStatus.ePaused);
                                m_bResumeDownFlag = false;
                                return strRet;
                            }
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
                            {
                                fs.Flush();
                                fs.Close();
                                fs.Dispose();
                                strRet = "手动暂停";
                                m_bResumeDownFlag = false;
                                SetRetStatus(ETransStatus.ePaused);
                                return strRet;
                            }
                            fs.Write(bufferTemp, 0, bytesRead);
                        }
                    }//end using

                    // On normal completion the checkpoint is removed, which marks the file as
                    // complete.
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    ObrovikFile.DeleteFile(strCheckPointTempFile);
                    m_bResumeDownFlag = false;
                }
                else
                {
                    m_bResumeUpFlag = false;

                    m_iTotalSize_down = iOSSLen;
                    m_iTransedSize_down = 0;

                    // Non-resumable path: the whole object is requested and written from the start
                    // of the file.
                    var objectTemp = client.GetObject(getRequest);
                    var fs = File.Open(localPath, FileMode.OpenOrCreate);
                    using (var stream = objectTemp.Content)
                    {
                        byte[] bufferTemp = new byte[m_iResumePartSize];
                        int bytesRead = 0;
                        while ((bytesRead = stream.Read(bufferTemp, 0, bufferTemp.Length)) > 0)
                        {
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                            {
                                fs.Flush();
                                fs.Close();
                                fs.Dispose();
                                strRet = "手动中断";
                                System.IO.File.Delete(strCheckPointTempFile);
                                SetRetStatus(ETransStatus.ePaused);
                                return strRet;
                            }
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing
                                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
                            {
                                fs.Flush();
                                fs.Close();
                                fs.Dispose();
                                strRet = "手动暂停";
                                SetRetStatus(ETransStatus.ePaused);
                                return strRet;
                            }
                            fs.Write(bufferTemp, 0, bytesRead);
                        }
                    }//end using

                    fs.Flush();
                    fs.Close();
                    fs.Dispose();
                    ObrovikFile.DeleteFile(strCheckPointTempFile);
                    m_bResumeDownFlag = false;
                }
                SetRetStatus(ETransStatus.eSucc);
            }
            catch (OssException ex)
            {
                // A failure leaves the checkpoint in place, so a resumable download continues from
                // what was written on the next call.
                m_bResumeDownFlag = false;
                SetRetStatus(ETransStatus.eFail);
                strRet = ex.Message;
            }
            catch (Exception ex)
            {
                m_bResumeDownFlag = false;
                SetRetStatus(ETransStatus.eFail);
                strRet = ex.Message;
            }
            return strRet;
        }

        /// <summary>
        /// Uploads a file as an appendable object in 100 KiB AppendObject calls. It starts at 0, or
        /// at the remote length when a checkpoint exists and the remote appendable object is
        /// shorter. iLocalLen must be the file's current length, since the loop ends there. Returns
        /// "" on success, "same" when the object already matches, or a message.
        /// </summary>
        public string AppendObjectEx(string bucketName, string remotePath, string localPath, long iLocalLen)
        {
            string strRet = "";
             //获取最近一次 AppendObject 操作的断点记录
            string strCheckPointTempFile = m_CheckPointDir + "oss_" + bucketName + "_up_" + remotePath.Replace("/", "_")+".tmp";
            string md5OSS = "";
            long iOSSLen = 0;
            string ObjectType = "";
            long iNextPos = 0;
            // ObjectType tells whether an existing object can be appended to. Any other existing
            // object is deleted and rewritten from 0.
            bool bOss = GetObjectInfo(bucketName, remotePath, ref md5OSS, ref iOSSLen, ref ObjectType);
            FileStream fileStream = null;
            try
            {
                fileStream = File.Open(localPath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                SetRetStatus(ETransStatus.eFail);
                return ex.Message;
            }

            // For an appendable object, identity is checked by MD5 below 100 MiB, with equal
            // length accepted when there is no MD5, and by length alone at or above 100 MiB.
            if (bOss && ObjectType == "Appendable")
            {
                if (iLocalLen < m_iMd5MaxFileLen)
                {
                    try
                    {
                        string Md5Local = OssUtils.ComputeContentMd5(fileStream, fileStream.Length);
                        if (md5OSS == Md5Local && Md5Local.Length != 0)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                            SetRetStatus(ETransStatus.eSucc);
                            return "same";
                        }
                    }
                    catch (Exception) { }
                    if (md5OSS.Length == 0 && iLocalLen == iOSSLen)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        SetRetStatus(ETransStatus.eSucc);
                        return "same";
                    }
                }
                else
                {
                    if (iOSSLen == iLocalLen)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        SetRetStatus(ETransStatus.eSucc);
                        return "same";
                    }
                }

                // A shorter remote object is continued only when the checkpoint shows an earlier
                // run of this upload. A shorter object without the checkpoint, or an equal or
                // longer one that did not match, is deleted and started over.
                if (iOSSLen < iLocalLen)
                {
                    if (ObrovikFile.IsFileExists(strCheckPointTempFile))
                    {
                        iNextPos = iOSSLen; 
                    }
                    else
                    {
                        DeleteObject(bucketName, remotePath);
                        iNextPos = 0;
                    }
                }
                else
                {
                    DeleteObject(bucketName, remotePath);
                    iNextPos = 0;
                }
            }
            else if (bOss)
            {
                DeleteObject(bucketName, remotePath);
                iNextPos = 0;
            }

            //创建临时记录文件
            ObrovikFile.SetFileData(strCheckPointTempFile, remotePath, false);

            //设置分段大小
            int iCurPosLen = m_iResumePartSize;
            // The checkpoint, written just above with the key as its content, exists from here
            // until success or stop. The first block is shortened when less than 100 KiB is left.
            // Example: iLocalLen 250,000 and iNextPos 0 give blocks of 102,400, 102,400 and 45,200
            // bytes.
            if (iLocalLen - iNextPos < m_iResumePartSize)
            {
                iCurPosLen = (int)(iLocalLen - iNextPos);
            }
            // Feeds the whole-file percentage in the upload callback.
            m_iTotalSize_up = iLocalLen;

            SetCurrFilename(remotePath);

            try
            {
                m_bResumeUpFlag = true;
                while (true)
                {
                    // Checked before every block. Stop deletes the checkpoint, so the next call
                    // deletes the remote object and starts from 0. Pause keeps it, so the next
                    // call continues at the remote length.
                    if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping
                       || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        strRet = "手动中断";
                        System.IO.File.Delete(strCheckPointTempFile);
                        SetRetStatus(ETransStatus.ePaused);
                        SetCurrFilename("");
                        m_bResumeUpFlag = false;
                        return strRet;
                    }
                    if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing
                        || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        strRet = "手动暂停";
                        SetRetStatus(ETransStatus.ePaused);
                        SetCurrFilename("");
                        m_bResumeUpFlag = false;
                        return strRet;
                    }

                    // Each block is read from the file at the current offset into a fresh buffer
                    // and sent at Position iNextPos, which OSS requires to equal the object's
                    // current length.
                    var input = new byte[iCurPosLen];
                    fileStream.Seek(iNextPos, SeekOrigin.Begin);
                    fileStream.Read(input, 0, iCurPosLen);

                    // Create a MemoryStream object.
                    MemoryStream memStream = new MemoryStream(input);

                    AppendObjectRequest appendRequest = new AppendObjectRequest(bucketName, remotePath);

                    appendRequest.ObjectMetadata = new ObjectMetadata();
                    appendRequest.Content = memStream;
                    appendRequest.Position = iNextPos;

                    // Bytes before this block. The callback's percent is (iNextPos + request
                    // bytes) * 100 / iLocalLen, so 204,800 done plus 20,000 of the last block of a
                    // 250,000-byte file gives 89.
                    m_iTransedSize_up = iNextPos;
                    appendRequest.StreamTransferProgress += streamProgressCallback_up;
                    var result = client.AppendObject(appendRequest);

                    // The server's next position, not the block size, advances the offset, so the
                    // loop follows what OSS actually stored.
                    iNextPos = result.NextAppendPosition;

                    if (iNextPos >= iLocalLen)
                    {
                        break;
                    }
                    if (iLocalLen - iNextPos > m_iResumePartSize)
                    {
                        iCurPosLen = m_iResumePartSize;
                    }
                    else
                    {
                        iCurPosLen = (int)(iLocalLen - iNextPos);
                    }
                }

                m_bResumeUpFlag = false;
                fileStream.Close();
                fileStream.Dispose();

                SetCurrFilename("");
                //删除临时文件
                try
                {
                    // Deleting the checkpoint marks the upload complete, and a failure to delete
                    // it is ignored.
                    System.IO.File.Delete(strCheckPointTempFile);
                }
                catch (Exception) { }

                SetRetStatus(ETransStatus.eSucc);
            }
            catch (Exception e)
            {
                // On failure the checkpoint stays, so the next call for the same file can continue
                // at the remote length.
                fileStream.Close();
                fileStream.Dispose();
                SetRetStatus(ETransStatus.eFail);
                strRet = e.Message;
            }

            return strRet;
        }

        //获取本地文件Md5
        public string GetFileMd5(string strFile)
        {
            // Returns the content MD5 as OssUtils computes it, or "" when the file is absent or
            // can't be read.
            if (!ObrovikFile.IsFileExists(strFile))
            {
                return "";
            }
            string strRet = "";

            try
            {
                System.IO.FileStream fileStream = System.IO.File.Open(strFile, System.IO.FileMode.Open);
                strRet = OssUtils.ComputeContentMd5(fileStream, fileStream.Length);
                fileStream.Close();
            }
            catch 
            {
            }
            return strRet;
        }

        /// <summary>
        /// Reads the object's metadata. On any exception, including an absent object, it returns
        /// false with strMd5 "" and iSize 0, and ObjectType keeps the value it had. A null
        /// ContentMd5 becomes "", which callers read as no MD5 on the server.
        /// </summary>
        public bool GetObjectInfo(string bucketName, string remotePath, ref string strMd5, ref long iSize, ref string ObjectType)
        {
            strMd5 = "";
            iSize = 0;
            bool bFound = false;
            try
            {
                var metadata = client.GetObjectMetadata(bucketName, remotePath);
                strMd5 = metadata.ContentMd5;
                if (strMd5 == null)
                {
                    strMd5 = "";
                }
                iSize = metadata.ContentLength;
                ObjectType = metadata.ObjectType;

                bFound = true;
            }
            catch (OssException) { }
            catch (Exception) { }

            return bFound;
        }


        /// <summary>
        /// Fills dirObjects with sub-prefixes and fileObjects with objects under remotePath, with
        /// keys made relative to remotePath. With a delimiter such as "/", sub-folders land in
        /// dirObjects with Size 0 and only direct files are listed. strSize sums file sizes only.
        /// Both lists are cleared first, so after a failure they hold the pages read so far.
        /// </summary>
        public string ListObjectsProc(string bucketName, string remotePath, string delimiter, ref List<_ObjectInfo> dirObjects, ref List<_ObjectInfo> fileObjects, ref string strSize)
        {
            string strRet = "";
            string strTemp;
            long iSize = 0;
            try
            {
                ObjectListing result = null;
                string nextMarker = string.Empty;
                dirObjects.Clear();
                fileObjects.Clear();

                do
                {
                    var listObjectsRequest = new ListObjectsRequest(bucketName)
                    {
                        Marker = nextMarker,
                        MaxKeys = 1000,
                        Delimiter = delimiter,
                        Prefix = remotePath
                    };
                    result = client.ListObjects(listObjectsRequest);

                    foreach (var temp in result.CommonPrefixes)
                    {
                        _ObjectInfo objectTempInfo = new _ObjectInfo();
                        // Example: remotePath docs/ and prefix docs/img/ give img/.
                        strTemp = ObrovikApi.GetRightSubstring(temp, temp.Length - remotePath.Length);
                        objectTempInfo.Key = strTemp;
                        objectTempInfo.Size = 0;
                        dirObjects.Add(objectTempInfo);  
                    }

                    foreach (var summary in result.ObjectSummaries)
                    {
                        _ObjectInfo objectTempInfo = new _ObjectInfo();
                        strTemp = ObrovikApi.GetRightSubstring(summary.Key, summary.Key.Length - remotePath.Length);
                        // Skips the prefix's own folder marker.
                        if (strTemp.Length == 0)
                        {
                            continue;
                        }

                        objectTempInfo.Key = strTemp;
                        objectTempInfo.Size = summary.Size;
                        objectTempInfo.LastModified = summary.LastModified;
                        objectTempInfo.BucketName = summary.BucketName;
                        objectTempInfo.ETag = summary.ETag;
                        fileObjects.Add(objectTempInfo);

                        iSize += summary.Size;
                    }
                    nextMarker = result.NextMarker;
                } while (result.IsTruncated);

                strRet = "";

                strSize = ObrovikApi.ConvertBytesToStr(iSize);
            }
            catch (OssException ex)
            {
                strRet = ex.Message;
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
            }

            return strRet;
        }

        //获取存储空间列表
        public string ListAllBuckets(ref List<_BucketInfo> buckets)
        {
            // Clears buckets, then copies the name, location and creation date of each bucket the
            // credentials can list. Returns "" or the exception message.
            string strRet = "";
            buckets.Clear();

            try
            {
                //执行命令到lisbuckets
                var listResult = client.ListBuckets();

                foreach (var bucket in listResult)
                {
                    _BucketInfo bucketInfo = new _BucketInfo();
                    bucketInfo.Name = bucket.Name;
                    bucketInfo.Location = bucket.Location;
                    bucketInfo.CreationDate = bucket.CreationDate;

                    buckets.Add(bucketInfo);
                }
            }
            catch (OssException ex)
            {
                strRet = ex.Message;
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
            }

            return strRet;
        }

        //判断文件是否存在
        public bool IsObjectExist(string bucketName, string remotePath)
        {
            // Any exception, including a network error, is reported as false.
            try
            {
                return client.DoesObjectExist(bucketName, remotePath);
            }
            catch (OssException) { return false; }
            catch (Exception) { return false; }
        }

        //删除文件
        public bool DeleteObject(string bucketName, string remotePath)
        {
            // True only when the delete call returned without an exception.
            try
            {
                client.DeleteObject(bucketName, remotePath);
                return true;
            }
            catch (OssException) { return false; }
            catch (Exception) { return false; }
        }

        //删除文件或目录
        //文件分块删除
        public long DeleteObjectsProc(string bucketName, string remotePath)
        {
            // Deletes one object, or everything under a folder prefix, and returns how many keys
            // were sent for deletion.
            long iTransed = 0;

            //处理文件
            int iLastSign = remotePath.LastIndexOf('/');
            // A path without a trailing "/" is first deleted as a single object when it exists,
            // which returns 1. Otherwise it is a folder, and its prefix takes the trailing "/".
            if (iLastSign != remotePath.Length - 1 && IsObjectExist(bucketName, remotePath) && DeleteObject(bucketName, remotePath))
            {
                iTransed = 1;
                return iTransed;
            }
            if (iLastSign != remotePath.Length - 1)
            {
                // Example: photos becomes photos/, so a sibling such as photos2/x is not matched.
                remotePath = remotePath + "/";
            }

            //处理文件夹
            try
            {
                List<string> keys = new List<string>();
                ObjectListing result = null;
                string nextMarker = string.Empty;
                do
                {
                    // keys holds one page at a time, at most 1000 entries, which is the batch
                    // limit of a DeleteObjects request.
                    keys.Clear();
                    var listObjectsRequest = new ListObjectsRequest(bucketName)
                    {
                        Marker = nextMarker,
                        MaxKeys = 1000,
                        Prefix = remotePath
                    };
                    result = client.ListObjects(listObjectsRequest);

                    foreach (var temp in result.CommonPrefixes)
                    {
                        keys.Add(temp);
                    }

                    foreach (var summary in result.ObjectSummaries)
                    {
                        keys.Add(summary.Key);
                    }

                    // Running total returned to the caller, also from the catch blocks.
                    iTransed = iTransed + keys.Count;
                    // The false argument turns quiet mode off for this request.
                    // An empty page sends no request, which OSS would refuse.
                    if (keys.Count > 0)
                    {
                        var deleteObjectsRequest = new DeleteObjectsRequest(bucketName, keys, false);
                        client.DeleteObjects(deleteObjectsRequest);
                    }

                    nextMarker = result.NextMarker;
                } while (result.IsTruncated);

                SetRetStatus(ETransStatus.eSucc);

                return iTransed;
            }
            catch (OssException) 
            { 
                SetRetStatus(ETransStatus.eFail);
                return iTransed; 
            }
            catch (Exception) 
            { 
                SetRetStatus(ETransStatus.eFail);
                return iTransed; 
            }
        }

        //创建目录
        public bool CreateFolder(string bucketName, string remotePath)
        {
            // A folder is an empty object whose key ends in "/". Example: /photos becomes /photos/
            // and then photos/, since OSS keys can't begin with "/".
            if (ObrovikApi.GetRightSubstring(remotePath, 1) != "/")
            {
                remotePath = remotePath + "/";
            }
            //根目录特殊处理
            if (ObrovikApi.GetLeftSubstring(remotePath, 1) == "/")
            {
                remotePath = ObrovikApi.GetRightSubstring(remotePath, remotePath.Length - 1);
            }

            try
            {
                using (var stream = new MemoryStream())
                {
                    client.PutObject(bucketName, remotePath, stream);
                    return true;
                }
            }
            catch (OssException) { return false; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Lists the whole bucket without a prefix or delimiter, totals size and count, and passes
        /// each key with its size to SizeCache. The cache is written to its file only after the
        /// last page, so a failure skips the write.
        /// </summary>
        public string GetSizeListEx(string bucketName, ref string strSize, ref long iSize, ref long iCount)
        {
            string strRet = "";

            iCount = 0;
            iSize = 0;

            SizeCache sizeCache = new SizeCache("oss", bucketName);
            try
            {
                ObjectListing result = null;
                string nextMarker = string.Empty;
                do
                {
                    var listObjectsRequest = new ListObjectsRequest(bucketName)
                    {
                        Marker = nextMarker,
                        MaxKeys = 1000
                    };
                    result = client.ListObjects(listObjectsRequest);

                    foreach (var summary in result.ObjectSummaries)
                    {
                        //加入路径
                        if (summary.Key.Length == 0)
                        {
                            continue;
                        }
                        // Each object adds its size and a count of one under its key.
                        sizeCache.AddToSizeInfo(summary.Key, summary.Size, 1);

                        iSize = iSize + summary.Size;
                        iCount = iCount + 1;
                    }
                    nextMarker = result.NextMarker;
                } while (result.IsTruncated);

                strRet = "";

                strSize = ObrovikApi.ConvertBytesToStr(iSize);

                sizeCache.WriteBufToFile();
            }
            catch (OssException ex)
            {
                strRet = ex.Message;
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
            }

            return strRet;
        }

        /// <summary>
        /// Only OssException becomes a formatted message with error code, request id and host id;
        /// other exceptions reach the caller.
        /// </summary>
        public string CreateBucket(string bucketName)
        {
            string strRet = "";
            try
            {
                client.CreateBucket(bucketName);
            }
            catch (OssException ex)
            {
                strRet = string.Format("创建Bucket失败: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                    ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
            }
            return strRet;
        }

        /// <summary>
        /// Deletes the bucket as it is. OSS refuses a bucket that still holds objects, and that
        /// refusal comes back as the formatted message.
        /// </summary>
        public string DeleteEmptyBucket(string bucketName)
        {
            string strRet = "";
            try
            {
                client.DeleteBucket(bucketName);
            }
            catch (OssException ex)
            {
                strRet = string.Format("删除Bucket失败: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                    ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
            }
            return strRet;
        }

        /// <summary>
        /// Empties the bucket in order: objects first, then unfinished multipart uploads, then the
        /// bucket itself, which OSS deletes only when nothing is left. A failure at any step stops
        /// the rest, and only OssException becomes a message.
        /// </summary>
        public string DeleteBucketEx(string bucketName)
        {
            if (string.IsNullOrEmpty(bucketName))
            {
                return "参数错误";
            }

            string strRet = "";

            try
            {
                //删除Bucket中的所有文件
                DeleteObjectsOfBucket(bucketName);

                //删除Bucket中的所有未完成的分片上传
                AbortMultipartUploadOfBucket(bucketName);

                //删除Bucket
                client.DeleteBucket(bucketName);
            }
            catch (OssException ex)
            {
                strRet = string.Format("删除Bucket失败: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                    ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
            }

            return strRet;
        }

        public void AbortMultipartUploadOfBucket(string bucketName)
        {
            // Aborts every unfinished multipart upload, listing 100 per page. Both the key marker
            // and the upload-id marker carry the position, because one key can have several
            // uploads. Exceptions are not caught here.
            Dictionary<string, string> uploadList = new Dictionary<string, string>();

            MultipartUploadListing result = null;
            string nextKeyMarker = string.Empty;
            string nextUploadIdMarker = string.Empty;
            do
            {
                var listMultipartUploadsRequest = new ListMultipartUploadsRequest(bucketName)
                {
                    KeyMarker = nextKeyMarker,
                    UploadIdMarker = nextUploadIdMarker,
                    MaxUploads = 100
                };
                result = client.ListMultipartUploads(listMultipartUploadsRequest);


                foreach (var upload in result.MultipartUploads)
                {
                    // Keyed by upload id, so two uploads to the same key are both kept. The
                    // dictionary is cleared after each page's aborts.
                    uploadList[upload.UploadId] = upload.Key;
                }

                nextKeyMarker = result.NextKeyMarker;
                nextUploadIdMarker = result.NextUploadIdMarker;

                foreach (var uploadId in uploadList.Keys)
                {
                    client.AbortMultipartUpload(new AbortMultipartUploadRequest(bucketName, uploadList[uploadId], uploadId));
                }

                uploadList.Clear();

            } while (result.IsTruncated);
        }

        public void DeleteObjectsOfBucket(string bucketName)
        {
            // Deletes all objects in pages of 100 keys, with one DeleteObjects call per non-empty
            // page, until the listing is no longer truncated.
            List<string> keys = new List<string>();
            ObjectListing result = null;
            string nextMarker = string.Empty;
            do
            {
                var listObjectsRequest = new ListObjectsRequest(bucketName)
                {
                    Marker = nextMarker,
                    MaxKeys = 100
                };
                result = client.ListObjects(listObjectsRequest);

                foreach (var summary in result.ObjectSummaries)
                {
                    keys.Add(summary.Key);
                }

                nextMarker = result.NextMarker;
                // An empty page sends no delete request.
                if (keys.Count != 0)
                {
                    //删除文件                   
                    client.DeleteObjects(new DeleteObjectsRequest(bucketName, keys));
                    keys.Clear();
                }
            } while (result.IsTruncated);
        }

        /// <summary>
        /// Returns the ACL enum name in lower case, for example private for Private. Returns ""
        /// when the bucket name is empty or the request fails.
        /// </summary>
        public string GetBucketAcl(string bucketName)
        {
            if(string.IsNullOrEmpty(bucketName))
            {
                return "";
            }
            try
            {
                var result = client.GetBucketAcl(bucketName);
                string strRet = result.ACL.ToString();
                strRet = strRet.ToLower();

                return strRet;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// After trimming and lower-casing, maps public-read and public-read-write to the matching
        /// canned ACL; any other text sets Private. Returns "" on success or an error message. An
        /// empty bucket name returns "" without a request.
        /// </summary>
        public string SetBucketAcl(string bucketName, string strType)
        {
            if (string.IsNullOrEmpty(bucketName))
            {
                return "";
            }

            var cannedAccessControlList = CannedAccessControlList.Private;
            strType = strType.ToLower();
            strType = strType.Trim();
            if (strType == "public-read")
            {
                cannedAccessControlList = CannedAccessControlList.PublicRead;
            }
            else if (strType == "public-read-write")
            {
                cannedAccessControlList = CannedAccessControlList.PublicReadWrite;
            }

            try
            {
                client.SetBucketAcl(bucketName, cannedAccessControlList);

                return "";
            }
            catch (Exception ex)
            {
                return "发生错误：" + ex.Message;
            }
        }

        /// <summary>
        /// Writes one line, time, tab, data, tab and newline, to log\oss.log under the working
        /// directory, creating the folder if needed and passing bAppend to SetFileData. Success
        /// means SetFileData returned an empty string.
        /// </summary>
        public bool WriteSystemLog(string strData, bool bAppend = true)
        {
            bool bRet = false;
            string strLogFile = ObrovikApi.GetCurrWorkingDir() + @"log\oss.log";
            if (!ObrovikFile.IsFileExists(strLogFile))
            {
                string strDir = ObrovikFile.GetFileDirPath(strLogFile);
                if (!ObrovikFile.IsDirExists(strDir))
                {
                    ObrovikFile.CreateDirTree(strDir);
                }
            }
            string strLog = ObrovikApi.GetCurrDateTime() + "\t" + strData + "\t\n";
            if (ObrovikFile.SetFileData(strLogFile, strLog, bAppend).Length == 0)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Same as WriteSystemLog, but the file name carries the date from GetCurrDate, which gives
        /// one file per day.
        /// </summary>
        public bool WriteLog(string strData, bool bAppend = true)
        {
            bool bRet = false;
            string strLogFile = ObrovikApi.GetCurrWorkingDir() + @"log\oss_" + ObrovikApi.GetCurrDate() + ".log";
            if (!ObrovikFile.IsFileExists(strLogFile))
            {
                string strDir = ObrovikFile.GetFileDirPath(strLogFile);
                if (!ObrovikFile.IsDirExists(strDir))
                {
                    ObrovikFile.CreateDirTree(strDir);
                }
            }
            string strLog = ObrovikApi.GetCurrDateTime() + "\t" + strData + "\t\n";
            if (ObrovikFile.SetFileData(strLogFile, strLog, bAppend).Length == 0)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Completion callback for an asynchronous put. It ends the request and prints the state
        /// string or the error, and the finally block sets _event so a waiter is released even on
        /// failure.
        /// </summary>
        private void PutObjectCallback(IAsyncResult ar)
        {
            try
            {
                client.EndPutObject(ar);
                Console.WriteLine(ar.AsyncState as string);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                _event.Set();
            }
        }

        public void SetCurrFilename(string fileName)
        {
            m_strCurrFilename = fileName;
        }

        /// <summary>
        /// Returns the shared m_Progress once a callback has marked it used, otherwise a new empty
        /// ProgressArgs. The shared instance keeps changing as the callbacks run.
        /// </summary>
        public ProgressArgs GetProgressArgs()
        {
            if (m_Progress.used)
            {
                return m_Progress;
            }
            return new ProgressArgs();
        }

        /// <summary>
        /// Runs its body only while a SendEvent handler is set; without one, no progress or speed
        /// is recorded.
        /// </summary>
        private void streamProgressCallback_up(object sender, StreamTransferProgressArgs args)
        {
            if (this.SendEvent != null)
            {
                ProgressArgs _arg = new ProgressArgs();
                _arg.used = true;
                // During AppendObjectEx the percent covers the whole file; otherwise the request's
                // own percent is used. The nonzero check on m_iTotalSize_up guards the division.
                if(m_bResumeUpFlag && m_iTotalSize_up != 0)
                {
                    _arg.PercentDone = (int)((m_iTransedSize_up + args.TransferredBytes) * 100 / m_iTotalSize_up);
                }
                else
                {
                    _arg.PercentDone = args.PercentDone;
                }
                _arg.TotalBytes = args.TotalBytes;
                _arg.TransferredBytes = args.TransferredBytes;
                _arg.IncrementTransferred = args.IncrementTransferred;
                _arg.fileName = m_strCurrFilename;
                
                // The first callback starts the speed window.
                if (0 == this.m_TransferredSeconds_up)
                {
                    this.m_TransferredSeconds_up = ObrovikApi.GetCurrSeconds();
                    this.m_TransferredBytes_up = 0;
                }

                long currentSeconds = ObrovikApi.GetCurrSeconds();
                m_TransferredBytes_up += args.IncrementTransferred;
                // Speed is recomputed once at least one whole second has passed, as bytes since
                // the last update / seconds / 1024. Example: 204,800 bytes over 2 seconds give 100
                // KiB/s. Within the same second the previous value is reported.
                long elapsedSeconds = currentSeconds - m_TransferredSeconds_up;
                if (elapsedSeconds > 0)
                {
                    m_iSpeed_up = m_TransferredBytes_up / elapsedSeconds / 1024;
                    m_TransferredBytes_up = 0;
                    m_TransferredSeconds_up = currentSeconds;
                }
                _arg.SpeedKB_up = m_iSpeed_up;


                // Copies the new values into the shared m_Progress rather than replacing it, so
                // references handed out by GetProgressArgs see them.
                m_Progress.bIsUp = _arg.bIsUp;
                m_Progress.bucketName = _arg.bucketName;
                m_Progress.fileName = _arg.fileName;
                m_Progress.PercentDone = _arg.PercentDone;
                m_Progress.SpeedKB_down = _arg.SpeedKB_down;
                m_Progress.SpeedKB_up = _arg.SpeedKB_up;
                m_Progress.TotalBytes = _arg.TotalBytes;
                m_Progress.TransferredBytes = _arg.TransferredBytes;
                m_Progress.used = _arg.used;
            }
        }

        /// <summary>
        /// Follows the same steps as the upload callback, but writes directly into m_Progress under
        /// m_LockTransBuffer.
        /// </summary>
        private void streamProgressCallback_down(object sender, StreamTransferProgressArgs args)
        {
            if (this.SendEvent != null)
            {
                lock (m_LockTransBuffer)
                {
                    m_Progress.used = true;

                        // When resuming, the percent counts the bytes on disk before the request:
                        // 3,000,000 there plus 1,500,000 received of 6,000,000 gives 75.
                        if (m_bResumeDownFlag && m_iTotalSize_down != 0)
                        {
                            m_Progress.PercentDone = (int)((m_iTransedSize_down + args.TransferredBytes) * 100 / m_iTotalSize_down);
                        }
                        else
                        {
                            m_Progress.PercentDone = args.PercentDone;
                        }
                    

                    m_Progress.TotalBytes = args.TotalBytes;
                    m_Progress.TransferredBytes = args.TransferredBytes;
                    m_Progress.IncrementTransferred = args.IncrementTransferred;

                    if (0 == this.m_TransferredSeconds_down)
                    {
                        this.m_TransferredSeconds_down = ObrovikApi.GetCurrSeconds();
                        this.m_TransferredBytes_down = 0;
                    }

                    m_Progress.fileName = m_strCurrFilename;
                    long currentSeconds = ObrovikApi.GetCurrSeconds();

                    m_TransferredBytes_down += args.IncrementTransferred;
                    long elapsedSeconds = currentSeconds - m_TransferredSeconds_down;
                    // Uses the same one-second speed window as uploads and reports KiB per second.
                    if (elapsedSeconds > 0)
                    {
                        m_iSpeed_down = m_TransferredBytes_down / elapsedSeconds / 1024;
                        m_TransferredBytes_down = 0;

                        m_TransferredSeconds_down = currentSeconds;
                    }
                    m_Progress.SpeedKB_down = m_iSpeed_down;
                }
             }
        }


    }
}

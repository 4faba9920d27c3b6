/*
 * One queued transfer task: bucket, local and remote paths, type, status and the ISDK used for it.
 * Its line field holds the serialized queue-file form that ObrovikFileCache builds and parses.
 */
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Common
{
    /// <summary>
    /// 传输队列中的一个任务，line为其在队列文件中的一行
    /// </summary>
    public class CTransInfo
    {
        public string bucketName = "";
        public string localPath = "";
        public string remotePath = "";
        public string usetime = "";
        public string note = "";
        public string line = "";
        public ETransType transType = ETransType.Null;
        public ETransStatus status = ETransStatus.eNull;
        public ISDK sdk = null;
        public long iFileSize = 0;
    }
}

/*
 * A plain record of one transfer log entry. String fields hold the bucket, direction, paths,
 * elapsed time, result and note, and iSize holds a byte count.
 */
namespace OBROVIK.Common
{
    /// <summary>
    /// 一条传输日志记录，由ObrovikLog.WriteLog写入日志文件
    /// </summary>
    public class CLogInfo
    {
        public string bucketName = "";
        public string diskType = "";
        public string upOrdown = "";
        public string srcPath = "";
        public string dstPath = "";
        public string usedTime = "";
        public string succOrfail = "";
        public string note = "";
        public long iSize = 0;
    }
}

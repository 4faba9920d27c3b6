/*
 * Defines the progress payload handed to transfer listeners and two process-wide counters kept in
 * static fields, so every caller reading or writing them shares one value.
 */
using System;

namespace OBROVIK.Yun.Interfaces
{
    public class ProgressArgs : EventArgs
    {
        public long IncrementTransferred { get; set; }   //本次传输大小
        public int PercentDone { get; set; }   //传输进度   百分比
        public long TotalBytes { get; set; }  //总大小
        public long TransferredBytes { get; set; }  //已传输大小
        public long SpeedKB_up { get; set; }
        public long SpeedKB_down { get; set; }
        
        public string fileName { get; set; }    //文件名
        public bool bIsUp { get; set; }     //true:上传；false:下载
        public string bucketName { get; set; }  //string.Empty:文件列表信息；localPath:传输GUID
        public bool used { get; set; }  //used == false 则为graph实线上 另外一次循环； 如果为true 则为虚线 一次循环

        public ProgressArgs()
        {
            used = false;
        }
    }

    public static class ProgressProc
    {
        /// <summary>
        /// Starts at 3; as a public static field with no locking, any code in the process can
        /// change it.
        /// </summary>
        public static int iMaxTransThreadCont = 3;
        public static int iTransListCount = 0;
    }

}

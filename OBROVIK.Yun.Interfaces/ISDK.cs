/*
 * Holds a base class with a best-effort file logger and a progress callback slot, plus static
 * per-service credential and path settings shared across the process, and a per-instance
 * credential holder.
 */
using System;

namespace OBROVIK.Yun.Interfaces
{
    public abstract class SDKBase
    {
        public void Log(string strData)
        {
            // Any exception from building the path or writing the file is swallowed, so logging
            // never throws to the caller and failures pass silently.
            try
            {
                // The log sits in the application base directory, joined with a literal backslash
                // separator.
                string strFile = AppDomain.CurrentDomain.BaseDirectory + "\\log.txt";
                // No newline is added, so callers must supply their own line breaks; ASCII
                // encoding writes characters outside 7-bit ASCII as question marks.
                System.IO.File.AppendAllText(strFile, strData, System.Text.Encoding.ASCII);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Null until a caller assigns it, so invokers need a null check.
        /// </summary>
        public Action<ProgressArgs> SendEvent { get; set; }

    }

    public static class COssCfg
    {
        /// <summary>
        /// Has no initializer, so it starts as null while the other strings start empty.
        /// </summary>
        public static string LabelName;
        public static string AccessKeyId = "";
        public static string AccessKeySecret = "";
        public static string Endpoint = "";
        public static string CallbackServer = "";
        public static string CurrBucket = "";
        public static string CurrPath = "";
        public static string CheckPointDir = "";
        /// <summary>
        /// 1 * 1024 * 1024 = 1,048,576 bytes, that is 1 MiB.
        /// </summary>
        public static long ResumableFileSize = 1 * 1024 * 1024;
    }

    public static class CCosCfg
    {
        public static string LabelName;
        public static string AccessKeyId = "";
        public static string AccessKeySecret = "";
        public static string Endpoint = "";
        public static string CurrBucket = "";
        public static string CurrPath = "";
        public static string CheckPointDir = "";
        public static long ResumableFileSize = 1 * 1024 * 1024;
    }

    public static class CBosCfg
    {
        public static string LabelName;
        public static string AccessKeyId = "";
        public static string AccessKeySecret = "";
        public static string Endpoint = "";
        public static string CurrBucket = "";
        public static string CurrPath = "";
        public static string CheckPointDir = "";
        public static long ResumableFileSize = 1 * 1024 * 1024;
    }

    public class CYunAuthCfg
    {
        /// <summary>
        /// YunType and LabelName start as null; the three fields with initializers start empty.
        /// </summary>
        public string YunType, LabelName, AccessKeyId = "", AccessKeySecret = "", Endpoint = "";
    }

    public static class ConfigData
    {
        /// <summary>
        /// Does no work and returns true on every call.
        /// </summary>
        public static bool Init()
        {
            return true;
        }
    }
    
}

/*
 * Static helpers for opening URLs, reading clipboard file lists, making random strings from a
 * cryptographic generator, trimming paths and strings, and formatting dates, durations, byte
 * sizes, speeds and digit groups. They also hash with MD5, cut text between two markers and fetch
 * a page over HTTP. The class holds no state, so the methods can be called in any order.
 * GetHttpData takes its cache-busting value from the digits-only GetRandString, GetHtmlData builds
 * on the left and right substring helpers, and the KB and number formatters share the recursive
 * separator helper.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.Security.Cryptography;

namespace OBROVIK.Common
{
    /// <summary>
    /// 该类封装了一些常用操作
    /// </summary>
    public class ObrovikApi
    {
        /// <summary>
        /// 模拟单击一个Url的情况
        /// </summary>
        /// <param name="strUrl">Url地址,要求必须是Http协议开头</param>
        public static void ApiOpenUrl(string strUrl)
        {
            // strUrl must not be null, since its Length is read first; an empty string is ignored
            // and any other value is handed to Process.Start unchanged.
            if (strUrl.Length == 0)
            {
                return;
            }
            Process.Start(strUrl);
        }

        /// <summary>
        /// 取剪贴板中复制的文件和目录
        /// </summary>
        /// <returns>文件列表；没有文件或读取失败时为空</returns>
        public static System.Collections.Specialized.StringCollection GetClipboardFiles()
        {
            try
            {
                // Mono gives null where .NET gives an empty list.
                return Clipboard.GetFileDropList() ?? new System.Collections.Specialized.StringCollection();
            }
            catch (Exception)
            {
                // Mono throws on some other programs' clipboard text; that counts as no files.
                return new System.Collections.Specialized.StringCollection();
            }
        }

        /// <summary>
        /// 产生随机字符串
        /// </summary>
        /// <param name="iNum">随机字符串的长度</param>
        /// <returns>产生的随机字符串</returns>
        public static string GetRandString(int iNum = 6, bool bExt = false)
        {
            // Zero falls back to the default length of 6; a negative length makes the loop run no
            // times and gives an empty string.
            if (iNum == 0)
            {
                iNum = 6;
            }
            //这个是所有可能用到的字符的集合
            string strBase = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (bExt == true)
            {
                // Adds 32 punctuation marks to the 62 letters and digits, so the alphabet grows to
                // 94 symbols.
                strBase = strBase + @"!" + "\"" + @"#$%&'()*+,-./:;<=>?@[\]^_`{|}~";
            }
            StringBuilder sbRet = new StringBuilder();
            byte[] rndBytes = new byte[4];
            using (RandomNumberGenerator ra = RandomNumberGenerator.Create())
            {
                //循环Num次
                for (int i = 0; i < iNum; i++)
                {
                    //每次产生一个在字符集中的任意一个字符 
                    ra.GetBytes(rndBytes);
                    // Each character uses four fresh random bytes read as an unsigned integer and
                    // reduced modulo the alphabet size; for example, the value 125 with 62 symbols
                    // gives index 1, the character '1'.
                    int iIndex = (int)(BitConverter.ToUInt32(rndBytes, 0) % (uint)strBase.Length);
                    sbRet.Append(strBase.Substring(iIndex, 1));
                }
            }
            return sbRet.ToString();
        }

        /// <summary>
        /// 产生随机字符串
        /// </summary>
        /// <param name="iNum">随机字符串的长度</param>
        /// <returns>产生的随机字符串</returns>
        public static string GetRandString(int iNum = 6)
        {
            // A call with one argument, such as GetRandString(6), binds to this digits-only
            // overload rather than the one above, because C# prefers the candidate that needs no
            // default argument filled in.
            if (iNum == 0)
            {
                iNum = 6;
            }
            //这个是所有可能用到的字符的集合
            string strBase = "0123456789";
            StringBuilder sbRet = new StringBuilder();
            byte[] rndBytes = new byte[4];
            using (RandomNumberGenerator ra = RandomNumberGenerator.Create())
            {
                //循环Num次
                for (int i = 0; i < iNum; i++)
                {
                    //每次产生一个在字符集中的任意一个字符 
                    ra.GetBytes(rndBytes);
                    // Same reduction over 10 digits: a random value of 125 gives index 5, the
                    // character '5'.
                    int iIndex = (int)(BitConverter.ToUInt32(rndBytes, 0) % (uint)strBase.Length);
                    sbRet.Append(strBase.Substring(iIndex, 1));
                }
            }
            return sbRet.ToString();
        }

        /// <summary>
        /// 取出一个目录路径的父目录
        /// </summary>
        /// <param name="strCheck">以/+(文件名称 )*+结尾</param>
        /// <returns>父目录路径</returns>
        public static string GetParentPath(string strCheck,char chSplit = '/')
        {
            // A path with no separator at all has no parent and yields an empty string.
            if (strCheck.IndexOf(chSplit) == -1)
            {
                return "";
            }
            string strRet;
            //替换掉多个重复的\\
            string strR = chSplit.ToString() + chSplit.ToString();
            // Each non-overlapping doubled separator becomes a single one before the trailing ones
            // are stripped.
            strCheck = strCheck.Replace(strR, chSplit.ToString());
            //替换掉最右边的\
            while (strCheck.Length > 0)
            {
                // Trailing separators are dropped so that a directory given with a final slash
                // still yields its own parent.
                if (strCheck[strCheck.Length - 1] != chSplit)
                {
                    break;
                }
                strCheck = strCheck.Substring(0, strCheck.Length - 1);
            }

            int ipos = strCheck.LastIndexOf(chSplit);
            if (ipos != -1)
            {
                // The parent keeps its trailing separator: "a//b/c/" becomes "a/b/c", the last '/'
                // is at index 3, and the result is "a/b/"; "abc/" trims to "abc" and gives "".
                strRet = strCheck.Substring(0, ipos + 1);
            }
            else
            {
                strRet = "";
            }
            return strRet;
        }

        /// <summary>
        /// 取出字符串右边的部分
        /// </summary>
        /// <param name="strBase"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
        public static string GetRightSubstring(string strBase,int iCount)
        {
            // A negative count or one longer than the string returns the whole string; ("abcdef",
            // 2) gives "ef".
            if (iCount < 0)
            {
                return strBase;
            }
            if (iCount > strBase.Length)
            {
                return strBase;
            }
            string strRet = strBase.Substring(strBase.Length - iCount, iCount);
            return strRet;
        }


        /// <summary>
        /// 取出字符串左边的部分
        /// </summary>
        /// <param name="strBase"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
        public static string GetLeftSubstring(string strBase, int iCount)
        {
            // Same bounds rule as the right-hand version; ("abcdef", 2) gives "ab".
            if (iCount < 0)
            {
                return strBase;
            }
            if (iCount > strBase.Length)
            {
                return strBase;
            }
            string strRet = strBase.Substring(0, iCount);
            return strRet;
        }

        /// <summary>
        /// 取得当前的日期
        /// </summary>
        /// <returns></returns>
        public static string GetCurrDate()
        {
            string strRet = System.DateTime.Now.ToString("yyyy-MM-dd");
            return strRet;
        }

        /// <summary>
        /// 获取当前的日期时间
        /// </summary>
        /// <returns></returns>
        public static string GetCurrDateTime()
        {
            string strRet = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return strRet;
        }

        /// <summary>
        /// 获取当前已经过的秒数
        /// </summary>
        /// <returns></returns>
        public static long GetCurrSeconds()
        {
            DateTime dt = System.DateTime.Now;
            // Seconds since local midnight, with no date part: 01:02:03 gives 3723.
            long iRet = dt.Hour * 3600 + dt.Minute * 60 + dt.Second;
            return iRet;
        }

        /// <summary>
        /// 获取当前一个应用程序的名字和工作路径
        /// </summary>
        /// <returns></returns>
        public static string GetCurrWorkingDir()
        {
            // Trailing backslashes are trimmed before one is appended, so exactly one is left and
            // the leading "\\" of a network share path stays.
            string strRet = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + @"\";
            return strRet;
        }

        /// <summary>
        /// 用于获取两个时间段之间的间隔
        /// </summary>
        /// <param name="dt0"></param>
        /// <param name="dt1"></param>
        /// <returns></returns>
        public static string GetTimeSpanFormat(DateTime dt0,DateTime dt1)
        {
            // dt1 is expected to be the later time; otherwise every component is negative and
            // printed with a minus sign.
            TimeSpan ts = dt1 - dt0;
            string strRet = "";
            // Non-zero parts are joined with day, hour, minute and second suffixes: 90061 seconds
            // gives all four parts at 1, while 3605 seconds gives only hours and seconds.
            if (ts.Days != 0)
            {
                strRet = strRet + ts.Days.ToString() + "天";
            }
            if (ts.Hours != 0)
            {
                strRet = strRet + ts.Hours.ToString() + "小时";
            }
            if (ts.Minutes != 0)
            {
                strRet = strRet + ts.Minutes.ToString() + "分";
            }
            if (ts.Seconds != 0)
            {
                strRet = strRet + ts.Seconds.ToString() + "秒";
            }
            // Spans with no whole second (milliseconds are ignored) report one second rather than
            // an empty string.
            if (strRet.Length == 0)
            {
                strRet = "1秒";
            }
            return strRet;
        }

        /// <summary>
        /// 判断是否是64位操作系统
        /// </summary>
        /// <returns></returns>
        public static bool IsWOW64()
        {
            //64位系统，不论装在哪个盘
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// 将文件的长度显示在界面上
        /// </summary>
        /// <param name="iSize"></param>
        /// <returns></returns>
        public static string ConvertBytesToStr(long iSize)
        {
            string strRet = "";
            // The thresholds 1024, 1024² and 1024³ choose the unit, and larger units are shown
            // through a float to two decimals; 1536 gives "1.50KB".
            if (iSize < 1024)
            {
                //字节
                strRet = Convert.ToString(iSize) + "B";
            }
            else if (iSize < 1048576)
            {
                //KB
                float fSize = iSize / 1024.0F;
                strRet = fSize.ToString("F2") + "KB";
            }
            else if (iSize < 1048576 * 1024L)
            {
                //MB
                float fSize = iSize / 1048576.0F;
                strRet = fSize.ToString("F2") + "MB";
            }
            else
            {
                //GB
                float fSize = iSize / (1024 * 1048576.0F);
                strRet = fSize.ToString("F2") + "GB";
            }
            return strRet;
        }

        public static string ConvertBytesToKbEx(long iSize)
        {
            string strRet = "";

            // Any size under 1024, including zero and negatives, shows as 1 KB; larger sizes are
            // floor-divided, so 5,000,000 bytes gives 4882.
            if (iSize < 1024)
            {
                strRet = "1";
            }
            else
            {
                long iKb = iSize / 1024;
                strRet = iKb.ToString();
            }
            if (strRet.Length <= 3)
            {
                return strRet + " KB";
            }
            else
            {
                // The last three digits are split off and the rest is grouped by the helper:
                // "4882" becomes "4" + ",882", giving "4,882 KB".
                return AddThousandsSeparators(
                    strRet.Substring(0, strRet.Length - 3))
                    + ',' + strRet.Substring(strRet.Length - 3) + " KB";
            }
        }

        private static string AddThousandsSeparators(string strSrc)
        {
            // Each call peels three digits off the right until at most three remain; "1234" gives
            // "1,234". The input is expected to hold digits only.
            if (strSrc.Length <= 3)
            {
                return strSrc;
            }
            return AddThousandsSeparators(
                    strSrc.Substring(0, strSrc.Length - 3))
                    + ',' + strSrc.Substring(strSrc.Length - 3);

        }

        public static string FormatNum(long iSize)
        {
            try
            {
                // Zero and negative values both give "0".
                if (iSize <= 0)
                {
                    return "0";
                }
                if (iSize < 1000)
                {
                    return iSize.ToString();
                }
                else
                {
                    string strSrc = iSize.ToString();
                    // "1234567" passes "1234" to the helper, which returns "1,234", and ",567" is
                    // appended.
                    return AddThousandsSeparators(
                        strSrc.Substring(0, strSrc.Length - 3))
                        + ',' + strSrc.Substring(strSrc.Length - 3);
                }
            }
            catch (Exception)
            {
                return "0";
            }


        }
        /// <summary>
        /// 将下载软件的速度以KB或是MB的形式显示
        /// </summary>
        /// <param name="iSpeed"></param>
        /// <returns></returns>
        public static string ConvertSpeedToString(long iSpeed)
        {
            string strRet = "";
            //将文件大小的单位转换为适当的方式
            if (iSpeed >= 1024)
            {
                //使用MB为单位
                float fMbSpeed = iSpeed / 1024.0F;
                strRet = fMbSpeed.ToString("F2") + "MB/s";
            }
            else
            {
                //使用KB为单位
                strRet = iSpeed.ToString() + "KB/s";
            }
            return strRet;
        }

        /// <summary>
        /// 获取任意字符串的MD5值
        /// </summary>
        /// <param name="myString">需要加密的字符串</param>
        /// <returns>加密以后的MD5结果</returns>
        public static string GetMD5(string myString)
        {
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The hash covers the UTF-16 little-endian bytes of the string, not UTF-8, so it
            // matches only MD5 values computed over that same encoding.
            byte[] fromData = System.Text.Encoding.Unicode.GetBytes(myString);
            byte[] targetData = md5.ComputeHash(fromData);
            string byte2String = null;
            // Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character
            // string.
            for (int i = 0; i < targetData.Length; i++)
            {
                byte2String += targetData[i].ToString("x2");
            }
            return byte2String;
        }

        //给出一个HTML文件的源码。和所对应的起点，取出中间的部分

        /// <summary>
        /// 取出字符转中间的一段
        /// </summary>
        /// <param name="strBase">传入的源字符串</param>
        /// <param name="strStart">开始字符串</param>
        /// <param name="strEnd">结束字符串</param>
        /// <returns></returns>
        public static string GetHtmlData(string strBase, string strStart, string strEnd)
        {
            string strRet = "";
            string strR1 = "";
            // Only the first start marker and the first end marker after it are used; "<b>x</b>"
            // with "<b>" and "</b>" keeps the 5 characters "x</b>" after the marker, then cuts
            // before index 1 to return "x".
            int iPos1 = strBase.IndexOf(strStart);
            if (iPos1 == -1)
            {
                return strRet;
            }
            // This count is the number of characters after the start marker, so the right
            // substring is exactly the text that follows it.
            strR1 = GetRightSubstring(strBase, strBase.Length - iPos1 - strStart.Length);
            int iPos2 = strR1.IndexOf(strEnd);
            if (iPos2 == -1)
            {
                return strRet;
            }
            strRet = GetLeftSubstring(strR1, iPos2);
            return strRet;
        }

        /// <summary>
        /// 返回Http协议的文件内容
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static string GetHttpData(string strUrl)
        {
            if (strUrl.Length == 0)
            {
                return "";
            }
            //附加随机值防止缓存,可以看到统计结果准确
            if (strUrl.IndexOf('?') == -1)
            {
                strUrl = strUrl + "?" + GetRandString(6);
            }
            else
            {
                strUrl = strUrl + "&hwsrand=" + GetRandString(6);
            }
            string szRet = "";
            try
            {
                //这里一定要注意，受到代理服务器的影响。可能会导致获取内容不成功，但是又不引发异常
                Uri httpUrl = new Uri(strUrl);
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(httpUrl);
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();
                // A non-OK status leaves the result empty, and any exception is swallowed, so an
                // empty return stands for both an empty page and a failed request.
                if (httpResp.StatusCode == HttpStatusCode.OK)
                {
                    Stream respStream = httpResp.GetResponseStream();
                    // The body is decoded with Encoding.Default, whatever charset the response
                    // declares.
                    StreamReader respStreamReader = new StreamReader(respStream, Encoding.Default);
                    //这里面是源码
                    szRet = respStreamReader.ReadToEnd();
                }
                httpResp.Close();
            }
            catch (System.Exception)
            {

            }
            return szRet;
        }
    }
}

/*
 * Wraps the Win32 private-profile functions in kernel32 so callers can read, list, write and
 * delete key/value entries in an INI file given by path. No state is kept: each call names the
 * file, section and key again. Single values come through ReadString, or through GetIniKeys on top
 * of it. ReadIniAllKeys returns a whole section as raw "key=value" strings. Writing and deleting
 * both go through WritePrivateProfileString, and a delete passes null as the value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace OBROVIK.Common
{
    public static class IniEditer
    {
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName,string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Fills an unmanaged buffer with "key=value" strings, each ending in a null character.
        /// Returns the number of characters copied, and returns nSize - 2 when the section does not
        /// fit.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private extern static UInt32 GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName);  

        /// <summary>
        /// The 1024-character buffer includes the terminator, so longer values come back cut to
        /// 1023 characters. If the call throws, the builder stays empty and the result is "" rather
        /// than def.
        /// </summary>
        public static string ReadString(string filePath, string section, string key,string def)
        {
            StringBuilder temp = new StringBuilder(1024);
            try
            {
                GetPrivateProfileString(section, key, def, temp, 1024, filePath);
            }
            catch
            {}
            return temp.ToString();
        }

        public static string[] ReadIniAllKeys(string filePath, string section)
        {
            // The size is in characters; the allocation multiplies it by sizeof(char), which is
            // two bytes per character.
            uint MAX_BUFFER = 32767;  //默认为32767  
            string[] strArr= new string[0];
            //分配内存  
            IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)MAX_BUFFER * sizeof(char));  
            uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, MAX_BUFFER, filePath);  
            // A count of MAX_BUFFER - 2 means the section was truncated, so nothing is returned.
            // For example, "a=1" and "b=2" give 7 characters "a=1\0b=2", which split into two
            // entries.
            if (bytesReturned != (MAX_BUFFER - 2) || bytesReturned == 0)
            {
               string val = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned); 
                strArr= val.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);  
            }  
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);//释放内存

            return strArr;
        }

        /// <summary>
        /// ReadString is called with "" as the default, so a missing key also yields "", and the
        /// result is never null.
        /// </summary>
        public static string GetIniKeys(string filePath,string section, string keys)
        {
            string temp = ReadString(filePath,section, keys,"");
            if (string.IsNullOrEmpty(temp))
            {
                temp = "";
            }
           return temp;
        }

        public static void SetIniKeys(string filePath,string section, string key, string value)
        {
            // The return value is ignored, so a failed write is silent.
            WritePrivateProfileString(section, key, value , filePath);
        }

        public static void DeleteIniKeys(string filePath,string section, string key)
        {
            // A null value makes WritePrivateProfileString remove the key from the section.
            WritePrivateProfileString(section, key, null, filePath);
        }

    }
}

/*
 * Turns WOW64 file-system redirection off and back on for the calling thread. Disable stores the
 * opaque previous state in m_oldWOW64State and Revert hands it back. Both calls must therefore use
 * the same instance, in that order, on the same thread. Both return false when IsWOW64 says no, or
 * when the call throws.
 */
using System;
using System.Runtime.InteropServices;


namespace OBROVIK.Common
{
    //禁用64位系统上的WOW64文件系统重定向
    public class KWow64FsRedrt
    {
        IntPtr m_oldWOW64State;

        #region API
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool Wow64DisableWow64FsRedirection(
        ref IntPtr ptr);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool Wow64RevertWow64FsRedirection(
        IntPtr ptr);
        #endregion

        public KWow64FsRedrt()
        {
            m_oldWOW64State = new IntPtr();
        }

        /// <summary>
        /// Treats 64-bit Windows as present when this fixed directory exists on drive C; the
        /// bitness of the process is not checked.
        /// </summary>
        public bool IsWOW64()
        {
            return ObrovikFile.IsDirExists("C:\\Program Files (x86)\\");
        }

        public bool Disable()
        {
            bool bRet = false;
            
            try
            {
                if(IsWOW64())
                bRet = Wow64DisableWow64FsRedirection(
                ref m_oldWOW64State);
            }
            catch (System.Exception)
            {
            }

            return bRet;
        }

        public bool Revert()
        {
            bool bRet = false;
            try
            {
                if (IsWOW64())
                bRet = Wow64RevertWow64FsRedirection(m_oldWOW64State);
            }
            catch (System.Exception)
            {
            }
            
            return bRet;
        }
    }
}

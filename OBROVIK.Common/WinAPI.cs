/*
 * Declares platform calls only, with no managed logic. From uxtheme they give the current visual
 * style name and whether themes are applied. From kernel32 they open or create named mutexes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace OBROVIK.Common
{
    /// <summary>
    /// Win32 API
    /// </summary>
    public class WinAPI
    {
        /// <summary>
        /// Fills three caller-allocated buffers with the theme file path, color name and size name.
        /// Each max argument is a capacity in characters, and the function returns an HRESULT,
        /// where 0 means success.
        /// </summary>
        [DllImport("UxTheme.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int GetCurrentThemeName(StringBuilder pszThemeFileName,
          int dwMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);


        /// <summary>
        /// 引用是否Aero样式
        /// </summary>
        /// <returns></returns>
        [DllImport("uxtheme.dll")]
        public static extern bool IsAppThemed();

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public extern static IntPtr OpenMutex(uint dwDesiredAccess, int bInheritHandle, string lpName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public extern static IntPtr CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName);

    }
}

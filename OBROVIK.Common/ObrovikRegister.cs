/*
 * Adds and removes named values under the current user's Run registry key, which Windows reads to
 * start programs at logon. Both methods catch every exception and report it as false.
 */
using Microsoft.Win32;

namespace OBROVIK.Common
{
    /// <summary>
    /// 当前用户的开机自动运行项
    /// </summary>
    public static class ObrovikRegister
    {
        const string m_RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool AddAutoRun(string strName, string strCommand)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_RunKey))
                {
                    key.SetValue(strName, strCommand);
                    // Success is confirmed by reading the value back and comparing it to the
                    // command string.
                    return strCommand == (key.GetValue(strName) as string);
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool DelAutoRun(string strName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_RunKey, true))
                {
                    // A missing key or missing value returns false, so removing an entry that is
                    // not there reports failure.
                    if (key == null || key.GetValue(strName) == null)
                    {
                        return false;
                    }
                    key.DeleteValue(strName);
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

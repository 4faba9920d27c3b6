using Microsoft.Win32;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// “显示虚拟磁盘”：在当前用户“我的电脑”的NameSpace下登记或去掉本程序的项（由资源管理器显示）
    /// </summary>
    public static class Settings
    {
        const string m_NameSpaceKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\MyComputer\NameSpace\{70d38a4b-e6f7-4adf-99a4-664717b56dd8}";

        public static bool Install()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_NameSpaceKey))
                {
                    key.SetValue("", "星盾·云备份（阿里云版）");
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool Uninstall()
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(m_NameSpaceKey, false);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

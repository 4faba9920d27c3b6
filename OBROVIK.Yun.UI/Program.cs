using System;
using System.Windows.Forms;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    static class Program
    {
        /// <summary>
        /// 程序入口：没有保存的AccessKey时先登录；开机自动运行（-auto）时最小化启动
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Config.Init();
            GlobalOSS.Init();

            if (GlobalOSS.GetSysAccessKeyId().Length == 0 || GlobalOSS.GetSysAccessKeySecret().Length == 0)
            {
                FormOSSLogin form = new FormOSSLogin();
                form.ShowDialog();
                if (!FormMain.m_bLoginSucc)
                {
                    return;
                }
            }

            FormMain formMain = new FormMain();
            if (Array.IndexOf(args, "-auto") != -1)
            {
                formMain.WindowState = FormWindowState.Minimized;
            }
            Application.Run(formMain);
        }
    }
}

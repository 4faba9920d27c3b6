using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;
using Xunit;

namespace OBROVIK.Yun.UI.Tests
{
    public class UiTests
    {
        static FormMain s_main;
        static string s_root;

        /// <summary>Starts the main window once, as Program does, over a bucket with a folder and a file.</summary>
        static FormMain Main()
        {
            if (s_main == null)
            {
                s_root = Oss.NewRoot();
                AliyunOSS sdk = Oss.Sdk();
                sdk.CreateFolder("bkt", "docs");
                sdk.UploadObject("bkt", "a.txt", Oss.LocalFile(s_root, "a.txt", 1500));
                Config.Init();
                GlobalOSS.m_ini.SetSysAccessKeyId(Oss.Id);
                GlobalOSS.m_ini.SetSysAccessKeySecret(Oss.Secret);
                GlobalOSS.m_ini.SetSysLastBucket("");
                GlobalOSS.m_ini.SetSysNewVerAlert("0");
                GlobalOSS.Init();
                s_main = new FormMain();
                s_main.Show();
            }
            Environment.SetEnvironmentVariable("OSS_STUB_ROOT", s_root);
            return s_main;
        }

        static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void MainWindowListsTheBucketWithItsFolderAndFile()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                Assert.True(Ui.Until(() => FormMain.m_FormFileList.listViewObject.Items.Count == 2));
                Assert.Contains("bkt", Names(Ui.Get<ListView>(FormMain.m_FormFileList, "listViewBucket")));
                Assert.Equal(new[] { "docs", "a.txt" }, Names(FormMain.m_FormFileList.listViewObject));
                Assert.Equal("bkt", GlobalOSS.CurrBucket);
            });
        }

        [Fact]
        public void CreatedFolderBecomesAnObject()
        {
            Ui.Run(() =>
            {
                Main();
                Assert.True(Ui.Until(() => GlobalOSS.CurrBucket == "bkt" && FormMain.m_FormFileList.listViewObject.Items.Count != 0));
                Ui.Dialog = form =>
                {
                    Ui.Get<TextBox>(form, "textBoxFolderName").Text = "made";
                    Ui.Call(form, "buttonOK_Click");
                };
                Ui.Call(FormMain.m_FormFileList, "buttonCreateDir_Click");
                Assert.Equal("made", FormMain.m_NewFolder);
                Assert.True(Oss.Sdk().IsObjectExist("bkt", "made/"));
            });
        }
    }
}

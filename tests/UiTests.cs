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
    
        [Fact]
        public void QueuedFolderUploadDownloadAndDeleteRunThroughTheTransferList()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                string local = Path.Combine(s_root, "up");
                Oss.LocalFile(local, "a.txt", 100);
                Oss.LocalFile(Path.Combine(local, "s"), "b.txt", 200);
                ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", localPath = local + "/", remotePath = "up/", transType = ETransType.Upload });
                Ui.Call(main.m_FormTransList.m_FormTransing, "开始传输ToolStripMenuItem_Click");
                AliyunOSS sdk = Oss.Sdk();
                Assert.True(Ui.Until(() => sdk.IsObjectExist("bkt", "up/a.txt") && sdk.IsObjectExist("bkt", "up/s/b.txt")));

                string down = Path.Combine(s_root, "down");
                ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", localPath = down + "/up/", remotePath = "up/", transType = ETransType.Download });
                Assert.True(Ui.Until(() => File.Exists(Path.Combine(down, "up", "s", "b.txt"))));
                Assert.True(Ui.Until(() => new FileInfo(Path.Combine(down, "up", "s", "b.txt")).Length == 200));

                ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", remotePath = "up/", transType = ETransType.Delete });
                Assert.True(Ui.Until(() => !sdk.IsObjectExist("bkt", "up/a.txt")));
                Assert.True(Ui.Until(() => !ObrovikFileCache.CheckNeedTransTask()));

                List<string> log = new List<string>();
                ObrovikFile.GetFileDataToList(ref log, ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + ObrovikApi.GetCurrDate() + ".log");
                Assert.Contains(log, line => line.Contains("\t上传\t") && line.Contains("up/s/b.txt\t") && line.Contains("\t成功\t"));
                Assert.Contains(log, line => line.Contains("\t删除\t") && line.Contains("\t成功\t"));
            });
        }
    
        [Fact]
        public void FolderTaskRollsOverIntoPartFiles()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                string local = Path.Combine(s_root, "many");
                for (int i = 0; i < 5; i++)
                {
                    Oss.LocalFile(local, "f" + i + ".txt", 10);
                }
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPaused;
                ObrovikFileCache.m_iMaxListPerFile = 3;
                try
                {
                    ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", localPath = local + "/", remotePath = "many/", transType = ETransType.Upload });
                    Assert.True(Ui.Until(() => !ObrovikFileCache.CheckTransWaitExist() && ObrovikFileCache.GetTransIngFileCount() == 2));
                    List<CTransInfo> part = new List<CTransInfo>();
                    Assert.Equal(2, ObrovikFileCache.GetTransIngList(ref part, true));
                    Assert.All(part, t => Assert.Matches("^many/f[0-4].txt$", t.remotePath));
                }
                finally
                {
                    ObrovikFileCache.m_iMaxListPerFile = 1000;
                    main.m_FormTransList.m_FormTransing.DeleteTranslist();
                }
                Assert.False(ObrovikFileCache.CheckNeedTransTask());
            });
        }
    }
}

/*
 * The tests drive the real main window through Ui.Run and call its private handlers by name. They
 * answer prompts through Ui.Answer and Ui.Dialog and poll results with Ui.Until. One window, its
 * configuration and one local root folder are built once and shared by every test. A test that
 * changes shared settings, keys, search text or the bucket's objects restores them in finally
 * blocks, because later tests expect the state that Main sets up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;
using Microsoft.Win32;
using Xunit;

namespace OBROVIK.Yun.UI.Tests
{
    public class UiTests
    {
        /// <summary>
        /// These statics persist for the process, so every test sees what earlier tests left in the
        /// window, the config and the bucket.
        /// </summary>
        static FormMain s_main;
        static string s_root;

        /// <summary>
        /// Starts the main window once, as Program does, over a bucket with a folder and a file,
        /// and returns it once it lists that bucket.
        /// </summary>
        static FormMain Main()
        {
            if (s_main == null)
            {
                // The remote folder and the 1500-byte file are created through the SDK before the
                // window exists, so its first listing already contains them.
                s_root = Oss.NewRoot();
                AliyunOSS sdk = Oss.Sdk();
                sdk.CreateFolder("bkt", "docs");
                sdk.UploadObject("bkt", "a.txt", Oss.LocalFile(s_root, "a.txt", 1500));
                Config.Init();
                // The keys are stored before GlobalOSS.Init and the FormMain constructor run, so
                // the window starts logged in with the test account.
                GlobalOSS.m_ini.SetSysAccessKeyId(Oss.Id);
                GlobalOSS.m_ini.SetSysAccessKeySecret(Oss.Secret);
                GlobalOSS.m_ini.SetSysLastBucket("");
                GlobalOSS.m_ini.SetSysNewVerAlert("0");
                GlobalOSS.Init();
                s_main = new FormMain();
                s_main.Show();
            }
            // This is set on every call, not only the first, so the variable always points at the
            // root that the first call created.
            Environment.SetEnvironmentVariable("OSS_STUB_ROOT", s_root);
            // This wait runs for every test, which fails here if the window never lists bkt within
            // 30 seconds.
            Assert.True(Ui.Until(() => GlobalOSS.CurrBucket == "bkt" && FormMain.m_FormFileList.listViewObject.Items.Count != 0));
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
                // Main only waits for a non-empty list, so this waits for exactly the two items
                // from setup.
                Assert.True(Ui.Until(() => FormMain.m_FormFileList.listViewObject.Items.Count == 2));
                Assert.Contains("bkt", Names(Ui.Get<ListView>(FormMain.m_FormFileList, "listViewBucket")));
                Assert.Equal(new[] { "docs", "a.txt" }, Names(FormMain.m_FormFileList.listViewObject));
                Assert.Equal("bkt", GlobalOSS.CurrBucket);
            });
        }

        [Fact]
        public void FinishedLogRowShowsDetailsAndStaysWhenClearingIsDeclined()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                FormLogFinished log = main.m_FormTransList.m_FormLogFinished;
                // The transfer list and its succeeded view are opened through their click handlers
                // before the log is read.
                Ui.Call(main, "buttonTransList_Click");
                Ui.Call(main.m_FormTransList, "buttonSucced_Click");
                // A line of eight fields has no note.
                ObrovikFile.AddLineToFile(ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + ObrovikApi.GetCurrDate() + ".log",
                    "2026-01-01 10:00:00\tbkt\t上传\t/tmp/e.txt\te.txt\t1 KB\t成功\t1秒", true);
                // ShowLogProc rereads the log so the appended line appears. The row is found by
                // its fourth column, which holds the fourth tab field, and Last takes the final
                // match in list order.
                log.ShowLogProc();
                ListViewItem row = log.listViewLog.Items.Cast<ListViewItem>().Last(i => i.SubItems[3].Text == "/tmp/e.txt");
                // The details handler is driven by the focused row. Its message box text is
                // captured in Ui.Boxes instead of waiting on screen.
                row.Focused = true;
                Ui.Call(log, "查看详情ToolStripMenuItem_Click");
                Assert.Contains(Ui.Boxes, box => box.Contains("源文件：/tmp/e.txt"));

                int iRows = log.listViewLog.Items.Count;
                // Answering No declines the clear, so an unchanged row count shows nothing was
                // removed.
                Ui.Answer = DialogResult.No;
                Ui.Call(log, "清理所有日志ToolStripMenuItem_Click");
                Assert.Contains(Ui.Boxes, box => box.StartsWith("确定要删除日志文件"));
                Assert.Equal(iRows, log.listViewLog.Items.Count);
                // The view goes back to the file list for the tests that follow.
                Ui.Call(main, "buttonFileList_Click");
            });
        }

        static IEnumerable<Control> All(Control parent)
        {
            // All controls below parent are yielded depth-first, each parent before its children.
            // This reaches controls in dialogs that have no accessible fields.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void MenuDownloadOfSeveralItemsAsksForTheFolderOnce()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                FormFileList files = FormMain.m_FormFileList;
                string down = Path.Combine(s_root, "menu");
                Directory.CreateDirectory(down);
                // A set is used because Dialog can be called on several ticks for the same open
                // form, which would count one prompt twice in a list.
                HashSet<Form> dialogs = new HashSet<Form>();
                // The folder browser is pointed at the test's folder, which is not saved as the default.
                Ui.Dialog = form =>
                {
                    dialogs.Add(form);
                    // The FolderBrowserDialog is reached through a private field of the tree view
                    // inside its form. Its path is set and then OK is clicked by button text.
                    TreeView tree = All(form).OfType<TreeView>().First();
                    ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).SelectedPath = down;
                    All(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                };
                Ui.Answer = DialogResult.No;
                // Clearing the download path makes the download ask for a folder.
                GlobalOSS.m_ini.SetSysDownPath("");
                // A reload still due from an earlier folder creation would clear the selection.
                Assert.True(Ui.Until(() => !Ui.Get<Timer>(files, "timerBucket").Enabled));
                foreach (ListViewItem item in files.listViewObject.Items)
                {
                    // Every listed row is selected, so one menu click covers several items.
                    item.Selected = true;
                }
                Ui.Call(files, "下载ToolStripMenuItem_Click");
                // One distinct form means one folder prompt served all the selected items.
                Assert.Single(dialogs);
                // Transfers start only after the list is started. The download is checked by
                // waiting for the file on disk.
                Ui.Call(main.m_FormTransList.m_FormTransing, "开始传输ToolStripMenuItem_Click");
                Assert.True(Ui.Until(() => File.Exists(Path.Combine(down, "a.txt"))));
            });
        }

        [Fact]
        public void CreatedFolderBecomesAnObject()
        {
            Ui.Run(() =>
            {
                Main();
                Ui.Dialog = form =>
                {
                    // The create-folder handler shows its form modally, so the timer fills it in
                    // and confirms it before the Call below returns.
                    Ui.Get<TextBox>(form, "textBoxFolderName").Text = "made";
                    Ui.Call(form, "buttonOK_Click");
                };
                Ui.Call(FormMain.m_FormFileList, "buttonCreateDir_Click");
                Assert.Equal("made", FormMain.m_NewFolder);
                // The folder exists as an object whose key ends in '/'.
                Assert.True(Oss.Sdk().IsObjectExist("bkt", "made/"));
            });
        }
    
        [Fact]
        public void QueuedFolderUploadDownloadAndDeleteRunThroughTheTransferList()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                FormFileList files = FormMain.m_FormFileList;
                string local = Path.Combine(s_root, "up");
                Oss.LocalFile(local, "a.txt", 100);
                // The local tree is up/a.txt at 100 bytes and up/s/b.txt at 200 bytes.
                Oss.LocalFile(Path.Combine(local, "s"), "b.txt", 200);
                // A folder dropped on the list is queued as 上传目录 queues it, with a trailing '\'.
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { local });
                // The drop handler is invoked directly with a DragEventArgs carrying the folder
                // path, so no real drag takes place.
                typeof(FormFileList).GetMethod("listViewObject_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(files, new object[] { files.listViewObject, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.Link) });
                Ui.Call(main.m_FormTransList.m_FormTransing, "开始传输ToolStripMenuItem_Click");
                AliyunOSS sdk = Oss.Sdk();
                // The object keys mirror the paths relative to the dropped folder.
                Assert.True(Ui.Until(() => sdk.IsObjectExist("bkt", "up/a.txt") && sdk.IsObjectExist("bkt", "up/s/b.txt")));

                string down = Path.Combine(s_root, "down");
                GlobalOSS.m_ini.SetSysDownPath(down);
                // After the refresh the uploaded folder appears as the row "up", ready for
                // selection.
                Ui.Call(files, "刷新列表ToolStripMenuItem_Click");
                Assert.True(Ui.Until(() => files.listViewObject.Items.Cast<ListViewItem>().Any(i => i.Text == "up")));
                files.listViewObject.Items.Cast<ListViewItem>().First(i => i.Text == "up").Selected = true;
                Ui.Answer = DialogResult.Yes;
                Ui.Call(files, "buttonDownload_Click");
                Assert.True(Ui.Until(() => File.Exists(Path.Combine(down, "up", "s", "b.txt"))));
                // The first wait only shows the file exists. This second wait checks that all 200
                // bytes have arrived.
                Assert.True(Ui.Until(() => new FileInfo(Path.Combine(down, "up", "s", "b.txt")).Length == 200));

                // The delete is queued straight into the cache with no UI. The waits check that
                // the object disappears and the queue drains.
                ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", remotePath = "up/", transType = ETransType.Delete });
                Assert.True(Ui.Until(() => !sdk.IsObjectExist("bkt", "up/a.txt")));
                Assert.True(Ui.Until(() => !ObrovikFileCache.CheckNeedTransTask()));

                List<string> log = new List<string>();
                // Both the upload and the delete must have written success lines to the day's log.
                ObrovikFile.GetFileDataToList(ref log, ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + ObrovikApi.GetCurrDate() + ".log");
                Assert.Contains(log, line => line.Contains("\t上传\t") && line.Contains("up/s/b.txt\t") && line.Contains("\t成功\t"));
                Assert.Contains(log, line => line.Contains("\t删除\t") && line.Contains("\t成功\t"));
            });
        }
    
        [Fact]
        public void MenuDeleteOfAWholeBucketSearchRowRemovesThatKeyOnly()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                FormFileList files = FormMain.m_FormFileList;
                AliyunOSS sdk = Oss.Sdk();
                sdk.UploadObject("bkt", "photos/trip/beach.jpg", Oss.LocalFile(s_root, "beach.jpg", 30));
                // Two objects share the name beach.jpg under different keys, so the delete must go
                // by the full key.
                sdk.UploadObject("bkt", "beach.jpg", Oss.LocalFile(s_root, "beach.jpg", 30));
                TextBox key = Ui.Get<TextBox>(files, "textBoxKey");
                try
                {
                    // The transfer list is started first so that the delete, which goes through
                    // it, actually runs.
                    Ui.Call(main.m_FormTransList.m_FormTransing, "开始传输ToolStripMenuItem_Click");
                    key.Text = "*.jpg";
                    Ui.Call(files, "整个BucketToolStripMenuItem_Click");
                    foreach (ListViewItem item in files.listViewObject.Items)
                    {
                        // Search results show the full key in the sixth column, so only the nested
                        // object is selected.
                        item.Selected = item.SubItems[5].Text == "photos/trip/beach.jpg";
                    }
                    Ui.Answer = DialogResult.Yes;
                    Ui.Call(files, "删除ToolStripMenuItem_Click");
                    Assert.True(Ui.Until(() => !sdk.IsObjectExist("bkt", "photos/trip/beach.jpg")));
                    // The root-level beach.jpg surviving shows that the delete used the selected
                    // key and not the file name.
                    Assert.True(sdk.IsObjectExist("bkt", "beach.jpg"));
                }
                finally
                {
                    // Both objects are removed and the search is cleared, returning the list to
                    // the current-folder view that other tests expect.
                    sdk.DeleteObject("bkt", "beach.jpg");
                    sdk.DeleteObject("bkt", "photos/trip/beach.jpg");
                    key.Text = "";
                    Ui.Call(files, "当前目录ToolStripMenuItem_Click");
                }
            });
        }

        [Fact]
        public void LoginWithAnotherAccountAfterLogoutListsItsFirstBucket()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                FormFileList files = FormMain.m_FormFileList;
                // A second account with its own bucket and one object is set up before logging
                // out.
                File.AppendAllText(Path.Combine(s_root, "accounts.txt"), "other other-secret-0123456789\n");
                AliyunOSS other = new AliyunOSS(new CYunAuthCfg { YunType = "oss", AccessKeyId = "other", AccessKeySecret = "other-secret-0123456789", Endpoint = "oss-cn-hangzhou.aliyuncs.com" });
                Assert.Equal("", other.CreateBucket("abkt"));
                other.UploadObject("abkt", "o.txt", Oss.LocalFile(s_root, "o.txt", 10));
                // Yes confirms the logout. The Dialog handler then logs in with the second
                // account's keys.
                Ui.Answer = DialogResult.Yes;
                Ui.Dialog = form =>
                {
                    Ui.Get<TextBox>(form, "textBoxAccessKeyId").Text = "other";
                    Ui.Get<TextBox>(form, "textBoxAccessKeySecret").Text = "other-secret-0123456789";
                    Ui.Call(form, "buttonLogin_Click");
                };
                try
                {
                    Ui.Call(main, "buttonLogout_Click");
                    Assert.Equal("other", GlobalOSS.m_ini.GetSysAccessKeyId());
                    // The first bucket listed for the new account is the one that becomes current.
                    Assert.Equal("abkt", Names(Ui.Get<ListView>(files, "listViewBucket"))[0]);
                    Assert.Equal("abkt", GlobalOSS.CurrBucket);
                    Assert.Equal(new[] { "o.txt" }, Names(files.listViewObject));
                }
                finally
                {
                    // The test account and bkt are restored and the buckets reloaded, so the next
                    // Main finds bkt current.
                    GlobalOSS.m_ini.SetSysAccessKeyId(Oss.Id);
                    GlobalOSS.m_ini.SetSysAccessKeySecret(Oss.Secret);
                    GlobalOSS.m_ini.SetSysLastBucket("bkt");
                    files.ReloadBuckets(true);
                }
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
                // Pausing keeps the queued files from transferring, so they stay countable.
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPaused;
                // With at most 3 entries per part file, 5 files roll over into 3 + 2, which is 2
                // part files.
                ObrovikFileCache.m_iMaxListPerFile = 3;
                try
                {
                    ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bkt", localPath = local + "/", remotePath = "many/", transType = ETransType.Upload });
                    Assert.True(Ui.Until(() => !ObrovikFileCache.CheckTransWaitExist() && ObrovikFileCache.GetTransIngFileCount() == 2));
                    List<CTransInfo> part = new List<CTransInfo>();
                    // Reading a part returns 2 entries, each with a many/ key for one of the five
                    // files.
                    Assert.Equal(2, ObrovikFileCache.GetTransIngList(ref part, true));
                    Assert.All(part, t => Assert.Matches("^many/f[0-4].txt$", t.remotePath));
                }
                finally
                {
                    // The limit is restored and the transfer list cleared, and nothing should
                    // remain to transfer.
                    ObrovikFileCache.m_iMaxListPerFile = 1000;
                    main.m_FormTransList.m_FormTransing.DeleteTranslist();
                }
                Assert.False(ObrovikFileCache.CheckNeedTransTask());
            });
        }
    
        [Fact]
        public void SavedSettingsRegisterAutorunAndVirtualDisk()
        {
            Ui.Run(() =>
            {
                FormMain main = Main();
                const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
                const string nameSpace = @"Software\Microsoft\Windows\CurrentVersion\Explorer\MyComputer\NameSpace";
                // Settings are saved twice, on then off, and both the stored values and the
                // current user's registry are checked each time.
                foreach (bool on in new[] { true, false })
                {
                    FormSysSet form = new FormSysSet(main);
                    form.Show();
                    // This waits until the form has filled in the key field, so the edits come
                    // after it loads its values.
                    Assert.True(Ui.Until(() => Ui.Get<TextBox>(form, "textBoxAccessKeyId").Text.Length != 0));
                    Ui.Get<CheckBox>(form, "checkBoxAutoRun").Checked = on;
                    Ui.Get<CheckBox>(form, "checkBoShowDisk2").Checked = on;
                    Ui.Get<TextBox>(form, "textBoxMaxThread").Text = on ? "8" : "25";
                    Ui.Call(form, "buttonSave_Click");
                    Assert.Equal(on ? "1" : "0", GlobalOSS.m_ini.GetSysAutoRun());
                    // A thread count of 8 is stored as given, while 25 is expected back as 5.
                    Assert.Equal(on ? "8" : "5", GlobalOSS.m_ini.GetSysMaxThread());
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(run))
                    {
                        // When on, the value holds the quoted exe path with -auto. When off, the
                        // value is absent.
                        Assert.Equal(on ? "\"" + ObrovikApi.GetCurrWorkingDir() + "OBROVIK.Yun.UI.exe\" -auto" : null, key.GetValue("hwsoss"));
                    }
                    // CreateSubKey opens the key even if it was never made, so the count can be 0
                    // without throwing.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(nameSpace))
                    {
                        Assert.Equal(on ? 1 : 0, key.SubKeyCount);
                    }
                }
            });
        }

        [Fact]
        public void StartWithoutSavedKeysStopsWhenLoginIsClosed()
        {
            Ui.Run(() =>
            {
                Main();
                // The saved secret, the temporary secret and the login flag are cleared so
                // Program.Main finds no usable keys.
                GlobalOSS.m_ini.SetSysAccessKeySecret("");
                GlobalOSS.m_TempAccessKeySecret = "";
                FormMain.m_bLoginSucc = false;
                FormFileList listBefore = FormMain.m_FormFileList;
                bool bLoginShown = false;
                Ui.Dialog = form =>
                {
                    // The handler records whether the login form appeared and closes it without
                    // logging in.
                    bLoginShown = form is FormOSSLogin;
                    form.Close();
                };
                try
                {
                    // The non-public static Program.Main is invoked on the UI thread with no
                    // arguments. It returns once the closed login stops startup.
                    typeof(FormMain).Assembly.GetType("OBROVIK.Yun.UI.Program")
                        .GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                        .Invoke(null, new object[] { new string[0] });
                    Assert.True(bLoginShown);
                    // The same list form shows that the interrupted start created no new main
                    // window.
                    Assert.Same(listBefore, FormMain.m_FormFileList);
                }
                finally
                {
                    // The secret is restored so later tests start logged in.
                    GlobalOSS.m_ini.SetSysAccessKeySecret(Oss.Secret);
                }
            });
        }
    }
}

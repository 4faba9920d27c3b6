/*
 * Drives the login, bucket create, bucket delete and bucket info forms against the bucket folder
 * from Oss.NewRoot. Each effect is then checked through a separate AliyunOSS SDK or the shared
 * GlobalOSS.m_ini settings. Each test fills controls by field name, calls a button handler by
 * name, and checks DialogResult or Ui.Boxes. SaveKeys stores the test key pair before the forms
 * that need it are opened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;
using Xunit;

namespace OBROVIK.Yun.UI.Tests
{
    public class DialogTests
    {
        static void SaveKeys()
        {
            // Config.Init runs before the keys are stored in GlobalOSS.m_ini.
            Config.Init();
            GlobalOSS.m_ini.SetSysAccessKeyId(Oss.Id);
            GlobalOSS.m_ini.SetSysAccessKeySecret(Oss.Secret);
        }

        static void Set(Form form, string field, string text)
        {
            Ui.Get<Control>(form, field).Text = text;
        }

        [Fact]
        public void LoginSavesAKnownPairOnly()
        {
            Ui.Run(() =>
            {
                Oss.NewRoot();
                // Stored keys, the temp secret and the login flag are reset, so nothing from an
                // earlier test counts as logged in.
                GlobalOSS.m_ini.SetSysAccessKeyId("");
                GlobalOSS.m_ini.SetSysAccessKeySecret("");
                GlobalOSS.m_TempAccessKeySecret = "";
                FormMain.m_bLoginSucc = false;
                FormOSSLogin form = new FormOSSLogin();
                form.Show();

                Set(form, "textBoxAccessKeySecret", Oss.Secret);
                // With no id entered, the click adds one entry to Ui.Boxes.
                Ui.Call(form, "buttonLogin_Click");
                Assert.Single(Ui.Boxes);
                Set(form, "textBoxAccessKeyId", Oss.Id);
                Set(form, "textBoxAccessKeySecret", "wrong-secret");
                // A wrong secret yields an entry mentioning Access Key Id; the id is not saved and
                // the login flag stays false.
                Ui.Call(form, "buttonLogin_Click");
                Assert.Contains("Access Key Id", Ui.Boxes[1]);
                Assert.Equal("", GlobalOSS.m_ini.GetSysAccessKeyId());
                Assert.False(FormMain.m_bLoginSucc);

                Set(form, "textBoxAccessKeySecret", Oss.Secret);
                // The matching pair closes the form with OK, sets the login flag and form state
                // "1", and saves both keys.
                Ui.Call(form, "buttonLogin_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(FormMain.m_bLoginSucc);
                Assert.Equal("1", GlobalOSS.m_ini.GetSysFormState());
                // The temp secret is emptied before the saved secret is read back.
                GlobalOSS.m_TempAccessKeySecret = "";
                Assert.Equal(Oss.Id, GlobalOSS.m_ini.GetSysAccessKeyId());
                Assert.Equal(Oss.Secret, GlobalOSS.m_ini.GetSysAccessKeySecret());
                form.Dispose();
            });
        }

        [Fact]
        public void BucketIsCreatedInTheRegionAndItsAclEdited()
        {
            Ui.Run(() =>
            {
                Oss.NewRoot();
                SaveKeys();
                // An empty EditBucketName opens the form to create a bucket.
                GlobalOSS.EditBucketName = "";
                FormBucketCreate form = new FormBucketCreate();
                form.Show();
                Set(form, "textBoxBucketName", "Bad_Name");
                Ui.Call(form, "buttonOK_Click");
                Assert.Contains("InvalidBucketName", Assert.Single(Ui.Boxes));

                Set(form, "textBoxBucketName", "newbk");
                // Choosing the Beijing area gives the bucket location oss-cn-beijing, and
                // public-read reads back as "publicread".
                Ui.Get<ComboBox>(form, "comboBoxArea").SelectedItem = "华北2（北京）";
                Ui.Get<ComboBox>(form, "comboBoxAcl").SelectedItem = "public-read";
                Ui.Call(form, "buttonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                form.Dispose();
                List<_BucketInfo> buckets = new List<_BucketInfo>();
                Oss.Sdk().ListAllBuckets(ref buckets);
                Assert.Equal("oss-cn-beijing", buckets.Single(b => b.Name == "newbk").Location);
                Assert.Equal("publicread", Oss.Sdk().GetBucketAcl("newbk"));

                // Setting EditBucketName and the endpoint opens the same form to edit that bucket:
                // the name box is disabled and the ACL combo shows the current ACL.
                GlobalOSS.EditBucketName = "newbk";
                GlobalOSS.EditBucketEndpoint = "oss-cn-beijing.aliyuncs.com";
                form = new FormBucketCreate();
                form.Show();
                Assert.Equal("public-read", Ui.Get<ComboBox>(form, "comboBoxAcl").Text);
                Assert.False(Ui.Get<TextBox>(form, "textBoxBucketName").Enabled);
                Ui.Get<ComboBox>(form, "comboBoxAcl").SelectedItem = "private";
                // Saving in edit mode changes the ACL, here back to private.
                Ui.Call(form, "buttonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                form.Dispose();
                Assert.Equal("private", Oss.Sdk().GetBucketAcl("newbk"));
            });
        }

        [Fact]
        public void BucketWithObjectsIsDeleted()
        {
            Ui.Run(() =>
            {
                string root = Oss.NewRoot();
                SaveKeys();
                AliyunOSS sdk = Oss.Sdk();
                sdk.CreateBucket("delbk");
                sdk.UploadObject("delbk", "d/x.txt", Oss.LocalFile(root, "x.txt", 10));
                // The form deletes the bucket named by EditBucketName at the given endpoint, even
                // though it still holds d/x.txt.
                GlobalOSS.EditBucketName = "delbk";
                GlobalOSS.EditBucketEndpoint = "oss-cn-shanghai.aliyuncs.com";
                FormBucketDelete form = new FormBucketDelete();
                form.Show();
                Ui.Call(form, "buttonOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                form.Dispose();
                List<_BucketInfo> buckets = new List<_BucketInfo>();
                sdk.ListAllBuckets(ref buckets);
                Assert.Equal("bkt", Assert.Single(buckets).Name);
            });
        }

        [Fact]
        public void BucketInfoCountsObjectsAndFillsTheSizeCache()
        {
            Ui.Run(() =>
            {
                string root = Oss.NewRoot();
                SaveKeys();
                AliyunOSS sdk = Oss.Sdk();
                sdk.UploadObject("bkt", "d/x.txt", Oss.LocalFile(root, "x.txt", 1000));
                sdk.UploadObject("bkt", "d/e/y.txt", Oss.LocalFile(root, "y.txt", 2000));
                sdk.UploadObject("bkt", "z.txt", Oss.LocalFile(root, "z.txt", 500));
                GlobalOSS.CurrBucket = "bkt";
                // The stored size time is emptied before counting and is set again by the count.
                GlobalOSS.m_ini.SetBucketSizeTime("bkt", "");
                FormOSSInfo form = new FormOSSInfo();
                form.Show();
                Ui.Call(form, "buttonCount_Click");
                form.Dispose();
                // The count sums 1000 + 2000 + 500 = 3500 bytes over 3 objects and stores both
                // totals in the ini.
                Assert.Equal("3500", GlobalOSS.m_ini.GetBucketTotalSize("bkt"));
                Assert.Equal("3", GlobalOSS.m_ini.GetBucketTotalCount("bkt"));
                Assert.NotEqual("", GlobalOSS.m_ini.GetBucketSizeTime("bkt"));

                SizeCache cache = new SizeCache("oss", "bkt");
                cache.ReadFileToBuf();
                long count = 0;
                // Counting also writes the size cache: "d/" holds x.txt and e/y.txt, 1000 + 2000 =
                // 3000 bytes in 2 objects.
                Assert.Equal(3000, cache.GetSizeFromBuf("d/", ref count));
                Assert.Equal(2, count);
            });
        }
    }
}

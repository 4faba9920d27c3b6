/*
 * Exercises the AliyunOSS SDK end to end, with a fresh bucket folder for each test. Oss.NewRoot
 * makes a temporary root holding an account file and bucket "bkt", and Oss.Sdk builds SDK
 * instances that run uploads, listings, downloads, deletes and bucket management against it.
 * Oss.LocalFile makes seeded random files. Oss.PauseAt runs a transfer while a second thread sets
 * the shared GlobalOSS pause status once progress reaches a given percent, which lets pause and
 * resume paths be checked. Results are read from the returned text, which is empty on success, and
 * from GetRetStatus, which reports the outcome of the last transfer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;
using Xunit;

namespace OBROVIK.Yun.UI.Tests
{
    /// <summary>Gives each test a fresh OSS stand-in folder holding one account and bucket "bkt".</summary>
    public static class Oss
    {
        /// <summary>
        /// The pair written to accounts.txt; Sdk(secret: ...) with any other secret gives a pair
        /// that does not match it.
        /// </summary>
        public const string Id = "testid";
        public const string Secret = "testsecret-0123456789";

        public static string NewRoot()
        {
            // A GUID in the folder name gives each test its own root, so buckets and objects from
            // earlier tests are not seen.
            string root = Path.Combine(Path.GetTempPath(), "oss-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            // One line "id secret" declares the account whose pair Sdk() passes by default.
            File.WriteAllText(Path.Combine(root, "accounts.txt"), Id + " " + Secret + "\n");
            // The variable is set before the CreateBucket call below, which must return an empty
            // string for the new bucket "bkt".
            Environment.SetEnvironmentVariable("OSS_STUB_ROOT", root);
            Assert.Equal("", Sdk().CreateBucket("bkt"));
            return root;
        }

        /// <summary>
        /// Each call builds a new SDK with its own progress. The default endpoint is the Shanghai
        /// region.
        /// </summary>
        public static AliyunOSS Sdk(string endpoint = "oss-cn-shanghai.aliyuncs.com", string secret = Secret)
        {
            return new AliyunOSS(new CYunAuthCfg { YunType = "oss", AccessKeyId = Id, AccessKeySecret = secret, Endpoint = endpoint });
        }

        public static string LocalFile(string dir, string name, int size)
        {
            Directory.CreateDirectory(dir);
            byte[] data = new byte[size];
            // Seeding with the size makes the bytes depend only on size, so two files of equal
            // size have equal content.
            new Random(size).NextBytes(data);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>Runs the transfer and pauses the queue once it reports the given percent.</summary>
        public static string PauseAt(ISDK sdk, int percent, Func<string> transfer)
        {
            // A no-op handler is installed for the length of the transfer and removed again at the
            // end.
            sdk.SendEvent = args => { };
            Thread watcher = new Thread(() =>
            {
                // Busy-waits on the SDK's progress; once PercentDone reaches the percent, the
                // watcher asks the shared queue status to pause.
                while (sdk.GetProgressArgs().PercentDone < percent) { }
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPausing;
            });
            watcher.Start();
            string ret = transfer();
            // Joining before the reset below stops a late bPausing write from the watcher from
            // outliving this call and pausing the next transfer.
            watcher.Join();
            GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bNull;
            sdk.SendEvent = null;
            return ret;
        }
    }

    public class AliyunTests
    {
        [Fact]
        public void SmallFileUploadsListsAndIsSameTheSecondTime()
        {
            string root = Oss.NewRoot();
            AliyunOSS sdk = Oss.Sdk();
            string file = Oss.LocalFile(Path.Combine(root, "local"), "a.txt", 3000);
            // The same local file goes under two prefixes, so "docs/" holds one object and one
            // subfolder.
            Assert.Equal("", sdk.UploadObjectsProc("bkt", "docs/", file));
            Assert.Equal("", sdk.UploadObjectsProc("bkt", "docs/sub/", file));

            List<_ObjectInfo> dirs = new List<_ObjectInfo>(), files = new List<_ObjectInfo>();
            string size = "";
            // With "/" as delimiter, direct children split into dirs and files, and keys come back
            // relative to the prefix: "sub/" rather than "docs/sub/".
            Assert.Equal("", sdk.ListObjectsProc("bkt", "docs/", "/", ref dirs, ref files, ref size));
            Assert.Equal("sub/", Assert.Single(dirs).Key);
            Assert.Equal("a.txt", Assert.Single(files).Key);
            Assert.Equal(3000, files[0].Size);

            // Uploading an unchanged file over its object returns "same" and still counts as
            // success.
            Assert.Equal("same", sdk.UploadObject("bkt", "docs/a.txt", file));
            Assert.Equal(ETransStatus.eSucc, sdk.GetRetStatus());

            // A folder whose file fails reports the error; a later single-shot upload succeeds.
            Assert.StartsWith("上传失败", sdk.UploadObjectsProc("gone", "docs/", Path.GetDirectoryName(file)));
            // Bucket "gone" was never created, so the status stays eFail until the next transfer
            // succeeds.
            Assert.Equal(ETransStatus.eFail, sdk.GetRetStatus());
            Assert.Equal("", sdk.UploadObject("bkt", "docs/b.txt", file));
            Assert.Equal(ETransStatus.eSucc, sdk.GetRetStatus());
        }

        [Fact]
        public void LargeUploadPausesAndContinuesToAnIdenticalObject()
        {
            string root = Oss.NewRoot();
            AliyunOSS sdk = Oss.Sdk();
            // A 20 MiB file gives the watcher time to pause the upload at 20 percent.
            string file = Oss.LocalFile(Path.Combine(root, "local"), "big.bin", 20 * 1024 * 1024);
            long len = new FileInfo(file).Length;

            // Pausing returns the pause message instead of an empty string, and the status becomes
            // ePaused.
            Assert.Equal("手动暂停", Oss.PauseAt(sdk, 20, () => sdk.UploadObject("bkt", "big.bin", file)));
            Assert.Equal(ETransStatus.ePaused, sdk.GetRetStatus());
            string md5 = "", type = "";
            long stored = 0;
            Assert.True(sdk.GetObjectInfo("bkt", "big.bin", ref md5, ref stored, ref type));
            // The partial object is Appendable and holds between 1 and len-1 bytes, which the next
            // UploadObject call continues.
            Assert.InRange(stored, 1, len - 1);
            Assert.Equal("Appendable", type);

            // The same call on the same key resumes and finishes; the download below compares
            // every byte with the source.
            Assert.Equal("", sdk.UploadObject("bkt", "big.bin", file));
            Assert.Equal(ETransStatus.eSucc, sdk.GetRetStatus());
            string down = Path.Combine(root, "down.bin");
            Assert.Equal("", sdk.DownloadObject("bkt", "big.bin", down));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(down));
        }

        [Fact]
        public void FolderDownloadsAndStoppedDownloadResumes()
        {
            string root = Oss.NewRoot();
            AliyunOSS sdk = Oss.Sdk();
            string local = Path.Combine(root, "local");
            Oss.LocalFile(Path.Combine(local, "d"), "x.txt", 100);
            Oss.LocalFile(local, "y.txt", 200);
            string big = Oss.LocalFile(root, "big.bin", 8 * 1024 * 1024);
            // A folder upload keeps the relative layout, so d/x.txt and y.txt end up under the
            // "f/" prefix.
            Assert.Equal("", sdk.UploadObjectsProc("bkt", "f/", local));
            Assert.Equal("", sdk.UploadObject("bkt", "big.bin", big));

            string dest = Path.Combine(root, "dest");
            // The download recreates the local subfolder d, checked through the file sizes 100 and
            // 200.
            Assert.Equal("", sdk.DownloadObjectsProc("bkt", "f/", dest));
            Assert.Equal(100, new FileInfo(Path.Combine(dest, "d", "x.txt")).Length);
            Assert.Equal(200, new FileInfo(Path.Combine(dest, "y.txt")).Length);

            string down = Path.Combine(root, "down.bin");
            // This download takes a few milliseconds, so a watcher that is not scheduled in time
            // finds it finished. Such a run is deleted and tried again with a fresh SDK, whose
            // progress starts at zero.
            string ret;
            // At most 10 attempts: ++tries runs only while ret is empty, and the loop ends once it
            // reaches 10.
            int tries = 0;
            do
            {
                File.Delete(down);
                AliyunOSS fresh = Oss.Sdk();
                ret = Oss.PauseAt(fresh, 30, () => fresh.DownloadObject("bkt", "big.bin", down));
            } while (ret == "" && ++tries < 10);
            Assert.Equal("手动暂停", ret);
            // The stopped download leaves a partial local file, between 1 byte and one less than
            // the source length.
            Assert.InRange(new FileInfo(down).Length, 1, new FileInfo(big).Length - 1);
            // Downloading to the same path continues the partial file; the third call, on a
            // finished file, returns "same".
            Assert.Equal("", sdk.DownloadObject("bkt", "big.bin", down));
            Assert.Equal(File.ReadAllBytes(big), File.ReadAllBytes(down));
            Assert.Equal("same", sdk.DownloadObject("bkt", "big.bin", down));

            // A stored object with an MD5 and a local file of its length but other bytes: the
            // file is downloaded afresh, not appended to.
            using (FileStream fs = File.OpenRead(big))
            {
                // PutObject from the Aliyun.OSS library stores normal.bin directly, bypassing
                // AliyunOSS's own upload path.
                new global::Aliyun.OSS.OssClient("oss-cn-shanghai.aliyuncs.com", Oss.Id, Oss.Secret).PutObject("bkt", "normal.bin", fs);
            }
            string other = Path.Combine(root, "other.bin");
            // Reversing the bytes keeps the length equal to the object's but changes the content,
            // so only a content check tells them apart.
            File.WriteAllBytes(other, Enumerable.Reverse(File.ReadAllBytes(big)).ToArray());
            Assert.Equal("", sdk.DownloadObject("bkt", "normal.bin", other));
            Assert.Equal(File.ReadAllBytes(big), File.ReadAllBytes(other));

            // A folder of more keys than one listing page comes down whole, and a missing object
            // before it leaves the status failed only until a download succeeds.
            Assert.NotEqual("", sdk.DownloadObject("bkt", "none.txt", Path.Combine(root, "none.txt")));
            string many = Path.Combine(root, "many");
            // Creates 120 files of 10 bytes each, named m0.txt to m119.txt.
            for (int i = 0; i < 120; i++)
            {
                Oss.LocalFile(many, "m" + i + ".txt", 10);
            }
            Assert.Equal("", sdk.UploadObjectsProc("bkt", "many/", many));
            Assert.Equal("", sdk.DownloadObjectsProc("bkt", "many/", Path.Combine(root, "manydown")));
            // All 120 files arrive flat in manydown, and the eSucc check shows the earlier failure
            // on none.txt no longer affects the status.
            Assert.Equal(120, Directory.GetFiles(Path.Combine(root, "manydown")).Length);
            Assert.Equal(ETransStatus.eSucc, sdk.GetRetStatus());
        }

        [Fact]
        public void DeleteObjectsProcRemovesAFolderPrefix()
        {
            string root = Oss.NewRoot();
            AliyunOSS sdk = Oss.Sdk();
            string file = Oss.LocalFile(root, "a.txt", 10);
            sdk.UploadObject("bkt", "gone/a.txt", file);
            sdk.UploadObject("bkt", "gone/b/c.txt", file);
            sdk.UploadObject("bkt", "kept.txt", file);

            // The return value counts deleted keys: "gone/" takes gone/a.txt and the nested
            // gone/b/c.txt, while kept.txt stays.
            Assert.Equal(2, sdk.DeleteObjectsProc("bkt", "gone/"));
            // A plain key deletes just that object, so asking again finds nothing and returns 0.
            Assert.Equal(1, sdk.DeleteObjectsProc("bkt", "kept.txt"));
            Assert.False(sdk.IsObjectExist("bkt", "gone/a.txt"));
            Assert.Equal(0, sdk.DeleteObjectsProc("bkt", "kept.txt"));

            // A folder named without its trailing "/" takes only its own keys.
            sdk.UploadObject("bkt", "more/a.txt", file);
            sdk.UploadObject("bkt", "more.txt", file);
            // Here "more" removes only more/a.txt (count 1); more.txt stays even though it starts
            // with the same text.
            Assert.Equal(1, sdk.DeleteObjectsProc("bkt", "more"));
            Assert.True(sdk.IsObjectExist("bkt", "more.txt"));
        }

        [Fact]
        public void BucketIsCreatedWithAclAndDeletedWithItsObjects()
        {
            string root = Oss.NewRoot();
            // This SDK uses the Beijing endpoint, so the buckets it creates report location
            // "oss-cn-beijing".
            AliyunOSS sdk = Oss.Sdk("oss-cn-beijing.aliyuncs.com");
            Assert.Equal("", sdk.CreateBucket("newbk"));
            // Errors come back as text containing the service error code: a repeated name, and a
            // name with capitals and an underscore.
            Assert.Contains("BucketAlreadyExists", sdk.CreateBucket("newbk"));
            Assert.Contains("InvalidBucketName", sdk.CreateBucket("Bad_Name"));
            List<_BucketInfo> buckets = new List<_BucketInfo>();
            Assert.Equal("", sdk.ListAllBuckets(ref buckets));
            Assert.Equal("oss-cn-beijing", buckets.Single(b => b.Name == "newbk").Location);
            // SetEndpoint changes the region used by later creates on the same SDK.
            sdk.SetEndpoint("oss-cn-hangzhou.aliyuncs.com");
            Assert.Equal("", sdk.CreateBucket("hzbk"));
            sdk.ListAllBuckets(ref buckets);
            Assert.Equal("oss-cn-hangzhou", buckets.Single(b => b.Name == "hzbk").Location);
            // hzbk is removed again, so the final listing holds only bkt and newbk's removal.
            Assert.Equal("", sdk.DeleteBucketEx("hzbk"));

            Assert.Equal("private", sdk.GetBucketAcl("newbk"));
            Assert.Equal("", sdk.SetBucketAcl("newbk", "public-read"));
            // The ACL is set as "public-read" but read back as "publicread"; a new bucket starts
            // as "private".
            Assert.Equal("publicread", sdk.GetBucketAcl("newbk"));

            sdk.UploadObject("bkt", "x.txt", Oss.LocalFile(root, "x.txt", 10));
            sdk.UploadObject("newbk", "d/x.txt", Path.Combine(root, "x.txt"));
            // DeleteEmptyBucket refuses a bucket that holds objects, while DeleteBucketEx removes
            // the bucket together with its objects.
            Assert.Contains("BucketNotEmpty", sdk.DeleteEmptyBucket("newbk"));
            Assert.Equal("", sdk.DeleteBucketEx("newbk"));
            sdk.ListAllBuckets(ref buckets);
            // Only "bkt", made by NewRoot, remains.
            Assert.Equal("bkt", Assert.Single(buckets).Name);
        }

        [Fact]
        public void WrongKeyPairGivesAnErrorText()
        {
            Oss.NewRoot();
            // The list starts with one entry so the test can see that the failed call empties it.
            List<_BucketInfo> buckets = new List<_BucketInfo> { new _BucketInfo() };
            Assert.NotEqual("", Oss.Sdk(secret: "wrong").ListAllBuckets(ref buckets));
            Assert.Empty(buckets);
        }

        [Fact]
        public void SecretIsStoredEncryptedAndEndpointFollowsInnerServer()
        {
            // A separate temporary ini file keeps this part apart from GlobalOSS.m_ini.
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            IniReader reader = new IniReader(ini);
            reader.SetSysAccessKeySecret(Oss.Secret);
            reader.SetSysAccessKeyId(Oss.Id);
            // GlobalOSS.m_TempAccessKeySecret is emptied before the read-back checks below.
            GlobalOSS.m_TempAccessKeySecret = "";
            // The file does not hold the secret in plain text, yet GetSysAccessKeySecret returns
            // it.
            Assert.DoesNotContain(Oss.Secret, File.ReadAllText(ini));
            Assert.Equal(Oss.Secret, reader.GetSysAccessKeySecret());
            Assert.Equal(Oss.Id, reader.GetSysAccessKeyId());

            // Endpoints are looked up in GlobalOSS.m_buckets by bucket name; "bj" is listed with
            // location oss-cn-beijing.
            GlobalOSS.m_buckets = new List<_BucketInfo> { new _BucketInfo { Name = "bj", Location = "oss-cn-beijing" } };
            GlobalOSS.m_ini.SetSysInnerServer("0");
            Thread.Sleep(50);
            Assert.Equal("oss-cn-beijing.aliyuncs.com", GlobalOSS.GetEndpointByBucket("bj"));
            // A bucket missing from the list gets the general endpoint oss.aliyuncs.com.
            Assert.Equal("oss.aliyuncs.com", GlobalOSS.GetEndpointByBucket("other"));
            GlobalOSS.m_ini.SetSysInnerServer("1");
            Thread.Sleep(50);
            // With the inner server setting "1", "-internal" is inserted between the location and
            // ".aliyuncs.com".
            Assert.Equal("oss-cn-beijing-internal.aliyuncs.com", GlobalOSS.GetEndpointByBucket("bj"));
            // Setting it back to "0" leaves the shared ini on public endpoints for later tests.
            GlobalOSS.m_ini.SetSysInnerServer("0");
        }
    }
}

/*
 * Checks the shared helpers behind the transfer queue, the log and the size cache. These are the
 * wait list and in-progress list in ObrovikFileCache, ObrovikLog writing and reading the day's log
 * file, the ObrovikApi path and hash helpers, and SizeCache summing object sizes into parent
 * folders and persisting them. The queue tests clear their static lists at the start and the end,
 * because those lists are shared across the test assembly.
 */
using System.Collections.Generic;
using System.IO;
using OBROVIK.Common;
using OBROVIK.Yun.Interfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBROVIK.Yun.UI.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Builds an upload task in bucket "bk" with a fixed local path that differs only by remote
        /// path, so the order checks can read remotePath.
        /// </summary>
        static CTransInfo Task(string remote)
        {
            return new CTransInfo { bucketName = "bk", localPath = "/tmp/x.txt", remotePath = remote, transType = ETransType.Upload };
        }

        [Fact]
        public void WaitListKeepsAFolderUploadTask()
        {
            // On the UI thread, the transfer list timer of a main window left by an earlier test
            // cannot take the queue midway.
            Ui.Run(() =>
            {
                ObrovikFileCache.ClearTransWaitList();
                Assert.False(ObrovikFileCache.CheckTransWaitExist());
                Assert.True(ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bk", localPath = "C:\\docs\\", remotePath = "a|b/docs/", transType = ETransType.Upload }));
                // A task with ETransType.Null is refused and not added.
                Assert.False(ObrovikFileCache.AddWaitTransList(new CTransInfo { bucketName = "bk", remotePath = "x", transType = ETransType.Null }));

                List<CTransInfo> list = new List<CTransInfo>();
                // Passing true returns parsed tasks with the fields as written, including the "|"
                // inside remotePath, and status eNull.
                Assert.Equal(1, ObrovikFileCache.GetTransWaitList(ref list, true));
                Assert.Equal("bk", list[0].bucketName);
                Assert.Equal("C:\\docs\\", list[0].localPath);
                Assert.Equal("a|b/docs/", list[0].remotePath);
                Assert.Equal(ETransType.Upload, list[0].transType);
                Assert.Equal(ETransStatus.eNull, list[0].status);

                // Passing false returns raw entries: line is filled and ends with "/" for this
                // folder task, while bucketName stays empty.
                Assert.Equal(1, ObrovikFileCache.GetTransWaitList(ref list, false));
                Assert.EndsWith("/", list[0].line);
                Assert.Equal("", list[0].bucketName);
                // A non-empty wait list means a transfer task is pending.
                Assert.True(ObrovikFileCache.CheckNeedTransTask());

                // Storing an empty list clears the wait list.
                ObrovikFileCache.SetTransWaitList(new List<CTransInfo>());
                Assert.False(ObrovikFileCache.CheckTransWaitExist());
            });
        }

        [Fact]
        public void TransingPartsAreReadInOrderAndEmptyPartMovesOn()
        {
            Ui.Run(() =>
            {
                ObrovikFileCache.ClearTransIngList();
                // An empty part is refused and leaves the in-progress list empty.
                Assert.False(ObrovikFileCache.AddTransIngListPart(new List<CTransInfo>()));
                Assert.False(ObrovikFileCache.CheckTransIngExist());
                ObrovikFileCache.AddTransIngListPart(new List<CTransInfo> { Task("p1/a"), Task("p1/b") });
                ObrovikFileCache.AddTransIngListPart(new List<CTransInfo> { Task("p2/a") });
                Assert.Equal(2, ObrovikFileCache.GetTransIngFileCount());

                List<CTransInfo> list = new List<CTransInfo>();
                // Reading returns only the first part, p1, in the order its tasks were added.
                Assert.Equal(2, ObrovikFileCache.GetTransIngList(ref list, true));
                Assert.Equal("p1/a", list[0].remotePath);

                list.RemoveAt(0);
                // Writing back the rest of a part keeps that part current.
                ObrovikFileCache.SetTransIngList(list);
                ObrovikFileCache.GetTransIngList(ref list, true);
                Assert.Equal("p1/b", Assert.Single(list).remotePath);

                // Writing an empty list finishes part one, so the next read returns part two,
                // p2/a.
                ObrovikFileCache.SetTransIngList(new List<CTransInfo>());
                Assert.Equal(1, ObrovikFileCache.m_iTransIngCount);
                ObrovikFileCache.GetTransIngList(ref list, true);
                Assert.Equal("p2/a", Assert.Single(list).remotePath);

                ObrovikFileCache.ClearTransIngList();
                Assert.False(ObrovikFileCache.CheckTransIngExist());
            });
        }

        [Fact]
        public void WrittenLogLineIsReadBack()
        {
            // Today's oss log file is deleted first, so it holds only the line written below.
            string strFile = ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + ObrovikApi.GetCurrDate() + ".log";
            ObrovikFile.DeleteFile(strFile);
            // A log record with no fields is not written.
            Assert.False(ObrovikLog.WriteLog(new CLogInfo()));
            Assert.True(ObrovikLog.WriteLog(new CLogInfo { bucketName = "bk", upOrdown = "上传", srcPath = "/tmp/a.txt", dstPath = "a.txt", iSize = 2048, succOrfail = "成功" }));

            List<string> lines = new List<string>();
            Assert.Equal(1, ObrovikFile.GetFileDataToList(ref lines, strFile));
            string[] items = lines[0].Split('\t');
            // Fields are tab-separated, starting at index 1; the size 2048 is written as "2 KB".
            Assert.Equal(new[] { "bk", "上传", "/tmp/a.txt", "a.txt", "2 KB" }, new[] { items[1], items[2], items[3], items[4], items[5] });
            Assert.Equal("成功", items[6]);

            List<string> read = new List<string>();
            // GetLogList reads the same file by log type and date and returns the identical line.
            Assert.Equal(1, ObrovikLog.GetLogList("oss", ObrovikApi.GetCurrDate(), ref read));
            Assert.Equal(lines[0], read[0]);
            Assert.Equal(1, ObrovikLog.GetLogListCount("oss", ObrovikApi.GetCurrDate()));
        }

        [Fact]
        public void ParentOfARootPathIsEmptyAndMd5HasTwoDigitsAByte()
        {
            // The parent keeps its trailing slash, and the root "/" has no parent.
            Assert.Equal("a/", ObrovikApi.GetParentPath("a/b/"));
            Assert.Equal("", ObrovikApi.GetParentPath("/"));
            // The UTF-16LE bytes of "abc" hash to a digest with bytes below 16.
            Assert.Equal("ce1473cf80c6b3fda8e3dfc006adc315", ObrovikApi.GetMD5("abc"));
        }

        [Fact]
        public void SizeCacheSumsIntoParentsAndSurvivesTheFile()
        {
            SizeCache cache = new SizeCache("oss", "sizebk");
            // Each entry's size and count are added to its own key and to every parent prefix.
            // "a/" gets 100 + 20 + 0 = 120 from three entries. "a/b/" gets 100 + 0 = 100 from
            // c.txt and the folder entry itself, so its count is 2.
            cache.AddToSizeInfo("a/b/c.txt", 100, 1);
            cache.AddToSizeInfo("a/d.txt", 20, 1);
            cache.AddToSizeInfo("a/b/", 0, 1);
            Assert.True(cache.WriteBufToFile());

            // A new instance given the same type and bucket reads the written file back.
            SizeCache read = new SizeCache();
            read.SetCacheFileType("oss", "sizebk");
            Assert.True(read.ReadFileToBuf());
            long count = 0;
            Assert.Equal(120, read.GetSizeFromBuf("a/", ref count));
            Assert.Equal(3, count);
            Assert.Equal(100, read.GetSizeFromBuf("a/b/", ref count));
            Assert.Equal(2, count);
            // A prefix with no entries returns 0 and sets count to 0.
            Assert.Equal(0, read.GetSizeFromBuf("b/", ref count));
            Assert.Equal(0, count);
        }
    }
}

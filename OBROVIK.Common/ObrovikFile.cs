/*
 * Static helpers wrap System.IO and Windows Forms dialogs so callers get plain return values
 * instead of exceptions. Reads and lookups fall back to an empty string, 0, false or the current
 * time, while the two write methods return the exception message. Nearly every call that can throw
 * runs inside a try whose catch discards the error, so a caller cannot tell a missing path from an
 * unreadable one. Several methods build on IsFileExists and IsDirExists rather than calling File
 * and Directory directly. The only state touched is the scan counter in ObrovikFileCache, which
 * ParseDirectory increments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace OBROVIK.Common
{
    public class ObrovikFile
    {
        /// <summary>
        /// 获取文件内容
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns>文件内容</returns>
        public static string GetFileData(string strPath)
        {
            // An empty string is returned both for a missing file and for a read that throws, so
            // an empty file and a failed read look the same to the caller.
            string strRet = "";

            if (!File.Exists(strPath))
            {
                return strRet;
            }

            try
            {
                // ReadAllText decodes with Encoding.Default, the same encoding SetFileData and
                // AddLineToFile write with, so text written by those helpers reads back here
                // unchanged.
                strRet = File.ReadAllText(strPath, System.Text.Encoding.Default);
            }
            catch (System.Exception)
            {
            }

            return strRet;
        }

        /// <summary>
        /// 分享目录，获取文件内容
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns>文件内容</returns>
        public static string GetFileDataEx(string strPath)
        {
            // Reads the same way as GetFileData: the same existence check, the same
            // Encoding.Default decode and the same empty result on failure.
            string strRet = "";

            if (!File.Exists(strPath))
            {
                return strRet;
            }

            try
            {
                strRet = File.ReadAllText(strPath, System.Text.Encoding.Default);
            }
            catch (System.Exception)
            {
            }

            return strRet;
        }
        

        /// <summary>
        /// 将字符串保存到文件
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <param name="strData">数据</param>
        /// <param name="bAppend">是否为累加写入</param>
        /// <returns>失败信息,空表示成功</returns>
        public static string SetFileData(string strPath, string strData, bool bAppend = true)
        {
            string strRet = "";

            // strData must not be null, since its Length is read before the try. Empty data
            // returns success without opening the file, so a non-append call with empty data
            // leaves an existing file untouched rather than truncating it.
            if (strData.Length == 0) return "";

            try
            {
                // AppendAllText creates the file when it is missing, so both branches work on a
                // new path; they differ only in whether existing content is kept.
                if (bAppend)
                {
                    File.AppendAllText(strPath, strData, System.Text.Encoding.Default);
                }
                else
                {
                    File.WriteAllText(strPath, strData, System.Text.Encoding.Default);
                }

            }
            catch (System.Exception e)
            {
                // Failure is reported as the exception text, e.g. a missing parent directory
                // yields the DirectoryNotFoundException message, while success is the empty
                // string.
                return e.Message;
            }

            return strRet;
        }

        public static string AddLineToFile(string strPath, string strData, bool bAppend = true)
        {
            string strRet = "";

            // Follows the same empty-data rule as SetFileData: nothing is written, not even a bare
            // line break.
            if (strData.Length == 0) return "";

            try
            {
                if (bAppend)
                {
                    // Each call adds one CRLF-terminated line; with bAppend false the file is
                    // replaced by that single line.
                    File.AppendAllText(strPath, strData + "\r\n", System.Text.Encoding.Default);
                }
                else
                {
                    File.WriteAllText(strPath, strData + "\r\n", System.Text.Encoding.Default);
                }

            }
            catch (System.Exception e)
            {
                return e.Message;
            }

            return strRet;
        }

        /// <summary>
        /// 检查文件系统对象
        /// </summary>
        /// <param name="strPath">文件或者目录路径</param>
        /// <returns>0:不存在, 1:文件, 2:目录</returns>
        public static int CheckObjectType(string strPath)
        {
            // 0 also covers a null or malformed path, because File.Exists and Directory.Exists
            // report false for those.
            int iRet = 0;

            try
            {
                // The file test runs first, so a path that is a file never reaches the directory
                // check.
                if (File.Exists(strPath))
                {
                    iRet = 1;
                }
                else if (Directory.Exists(strPath))
                {
                    iRet = 2;
                }
            }
            catch (System.Exception)
            {
            }


            return iRet;
        }

        public static bool IsFileExists(string strPath)
        {
            try
            {
                // File.Exists is false for a directory path, so this is true only for files;
                // RenameFile, DeleteFile and CreateFile rely on that.
                return File.Exists(strPath);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool IsDirExists (string strPath)
        {
            try
            {
                return Directory.Exists(strPath);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static string GetFileExtension(string strFilePath)
        {
            // Extension keeps the leading dot and takes only the last suffix: "a\report.tar.gz"
            // gives ".gz", and a name without a dot gives "". A null path throws on Trim inside
            // the try and also yields "".
            string strRet = "";
            try
            {
                FileInfo fi = new FileInfo(strFilePath.Trim());
                strRet = fi.Extension;                
            }
            catch
            {
            }

            return strRet;
        }

        /// <summary>
        /// 获取文件所在目录
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        public static string GetFileDirPath(string strFilePath)
        {
            string strRet = "";

            try
            {
                FileInfo fi = new FileInfo(strFilePath.Trim());
                // DirectoryName has no trailing separator, so one is appended: "C:\data\log.txt"
                // becomes "C:\data\". The file need not exist; only the path text is parsed.
                strRet = fi.DirectoryName + "\\";
            }
            catch (System.Exception)
            {
                
            }

            return strRet;
        }

        /// <summary>
        /// 从绝对路径中返回文件名
        /// </summary>
        /// <param name="strFilePath">文件路径</param>
        /// <returns>文件名</returns>
        public static string GetFileNameFromPath(string strFilePath)
        {
            string strRet = "";

            try
            {
                FileInfo fi = new FileInfo(strFilePath.Trim());
                // Name is the last path segment, so "C:\data\log.txt" gives "log.txt"; surrounding
                // spaces in the input were trimmed first.
                strRet = fi.Name;
            }
            catch (System.Exception)
            {

            }

            return strRet;
        }

        public static DateTime GetFileModifyTime(string strFilePath)
        {
            try
            {
                FileInfo fi = new FileInfo(strFilePath.Trim());
                // A missing file does not throw here, so the caller gets the fixed time FileInfo
                // reports for absent files. Only a null or invalid path reaches the catch and
                // returns the current time.
                return fi.LastWriteTime;
            }
            catch (System.Exception)
            {
                return DateTime.Now;
            }
        }

        public static string GetDirNameFromPath(string strFilePath)
        {
            // Null or empty input returns "" before DirectoryInfo is built. Otherwise Name is the
            // last segment, e.g. "D:\01\02" gives "02", whether or not the directory exists.
            if (String.IsNullOrEmpty(strFilePath)) return "";

            try
            {
                DirectoryInfo di = new DirectoryInfo(strFilePath);
                return di.Name;
            }
            catch (System.Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// 获取文件大小字符串:KB,MB,B
        /// </summary>
        /// <param name="iSize">文件大小</param>
        /// <returns>文件大小字符串:KB,MB,B</returns>
        public static string GetFileSizeFormat(long iSize)
        {
            string strRet = "0";

            // Every branch overwrites the initial "0". The thresholds are powers of 1024, and
            // "{0:.0}" keeps one decimal: 1023 stays "1023B" and 1536 gives "1.5KB". A negative
            // size falls into this first branch.
            if (iSize < 1024)
            {
                strRet = String.Format("{0}B", iSize.ToString());
            }
            else if (iSize < (1024 * 1024))
            {
                strRet = String.Format("{0:.0}KB", iSize / 1024.0);
            }
            else if(iSize < 1024*1024*1024)
            {
                // 1024*1024*1024 in the condition above equals 1073741824, which still fits in an
                // int, so this branch covers sizes up to just under one GB; 5000000 gives "4.8MB".
                strRet = String.Format("{0:.0}MB", iSize / 1024.0 / 1024);
            }
            else
            {
                // Sizes of 1073741824 and up are shown in GB, e.g. 3221225472 gives "3.0GB".
                strRet = String.Format("{0:.0}GB", iSize / 1024.0 / 1024 / 1024);
            }

            return strRet;
        }

        /// <summary>
        /// 创建目录树,只要有一个目录创建出来就返回true,比如,D:\01\02\03, D:\已经存在,创建01,02,03这三个目录
        /// </summary>
        /// <param name="strDirPath">目录路径</param>
        /// <returns>创建成功/失败</returns>
        public static bool CreateDirTree(string strDirPath)
        {
            // An existing directory counts as success before any creation is tried.
            if (Directory.Exists(strDirPath))
            {
                return true;
            }

            try
            {
                // CreateDirectory builds every missing level in one call: with only "D:\" present,
                // "D:\01\02\03" creates 01, 02 and 03.
                Directory.CreateDirectory(strDirPath);
            }
            catch (System.Exception)
            {
            }

            // Success is judged by checking again after the attempt, so an exception that still
            // left the directory in place counts as true.
            if (Directory.Exists(strDirPath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 文件重命名
        /// </summary>
        /// <param name="strFrom">重命名前文件路径</param>
        /// <param name="strTo">重命名后文件路径</param>
        /// <param name="bCover">是否覆盖strTo </param>
        /// <returns>文件是否重命名成功或已经成功</returns>
        public static bool RenameFile(string strFrom, string strTo, bool bCover = true)
        {
            // A missing source returns false at once, before strTo is looked at.
            if (!IsFileExists(strFrom))
            {
                return false;
            }

            try
            {
                // FileInfo.MoveTo throws when the destination exists. The target is therefore
                // deleted first when bCover is true, and the call returns false when overwriting
                // is not allowed.
                if (IsFileExists(strTo))
                {
                    if (bCover)
                    {
                        File.Delete(strTo);
                    }
                    else
                    {
                        return false;
                    }
                }

                FileInfo fi = new FileInfo(strFrom);
                // MoveTo renames in place when both paths share a directory and moves the file
                // otherwise; any exception from Delete or MoveTo becomes false.
                fi.MoveTo(strTo);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 浏览目录
        /// </summary>
        /// <returns></returns>
        public static string GetFolderBrowser()
        {
            string strRet = "";
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

                folderBrowserDialog.Description = "选择目录";

                folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;

                folderBrowserDialog.ShowNewFolderButton = true;

                // Only OK yields a path; cancelling or closing the dialog returns the empty
                // string.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // SelectedPath of a drive root already ends in a backslash, so it is trimmed
                    // before one is added: "D:\" stays "D:\", and a share "\\srv\s" keeps its
                    // leading "\\".
                    strRet = folderBrowserDialog.SelectedPath.TrimEnd('\\') + "\\";
                }
            }
            catch (System.Exception)
            {
            }
            return strRet;
        }

        /// <summary>
        /// 浏览选择一个文件
        /// </summary>
        /// <param name="strRootDir">初始化目录</param>
        /// <param name="strFilter">搜索过滤条件</param>
        /// <returns></returns>
        public static string GetFileBrowser(string strRootDir, string strFilter = "")
        {
            // strFilter must not be null, since its Length is read. An empty filter is replaced by
            // a single all-files entry in the "description|pattern" format OpenFileDialog expects.
            if (strFilter.Length == 0) strFilter = "All files (*.*)|*.*";

            string strRet = "";
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                openFileDialog.InitialDirectory = strRootDir;
                openFileDialog.Filter = strFilter;
                // RestoreDirectory puts the process current directory back after the dialog
                // closes, so the user's browsing does not shift relative paths used elsewhere.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // FileName is the full path of the chosen file; "" means the dialog was
                    // cancelled or threw.
                    strRet = openFileDialog.FileName;
                }
            }
            catch (System.Exception)
            {
            }
 
            return strRet;
        }

        public static int GetFileBrowserEx(string strRootDir, ref List<string> files, string strFilter = "")
        {
            if (strFilter.Length == 0) strFilter = "All files (*.*)|*.*";

            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = strRootDir;
            // The dialog is set up outside the try, so an invalid filter string throws to the
            // caller here, unlike in GetFileBrowser.
            openFileDialog.Filter = strFilter;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = true;

            // The list is emptied before the dialog opens, so a cancelled dialog returns 0 and
            // leaves none of the caller's earlier entries.
            files.Clear();

            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Stream stream;

                    // OpenFile opens the first selected file for reading, and names are collected
                    // only when that open succeeds. An exception from it leaves the list empty;
                    // the stream is closed right after the loop.
                    if ((stream = openFileDialog.OpenFile()) != null)
                    {
                        for (int i = 0; i < openFileDialog.FileNames.Length; ++i)
                        {
                            // Empty entries are skipped, and the return value is the number of
                            // paths added.
                            if (openFileDialog.FileNames[i].Length == 0) continue;

                            files.Add(openFileDialog.FileNames[i]);
                        }

                        stream.Close();
                    }
                }
            }
            catch
            {
            }

            return files.Count;
        }

        /// <summary>
        /// 递归枚举目录下所有文件
        /// </summary>
        /// <param name="files">枚举的文件结果</param>
        /// <param name="path">遍历的根目录</param>
        /// <param name="filter">文件过滤条件</param>
        public static void ParseDirectory(ref List<string> files, string path, string filter)
        {
            // A missing root returns without adding anything.
            if (!IsDirExists(path))
            {
                return;
            }

            try
            {

                // Subdirectories are walked before this directory's own files are listed, so a
                // parent's files come after everything beneath it. Each nested call has its own
                // try, so an unreadable subdirectory is skipped while its siblings are still
                // scanned.
                bool bReparsePoint = false;
                string[] subDirs = Directory.GetDirectories(path);
                foreach (string subDir in subDirs)
                {
                    bReparsePoint = false;

                    DirectoryInfo dir = new DirectoryInfo(subDir);
                    // Reparse points such as junctions and symbolic links are not followed, so a
                    // link pointing back up the tree cannot make the recursion run without end.
                    if ((dir.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                    {
                        bReparsePoint = true;
                    }

                    if (!bReparsePoint)
                    {
                        ParseDirectory(ref files, subDir, filter);
                        // DoEvents lets the window process queued messages during the scan so it
                        // keeps repainting; it also means UI event handlers can run partway
                        // through a scan.
                        Application.DoEvents();
                    }

                }

                // filter is a search pattern such as "*.txt" and applies only to files;
                // directories are recursed regardless of it.
                string[] subFiles = Directory.GetFiles(path, filter);
                if (subFiles.Length > 0)
                {
                    foreach (string subFile in subFiles)
                    {
                        files.Add(subFile);
                        Application.DoEvents();

                        // The ObrovikFileCache counter grows by one per file added across all
                        // calls and is not reset here.
                        ++ObrovikFileCache.m_iFileScanCount;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        public static void ClearOneDirectory(string path, string filter = "*")
        {
            if (!IsDirExists(path))
            {
                return;
            }

            try
            {
                // Only files directly in path are deleted; subdirectories and their contents are
                // left alone.
                string[] subFiles = Directory.GetFiles(path, filter);
                if (subFiles.Length > 0)
                {
                    foreach (string subFile in subFiles)
                    {
                        // The first file that cannot be deleted ends the loop in the catch, so
                        // files listed after it remain.
                        File.Delete(subFile);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        public static long GetFileLengh(string strFilePath)
        {
            // A missing file and an empty file both give 0.
            if (!IsFileExists(strFilePath))
            {
                return 0;
            }

            try
            {
                FileInfo fi = new FileInfo(strFilePath);

                return fi.Length;                
            }
            catch (System.Exception)
            {                
            }

            return 0;
        }

        public static bool DeleteFile(string strFilePath)
        {
            // False covers both a missing file and a failed delete, so false does not mean the
            // file still exists.
            if (!IsFileExists(strFilePath))
            {
                return false;
            }

            try
            {
                File.Delete(strFilePath);
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 创建文件并写入内容,文件已存在时不做修改
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public static bool CreateFile(string strFilePath, string strContent = "")
        {
            // An existing file is left as it is and still reports true, so strContent is ignored
            // in that case.
            if (IsFileExists(strFilePath))
            {
                return true;
            }

            try
            {
                // The writer is closed even if Write throws.
                using (StreamWriter sw = File.CreateText(strFilePath))
                {
                    // CreateText encodes as UTF-8, not Encoding.Default as SetFileData does, so
                    // this content is encoded differently whenever Encoding.Default is not UTF-8.
                    sw.Write(strContent);
                    sw.Flush();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 将文件内容读取到列表
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static int GetFileDataToList(ref List<string> list, string strFile)
        {
            // The list is cleared first, so a missing file returns 0 with an empty list.
            list.Clear();

            if (!IsFileExists(strFile))
            {
                return 0;
            }

            try
            {
                using (StreamReader sr = new StreamReader(strFile, Encoding.Default))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Only lines longer than ten characters are kept: "abc" and blank lines
                        // are dropped, while a line of eleven characters is added.
                        if (line.Length > 10)
                        {
                            list.Add(line);
                        }
                        
                    }

                    sr.Close();
                }
            }
            catch
            {                
            }

            return list.Count;
        }

        /// <summary>
        /// API方式打开文本文档
        /// </summary>
        /// <param name="strTxtFile"></param>
        public static void ApiOpenTxtFile(string strTxtFile)
        {
            // The path is trimmed before the existence check, and a missing file opens nothing.
            strTxtFile = strTxtFile.Trim();

            if (!IsFileExists(strTxtFile))
            {
                return;
            }

            try
            {
                // Notepad receives the path as its argument, and a failure to start it is ignored.
                System.Diagnostics.Process.Start("notepad.exe", strTxtFile);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Api方式打开文件目录
        /// </summary>
        /// <param name="strPath"></param>
        public static void ApiOpenExplorer(string strPath)
        {
            strPath = strPath.Trim();

            if (strPath.Length == 0)
            {
                return;
            }

            // The directory test runs first; a path that is neither a directory nor a file does
            // nothing.
            if (IsDirExists(strPath))
            {
                try
                {                    
                    ProcessStartInfo si = new ProcessStartInfo();

                    si.FileName = "explorer.exe";
                    // explorer.exe opens the folder named in the argument.
                    si.Arguments = strPath;

                    Process.Start(si);
                }
                catch (System.Exception)
                {
                }
            }
            else if (IsFileExists(strPath))
            {
                try
                {
                    // "/Select," makes Explorer open the containing folder with the file
                    // highlighted, e.g. "/Select, C:\data\log.txt".
                    string strArguments = String.Format(@"/Select, {0}", strPath);

                    ProcessStartInfo psi = new ProcessStartInfo("Explorer.exe", strArguments);
                    Process.Start(psi);
                }
                catch(System.Exception)
                {
                }
            }
        }
    }

}

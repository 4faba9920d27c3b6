/*
 * Declares the data shapes and contract for a cloud object storage client: bucket and object
 * records, transfer kinds and states, and the ISDK interface whose methods list, transfer, delete
 * and inspect buckets and objects, mostly answering with strings or reporting through ref
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.Yun.Interfaces
{
    /// <summary>
    /// Plain record of the kind ListAllBuckets places into its ref list.
    /// </summary>
    public class _BucketInfo
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public DateTime CreationDate { get; set; }
    }

    public class _ObjectInfo
    {
        public string Key { get; set; }
        public long Size { get; set; }  //单位B
        public DateTime LastModified { get; set; }
        public string BucketName { get; set; }  //当前ObjectInfo类对应的BucketName
        public string ETag { get; set; }
    }

    public enum ETransType
    {
        /// <summary>
        /// As the first member, Null is value 0, the default of any unset ETransType.
        /// </summary>
        Null,
        Upload,    //上传文件
        Download,   //下载文件
        Delete  //删除对象
    }

    public enum ETransStatus
    {
        /// <summary>
        /// Value 0, so a status field never assigned reads as eNull.
        /// </summary>
        eNull,
        eTransing,
        ePausing,
        ePaused,
        eSucc,
        eFail
    }

    public interface ISDK
    {
        /// <summary>
        /// Matches SDKBase.SendEvent, so a class deriving from SDKBase can satisfy this member
        /// through the inherited property.
        /// </summary>
        Action<ProgressArgs> SendEvent { get; set; }

        /// <summary>
        /// Paired with GetRetStatus: a status stored here is what the getter is expected to hand
        /// back.
        /// </summary>
        void SetRetStatus(ETransStatus status);
        ETransStatus GetRetStatus();

        ProgressArgs GetProgressArgs();

        void SetEndpoint(string strEndPoint);

        /// <summary>
        /// Size and count come back through ref parameters, which C# requires callers to initialize
        /// before the call.
        /// </summary>
        string GetDirInfoEx(string bucketName, string remotePath, string delimiter, ref string strSize, ref long iSize, ref long iCount);

        /// <summary>
        /// Passed by ref, so an implementation may fill the caller's lists or replace them with new
        /// instances.
        /// </summary>
        string ListObjectsProc(string bucketName, string remotePath, string delimiter,
                            ref List<_ObjectInfo> dirObjects, ref List<_ObjectInfo> fileObjects, ref string strSize);
        string DownloadObjectsProc(string bucketName, string remotePath, string localPath);
        string DownloadObject(string bucketName, string remotePath, string localPath);
        string UploadObjectsProc(string bucketName, string remotePath, string localPath);
        string UploadObject(string bucketName, string remotePath, string localPath);
        //续传上传文件
        string AppendObjectEx(string bucketName,string remotePath,string localPath,long iLocalLen);

        string ListAllBuckets(ref List<_BucketInfo> buckets);
        bool GetObjectInfo(string bucketName, string remotePath, ref string strMd5, ref long iSize, ref string ObjectType);
        bool IsObjectExist(string bucketName, string remotePath);

        //批量删除对象
        long DeleteObjectsProc(string bucketName, string remotePath);
        /// <summary>
        /// Reports one object as a bool, while DeleteObjectsProc returns a long.
        /// </summary>
        bool DeleteObject(string bucketName, string remotePath);
        string GetSizeListEx(string bucketName, ref string strSize, ref long iSize, ref long iCount);
        
        bool CreateFolder(string bucketName, string remotePath);

        string CreateBucket(string bucketName);

        //删除空bucket
        string DeleteEmptyBucket(string bucketName);
        //删除非空bucket
        string DeleteBucketEx(string bucketName);

        //清除所有未完成的分片
        void AbortMultipartUploadOfBucket(string bucketName);

        //清除Bucket下所有的Objects
        void DeleteObjectsOfBucket(string bucketName);

        string GetBucketAcl(string bucketName);

        string SetBucketAcl(string bucketName, string strType);

        string GetFileMd5(string strFile);

        /// <summary>
        /// The default bAppend = true applies only when the call is made through an ISDK-typed
        /// reference; the implementing class can declare its own default.
        /// </summary>
        bool WriteSystemLog(string strData, bool bAppend = true);
        bool WriteLog(string strData, bool bAppend = true);
        
    }
}

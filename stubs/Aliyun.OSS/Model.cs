// Stand-in for the Aliyun OSS SDK (not served by any registry here): the requests, results and
// helpers that the program calls, nothing more. OssClient.cs does the work on a local folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Aliyun.OSS.Common;

namespace Aliyun.OSS
{
    public enum CannedAccessControlList
    {
        Private,
        PublicRead,
        PublicReadWrite
    }

    public class StreamTransferProgressArgs : EventArgs
    {
        public StreamTransferProgressArgs(long incrementTransferred, long transferredBytes, long totalBytes)
        {
            IncrementTransferred = incrementTransferred;
            TransferredBytes = transferredBytes;
            TotalBytes = totalBytes;
        }

        public long IncrementTransferred { get; private set; }
        public long TransferredBytes { get; private set; }
        public long TotalBytes { get; private set; }
        public int PercentDone
        {
            get { return TotalBytes == 0 ? 100 : (int)(TransferredBytes * 100 / TotalBytes); }
        }
    }

    /// <summary>A request whose bytes are reported through StreamTransferProgress as they move.</summary>
    public abstract class TransferRequest
    {
        public event EventHandler<StreamTransferProgressArgs> StreamTransferProgress;

        protected TransferRequest(string bucketName, string key)
        {
            BucketName = bucketName;
            Key = key;
        }

        public string BucketName { get; private set; }
        public string Key { get; private set; }

        internal void OnProgress(long increment, long transferred, long total)
        {
            StreamTransferProgress?.Invoke(this, new StreamTransferProgressArgs(increment, transferred, total));
        }
    }

    public class PutObjectRequest : TransferRequest
    {
        public PutObjectRequest(string bucketName, string key, Stream content) : base(bucketName, key)
        {
            Content = content;
        }

        public Stream Content { get; set; }
    }

    public class AppendObjectRequest : TransferRequest
    {
        public AppendObjectRequest(string bucketName, string key) : base(bucketName, key)
        {
        }

        public Stream Content { get; set; }
        public long Position { get; set; }
        public ObjectMetadata ObjectMetadata { get; set; }
    }

    public class AppendObjectResult
    {
        public long NextAppendPosition { get; internal set; }
    }

    public class GetObjectRequest : TransferRequest
    {
        internal long RangeStart = -1;
        internal long RangeEnd = -1;

        public GetObjectRequest(string bucketName, string key) : base(bucketName, key)
        {
        }

        /// <summary>Both ends inclusive.</summary>
        public void SetRange(long start, long end)
        {
            RangeStart = start;
            RangeEnd = end;
        }
    }

    public class OssObject
    {
        public Stream Content { get; internal set; }
    }

    public class ObjectMetadata
    {
        public long ContentLength { get; set; }
        public string ContentMd5 { get; set; }
        public string ObjectType { get; set; }
    }

    public class OssObjectSummary
    {
        public string BucketName { get; internal set; }
        public string Key { get; internal set; }
        public long Size { get; internal set; }
        public DateTime LastModified { get; internal set; }
        public string ETag { get; internal set; }
    }

    public class ListObjectsRequest
    {
        public ListObjectsRequest(string bucketName)
        {
            BucketName = bucketName;
        }

        public string BucketName { get; private set; }
        public string Prefix { get; set; }
        public string Marker { get; set; }
        public string Delimiter { get; set; }
        public int? MaxKeys { get; set; }
    }

    public class ObjectListing
    {
        public List<OssObjectSummary> ObjectSummaries { get; } = new List<OssObjectSummary>();
        public List<string> CommonPrefixes { get; } = new List<string>();
        public bool IsTruncated { get; internal set; }
        public string NextMarker { get; internal set; }
    }

    public class DeleteObjectsRequest
    {
        public DeleteObjectsRequest(string bucketName, IList<string> keys, bool quiet = true)
        {
            BucketName = bucketName;
            Keys = new List<string>(keys);
            Quiet = quiet;
        }

        public string BucketName { get; private set; }
        public List<string> Keys { get; private set; }
        public bool Quiet { get; private set; }
    }

    public class Bucket
    {
        public string Name { get; internal set; }
        public string Location { get; internal set; }
        public DateTime CreationDate { get; internal set; }
    }

    public class AccessControlList
    {
        public CannedAccessControlList ACL { get; internal set; }
    }

    public class ListMultipartUploadsRequest
    {
        public ListMultipartUploadsRequest(string bucketName)
        {
            BucketName = bucketName;
        }

        public string BucketName { get; private set; }
        public string KeyMarker { get; set; }
        public string UploadIdMarker { get; set; }
        public int? MaxUploads { get; set; }
    }

    public class MultipartUpload
    {
        public string Key { get; internal set; }
        public string UploadId { get; internal set; }
    }

    public class MultipartUploadListing
    {
        public List<MultipartUpload> MultipartUploads { get; } = new List<MultipartUpload>();
        public bool IsTruncated { get; internal set; }
        public string NextKeyMarker { get; internal set; }
        public string NextUploadIdMarker { get; internal set; }
    }

    public class AbortMultipartUploadRequest
    {
        public AbortMultipartUploadRequest(string bucketName, string key, string uploadId)
        {
            BucketName = bucketName;
            Key = key;
            UploadId = uploadId;
        }

        public string BucketName { get; private set; }
        public string Key { get; private set; }
        public string UploadId { get; private set; }
    }
}

namespace Aliyun.OSS.Common
{
    public class OssException : Exception
    {
        public OssException(string errorCode, string message, string requestId, string hostId) : base(message)
        {
            ErrorCode = errorCode;
            RequestId = requestId;
            HostId = hostId;
        }

        public string ErrorCode { get; private set; }
        public string RequestId { get; private set; }
        public string HostId { get; private set; }
    }
}

namespace Aliyun.OSS.Util
{
    public static class OssUtils
    {
        /// <summary>Base64 MD5 of the next partSize bytes; the stream is left where it was.</summary>
        public static string ComputeContentMd5(Stream input, long partSize)
        {
            long position = input.Position;
            using (MD5 md5 = MD5.Create())
            {
                byte[] buffer = new byte[81920];
                long left = partSize;
                int read;
                while (left > 0 && (read = input.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
                {
                    md5.TransformBlock(buffer, 0, read, null, 0);
                    left -= read;
                }
                md5.TransformFinalBlock(buffer, 0, 0);
                input.Seek(position, SeekOrigin.Begin);
                return Convert.ToBase64String(md5.Hash);
            }
        }
    }
}

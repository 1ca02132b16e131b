// A stand-in for the object-storage client library (Aliyun.OSS.dll), with only the members that
// ZENROVIOWin.OSS.OSSHelper calls. No service is called: a bucket is the folder <root>/<bucket>
// and an object key its relative path ("/" separated). The root is the application setting
// "OssStandIn.Root" of the host program's .config, else the folder ObjectStorage beside the program.
// Presigned addresses carry no signature; the program puts its download prefix (TSTestURL.ini
// [OSS] CDNUrl, e.g. file:///<root>/<bucket>) in front of the key.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly Uri endpoint;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            this.endpoint = new Uri(endpoint);
        }

        private static string Root
        {
            get
            {
                string root = ConfigurationManager.AppSettings["OssStandIn.Root"];
                return string.IsNullOrEmpty(root) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObjectStorage") : root;
            }
        }

        private static string PathOf(string bucketName, string key)
        {
            if (key.Contains("..") || key.StartsWith("/"))
                throw new ArgumentException("对象名无效：" + key);
            return Path.Combine(Path.Combine(Root, bucketName), key.Replace('/', Path.DirectorySeparatorChar));
        }

        public void PutObject(string bucketName, string key, Stream content, ObjectMetadata metadata)
        {
            string path = PathOf(bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream fs = File.Create(path))
                content.CopyTo(fs);
        }

        public void DeleteObject(string bucketName, string key)
        {
            File.Delete(PathOf(bucketName, key));
        }

        public bool DoesObjectExist(string bucketName, string key)
        {
            return File.Exists(PathOf(bucketName, key));
        }

        public OssObject GetObject(string bucketName, string key)
        {
            return new OssObject { Content = File.OpenRead(PathOf(bucketName, key)) };
        }

        public ObjectListing ListObjects(string bucketName, string prefix)
        {
            ListObjectsRequest request = new ListObjectsRequest(bucketName);
            request.Prefix = prefix;
            return ListObjects(request);
        }

        public ObjectListing ListObjects(ListObjectsRequest request)
        {
            ObjectListing listing = new ObjectListing();
            string bucket = Path.Combine(Root, request.BucketName);
            if (!Directory.Exists(bucket))
                return listing;
            string prefix = request.Prefix ?? "";
            List<string> keys = new List<string>();
            foreach (string file in Directory.GetFiles(bucket, "*", SearchOption.AllDirectories))
                keys.Add(file.Substring(bucket.Length + 1).Replace(Path.DirectorySeparatorChar, '/'));
            keys.Sort(StringComparer.Ordinal);
            foreach (string key in keys)
            {
                if (!key.StartsWith(prefix, StringComparison.Ordinal))
                    continue;
                int cut = string.IsNullOrEmpty(request.Delimiter) ? -1 : key.IndexOf(request.Delimiter, prefix.Length, StringComparison.Ordinal);
                if (cut < 0)
                    listing.summaries.Add(new ObjectSummary { Key = key });
                else if (!listing.prefixes.Contains(key.Substring(0, cut + request.Delimiter.Length)))
                    listing.prefixes.Add(key.Substring(0, cut + request.Delimiter.Length));
            }
            return listing;
        }

        public Uri GeneratePresignedUri(string bucketName, string key, DateTime expiration)
        {
            return new Uri("http://" + bucketName + "." + endpoint.Host + "/" + Uri.EscapeUriString(key));
        }
    }

    public class ObjectMetadata
    {
        private readonly IDictionary<string, string> userMetadata = new Dictionary<string, string>();

        public IDictionary<string, string> UserMetadata
        {
            get { return userMetadata; }
        }
    }

    public class ListObjectsRequest
    {
        public ListObjectsRequest(string bucketName)
        {
            BucketName = bucketName;
        }

        public string BucketName { get; set; }
        public string Prefix { get; set; }
        public string Delimiter { get; set; }
    }

    public class ObjectListing
    {
        internal readonly List<ObjectSummary> summaries = new List<ObjectSummary>();
        internal readonly List<string> prefixes = new List<string>();

        public IEnumerable<ObjectSummary> ObjectSummaries
        {
            get { return summaries; }
        }

        public IEnumerable<string> CommonPrefixes
        {
            get { return prefixes; }
        }
    }

    public class ObjectSummary
    {
        public string Key { get; set; }
    }

    public class OssObject
    {
        public Stream Content { get; set; }
    }
}

namespace Aliyun.OSS.Util
{
    public static class HttpUtils
    {
        public static string DecodeUri(string uri)
        {
            return Uri.UnescapeDataString(uri);
        }
    }
}

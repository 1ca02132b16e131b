/*
 * Wraps the Aliyun OSS client, loaded at run time from Aliyun.OSS.dll in the application folder,
 * to upload, delete, list, check, download and sign download URLs for objects in one bucket. Each
 * library type and method is reached through reflection by name, so the code has no compile-time
 * reference to the library. The constructor stores the credentials, bucket and download prefix and
 * loads the assembly once. Each public method then calls Init to build a new client, changes
 * backslashes in keys to slashes, and invokes the matching client method. Exceptions thrown inside
 * the library reach the caller wrapped by the reflection call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZENROVIOWin.OSS
{
    public class OSSHelper
    {
        //************************
        //访问OSS的密钥（必要参数）
        private string m_strAccessKeyID;
        private string m_strAccessKeySecret;

        //OSS数据仓库的名称（必要参数）
        private string m_strBucketName;

        //OSS的节点（必要参数）
        private string m_strOssServer = "http://oss-cn-shenzhen.aliyuncs.com";

        //下载文件的地址前缀（必要参数）
        private string m_strDownloadDomain;
        //************************

        //已加载的Aliyun.OSS程序集
        private Assembly m_assemOSS;

        /// <summary>
        /// The fourth argument is stored as the download prefix that GetObjectDownLoadUrl puts in
        /// front of a signed path. The endpoint Init passes to the client stays the value
        /// m_strOssServer is initialised with.
        /// </summary>
        public OSSHelper(string strAccessKeyID, string strAccessKeySecret, string strBucketName, string strOssServer)
        {
            m_strAccessKeyID = strAccessKeyID;
            m_strAccessKeySecret = strAccessKeySecret;
            m_strBucketName = strBucketName;
            m_strDownloadDomain = strOssServer;

            // If the DLL is missing, construction fails here with the exception from
            // GetAliyunDllFileFullPath. No instance can therefore exist without the loaded
            // assembly that Init reads.
            Assembly assem = Assembly.Load(System.IO.File.ReadAllBytes(GetAliyunDllFileFullPath()));
            m_assemOSS = assem;
        }

        /// <summary>  
        /// 获取Aliyun.OSS.dll文件路径  
        /// </summary>  
        /// <returns>Aliyun.OSS.dll文件路径</returns>  
        private string GetAliyunDllFileFullPath()
        {
            // Only the application base directory is checked for the library.
            string domainBase = AppDomain.CurrentDomain.BaseDirectory;
            string filePath = System.IO.Path.Combine(domainBase, "Aliyun.OSS.dll");
            //判断文件是否存在  
            if (!File.Exists(filePath))
            {
                throw new Exception("找不到引用文件：Aliyun.OSS.dll");
            }
            return filePath;
        } 

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="strFileName">文件全路径（带后缀名）</param>
        /// <param name="stream">文件流</param>
        public  void PutObject(string strFileName, Stream stream)
        {
            // Both checks run before any client is built, so bad input fails without touching the
            // service.
            if (stream == null)
                throw new Exception("上传的stream不能空！");
            if (string.IsNullOrWhiteSpace(strFileName))
                throw new Exception("文件路径不能为空！");
            // Object keys use "/" as the separator, so Windows-style paths are converted. Other
            // methods do the same.
            strFileName = strFileName.Replace(@"\", "/");
            Type typeOSSClient;
            object objOSSClient, objMetadata;
            // A new client and a new metadata object are built on every call. The metadata carries
            // the user-metadata entry Init adds.
            Init(out typeOSSClient, out objOSSClient, out objMetadata);

            // Rewinding lets a caller pass a stream it has just written to. The stream must
            // support seeking, or Seek throws.
            stream.Seek(0, SeekOrigin.Begin);
            object[] args = new object[4];
            args[0] = m_strBucketName;
            args[1] = strFileName;
            args[2] = stream;
            args[3] = objMetadata;
            //此处不用处理关闭stream的情况，需要调用者来处理自身的stream
            typeOSSClient.InvokeMember("PutObject", BindingFlags.InvokeMethod, null, objOSSClient, args);
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="strFileName">文件全路径（带后缀名）</param>
        public  void DeleteFile(string strFileName)
        {
            // Unlike PutObject, the name is not checked here: a null name throws at Replace.
            strFileName = strFileName.Replace(@"\", "/");

            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient, out objMetadata);

            object[] args = new object[2];
            args[0] = m_strBucketName;
            args[1] = strFileName;
            typeOSSClient.InvokeMember("DeleteObject", BindingFlags.InvokeMethod, null, objOSSClient, args);
        }

        /// <summary>
        /// 列文件
        /// </summary>
        /// <param name="strFolder">文件夹完整亲路径</param>
        /// <returns></returns>
        public List<string> ListObjects(string strFolder)
        {
            List<string> ossObjects = new List<string>();
            strFolder = strFolder.Replace(@"\", "/");

            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient,out objMetadata);

            object[] args = new object[2];
            args[0] = m_strBucketName;
            args[1] = strFolder;
            // This overload sends the folder as a key prefix with no delimiter, so keys in nested
            // folders are returned too. Only the single listing from one call is read; no
            // continuation marker is followed.
            object objObjectListing = typeOSSClient.InvokeMember("ListObjects", BindingFlags.InvokeMethod, null, objOSSClient, args);
            foreach (var objectSummary in objObjectListing.GetType().GetProperty("ObjectSummaries").GetValue(objObjectListing, null) as System.Collections.IEnumerable)
            {
                // Key is read by reflection on each summary, and entries whose key is null are
                // skipped.
                var objKey = objectSummary.GetType().GetProperty("Key").GetValue(objectSummary, null);
                if (objKey != null)
                {
                    ossObjects.Add(objKey.ToString());
                }
            }
            return ossObjects;

        }

        /// <summary>
        /// 通过属性值列文件
        /// 这是最新的方法
        /// </summary>
        /// <param name="strFolder"></param>
        /// <param name="bShowChild">是否列出子文件夹中的文件，false时只列当前层（子文件夹归入文件夹名）</param>
        /// <param name="iShowType">名称类型0文件名，1文件夹名</param>
        /// <returns></returns>
        public List<string> ListObjectsWithRequest(string strFolder,bool bShowChild,int iShowType)
        {
            List<string> ossObjects = new List<string>();
            strFolder = strFolder.Replace(@"\", "/");
            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient,out objMetadata);

            Type Type_ListObjectsRequest=m_assemOSS.GetType("Aliyun.OSS.ListObjectsRequest");
            // The request is built with the bucket name, and the folder becomes its Prefix.
            object listObjectsRequest = Activator.CreateInstance(Type_ListObjectsRequest,new object[]{m_strBucketName});
            Type_ListObjectsRequest.GetProperty("Prefix").SetValue(listObjectsRequest, strFolder, null);
            // With the "/" delimiter, the service groups keys below the next slash. For example,
            // with prefix "img/" and keys "img/a.png" and "img/sub/b.png", ObjectSummaries holds
            // "img/a.png" and CommonPrefixes holds "img/sub/".
            if (!bShowChild)
            {
                Type_ListObjectsRequest.GetProperty("Delimiter").SetValue(listObjectsRequest, "/", null); //不显示子文件夹
            }
            object objObjectListing = typeOSSClient.InvokeMember("ListObjects", BindingFlags.InvokeMethod, null, objOSSClient, new object[] { listObjectsRequest });

            Type type = objObjectListing.GetType();
            // iShowType 0 returns object keys, 1 returns folder prefixes, and any other value
            // returns an empty list.
            switch (iShowType)
            {
                case 0:
                    {
                        foreach (var objectSummary in type.GetProperty("ObjectSummaries").GetValue(objObjectListing, null) as System.Collections.IEnumerable)
                        {
                            var objKey = objectSummary.GetType().GetProperty("Key").GetValue(objectSummary, null);
                            if (objKey != null)
                            {
                                ossObjects.Add(objKey.ToString());
                            }
                        }
                    }
                    break;
                case 1:
                    {
                        // The prefixes are added unchanged, each including the folder prefix and
                        // ending in the delimiter, such as "img/sub/".
                        var listFolder = type.GetProperty("CommonPrefixes").GetValue(objObjectListing, null) as IEnumerable<string>;
                        ossObjects.AddRange(listFolder);
                    }
                    break;
            }
            
            return ossObjects;
        }

        /// <summary>
        /// 判断对象是否已存在
        /// </summary>
        /// <param name="strObjectKey"></param>
        /// <returns></returns>
        public bool DoesObjectExist(string strObjectKey)
        {
            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient, out objMetadata);
            object[] args = new object[2];
            args[0] = m_strBucketName;
            // The key gets the same backslash-to-slash change as the other methods, so a null key
            // throws here.
            args[1] = strObjectKey.Replace(@"\", "/");
            var objResult = typeOSSClient.InvokeMember("DoesObjectExist", BindingFlags.InvokeMethod, null, objOSSClient, args);
            // The library returns a boxed bool. A null result is treated as the object not
            // existing.
            if (objResult != null)
            {
                return Convert.ToBoolean(objResult);
            }
            return false;
        }

        /// <summary>
        /// 下载服务器上的文件
        /// </summary>
        /// <param name="strObjectKey">文件在服务器上的路径(带后缀名) key</param>
        /// <param name="strFileName">本地保存的文件路径</param>
        /// <returns>是否下载成功</returns>
        public bool GetObject(string strObjectKey, string strFileName)
        {
            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient, out objMetadata);

            object[] args = new object[2];
            args[0] = m_strBucketName;
            args[1] = strObjectKey.Replace(@"\", "/");
            var ossObject = typeOSSClient.InvokeMember("GetObject", BindingFlags.InvokeMethod, null, objOSSClient, args);
            // Returns false without touching the local file when the call returns null or the
            // result has no Content property.
            if (ossObject == null)
                return false;
            PropertyInfo piGetObjectStream = ossObject.GetType().GetProperty("Content");
            if (piGetObjectStream == null)
            {
                return false;
            }

            // This method owns the content stream and disposes it in the finally block, whether
            // the copy succeeds or throws.
            Stream stream = (Stream)piGetObjectStream.GetValue(ossObject, null);
            try
            {
                // The old file is deleted first because OpenOrCreate would otherwise keep any
                // bytes beyond the length of the new content.
                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                }

                using (System.IO.FileStream AduioFS = System.IO.File.Open(strFileName, System.IO.FileMode.OpenOrCreate))
                {
                    int bufferLength = 4096;
                    byte[] buffer = new byte[bufferLength];
                    // Copies until Read returns 0, which marks the end of the response stream.
                    while (true)
                    {
                        //读取到无数据为止
                        bufferLength = stream.Read(buffer, 0, bufferLength);
                        if (bufferLength == 0)
                            break;

                        AduioFS.Write(buffer, 0, bufferLength);
                    }
                }
                // true is returned only after the file stream is closed. Errors from deleting,
                // opening or writing propagate to the caller.
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
        }

        /// <summary>
        /// 获取OSS文件的下载地址
        /// </summary>
        /// <param name="strFileName">文件全路径（带后缀名）</param>
        /// <param name="dtDeadLine">失效时间</param>
        /// <returns>返回文件下载地址（空则获取地址失败）</returns>
        public string GetObjectDownLoadUrl(string strFileName, DateTime dtDeadLine)
        {
            string strUrl = "";
            strFileName = strFileName.Replace(@"\", "/");

            Type typeOSSClient;
            object objOSSClient, objMetadata;
            Init(out typeOSSClient, out objOSSClient, out objMetadata);

            object[] args = new object[3];
            args[0] = m_strBucketName;
            args[1] = strFileName;
            args[2] = dtDeadLine;

            // GeneratePresignedUri receives the bucket, key and expiry time. A result that is not
            // a Uri leaves the returned string empty.
            var objResult = typeOSSClient.InvokeMember("GeneratePresignedUri", BindingFlags.InvokeMethod, null, objOSSClient, args);
            if (objResult is System.Uri)
            {
                Assembly assem = m_assemOSS;
                Type type = assem.GetType("Aliyun.OSS.Util.HttpUtils");
                // DecodeUri is static, so it is invoked with a null target. It receives the signed
                // URI as a string.
                MethodInfo mi = type.GetMethod("DecodeUri");
                //pamameter为要传入方法的参数
                object[] parameters = new object[] { objResult.ToString() };
                // 调用方法
                object result = mi.Invoke(null, parameters);

                if (result != null && result.ToString() != "")
                {
                    strUrl = result.ToString().Replace("http://", "");
                    strUrl = m_strDownloadDomain + strUrl.Substring(strUrl.IndexOf("/") , strUrl.Length - strUrl.IndexOf("/"));
                }
            }
            return strUrl;
        }

        //默认地址
        public string GetObjectDownLoadUrl(string strFileName)
        {
            // Uses an expiry of 100 years from the current local time.
            return GetObjectDownLoadUrl(strFileName, DateTime.Now.AddYears(100)); ;
        }

        /// <summary>
        /// Creates the client from the endpoint and key pair, plus a fresh metadata object. Every
        /// public method needs both before it can invoke anything.
        /// </summary>
        private void Init(out Type typeOSSClient, out object objOSSClient, out object objMetadata)
        {
            Assembly assem = m_assemOSS;
            
            typeOSSClient = assem.GetType("Aliyun.OSS.OssClient");

            object[] args = new object[3];
            args[0] = m_strOssServer;
            args[1] = m_strAccessKeyID;
            args[2] = m_strAccessKeySecret;
            objOSSClient = Activator.CreateInstance(typeOSSClient, args);

            Type typeMetadata = assem.GetType("Aliyun.OSS.ObjectMetadata");
            objMetadata = Activator.CreateInstance(typeMetadata);
            ((IDictionary<string, string>)typeMetadata.GetProperty("UserMetadata").GetValue(objMetadata, null)).Add("SuperAdmin", "Test");
  
        }

    }
}

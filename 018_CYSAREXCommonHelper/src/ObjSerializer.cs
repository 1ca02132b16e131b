using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// Saves and loads objects as JSON, XML or binary files: AppConfigHelper's JSON config list and
    /// the service layer's backup lists, contacts and bookmarks.
    /// </summary>
    public static class ObjSerializer
    {
        /// <summary>The JSON file read as an object of the type; null when it is missing or unreadable.</summary>
        public static object JsonToObject(string path, Type type)
        {
            try
            {
                if (!File.Exists(path)) return null;
                return JsonConvert.DeserializeObject(File.ReadAllText(path), type);
            }
            catch
            {
                return null;
            }
        }

        public static void ObjectToJson(object obj, string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(obj));
        }

        /// <summary>The JSON list in the file; empty when the file is missing or holds no list.</summary>
        public static List<T> GetJsonList<T>(string path)
        {
            return JsonToObject(path, typeof(List<T>)) as List<T> ?? new List<T>();
        }

        /// <summary>Replaces the first item of the file's JSON list that matches, or adds the item, and saves the list.</summary>
        public static void AddorReplaceItem<T>(T item, string path, Predicate<T> match)
        {
            var list = GetJsonList<T>(path);
            int index = list.FindIndex(match);
            if (index >= 0)
                list[index] = item;
            else
                list.Add(item);
            ObjectToJson(list, path);
        }

        public static void SaveXml(string path, object obj)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }

        public static object LoadXml(string path, Type type)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }

        public static byte[] Object2Binary(object obj)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }
    }
}

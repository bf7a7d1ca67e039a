// Stands in for the MonkeyCache and MonkeyCache.FileStore packages: a file cache of JSON entries with expiry.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace MonkeyCache
{
    public interface IBarrel
    {
        /// <summary>
        /// MonkeyCache's Add also takes optional eTag and JSON serializer settings arguments. This
        /// stub has neither, and its entries keep only key, expiry and contents.
        /// </summary>
        void Add<T>(string key, T data, TimeSpan expireIn);
        T Get<T>(string key);
        DateTime? GetExpiration(string key);
        void Empty(params string[] key);
        void EmptyAll();
        void EmptyExpired();
    }
}

namespace MonkeyCache.FileStore
{
    public class Barrel : IBarrel
    {
        static readonly object locker = new object();
        static Barrel instance;

        public static string ApplicationId { get; set; }

        public static IBarrel Current
        {
            get
            {
                lock (locker)
                    return instance ?? (instance = new Barrel());
            }
        }

        readonly string folder;

        Barrel()
        {
            if (string.IsNullOrWhiteSpace(ApplicationId))
                throw new InvalidOperationException("Barrel.ApplicationId must be set before Barrel.Current is used.");
            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (string.IsNullOrEmpty(root))
                root = Path.GetTempPath();
            folder = Path.Combine(root, ApplicationId, "MonkeyCacheFS");
            Directory.CreateDirectory(folder);
        }

        class Entry
        {
            public string Key { get; set; }
            public DateTime ExpirationDate { get; set; }
            public string Contents { get; set; }
        }

        string PathOf(string key)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                return Path.Combine(folder, BitConverter.ToString(hash).Replace("-", "") + ".json");
            }
        }

        Entry Read(string path)
        {
            if (!File.Exists(path))
                return null;
            return JsonConvert.DeserializeObject<Entry>(File.ReadAllText(path));
        }

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("Key can not be null or empty.", nameof(key));
            var entry = new Entry { Key = key, ExpirationDate = DateTime.UtcNow.Add(expireIn), Contents = JsonConvert.SerializeObject(data) };
            lock (locker)
                File.WriteAllText(PathOf(key), JsonConvert.SerializeObject(entry));
        }

        public T Get<T>(string key)
        {
            lock (locker)
            {
                var entry = Read(PathOf(key));
                return entry == null ? default(T) : JsonConvert.DeserializeObject<T>(entry.Contents);
            }
        }

        public DateTime? GetExpiration(string key)
        {
            lock (locker)
                return Read(PathOf(key))?.ExpirationDate;
        }

        public void Empty(params string[] key)
        {
            lock (locker)
                foreach (var k in key)
                    File.Delete(PathOf(k));
        }

        public void EmptyAll()
        {
            lock (locker)
                foreach (var file in Directory.GetFiles(folder, "*.json"))
                    File.Delete(file);
        }

        public void EmptyExpired()
        {
            lock (locker)
                foreach (var file in Directory.GetFiles(folder, "*.json"))
                    if (Read(file).ExpirationDate < DateTime.UtcNow)
                        File.Delete(file);
        }
    }
}

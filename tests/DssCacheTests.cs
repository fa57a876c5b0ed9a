/*
 * Tests DssCache against the disk under the temp path. Put keeps an entry in memory, and Flush
 * writes it as key.cache inside a per-process folder marked by a .cachesource file. Get reads the
 * entry back, while Remove and RemoveAll delete both the entry and its file. The static
 * constructor plants a cache folder of a process that is gone, which the cache is expected to
 * remove. Each test uses a fresh GUID key so that tests sharing the cache do not collide.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class DssCacheTests
    {
        /// <summary>
        /// The root searched for cache files of every process folder.
        /// </summary>
        static readonly string _cacheLocation = Path.Combine(Path.GetTempPath(), "DHIDSS");
        static readonly string _abandoned = Path.Combine(_cacheLocation, Guid.NewGuid().ToString());

        /// <summary>
        /// Runs before the cache is first made: an abandoned cache of a process that is gone.
        /// </summary>
        static DssCacheTests()
        {
            Directory.CreateDirectory(_abandoned);
            // The marker names this machine and int.MaxValue as the process id, which the test
            // treats as a process that is gone.
            File.WriteAllLines(Path.Combine(_abandoned, ".cachesource"),
                new[] { Environment.MachineName, int.MaxValue.ToString(), "0" });
        }

        static string CacheFile(string key)
        {
            // All subfolders are searched because the test does not know the per-process folder
            // name; SingleOrDefault gives null when there is no file and throws if the key appears
            // twice.
            return Directory.GetFiles(_cacheLocation, key + ".cache", SearchOption.AllDirectories).SingleOrDefault();
        }

        [Fact]
        public void PutFlushGetAndRemoveGoThroughTheDisk()
        {
            string key = Guid.NewGuid().ToString();
            DssCache.Put(key, new[] { 1, 2, 3 });
            Assert.True(DssCache.Contains(key));
            // Put alone writes nothing to disk.
            Assert.Null(CacheFile(key));

            DssCache.Flush(key);
            string file = CacheFile(key);
            Assert.NotNull(file);
            Assert.Equal(new[] { 1, 2, 3 }, DssCache.Get<int[]>(key));

            DssCache.Remove(key);
            Assert.False(DssCache.Contains(key));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ALockedEntryIsNotFlushedUntilPutAgain()
        {
            string key = Guid.NewGuid().ToString();
            DssCache.Put(key, "first");
            // Getting with true locks the entry, and FlushAll is expected to skip it.
            DssCache.Get<string>(key, true);
            DssCache.FlushAll();
            Assert.Null(CacheFile(key));

            // Putting the entry again releases the lock, so the next flush writes it.
            DssCache.Put(key, "second");
            DssCache.FlushAll();
            Assert.NotNull(CacheFile(key));
            Assert.Equal("second", DssCache.Get<string>(key));
            DssCache.Remove(key);
        }

        [Fact]
        public void CustomSerializerIsUsedAndRemoveAllEmptiesTheCache()
        {
            string key = Guid.NewGuid().ToString();
            DssCache.Put(key, "text",
                (obj, stream) => { var bytes = System.Text.Encoding.UTF8.GetBytes((string)obj); stream.Write(bytes, 0, bytes.Length); },
                stream => new StreamReader(stream).ReadToEnd() + "!");
            DssCache.Flush(key);
            // The file holds exactly the bytes the serializer wrote.
            Assert.Equal("text", File.ReadAllText(CacheFile(key)));
            Assert.Equal("text!", DssCache.Get<string>(key));

            DssCache.RemoveAll();
            Assert.False(DssCache.Contains(key));
            Assert.Null(CacheFile(key));
        }

        [Fact]
        public void CacheMarksItsFolderAndRemovesAbandonedOnes()
        {
            string key = Guid.NewGuid().ToString();
            DssCache.Put(key, 1);
            DssCache.Flush(key);
            string root = Path.GetDirectoryName(CacheFile(key));
            DssCache.Remove(key);

            string[] marker = File.ReadAllLines(Path.Combine(root, ".cachesource"));
            Assert.Equal(Environment.MachineName, marker[0]);
            Assert.Equal(Process.GetCurrentProcess().Id.ToString(), marker[1]);
            // Removal may happen in the background, so the test polls up to 50 times at 100 ms,
            // about five seconds.
            for (int i = 0; i < 50 && Directory.Exists(_abandoned); i++)
            {
                Thread.Sleep(100);
            }
            Assert.False(Directory.Exists(_abandoned));
        }
    }
}

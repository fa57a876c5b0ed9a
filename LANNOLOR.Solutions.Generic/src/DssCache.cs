/*
 * Keeps objects in a process-wide memory cache and moves them out to files when they sit unused or
 * memory runs low. Put stores an entry with serialize and deserialize delegates, binary by
 * default; a timer writes entries whose retain time has passed to a per-instance folder and drops
 * their in-memory data, and Get reads such an entry back and renews its retain time. Get with
 * lockObject true pins an entry against flushing until a later Put for that key. All instance
 * state is guarded by the one static _locker, and at start a background thread deletes folders
 * whose owner process is gone.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualBasic.Devices;
using LANNOLOR.Solutions.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public class DssCache
    {
        #region Static members
        private static readonly object _locker = new object();
        private static DssCache _dssCache = null;
        /// <summary>
        /// Builds the single cache lazily with double-checked locking on _locker, so the
        /// constructor, with its folder creation and configuration reads, runs only on the first
        /// static call.
        /// </summary>
        private static DssCache _Instance
        {
            get
            {
                if (_dssCache == null)
                {
                    lock (_locker)
                    {
                        if (_dssCache == null)
                        {
                            _dssCache = new DssCache();
                        }
                    }
                }
                return _dssCache;
            }
        }
        #endregion
        #region Instance members
        /// <summary>
        /// Seconds an entry may stay unused in memory before a timed flush may write it out; read
        /// from DssCacheRetainPeriod, default 20.
        /// </summary>
        private readonly int _retainPeriod;
        /// <summary>
        /// Timer interval in seconds, default 30; it is used times 1000 as both the due time and
        /// the period in milliseconds.
        /// </summary>
        private readonly int _flushFrequency;
        /// <summary>
        /// Threshold in megabytes, compared with _AvailableMemory after every Put; default 250.
        /// </summary>
        private readonly int _minimumAvailableMemory;
        /// <summary>
        /// Address space in megabytes assumed for a 32-bit process, used only when IntPtr.Size is
        /// 4; default 1500.
        /// </summary>
        private readonly int _maximum32BitProcessSize;
        private static Process _currentProcess;
        private string _cacheRoot = null;
        /// <summary>
        /// Maps each key to its entry; an entry whose Data is null lives only in its file.
        /// </summary>
        private Dictionary<string, Entry> _entryMap = null;
        private Timer _flushTimer = null;
        private BinaryFormatter _binaryFormatter;
        /// <summary>
        /// Counts outstanding Get calls with lockObject true per key; while a key is present here
        /// its entry is never written to disk, so its data stays in memory.
        /// </summary>
        private Dictionary<string, int> _locks = null;

        private DssCache()
        {
            // Each instance gets its own GUID-named subfolder, so several processes can share one
            // cache location without writing into each other's files.
            _cacheRoot = Path.Combine(_GetDssCacheLocation(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_cacheRoot);
            // Tags the folder with this process's identity so that the cleanup run by other
            // processes can tell whether the folder is still in use.
            _WriteProcessInfo();
            // Cleanup runs on a background thread so construction does not wait for it and the
            // thread does not keep the process alive.
            new Thread(_CleanAbandonedCache) { IsBackground = true }.Start();
            _binaryFormatter = new BinaryFormatter();
            _entryMap = new Dictionary<string, Entry>();
            _locks = new Dictionary<string, int>();
            string moduleName = DSSAppSetting.CoreConfig;
            _flushFrequency = DSSAppSetting.GetIntValue(moduleName, "DssCacheFlushFrequency", 30);
            _retainPeriod = DSSAppSetting.GetIntValue(moduleName, "DssCacheRetainPeriod", 20);
            _minimumAvailableMemory = DSSAppSetting.GetIntValue(moduleName, "DssCacheMinimumAvailableMemory", 250);
            _maximum32BitProcessSize = DSSAppSetting.GetIntValue(moduleName, "DssMaximum32BitProcessSize", 1500);
            // The timer starts only after all settings are read; with the defaults it first fires
            // after 30 seconds and then every 30 seconds, calling _Flush(object).
            _flushTimer = new Timer(_Flush, null, _flushFrequency * 1000, _flushFrequency * 1000);
            _currentProcess = Process.GetCurrentProcess();
        }

        /// <summary>
        /// Falls back to the DHIDSS subfolder of the temp folder both when the setting is missing
        /// and when it is blank or whitespace.
        /// </summary>
        private string _GetDssCacheLocation()
        {
            string defaultLocation = Path.Combine(Path.GetTempPath(), "DHIDSS");
            string location = DSSAppSetting.GetStringValue(DSSAppSetting.CoreConfig, "DssCacheLocation", defaultLocation);
            if (string.IsNullOrWhiteSpace(location))
            {
                return defaultLocation;
            }
            else
            {
                return location;
            }
        }

        private void _CleanAbandonedCache()
        {
            try
            {
                var cachePaths = Directory.GetDirectories(_GetDssCacheLocation());
                foreach (var cachePath in cachePaths)
                {
                    // The own folder is skipped by an exact path string comparison with
                    // _cacheRoot.
                    if (cachePath == _cacheRoot)
                    {
                        continue;
                    }
                    // A folder whose info cannot be read is passed over; the others are still cleaned.
                    try
                    {
                        var sourcePath = Path.Combine(cachePath + "\\", ".cachesource");
                        if (File.Exists(sourcePath))
                        {
                            var info = File.ReadAllLines(sourcePath);
                            // The lines are machine name, process id and process start ticks, in
                            // the order _WriteProcessInfo writes them.
                            var machineName = info[0];
                            var pid = int.Parse(info[1]);
                            var startTicks = long.Parse(info[2]);
                            // Folders written on another machine are left alone, since their
                            // process ids cannot be checked from here.
                            if (machineName == Environment.MachineName)
                            {
                                Process p = null;
                                try
                                {
                                    // GetProcessById throws when no such process runs; p then
                                    // stays null and the owner counts as gone.
                                    p = Process.GetProcessById(pid);
                                }
                                catch
                                { }
                                try
                                {
                                    // Comparing start ticks catches a reused process id. Example:
                                    // a folder written by pid 4120 started at ticks T is deleted
                                    // when pid 4120 now exists but started at different ticks.
                                    if (p == null || p.HasExited || p.StartTime.Ticks != startTicks)
                                    {
                                        Directory.Delete(cachePath, true);
                                    }
                                }
                                catch
                                { }
                                finally
                                {
                                    if (p != null)
                                        p.Dispose();
                                }
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            catch
            {
            }
        }
        private void _WriteProcessInfo()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(Environment.MachineName);
            var p = Process.GetCurrentProcess();
            text.AppendLine(p.Id.ToString());
            text.AppendLine(p.StartTime.Ticks.ToString());
            // Writes three lines: machine name, process id and start ticks, overwriting any
            // earlier file.
            File.WriteAllText(_cacheRoot + "\\.cachesource", text.ToString());
        }
        /// <summary>
        /// Stops the timer by setting its due time and period to -1 (infinite), then deletes the
        /// whole cache folder with every spilled file.
        /// </summary>
        ~DssCache()
        {
            lock (_locker)
            {
                _flushTimer.Change(-1, -1);
            }
            Directory.Delete(_cacheRoot, true);
        }

        #region Static wrappers for public Instance methods
        /// <summary>
        /// Each static wrapper routes the call to the single instance, creating it on first use.
        /// </summary>
        public static void Put(string key, object obj)
        {
            _Instance._Put(key, obj);
        }
        public static void Put(string key, object obj, DssCacheObjectSerialize serializer, DssCacheObjectDeserialize deserializer)
        {
            _Instance._Put(key, obj, serializer, deserializer);
        }
        public static bool Contains(string key)
        {
            return _Instance._Contains(key);
        }
        public static T Get<T>(string key)
        {
            return _Instance._Get<T>(key, false);
        }
        public static T Get<T>(string key, bool lockObject)
        {
            return _Instance._Get<T>(key, lockObject);
        }
        public static void Remove(string key)
        {
            _Instance._Remove(key);
        }
        public static void RemoveAll()
        {
            _Instance._RemoveAll();
        }
        public static void FlushAll()
        {
            _Instance._FlushAll(true);
        }
        public static void Flush(string key)
        {
            _Instance._Flush(key);
        }
        #endregion

        private void _Put(string key, object obj)
        {
            _Put(key, obj, _BinarySerialize, _BinaryDeserialize);
        }
        /// <summary>
        /// Replaces any entry for the key, restarts its retain time and marks it unflushed, so the
        /// next flush writes the new data over the old file.
        /// </summary>
        private void _Put(string key, object obj, DssCacheObjectSerialize serializer, DssCacheObjectDeserialize deserializer)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (serializer == null)
            {
                throw new ArgumentNullException("serializer");
            }
            if (deserializer == null)
            {
                throw new ArgumentNullException("deserializer");
            }
            lock (_locker)
            {
                var newEntry = new Entry() { FlushTime = DateTime.Now.AddSeconds(_retainPeriod), Flushed = false, Data = obj, Serialize = serializer, Deserialize = deserializer };
                _entryMap[key] = newEntry;
                // A Put for a locked key releases one lock, and the key leaves _locks at zero.
                // Example: two locked Gets give a count of 2; the first Put makes it 1, the second
                // makes it 0 and removes the key, so the entry is flushable again.
                if (_locks.ContainsKey(key))
                {
                    _locks[key] = _locks[key] - 1;
                    if (_locks[key] == 0)
                    {
                        _locks.Remove(key);
                    }
                }
                // When free memory drops below the minimum, a forced flush of all entries starts
                // on a task; it waits on _locker, which this Put still holds, so it begins only
                // after Put returns.
                if (_AvailableMemory() < _minimumAvailableMemory)
                {
                    Task.Factory.StartNew(() =>
                        {
                            Debug.WriteLine("DssCache: Flushing from Put");
                            System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                            _FlushAll(true);
                            System.Threading.Thread.CurrentThread.Priority = ThreadPriority.Normal;
                        });
                }
            }
        }
        private bool _Contains(string key)
        {
            lock (_locker)
            {
                return _entryMap.ContainsKey(key);
            }
        }
        private T _Get<T>(string key, bool lockObject)
        {
            lock (_locker)
            {
                // The indexer throws KeyNotFoundException for an unknown key, so callers check
                // Contains first.
                Entry entry = _entryMap[key];
                if (entry.Data == null)
                {
                    // A flushed entry is read back with its own deserializer; Flushed stays true,
                    // so the next flush drops Data again without rewriting the file.
                    entry.Data = _ReadFromDisk(key, entry.Deserialize);
                }
                // Every Get pushes the entry's timed flush back by the retain period.
                entry.FlushTime = DateTime.Now.AddSeconds(_retainPeriod);
                if (lockObject)
                {
                    if (!_locks.ContainsKey(key))
                    {
                        _locks.Add(key, 0);
                    }
                    _locks[key] = _locks[key] + 1;
                }
                // The cast throws InvalidCastException when T does not match the stored object.
                return (T)entry.Data;
            }
        }
        private void _Remove(string key)
        {
            lock (_locker)
            {
                // Deletes the file first, then the entry and any lock count; removing an unknown
                // key does nothing.
                _RemoveFromDisk(key);
                _entryMap.Remove(key);
                _locks.Remove(key);
            }
        }
        private void _RemoveAll()
        {
            lock (_locker)
            {
                // The keys are copied to a list because _Remove changes _entryMap during the loop;
                // taking _locker again on the same thread is allowed by Monitor.
                foreach (string key in _entryMap.Keys.ToList())
                {
                    _Remove(key);
                }
            }
        }
        /// <summary>
        /// Writes one entry now, regardless of its retain time, unless it is locked, then drops its
        /// in-memory data; unknown keys are ignored.
        /// </summary>
        private void _Flush(string key)
        {
            lock (_locker)
            {
                bool gc = false;
                if (_entryMap.ContainsKey(key))
                {
                    Entry entry = _entryMap[key];
                    if (entry.Data != null)
                    {
                        if (!entry.Flushed)
                        {
                            try
                            {
                                // A locked entry is neither written nor dropped, since Flushed
                                // stays false.
                                if (!_locks.ContainsKey(key))
                                {
                                    _WriteToDisk(key, entry.Data, entry.Serialize);
                                    entry.Flushed = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // On a write failure the flush time moves 100 years ahead, so
                                // timed flushes stop retrying this entry while its data stays in
                                // memory; forced flushes still try again.
                                entry.FlushTime = entry.FlushTime.AddYears(100);
                                var isRethrow = DssEntlib.HandleRecoverableException(ex);
                                if (isRethrow) { throw; }
                            }
                        }
                        if (entry.Flushed)
                        {
                            entry.Data = null;
                            gc = true;
                        }
                    }
                }
                if (gc)
                {
                    // Collects only when at least one entry dropped its data, to hand that memory
                    // back promptly.
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// With force true, every unlocked in-memory entry is flushed; with force false, only
        /// entries whose FlushTime has passed. Example: with a retain period of 20 s, an entry last
        /// used at 0 s becomes due at 20 s and is written at the first timer run after that.
        /// </summary>
        private void _FlushAll(bool force)
        {
            lock (_locker)
            {
                if (force)
                {
                    System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
                }
                bool gc = false;
                // Iterating Keys directly works here because the loop changes only entry fields,
                // never the dictionary itself.
                foreach (string key in _entryMap.Keys)
                {
                    var entry = _entryMap[key];
                    if (entry.Data != null && (force || DateTime.Now > entry.FlushTime))
                    {
                        if (!entry.Flushed)
                        {
                            try
                            {
                                if (!_locks.ContainsKey(key))
                                {
                                    _WriteToDisk(key, entry.Data, entry.Serialize);
                                    entry.Flushed = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                entry.FlushTime = entry.FlushTime.AddYears(100);
                                var isRethrow = DssEntlib.HandleRecoverableException(ex);
                                if (isRethrow) { throw; }
                            }
                        }
                        if (entry.Flushed)
                        {
                            entry.Data = null;
                            gc = true;
                        }
                    }
                }
                if (gc)
                {
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// Timer callback; it runs on a thread-pool thread and takes _locker through _FlushAll, so
        /// it waits for any Put or Get in progress.
        /// </summary>
        private void _Flush(object o)
        {
            _FlushAll(false);
        }
        private void _RemoveFromDisk(string key)
        {
            string path = _GetPath(key);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        /// <summary>
        /// File.Create truncates an existing file for the key, so a flush after a new Put replaces
        /// the old data.
        /// </summary>
        private void _WriteToDisk(string key, object obj, DssCacheObjectSerialize serialize)
        {
            string path = _GetPath(key);
            using (var stream = File.Create(path))
            {
                serialize(obj, stream);
            }
        }
        private object _ReadFromDisk(string key, DssCacheObjectDeserialize deserialize)
        {
            object obj = null;
            string path = _GetPath(key);
            using (var stream = File.Open(path, FileMode.Open))
            {
                obj = deserialize(stream);
            }
            return obj;
        }
        /// <summary>
        /// Each key becomes a file name directly under _cacheRoot with a .cache suffix, so a key
        /// must be valid as a file name.
        /// </summary>
        private string _GetPath(string key)
        {
            return Path.Combine(_cacheRoot, key + ".cache");
        }
        private void _BinarySerialize(object obj, Stream stream)
        {
            _binaryFormatter.Serialize(stream, obj);
        }
        private object _BinaryDeserialize(Stream stream)
        {
            return _binaryFormatter.Deserialize(stream);
        }

        /// <summary>
        /// Returns the megabytes available to the cache: free physical memory, or in a 32-bit
        /// process the smaller of that and the room left below _maximum32BitProcessSize. Example:
        /// with 4096 MB free, a 1500 MB limit and a 1300 MB working set, the result is min(4096,
        /// 200) = 200 MB, which is below the default 250, so Put forces a flush.
        /// </summary>
        private double _AvailableMemory()
        {
            var computerInfo = new ComputerInfo();
            var availablePhysicalMemory = (double)computerInfo.AvailablePhysicalMemory;
            // An IntPtr.Size of 4 means the process runs as 32-bit.
            if (IntPtr.Size == 4)
            {
                //Max 2GB - but on 3G machines with 3GB switch the limit is 3GB!
                var maximum32BitProcessMemory = (ulong)_maximum32BitProcessSize * 1048576;
                // Process caches its values, so Refresh is needed for WorkingSet64 to show the
                // current size instead of the first reading.
                _currentProcess.Refresh();
                availablePhysicalMemory = Math.Min(computerInfo.AvailablePhysicalMemory, (double)maximum32BitProcessMemory - _currentProcess.WorkingSet64);
            }
            System.Diagnostics.Debug.WriteLine("DssCache.availablePhysicalMemory = " + availablePhysicalMemory);
            return availablePhysicalMemory / 1048576;
        }
        #endregion

        /// <summary>
        /// Holds one cached object: its data, or null when it lives only on disk, the time after
        /// which a timed flush may write it, whether the file holds the current data, and the
        /// delegates that write and read it.
        /// </summary>
        private class Entry
        {
            public DateTime FlushTime { get; set; }
            public bool Flushed { get; set; }
            public object Data { get; set; }
            public DssCacheObjectSerialize Serialize { get; set; }
            public DssCacheObjectDeserialize Deserialize { get; set; }
        }
    }
}

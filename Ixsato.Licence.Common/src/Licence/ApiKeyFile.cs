/*
 * Mirrors an API key, its name and an admin-created flag from an XML file, and reloads them when
 * the file changes. Setting a path reads the file once, then starts a FileSystemWatcher on the
 * file's directory, filtered to the file's name. Each change event reloads the values under a lock
 * object supplied by the owner and then raises Changed with null event data. A missing, empty or
 * unset file gives the private constructor's defaults.
 */
using System;
using Ixsato.Licence.Database.Models;
using System.Xml.Serialization;
using System.IO;
using Ixsato.Licence.Common.Utils;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

[Serializable]
public class ApiKeyFile
{
    /// <summary>
    /// Supplied by the owner and taken around each reload the watcher triggers, so code that locks
    /// the same object never sees the name, key and flag half updated.
    /// </summary>
    [NonSerialized]
    private object _lock;
    [NonSerialized]
    private FileInfo _fileInfo = null;
    [NonSerialized]
    private FileSystemWatcher _fileWatcher;

    private string _apiKey;
    private string _name;
    private bool _adminCreated;

    [NonSerialized]
    private EventHandler _changed;

    /// <summary>
    /// Also supplies the defaults that UpdateFromFile falls back to: AdminCreated true, and Name
    /// and ApiKey null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ApiKeyFile() 
    {
        _adminCreated = true;
    }

    /// <summary>
    /// Constructor only for objects with filepath.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ApiKeyFile(string filePath, object @lock) : this()
    {
        _lock = @lock;
        // Runs after _lock is stored because it starts the watcher, and the watcher's handler
        // locks _lock.
        SetFilePath(filePath);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartFileWatcher()
    {
        if (_fileWatcher != null)
        {
            _fileWatcher.EnableRaisingEvents = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopFileWatcher()
    {
        if (_fileWatcher != null)
        {
            _fileWatcher.EnableRaisingEvents = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetFilePath(string filepath)
    {
        // A null path changes nothing; any other path rereads the file and creates a new watcher
        // that is already running.
        if (filepath != null)
        {
            _fileInfo = new FileInfo(filepath);
            UpdateFromFile();
            InitFileWatcher();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateFromFile()
    {
        var apiKey = ReadFile();
        // Null means there is no path, no file, or a file of zero length.
        if (apiKey == null)
        {
            ApiKeyFile _default = new ApiKeyFile();
            Name = _default.Name;
            ApiKey = _default.ApiKey;
            AdminCreated = _default.AdminCreated;
        }
        else
        {
            Name = apiKey.Name;
            ApiKey = apiKey.Key;
            AdminCreated = apiKey.AdminCreated;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitFileWatcher()
    {
        _fileWatcher = new FileSystemWatcher();
        if (_fileInfo != null)
        {
            _fileWatcher.Path = _fileInfo.DirectoryName;
            _fileWatcher.NotifyFilter = NotifyFilters.LastAccess
                                             | NotifyFilters.LastWrite
                                             | NotifyFilters.FileName;
            _fileWatcher.Filter = _fileInfo.Name;
        }
        _fileWatcher.Changed += _onFileChanged;
        _fileWatcher.EnableRaisingEvents = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private ApiKey? ReadFile()
    {
        if (_fileInfo != null)
        {
            // Refresh drops the cached Exists value, so a file created or deleted after an earlier
            // check is seen.
            _fileInfo.Refresh();
            if (!_fileInfo.Exists)
            {
                return null;
            }
            else
            {
                //You want to prevent overwriting. So, better waiting.
                using (var stream = _fileInfo.Open(FileMode.Open, TimeSpan.FromSeconds(300)).Result)
                {
                    // The file is opened with no sharing and retried for up to 300 seconds, and
                    // Result blocks the thread meanwhile; a failure surfaces here as an
                    // AggregateException.
                    return Deserialize(stream);
                }
            }
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _onFileChanged(object sender, FileSystemEventArgs e)
    {
        // Ignores notifications for any other path.
        if (e.FullPath == _fileInfo.FullName)
        {
            lock (_lock)
            {
                UpdateFromFile();
            }
            // Raised outside the lock, so subscribers do not run while holding _lock.
            _changed?.Invoke(this, null);
        }
    }
    public event EventHandler Changed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { _changed += value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            if (_changed != null)
            {
                _changed -= value;
            }
        }
    }

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _name; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _name = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static ApiKey? Deserialize(Stream stream)
    {
        // An empty file returns null instead of causing an XML error, so it counts as missing.
        if (stream.Length == 0) return null;
        return SerializeExtension.Deserialize<ApiKey>(stream);
    }

    public string ApiKey
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _apiKey; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _apiKey = value; }
    }

    public bool AdminCreated
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _adminCreated; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { _adminCreated = value; }
    }

    /// <summary>
    /// False before a path is set and after StopFileWatcher.
    /// </summary>
    public bool FileWatcherIsStarted
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _fileWatcher?.EnableRaisingEvents == true;
    }
}

/*
 * Keeps a token state, a token type and a Token in step with an AES-encrypted XML file on disk.
 * Save serializes the whole object through a CryptoStream and marks the file read-only. On Windows
 * it also makes the current user the owner and purges other explicit access rules. A
 * FileSystemWatcher on the file's last-write time calls UpdateFromFile, which reloads the three
 * values and then raises Changed. Both paths pause the watcher while touching the file so their
 * own writes do not trigger it. All file work and event subscription lock on the caller-supplied
 * object.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Xml.Serialization;
using Ixsato.Licence.Common.Exceptions;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.Common.Licence
{
    [Serializable]
    public partial class TokenFile
    {
        #region Private fields

        [NonSerialized] private object _lock;
        [NonSerialized] private readonly FileInfo _fileInfo;
        [NonSerialized] private FileSystemWatcher _fileWatcher;

        private TokenState _tokenState = TokenState.Undefined;
        private TokenType _tokenType = TokenType.Undefined;
        private Token _token;

        [NonSerialized] private EventHandler _changed;

        #endregion

        #region Constructors

        private TokenFile()
        {
        }

        /// <summary>
        /// Requires a non-blank path and a non-null lock. If the file is missing, InitFileWatcher
        /// first writes it with the Undefined defaults.
        /// </summary>
        public TokenFile(string filePath, object @lock)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("Invalid file path.", nameof(filePath));

            _lock = @lock ?? throw new ArgumentNullException(nameof(@lock));
            _fileInfo = new FileInfo(filePath);

            InitFileWatcher();
        }

        #endregion

        #region Public properties

        public TokenState TokenState
        {
            get => _tokenState;
            set => _tokenState = value;
        }

        public TokenType TokenType
        {
            get => _tokenType;
            set => _tokenType = value;
        }

        public Token Token
        {
            get => _token;
            set => _token = value;
        }

        /// <summary>
        /// This is false after construction until StartFileWatcher runs.
        /// </summary>
        public bool FileWatcherIsStarted => _fileWatcher.EnableRaisingEvents;

        #endregion

        #region Public methods

        public void StartFileWatcher()
        {
            if (_fileWatcher == null)
                InitFileWatcher();

            _fileWatcher.EnableRaisingEvents = true;
        }

        public void StopFileWatcher()
        {
            if (_fileWatcher != null)
                _fileWatcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// Holding the lock across the whole write keeps ReadFile, which takes the same lock, from
        /// reading a half-written file.
        /// </summary>
        public void Save()
        {
            lock (_lock)
            {
                StopFileWatcher();

                // The previous Save leaves the file read-only, so the flag must be cleared or
                // Create cannot truncate it.
                if (File.Exists(_fileInfo.FullName))
                    _fileInfo.IsReadOnly = false;

                using (var fileStream = _fileInfo.Create())
                    Serialize(fileStream, this);

                // Refresh discards attributes cached before the write, so the read-only flag is
                // set against the file's current state.
                _fileInfo.Refresh();

                _fileInfo.IsReadOnly = true;

                // File ACLs exist on Windows only; elsewhere (Mono) they throw PlatformNotSupportedException.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    var fileSecurity = _fileInfo.GetAccessControl();

                    var currentidentity = WindowsIdentity.GetCurrent().User as SecurityIdentifier;

                    fileSecurity.SetOwner(currentidentity);

                    // GetAccessRules is asked for explicit rules only, so inherited rules are left
                    // in place; every explicit rule for another identity is purged.
                    foreach (var accessRule in fileSecurity.GetAccessRules(true, false, typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>().Where(a => !a.IdentityReference.Equals(currentidentity)))
                        fileSecurity.PurgeAccessRules(accessRule.IdentityReference);

                    _fileInfo.SetAccessControl(fileSecurity);
                }

                // This re-arms the watcher even if it was stopped before Save was called.
                StartFileWatcher();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only the three serialized values are copied. The instance read from disk was built by
        /// XmlSerializer without the public constructor, so it has no lock, file info or watcher
        /// and cannot replace this one.
        /// </summary>
        private void UpdateFromFile()
        {
            lock (_lock)
            {
                StopFileWatcher();

                var tokenFile = ReadFile();

                TokenState = tokenFile.TokenState;
                TokenType = tokenFile.TokenType;
                Token = tokenFile.Token;

                StartFileWatcher();
            }
        }

        private void InitFileWatcher()
        {
            // When Save runs here, its closing StartFileWatcher re-enters this method and builds
            // an enabled watcher. The Dispose below discards that watcher, so construction ends
            // with a stopped one.
            if (!_fileInfo.Exists)
                Save();

            _fileWatcher?.Dispose();

            // The watcher is limited to this file name in its directory, to last-write changes
            // only, and to no subdirectories.
            _fileWatcher = new FileSystemWatcher(_fileInfo.DirectoryName ?? string.Empty, _fileInfo.Name)
            {
                EnableRaisingEvents = false,
                NotifyFilter = NotifyFilters.LastWrite,
                IncludeSubdirectories = false
            };

            _fileWatcher.Changed += File_Changed;
        }

        private TokenFile ReadFile()
        {
            lock (_lock)
            {
                using (var fileStream = _fileInfo.OpenRead())
                    return Deserialize(fileStream);
            }
        }

        /// <summary>
        /// The key and the IV are each the 16 bytes of one fixed Guid, which makes this AES-128.
        /// Serialize and Deserialize must use the same pair or the file cannot be read.
        /// </summary>
        private static byte[] NewKey() => new[] { new Guid("00000000-0000-0000-0000-000000000001") }.SelectMany(guid => guid.ToByteArray()).ToArray();

        private static byte[] NewIv() => new[] { new Guid("00000000-0000-0000-0000-000000000002") }.SelectMany(guid => guid.ToByteArray()).ToArray();

        /// <summary>
        /// This runs on a FileSystemWatcher thread. The existence check skips the reload when the
        /// file is gone, but Changed is raised either way.
        /// </summary>
        private void File_Changed(object sender, FileSystemEventArgs e)
        {
            if (File.Exists(e.FullPath))
                UpdateFromFile();

            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Subscriptions are combined under the same lock that guards file access.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                lock (_lock)
                    _changed = (EventHandler) Delegate.Combine(_changed, value);
            }
            remove
            {
                lock (_lock)
                    _changed = (EventHandler) Delegate.Remove(_changed, value);
            }
        }

        /// <summary>
        /// Decrypts with the fixed key and IV and passes the plain XML straight to XmlSerializer.
        /// Disposing the CryptoStream also closes the caller's stream.
        /// </summary>
        private static TokenFile Deserialize(Stream stream)
        {
            using (var aes = Aes.Create())
            using (var cryptoStream = new CryptoStream(stream, aes.CreateDecryptor(NewKey(), NewIv()), CryptoStreamMode.Read))
                return (TokenFile) new XmlSerializer(typeof(TokenFile)).Deserialize(cryptoStream);
        }

        /// <summary>
        /// Disposing the CryptoStream writes the final padded AES block; without it the file would
        /// end short and fail to decrypt.
        /// </summary>
        private static void Serialize(Stream stream, TokenFile tokenFile)
        {
            using (var aes = Aes.Create())
            using (var cryptoStream = new CryptoStream(stream, aes.CreateEncryptor(NewKey(), NewIv()), CryptoStreamMode.Write))
                new XmlSerializer(typeof(TokenFile)).Serialize(cryptoStream, tokenFile);
        }

        #endregion
    }
}

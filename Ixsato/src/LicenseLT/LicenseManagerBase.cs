/*
 * Abstract base for a licence manager implementing ILicenseManagerLT, in which derived classes
 * supply the app id, title, HTTP client, feature code, hardware id, expiration dates and
 * licence-file check. The base keeps the current LicenseInfo behind a private setter and collects
 * log text in a public StringBuilder. It offers an event whose arguments pair a validity flag with
 * the LicenseInfo. Login results are reported through the nested ShowLoginDialogResult enum.
 */
using Ixsato.Licence.ClientServices.REST.Common;
using Ixsato.Licence.ClientServices.REST.Users;
using Ixsato.Licence.ClientServices.Services;
using Ixsato.Licence.Common;
using Ixsato.Licence.Common.Auth;
using Ixsato.Licence.Common.Functions;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Services.Models;
using Ixsato.LicenseLT.UI;
using Newtonsoft.Json;
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace Ixsato.LicenseLT
{
    /// <summary>
    /// Liefert ein die Basisimplementierung eines Licencemanagers.
    /// </summary>
    public abstract partial class LicenseManagerBase : ILicenseManagerLT
    {
        /// <summary>
        /// Protected monitor object that derived classes can lock on to serialize access to shared
        /// licence state.
        /// </summary>
        protected object _lock = new();

        /// <summary>
        /// Unknown is the first member and so has value 0, which makes it the result of
        /// default(ShowLoginDialogResult).
        /// </summary>
        public enum ShowLoginDialogResult
        {
            Unknown,
            Successful,
            Canceled,
            Failed
        }
        public string LicenseFilePath
        {
            get
            {
                return null;
            }
        }
        public string TokenFilePath
        {
            get
            {
                return null;
            }
        }
        private LicensePaths LicensePaths { get; }
        private string LogFile
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Public and created with the instance, so callers can read or append to the collected log
        /// text directly.
        /// </summary>
        public StringBuilder logger = new();
        private LicenseInfo _licenseInfo;
        /// <summary>
        /// The setter is private, so only this class can replace the licence info; derived classes
        /// and callers can only read it.
        /// </summary>
        public LicenseInfo LicenseInfo
        {
            get
            {
                return _licenseInfo;
            }

            private set
            {
                _licenseInfo = value;
            }
        }
        /// <summary>
        /// Derived classes supply these values and the HTTP client.
        /// </summary>
        public abstract int AppId { get; }
        public abstract string Title { get; }
        public abstract IHttpClient GetHttpClient { get; }
        public string GetUserName()
        {
            return null;
        }
        public TokenFileV4 GetTokenFile()
        {
            return null;
        }
        public virtual Task CreateTokenFile(string userName, string password)
        {
            // Only the user name goes into the log message; the password is not written.
            Log($"CreateTokenFile: userName={userName}");

            return null;
        }
        public virtual void Logout()
        {
            Log($"Logout");
        }
        public Task<LicenseInfo.Message> CreateUser(string userName)
        {
            return null;
        }
        public abstract int GetFeatureCode();
        public abstract string GetHardwareId();
        public abstract DateTime GetLicenseExpirationDate();
        public abstract DateTime GetLicenseOfflineExpirationDate();
        public virtual Task GetLicenseFileContentAsync()
        {
            // Reads LicenseInfo.Tokenfile.UserName for the log line, so LicenseInfo and its
            // Tokenfile must be non-null before calling, or a NullReferenceException is thrown.
            Log($"GetLicenseFileContentAsync: userName={LicenseInfo.Tokenfile.UserName}");

            return null;
        }

        public event OnValidateLicenseFinishedHandler OnValidateLicenseFinished;
        public virtual Task ReadLicense()
        {
            return null;
        }
        /// <summary>
        /// validateLicenseAfter defaults to true, and owner defaults to IntPtr.Zero.
        /// </summary>
        public void StartShowLoginDialog(bool validateLicenseAfter = true, IntPtr owner = default)
        {
        }
        public void StartValidateLicense(bool skipLoginDialog = false, IntPtr owner = default)
        {
        }
        public virtual Task ValidateLicense(bool skipLoginDialog = false, IntPtr owner = default)
        {
            return null;
        }
        public abstract bool ValidateLicenseFile();
        /// <summary>
        /// CallerMemberName fills method with the calling member's name at compile time, so callers
        /// pass only the message and, optionally, an exception.
        /// </summary>
        protected void Log(string message, Exception exception = null, [CallerMemberName] string method = "")
        {
        }
        private string GetUserNameFromToken()
        {
            return null;
        }
        /// <summary>
        /// Immutable event arguments: both values are fixed in the constructor and exposed through
        /// read-only properties.
        /// </summary>
        public class OnValidateLicenseFinishedHandlerArgs
        {
            private readonly bool _isValid;
            private readonly LicenseInfo _licenseInfo;

            public OnValidateLicenseFinishedHandlerArgs(bool isValid, LicenseInfo licenseInfo)
            {
                this._isValid = isValid;
                this._licenseInfo = licenseInfo;
            }

            public bool IsValid
            {
                get
                {
                    return _isValid;
                }
            }

            public LicenseInfo LicenseInfo
            {
                get
                {
                    return _licenseInfo;
                }
            }
        }
        /// <summary>
        /// Returns default, which is ShowLoginDialogResult.Unknown, because that member has value
        /// 0.
        /// </summary>
        private ShowLoginDialogResult ShowLoginDialog(IntPtr owner = default)
        {
            return default;
        }
        /// <summary>
        /// A wrapper to run an action on a STA thread and gracefully handle exceptions.
        /// </summary>
        private static void StaThreadWrapper(Action action)
        {
        }
        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        private bool ValidateLicenseFileInternal()
        {
            return true;
        }
    }
}

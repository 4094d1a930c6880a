using System;
using System.Threading.Tasks;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.UI.WPF.Licence;

namespace Ixsato
{
    /// <summary>
    /// The licence manager that a host hands to the licence controls and windows. They show its
    /// token and licence, run its operations and follow its events.
    /// </summary>
    public interface ILicenceManager
    {
        /// <summary>
        /// True when the licence comes from a licence file on this machine, without sign-in.
        /// </summary>
        bool IsStandAlone { get; }

        /// <summary>
        /// True once the manager has read its files and asked the server at start.
        /// </summary>
        bool InitializationCompleted { get; }

        ILicenceToken Token { get; }

        ILicenceInfo Licence { get; }

        LicenceType LicenceType { get; }

        bool IsTrialLicence { get; }

        bool IsBorrowShareLicence { get; }

        /// <summary>
        /// The id of this machine, which a licence file must name.
        /// </summary>
        string HardwareId { get; }

        /// <summary>
        /// Checks the token and the licence again; what changed is reported through the events.
        /// </summary>
        void Update();

        Task<ConnectionAnswer> ConnectionAsync(string login, string password);

        Task<DisconnectionAnswer> DisconnectAsync();

        Task<CreateAccountAnswer> CreateAccountAsync(string email);

        Task<UpdateLicenceAnswer> UpdateLicenceAsync();

        Task<UpdateLicenceAnswer> LoadLicenceFileAsync(string filePath);

        Task<BorrowSharedLicenceAnswer> BorrowShareLicenceAsync(DateTime expirationDate);

        Task<ReleaseBorrowShareLicenceAswer> ReleaseBorrowShareLicenceAsync();

        event EventHandler<ConnectionEventArgs> ConnectionEvent;

        event EventHandler<TokenChangedEventArgs> TokenChanged;

        event EventHandler<LicenceChangedEventArgs> LicenceChanged;
    }
}

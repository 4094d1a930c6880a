using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Single switch for item security on published files; it starts off.
    /// </summary>
    public class SetItemPermissionsOnPublishedFileConfiguration : ICloneable
    {
        /// <summary>
        /// Enable/Disable set Item Security Matching FilesOfItem on Published Print folder
        /// </summary>
        public bool EnableSecurityFilesOfItems { get; set; }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }

        public SetItemPermissionsOnPublishedFileConfiguration()
        {
            EnableSecurityFilesOfItems = false;
        }
    }
}

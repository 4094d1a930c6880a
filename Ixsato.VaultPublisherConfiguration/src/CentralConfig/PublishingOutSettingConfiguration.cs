using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Publishing target settings.
    /// (Publishing target to "Publish directory".)
    /// </summary>
    public class PublishingOutSettingConfiguration : ICloneable, Interfaces.ITargetPublicationConfiguration
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PublishingOutSettingConfiguration() 
        {
            // The default output folder is the C drive root, so publishing without any setup
            // writes there.
            RootPath=@"C:\";
            // With no folder structure, output files go straight into RootPath.
            FolderStructure=Ixsato.FilePathBuilder.TargetStructure.None;
            // Output names do not come from the target file name parameter unless this is switched
            // on.
            UseParameterTargetFileName=false;
        }
        /// <summary>
        /// Creates a shallow copy of the current object.
        /// </summary>
        public object Clone()
        {
            // Bude se kopírovat vše.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Creates a deep copy of the current object
        /// </summary>
        public PublishingOutSettingConfiguration DeepCopy()
        {
            // The new instance gets RootPath, FolderStructure and UseParameterTargetFileName.
            return new PublishingOutSettingConfiguration()
            {
                RootPath=RootPath,
                FolderStructure=FolderStructure,
                UseParameterTargetFileName=UseParameterTargetFileName,
            };
        }

        /// <summary>
        /// Publishing target type
        /// </summary>
        public Enums.PublishingTargetTypes PublishingTargetType
        {
            get
            {
                // This is fixed for the type, so a setting object always identifies as a
                // publish-out-of-Vault target and cannot be retargeted.
                return Enums.PublishingTargetTypes.PublishingOutFromVault;
            }	
        }

        /// <summary>
        /// Enable/Disable publishing
        /// </summary>
        [Obsolete("Zrušeno -konfigurace má jen jeden publikační cíl 'TargetPublicationConfig' - zde ponecháno z důvodů kompatibility.")]
        public bool EnablePublishing {get;set;}

        /// <summary>
        /// Output folder
        /// </summary>
        public string RootPath {get;set;} 
        /// <summary>
        /// Folders structure
        /// </summary>
        public Ixsato.FilePathBuilder.TargetStructure FolderStructure {get;set;}

        /// <summary>
        /// Enable to use filename  and  extension from parameter "Target File Name"(=VAULT_PUBLISHER_FILENAME)
        /// </summary>
        public bool UseParameterTargetFileName { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Publish target settings.
    /// (Publishing target to "Vault".)
    /// </summary>
    public class PublishingIntoVaultSettingConfiguration : ICloneable, Interfaces.ITargetPublicationConfiguration
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PublishingIntoVaultSettingConfiguration ()
        {
            // By default, results go into the same Vault folder as their source, so PathInVault
            // starts empty.
            PublishToVaultTargetPathType=Enums.PublishToVaultTargetPathTypes.ToTheSameFolder;
            PathInVault=string.Empty;
            // Published files are not attached to source files by default.
            PublishToVaultFileAttachmentsType=Enums.PublishToVaultFilesAttachmentsTypes.DoNotAttached;
            EnableCopyProperties=false;
            // Published files are not attached to items by default.
            PublishToVaultItemAttachmentsType=Enums.PublishToVaultItemAttachmentsTypes.DoNotAttached;
            EnableDetachAttachmentOnTransition=false;
            // Detaching on transition is off by default, and the list of transition states starts
            // as an empty string, not null.
            DetachAttachmentOnTransitions=string.Empty;
            // The list starts empty rather than null. Clone copies only the reference, so a clone
            // shares it with the original.
            LifeCycleTransitionItems=new List<LifeCycleTransitionItem>();
            // Target file names do not come from the parameter by default.
            UseParameterTargetFileName=false;
            // publish file  synchronizace or "Set Item Permission" on published file
            SynchronizationOrSetItemPermitionType=Enums.SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision;
            //SynchronizePublishedFilesConfiguration
            SynchronizePublishedFiles=new SynchronizePublishedFilesConfiguration();
            //SetItemPermissionsOnPublishedFileConfiguration
            SetItemPermissionsOnPublishedFile=new SetItemPermissionsOnPublishedFileConfiguration();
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
        /// Enable/Disable publishing
        /// </summary>
        [Obsolete("Zrušeno -konfigurace má jen jeden publikační cíl 'TargetPublicationConfig' - zde ponecháno z důvodů kompatibility.")]
        public bool EnablePublishing {get;set;}

        /// <summary>
        /// Publishing target type
        /// </summary>
        public Enums.PublishingTargetTypes PublishingTargetType
        {
            get
            {
                // This is fixed for the type, so this object always reports the into-Vault
                // publishing target.
                return Enums.PublishingTargetTypes.PublishingIntoVault;
            }	
        }

        // Settings for target string into Vault
        /// <summary>
        /// Folder path in Vault type
        /// </summary>
        public Enums.PublishToVaultTargetPathTypes PublishToVaultTargetPathType {get;set;}

        /// <summary>
        /// Path in Vault from root
        /// </summary>
        public string PathInVault{get;set;}

        /// <summary>
        /// Copy properties from files attachment
        /// </summary>
        public bool EnableCopyProperties{ get; set;}
        /// <summary>
        /// Publish to Vault File Attachments type
        /// </summary>
        public Enums.PublishToVaultFilesAttachmentsTypes PublishToVaultFileAttachmentsType {get;set;}

        /// <summary>
        /// Publish to Vault Item Attachments type
        /// </summary>
        public Enums.PublishToVaultItemAttachmentsTypes PublishToVaultItemAttachmentsType { get; set; }
        /// <summary>
        /// Enable/Disable Detach Attachments On Transition
        /// </summary>
        public bool EnableDetachAttachmentOnTransition { get; set; }
        /// <summary>
        /// Input of file attachments will be removed on transition state to
        /// </summary>
        public string DetachAttachmentOnTransitions { get; set; }

        /// <summary>
        /// Input data of LifeCycle Transition
        /// </summary>
        public List<LifeCycleTransitionItem> LifeCycleTransitionItems { get; set; }

        /// <summary>
        /// Enable to use filename  and  extension from parameter "Target File Name"(=VAULT_PUBLISHER_FILENAME)
        /// </summary>
        public bool UseParameterTargetFileName { get; set; }

        /// <summary>
        /// Method for synchorinzation of category, lifecycle state, lifecyle revision or only item permissions.
        /// </summary>
        public Enums.SynchronizationOrSetItemPermitionTypes SynchronizationOrSetItemPermitionType { get; set; }

        /// <summary>
        /// Synchronize Published Files - category, lifecycle state, lifecyle revision
        /// </summary>
        public SynchronizePublishedFilesConfiguration SynchronizePublishedFiles { get; set; }

        /// <summary>
        /// Set item permission on published file 
        /// </summary>
        public SetItemPermissionsOnPublishedFileConfiguration SetItemPermissionsOnPublishedFile { get; set; }
    }
}

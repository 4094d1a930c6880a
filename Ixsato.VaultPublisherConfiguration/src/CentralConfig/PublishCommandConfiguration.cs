using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Configuration for publishing commands.
    /// </summary>
    public class PublishCommandConfiguration : ICloneable
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        public PublishCommandConfiguration()
        {
            // Every command is visible by default.
            ShowJobPublishCommand=true;
            ShowLocalPublishCommand=true;
            ShowPublishedFilesCommand=true;
            ShowPackAndGoCommand=true;
            // The published-files tab is hidden by default.
            ShowTabOfPublishedFiles=false;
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
        /// Show command PublishJob
        /// </summary>
        public bool ShowJobPublishCommand {get;set;}

        /// <summary>
        /// Show command PublishLocal
        /// </summary>
        public bool ShowLocalPublishCommand {get;set;}

        /// <summary>
        /// Show command PublishedFiles
        /// </summary>
        public bool ShowPublishedFilesCommand {get;set;}

        /// <summary>
        /// Show command PackAndGo
        /// </summary>
        public bool ShowPackAndGoCommand {get;set;}

        /// <summary>
        /// Publish Tab With List Of Published Files
        /// </summary>
        public bool ShowTabOfPublishedFiles {get;set;}
    }
}

using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specific settings for Publishing Visualization plugin.
    /// </summary>
    public class VisualizationSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VisualizationSpecificConfiguration() : base(Enums.PublishModuleTypes.PublishingVisualization) 
        {
            // Assemblies
            EnablePublishAssembliesDwf=true;
            // Each file kind has two flags: one turns publishing on, the other restricts it to
            // system files. By default all four kinds publish with no restriction.
            EnableOnlySystemDwfAssemblies=false;
            // Parts
            EnablePublishPartsDwf=true;
            // The parts pair follows the same default as assemblies: publish on, no restriction.
            EnableOnlySystemDwfParts=false;
            // Drawings
            EnablePublishDrawingsDwf=true;
            // The drawings pair follows the same default as assemblies: publish on, no
            // restriction.
            EnableOnlySystemDwfDrawings=false;
            // Presentations
            EnablePublishPresentationsDwf=true;
            // The presentations pair follows the same default as assemblies: publish on, no
            // restriction.
            EnableOnlySystemDwfPresentations=false;
        }
        /// <summary>
        /// Creates a shallow copy of the current object.
        /// </summary>
        public object Clone()
        {
            // Bude se kopírovat vše.
            return this.MemberwiseClone();
        }
        // Assemblies
        /// <summary>
        /// Publish assembly dwf.
        /// </summary>
        public bool EnablePublishAssembliesDwf { get; set; }
        /// <summary>
        /// Publish only Autodesk assembly dwf.
        /// </summary>
        public bool EnableOnlySystemDwfAssemblies { get; set; }


        // Parts
        /// <summary>
        /// Publish part dwf.
        /// </summary>
        public bool EnablePublishPartsDwf { get; set; }
        /// <summary>
        /// Publish only Autodesk part dwf.
        /// </summary>
        public bool EnableOnlySystemDwfParts { get; set; }


        // Drawings
        /// <summary>
        /// Publish drawing dwf.
        /// </summary>
        public bool EnablePublishDrawingsDwf { get; set; }
        /// <summary>
        /// Publish only Autodesk drawing dwf.
        /// </summary>
        public bool EnableOnlySystemDwfDrawings { get; set; }


        // Presentations
        /// <summary>
        /// Publish presentations dwf.
        /// </summary>
        public bool EnablePublishPresentationsDwf { get; set; }
        /// <summary>
        /// Publish only Autodesk presentations dwf.
        /// </summary>
        public bool EnableOnlySystemDwfPresentations { get; set; }
    }
}
